using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.GZip;

namespace SolviTra
{
    public static class Encryption
    {
		#region Fields (1) 

        public static byte[]                    DesEncryptionKey = new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };

		#endregion Fields 

		#region Methods (7) 

        // Public Methods (5) 

		/// <summary>
		/// Load and decrypt the specified file
		/// </summary>
		/// <param name="filePath">The full path at which to load the file.</param>
		/// <param name="encoding">Encoding</param>
		/// <returns>The decrypted text of the file</returns>
        public static string FileLoad(string filePath, Encoding encoding = null)
        {
            try
            {
                // Any failure, including a CRC mismatch, falls through to the unchecked load
                // below.
                return FileLoad(filePath, true, encoding);
            }
            catch
            {
            }

            // Load the file without checking the CRC
            string text = FileLoad(filePath, false, encoding);

            if (text.StartsWith("<"))
            {
                // Update the file
                FileSave(filePath, text);
            }

            return text;
        }

		/// <summary>
		/// Load and decrypt the specified file, optionally checking its CRC
		/// </summary>
		/// <param name="filePath"></param>
		/// <param name="checkCrc"></param>
		/// <param name="encoding"></param>
		/// <returns></returns>
		public static string FileLoad(string filePath, bool checkCrc, Encoding encoding = null)
        {
            // Read the encrypted file
			long fileIn = 0;
			long fileOut = 0;

            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            BinaryReader br;

            if (checkCrc)
            {
				// Position of first byte of encryped data
				br = new BinaryReader(fs);
				// The first 8 bytes hold the CRC. Closing the reader also closes the stream, so
				// the file is reopened and positioned past them.
				fileIn = br.ReadInt64();
				long pos = fs.Position;
				br.Close();

				fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
				fs.Position = pos;
            }

            // Decrypt file text
            DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
            // Key and IV must match those used in FileSave, or the text will not decrypt.
            provider.Key = Encryption.DesEncryptionKey;
            provider.IV = Encryption.DesEncryptionKey;

            ICryptoTransform desDecrypt = provider.CreateDecryptor();
            CryptoStream cs = new CryptoStream(fs, desDecrypt, CryptoStreamMode.Read);
            StreamReader sr;

            if (encoding == null)
            {
                sr = new StreamReader(cs);
            }
            else
            {
                sr = new StreamReader(cs, encoding);
            }
            string text = sr.ReadToEnd();
            sr.Close();

            if (checkCrc)
            {
				// The CRC is taken over the ASCII bytes of the text, as in FileSave, so non-ASCII
				// characters all count as '?'. Changing one side alone makes every load fail the
				// check.
				byte[] fileBytes = Encoding.ASCII.GetBytes(text);
				fileOut = GetCrcValue(fileBytes);

				if (fileOut != fileIn)
				{
					throw new Exception("File CRC Check Error");
				}
            }

            return text;
        }

		/// <summary>
		/// Encrypt and save the specified string
		/// </summary>
		/// <param name="filePath">The full path at which to save the file.</param>
		/// <param name="text">Text to be encyrpted</param>
        public static void FileSave(string filePath, string text)
        {            
            // Save the encrypted file
            string tempFile = Path.ChangeExtension(filePath, ".tmp");

            try
            {
				byte[] fileBytes = Encoding.ASCII.GetBytes(text);

                FileStream fs = new FileStream(tempFile, FileMode.Create, FileAccess.Write);
                BinaryWriter bw = new BinaryWriter(fs);
				long crc = (long) GetCrcValue(fileBytes);
				// The 32-bit CRC is stored as an 8-byte long, and FileLoad reads it back with
				// ReadInt64.
				bw.Write(crc);
                bw.Close();

                // Encrypt file text
                fs = new FileStream(tempFile, FileMode.Append, FileAccess.Write);
                DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
                provider.Key = Encryption.DesEncryptionKey;
                provider.IV = Encryption.DesEncryptionKey;

                ICryptoTransform desEncrypt = provider.CreateEncryptor();
                CryptoStream cs = new CryptoStream(fs, desEncrypt, CryptoStreamMode.Write);
                StreamWriter sw = new StreamWriter(cs, Encoding.UTF8);
                sw.Write(text);
                sw.Close();
    
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                File.Move(tempFile, filePath);
			}
			finally
			{
                // The temporary file is removed only once the target exists, so it is kept if the
                // move never happened.
                if (File.Exists(tempFile) && File.Exists(filePath))
				{
					File.Delete(tempFile);
				}
			}
        }

        public static uint GetCrcValue(byte[] buffer)
        {
            Crc32 crc32 = new Crc32();
            crc32.Reset();
			crc32.Update(buffer);

            // The checksum sits in the low 32 bits of Value, so the cast keeps it intact.
            return (uint) crc32.Value;
        }
		#endregion Methods 
	}
}
