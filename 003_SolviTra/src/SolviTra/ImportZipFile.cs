/*
 * Lets the user import a sign-message zip archive into the program's database folders, either from
 * a file dialog or, if ImportPath is set before the form loads, automatically once the form is
 * shown. Both routes call ImportSignMessage(string), which locks the form, opens the archive and
 * hands it to ImportSignMessage(ZipFile). That method sorts the entries by extension and writes
 * each one through ExtractZipEntry, which also advances the shared progress bar. MessagePath is
 * set only after the whole archive has been imported.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Xml;

namespace SolviTra
{
	/// <summary>
	/// Summary description for ImportZipFile.
	/// </summary>
	public class ImportZipFile : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnImport;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ProgressBar pgbExport;
		private System.Windows.Forms.OpenFileDialog openDialog;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Timer tmrImport;
		private System.Windows.Forms.Label labelStatus;

		/// <summary>
		/// Path to import without a dialog; when non-null, the Load handler starts the timer.
		/// </summary>
		private string m_ImportPath = null;
		/// <summary>
		/// Database path of the extracted message file, filled in by a successful import.
		/// </summary>
		private string m_MessagePath = null;		

		public ImportZipFile()
		{
			InitializeComponent();
		}

		public string ImportPath
		{
			get	{ return m_ImportPath; }
			set	{ m_ImportPath = value; }
		}

		public string MessagePath
		{
			get { return m_MessagePath; }
			set	{ m_MessagePath = value; }
		}

		/// <summary>
		/// Returns the name unchanged, or throws when it is rooted or has a ".." segment, for
		/// example "a/../b.csm", split on either slash.
		/// </summary>
		private static string CheckEntryName(string name)
		{
			if (Path.IsPathRooted(name))
				throw new Exception("Invalid entry name \"" + name + "\"");

			foreach (string part in name.Split('/', '\\'))
			{
				if (part == "..")
					throw new Exception("Invalid entry name \"" + name + "\"");
			}

			return name;
		}

		/// <summary>
		/// Writes the entry to a ".tmp" file beside the target, then deletes any existing target
		/// and moves the temporary file into place. The finally block removes a leftover temporary
		/// file when a step fails.
		/// </summary>
		private void ExtractZipEntry(ICSharpCode.SharpZipLib.Zip.ZipFile zipFile, ICSharpCode.SharpZipLib.Zip.ZipEntry zipEntry, string filePath, bool replace)
		{
			string directoryName = Path.GetDirectoryName(filePath);

			if (!Directory.Exists(directoryName))
				Directory.CreateDirectory(directoryName);

			// When the target already exists and replace is false, nothing is written, but the
			// entry's size is still added so the progress bar stays in step with the Maximum
			// summed earlier.
			if (replace || !File.Exists(filePath))
			{
				string tempPath = Path.ChangeExtension(filePath, ".tmp");

				try
				{
					Stream zipStream = zipFile.GetInputStream(zipEntry);
					BinaryReader reader = new BinaryReader(zipStream);
					FileStream fileStream = new FileStream(tempPath, FileMode.Create, FileAccess.Write);
					
					byte[] buffer = new byte[4096];

					int bytesRead = reader.Read(buffer, 0, buffer.Length);

					while (bytesRead > 0)
					{
						fileStream.Write(buffer, 0, bytesRead);
						// The progress bar counts bytes, so each chunk advances it by its length.
						pgbExport.Value += bytesRead;
						bytesRead = reader.Read(buffer, 0, buffer.Length);
					}
					
					reader.Close();
					fileStream.Close();

					if (File.Exists(filePath))
						File.Delete(filePath);

					File.Move(tempPath, filePath);
				}
				finally
				{
					if (File.Exists(tempPath))
						File.Delete(tempPath);
				}				
			}
			else
				pgbExport.Value += (int)zipEntry.Size;
		}

		private void ImportSignMessage()
		{
			bool showDialog = false;

			// When the saved setting is empty, the default is the user's Personal folder joined
			// with Common.ProgramName.
			string initialDirectory = SolviTra.Properties.Settings.Default.ImportPath;

			if (initialDirectory == "" || initialDirectory == null)
				initialDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Common.ProgramName);

			// Create initial import directory, if it does not exist
			Directory.CreateDirectory(initialDirectory);

			// Setup the directory and file name to import
			openDialog.InitialDirectory = initialDirectory;

			// Assume user is import existing sign message
			showDialog = openDialog.ShowDialog(this) == DialogResult.OK;

			// Lets the form repaint after the dialog closes and before the import starts.
			Application.DoEvents();

			if (showDialog)
				ImportSignMessage(openDialog.FileName);
		}

		/// <summary>
		/// Disables the form and shows a wait cursor while importing. On success, Cancel becomes a
		/// Close button that returns OK. On failure, the Import button is enabled again so the user
		/// can pick another file. Either way, the finally block restores the form.
		/// </summary>
		private void ImportSignMessage(string filePath)
		{
			try
			{
				pgbExport.Visible = true;

				Text = "Import: " + Path.GetFileName(filePath);

				Cursor = Cursors.WaitCursor;

				Enabled = false;

				btnImport.Enabled = false;

				// Open the zip file for loading
				using (ICSharpCode.SharpZipLib.Zip.ZipFile zipFile = new ICSharpCode.SharpZipLib.Zip.ZipFile(filePath))
				{
					ImportSignMessage(zipFile);
				}

				btnCancel.DialogResult = DialogResult.OK;
				btnCancel.Text = "Close";
				labelStatus.Text = "Import Complete!";
				pgbExport.Visible = false;
			}
			catch (Exception ex)
			{
				// Re-enable controls
				btnImport.Enabled = true;

				string fileName = Path.GetFileName(filePath);
				string message = "Error occurred importing \"" + fileName + "\"\r\n\r\n" + ex.Message;

				Common.ShowErrorMessage(this, message);
			}
			finally
			{
				// Re-enable the form and restore the cursor
				Enabled = true;
				Cursor = Cursors.Default;
			}
		}

		private void ImportSignMessage(ICSharpCode.SharpZipLib.Zip.ZipFile zipFile)
		{
			ICSharpCode.SharpZipLib.Zip.ZipEntry signMessageEntry = null;
			ArrayList resourceEntries = new ArrayList();
			ArrayList fontFileEntries = new ArrayList();
			
			// First pass sums the uncompressed sizes into the progress bar's Maximum.
			foreach (ICSharpCode.SharpZipLib.Zip.ZipEntry zipEntry in zipFile)
				pgbExport.Maximum += (int)zipEntry.Size;

			foreach (ICSharpCode.SharpZipLib.Zip.ZipEntry zipEntry in zipFile)
			{
				string extension = Path.GetExtension(zipEntry.Name);

				switch (extension)
				{
					// If several ".csm" entries exist, the last one seen is kept.
					case ".csm":
						signMessageEntry = zipEntry;
						break;					
					case ".bmf":
						fontFileEntries.Add(zipEntry);
						break;
					default:						
						resourceEntries.Add(zipEntry);
						break;
				}
			}

			if (signMessageEntry == null)
				throw new Exception("No Sign Message in \"" + Path.GetFileName(zipFile.Name) + "\"");

			string messagePath = Common.DatabasePath("Messages", CheckEntryName(signMessageEntry.Name));

			// The message file is always overwritten. Resources and font files further down keep
			// any copy already on disk.
			ExtractZipEntry(zipFile, signMessageEntry, messagePath, true);

			XmlDocument xmlDocument = new XmlDocument();
			// With no resolver, XmlDocument does not fetch external entities or DTDs. The parse
			// here appears to check only that the loaded text is well-formed XML.
			xmlDocument.XmlResolver = null;

			string message = Encryption.FileLoad(messagePath, null);

			xmlDocument.LoadXml(message);

			foreach (ICSharpCode.SharpZipLib.Zip.ZipEntry zipEntry in resourceEntries)
			{
				string fileName = CheckEntryName(zipEntry.Name);
				string filePath = Common.DatabasePath("Resources", fileName);

				ExtractZipEntry(zipFile, zipEntry, filePath, false);
			}

			foreach (ICSharpCode.SharpZipLib.Zip.ZipEntry zipEntry in fontFileEntries)
			{
				string fileName = zipEntry.Name;
				// Font entries are named "font;rest". For "Arial;12.bmf", the file goes to
				// FontFiles/Arial/Arial;12.bmf. Entries with no ';' after the first character are
				// skipped.
				int index = fileName.IndexOf(';');

				if (index > 0)
				{
					string fontName = fileName.Substring(0, index);
					string filePath = Common.DatabasePath("FontFiles", CheckEntryName(Path.Combine(fontName, fileName)));

					ExtractZipEntry(zipFile, zipEntry, filePath, false);
				}
			}

			MessagePath = messagePath;
		}

		private void ImportZipFile_Load(object sender, System.EventArgs e)
		{
			// The timer defers the import until the form is shown, instead of running it inside
			// Load.
			if (ImportPath != null)
				tmrImport.Start();
		}

		private void btnImport_Click(object sender, System.EventArgs e)
		{
			ImportSignMessage();
		}

		private void tmrImport_Tick(object sender, System.EventArgs e)
		{
			// Stopped first so the import runs only once.
			tmrImport.Stop();

			Application.DoEvents();

			ImportSignMessage(ImportPath);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnImport = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pgbExport = new System.Windows.Forms.ProgressBar();
			this.openDialog = new System.Windows.Forms.OpenFileDialog();
			this.tmrImport = new System.Windows.Forms.Timer(this.components);
			this.labelStatus = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnImport
			// 
			this.btnImport.Location = new System.Drawing.Point(226, 85);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(75, 23);
			this.btnImport.TabIndex = 0;
			this.btnImport.Text = "Import";
			this.btnImport.UseVisualStyleBackColor = true;
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(307, 85);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// pgbExport
			// 
			this.pgbExport.Location = new System.Drawing.Point(12, 35);
			this.pgbExport.Name = "pgbExport";
			this.pgbExport.Size = new System.Drawing.Size(370, 23);
			this.pgbExport.TabIndex = 3;
			// 
			// openDialog
			// 
			this.openDialog.DefaultExt = "zip";
			this.openDialog.Filter = "Sign Message Import File (*.zip)|*.zip";
			this.openDialog.RestoreDirectory = true;
			// 
			// tmrImport
			// 
			this.tmrImport.Tick += new System.EventHandler(this.tmrImport_Tick);
			// 
			// labelStatus
			// 
			this.labelStatus.AutoSize = true;
			this.labelStatus.Location = new System.Drawing.Point(13, 13);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(0, 13);
			this.labelStatus.TabIndex = 4;
			// 
			// ImportZipFile
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(394, 120);
			this.Controls.Add(this.labelStatus);
			this.Controls.Add(this.pgbExport);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnImport);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportZipFile";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Import Sign Message Zip File";
			this.Load += new System.EventHandler(this.ImportZipFile_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
