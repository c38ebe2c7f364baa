/*
 * Base class for one timed piece of content on a message layer. Its frames are split into four
 * consecutive phases, wait, load, show and exit, and each of the last three has its own length and
 * effect. Subclasses draw a given phase and frame using the offsets, alpha and fade attributes
 * worked out here from the phase's progress ratio. A layer can be linked to another one so that
 * its wait frames follow that layer's timing. Changes to timing or settings are passed on to the
 * owning MessageLayer, and settings are read from and written back to XML attributes, leaving out
 * values that are still at their defaults.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml;
using System;
using System.IO;

namespace SolviTra
{
	public abstract class LayerContent : XmlObject
	{
		/// <summary>
		/// The layer whose timing this one's wait frames are derived from; null means the layer is
		/// not linked.
		/// </summary>
		public LayerContent m_LinkedLayer;
		/// <summary>
		/// Which point of the linked layer this layer starts at, as used by UpdateAlignmentFrames.
		/// </summary>
		public StartAlign m_LinkedLayerAlignment;
		private string m_Caption;
		private StartAlign m_StartAlign;
		private Rectangle m_DrawWindow;
		private MessageLayer m_Owner;
		private string m_Resource;

		public int m_WaitFrames;

		public int m_LoadFrames;
		private Effects m_LoadEffect;

		public int m_ShowFrames;
		private Effects m_ShowEffect;

		public int m_ExitFrames;
		private Effects m_ExitEffect;

		public abstract void Draw(Bitmap bitmap, Phases phase, int frame);

		public LayerContent()
		{
			m_LinkedLayer = null;
		}

		/// <summary>
		/// The link is deliberately not copied and Owner stays unset, so the property setters below
		/// notify nobody while the copy is made.
		/// </summary>
		public LayerContent(LayerContent layerContent)
			: base(layerContent)
		{
			m_LinkedLayer = null;
			Caption = layerContent.Caption;
			Resource = layerContent.Resource;
			DrawWindow = layerContent.DrawWindow;
			StartAlign = layerContent.StartAlign;
			// Because of the setter's guard, a value of 0 is skipped here, since the field already
			// starts at 0.
			WaitFrames = layerContent.WaitFrames;
			LoadFrames = layerContent.LoadFrames;
			LoadEffect = layerContent.LoadEffect;
			ShowFrames = layerContent.ShowFrames;
			ShowEffect = layerContent.ShowEffect;
			ExitFrames = layerContent.ExitFrames;
			ExitEffect = layerContent.ExitEffect;
		}

		public LayerContent(XmlElement xmlElement)
			: base(xmlElement)
		{
			m_LinkedLayer = null;
			Caption = Attributes.GetValue("Caption");
			Resource = Attributes.GetValue("Resource");
			DrawWindow = Attributes.GetValue("DrawWindow", Rectangle.Empty);
			StartAlign = (StartAlign)Attributes.GetValue("StartAlign", StartAlign.None);
			WaitFrames = Attributes.GetValue("WaitFrames", 0);
			LoadFrames = Attributes.GetValue("LoadFrames", 0);
			LoadEffect = (Effects)Attributes.GetValue("LoadEffect", Effects.None);
			// A stored 0 is later replaced by three seconds of frames in the ShowFrames getter.
			ShowFrames = Attributes.GetValue("ShowFrames", 90);
			ShowEffect = (Effects)Attributes.GetValue("ShowEffect", Effects.None);
			ExitFrames = Attributes.GetValue("ExitFrames", 0);
			ExitEffect = (Effects)Attributes.GetValue("ExitEffect", Effects.None);
		}

		// Layer

		public string Caption 
		{ 
			get
			{
				// A missing caption reads as an empty string, never as null.
				if (m_Caption == null)
				{
					m_Caption = "";
				}
				return m_Caption;
			}
			set 
			{
				m_Caption = value.Trim();
			}
		}

		public StartAlign StartAlign
		{
			get { return m_StartAlign; }
			set { m_StartAlign = value; }
		}

		public Rectangle DrawWindow
		{
			get 
			{
				// An empty rectangle means the profile's window; it is filled in on the first read
				// and then kept.
				if (m_DrawWindow == Rectangle.Empty)
				{
					m_DrawWindow = Global.SignProfile.WindowRect;
				}
				return m_DrawWindow; 
			}

			set
			{
				m_DrawWindow = value;
				IsModified = true;
			}
		}

		public int FrameCount
		{
			get 
			{
				// For example wait 0, load 10, show 90 and exit 5 gives 105.
				return WaitFrames + LoadFrames + ShowFrames + ExitFrames;
			}
		}

		public virtual bool IsModified
		{
			// Write-only: the flag is kept by the owner, and nothing happens while there is no
			// owner.
			set { if (Owner != null) Owner.IsModified = value; }
		}

		public MessageLayer Owner
		{
			get { return m_Owner; }
			set { m_Owner = value; }
		}

		public string Resource
		{
			get { return m_Resource; }
			set { m_Resource = value; }
		}

		public string ResourcePath
		{
			get 
			{
				// Null or empty Resource means the layer has no resource, and Validate then skips
				// the check.
				if (Resource != null && Resource != "")
				{
					return Common.DatabasePath("Resources", Resource);
				}
				return null;
			}
		}

		public int WaitFrames
		{
			get { return m_WaitFrames; }

			set
			{
				// Negative values and unchanged values are ignored. When the layer is linked, the
				// value actually stored can differ from the one requested, because it is derived
				// from the linked layer.
				if (m_WaitFrames != value && value >= 0)
				{
					UpdateAlignmentFrames(value);
					IsModified = true;
				}
			}
		}

		public void ReAlign()
		{
			// Recomputing with the current value gives a difference of 0, so only this layer's own
			// start is realigned and the linked layer is not moved.
			UpdateAlignmentFrames(m_WaitFrames);
		}

		public bool IsLinked()
		{
			return m_LinkedLayer != null;
		}

		public void SetLink(LayerContent linkedLayer, StartAlign alignment)
		{
			m_LinkedLayer = linkedLayer;
			m_LinkedLayerAlignment = alignment;
			// Passing the current wait gives a difference of 0, so the new link only realigns this
			// layer.
			UpdateAlignmentFrames(m_WaitFrames);
		}

		/// <summary>
		/// The difference is taken before the field changes, and the linked layer is shifted by it
		/// first. This layer's wait is then derived from the linked layer's new timing. With a
		/// linked layer of wait 10, load 5, show 90 and exit 5, PrevStart gives 10, PrevExit 105
		/// and PrevEnd 110. Asking PrevExit for 115 gives a difference of 10, the linked wait
		/// becomes 20, and this layer's wait becomes 115.
		/// </summary>
		private void UpdateAlignmentFrames(int newWaitFrames)
		{
			int diff = newWaitFrames - m_WaitFrames;
			if (m_LinkedLayer != null)
			{
				// This goes through the linked layer's own setter, so a change can pass on down a
				// chain of linked layers; a difference of 0 leaves it untouched.
				m_LinkedLayer.WaitFrames += diff;
				switch (m_LinkedLayerAlignment)
				{
				case StartAlign.PrevStart: m_WaitFrames = m_LinkedLayer.WaitFrames; break;
				case StartAlign.PrevEnd: m_WaitFrames = m_LinkedLayer.WaitFrames + m_LinkedLayer.LoadFrames + m_LinkedLayer.ShowFrames + m_LinkedLayer.ExitFrames; break;
				case StartAlign.PrevExit: m_WaitFrames = m_LinkedLayer.WaitFrames + m_LinkedLayer.LoadFrames + m_LinkedLayer.ShowFrames; break;
				default: m_WaitFrames = newWaitFrames; break;
				}
				// In the linked case only the linked layer's owner is told that the frame count
				// changed.
				m_LinkedLayer.FrameCountChanged();
			}
			else
			{
				m_WaitFrames = newWaitFrames;
				FrameCountChanged();
			}
		}

		// LoadLayer

		public int LoadFrames
		{
			get { return m_LoadFrames; }

			set
			{
				if (m_LoadFrames != value)
				{
					m_LoadFrames = value;
					FrameCountChanged();
					IsModified = true;
				}
			}
		}

		public Effects LoadEffect
		{
			get { return m_LoadEffect; }

			set
			{
				if (m_LoadEffect != value)
				{
					m_LoadEffect = value;
					IsModified = true;
				}
			}
		}

		// ShowLayer

		public int ShowFrames
		{
			get 
			{
				// Zero counts as unset and is replaced lazily, so ShowFrames never reads back as
				// 0.
				if (m_ShowFrames == 0)
				{
					m_ShowFrames = Global.SignMessage.FrameRate * 3;  // default is 3 seconds
				}
				return m_ShowFrames; 
			}

			set
			{
				if (m_ShowFrames != value)
				{
					m_ShowFrames = value;
					FrameCountChanged();
					IsModified = true;
				}
			}
		}

		public Effects ShowEffect
		{
			get { return m_ShowEffect; }

			set
			{
				if (m_ShowEffect != value)
				{
					m_ShowEffect = value;
					IsModified = true;
				}
			}
		}

		// ExitLayer

		public int ExitFrames
		{
			get { return m_ExitFrames; }

			set
			{
				if (m_ExitFrames != value)
				{
					m_ExitFrames = value;
					FrameCountChanged();
					IsModified = true;
				}
			}
		}

		public Effects ExitEffect
		{
			get { return m_ExitEffect; }

			set
			{
				if (m_ExitEffect != value)
				{
					m_ExitEffect = value;
					IsModified = true;
				}
			}
		}

		// Draw Routines

		public int EffectFadeAlpha(Phases phase, int frame)
		{
			int alpha;
			Effects effect;

			// Returns an alpha from 0 to 255.
			effect = PhaseEffect(phase);
			if (effect == Effects.Transparent)
			{
				return 0;
			}
			else if (effect == Effects.Fade_In || effect == Effects.Fade_Out)
			{
				// The ratio is scaled by 256 and then clamped so the last frame reaches full
				// strength. For example, at frame 45 of 90 the alpha is round(128) = 128 for
				// Fade_In and 127 for Fade_Out; at frame 90 it is 256, clamped to 255.
				alpha = PhaseValue(phase, frame, 256);
				alpha = Math.Min(alpha, 255);
				return effect == Effects.Fade_In ? alpha : 255 - alpha;
			}
			else
			{
				return 255;
			}
		}

		/// <summary>
		/// Load and Show slide the content in from one side until it rests at offset 0, and Exit
		/// slides it out from 0 to one full width. For example, a width of 96 over 10 frames with
		/// Slide_Left gives 96 at frame 0, 67 at frame 3 and 0 at frame 10.
		/// </summary>
		public virtual int EffectOffsetX(Phases phase, int frame)
		{
			int width, value;
			Effects effect;

			width = DrawWindow.Width;

			value = PhaseValue(phase, frame, width);
			effect = PhaseEffect(phase);

			if (phase == Phases.Load || phase == Phases.Show)
			{
				if (effect == Effects.Slide_Left)
				{
					return width - value;
				}
				else if (effect == Effects.Slide_Right)
				{
					return value - width;
				}
			}

			if (phase == Phases.Exit)
			{
				if (effect == Effects.Slide_Left)
				{
					// Slide_Left on exit moves left from 0 to -width, so at frame 3 of 10 with
					// width 96 the offset is -29.
					return -value;
				}
				else if (effect == Effects.Slide_Right)
				{
					return value;
				}
			}

			return 0;
		}

		public virtual int EffectOffsetY(Phases phase, int frame)
		{
			int height, value;
			Effects effect;

			height = DrawWindow.Height;

			// The same progress scheme as EffectOffsetX is used, applied to the draw window's
			// height.
			value = PhaseValue(phase, frame, height);
			effect = PhaseEffect(phase);

			// Layer.Phases.Load and Layer.Phases.Show use vertical effects in the same way and 
			// that is the exact opposite of Layer.Phases.Exit

			if (phase == Phases.Load || phase == Phases.Show)
			{
				if (effect == Effects.Slide_Up)
				{
					return height - value;
				}
				else if (effect == Effects.Slide_Down)
				{
					return value - height;
				}
			}

			if (phase == Phases.Exit)
			{
				if (effect == Effects.Slide_Up)
				{
					return -value;
				}
				else if (effect == Effects.Slide_Down)
				{
					return value;
				}
			}

			return 0;
		}
		/// <summary>
		/// Builds image attributes whose color matrix scales only alpha, by the phase's progress;
		/// the caller owns the returned ImageAttributes.
		/// </summary>
		public ImageAttributes FadeAttributes(Phases phase, int frame)
		{
			Effects effect;

			effect = PhaseEffect(phase);
			float opFactor = (float)PhaseRatio(phase, frame);
			if (effect == Effects.Fade_Out)
			{
				opFactor = 1.0f - opFactor;
			}
			else if (effect == Effects.Transparent)
			{
				opFactor = 0.0f;
			}
			ColorMatrix colorMatrix;
			colorMatrix = new ColorMatrix(new float[][]
			    {
			        new float[] {1, 0, 0, 0, 0},
			        new float[] {0, 1, 0, 0, 0},
			        new float[] {0, 0, 1, 0, 0},
			        new float[] {0, 0, 0, 1, 0},
			        new float[] {0, 0, 0, 0, 1}
			    });
			// Matrix33 is the alpha-to-alpha factor of a GDI+ ColorMatrix, so 0.25 draws the
			// bitmap at a quarter of its opacity.
			colorMatrix.Matrix33 = opFactor;
			ImageAttributes attributes = new ImageAttributes();
			attributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
			return attributes;
		}

		// Helpers

		private void FrameCountChanged()
		{
			// Without an owner the change is not reported anywhere.
			if (Owner != null)
			{
				Owner.FrameCountChanged();
			}
		}

		public virtual void MakeResource(string filePath)
		{
			string name;
			string extension;

			// A new GUID is used as the resource name so that it does not clash with existing
			// resources, and the source file's extension is kept.
			name = Guid.NewGuid().ToString();
			extension = Path.GetExtension(filePath);
			Resource = Path.ChangeExtension(name, extension);

			// File.Copy without overwrite throws if the target already exists or the source cannot
			// be read.
			File.Copy(filePath, ResourcePath);

			// Name keeps the original file name for display, while Resource holds the stored name.
			Name = Path.GetFileName(filePath);
		}

		public virtual void MakeResource(Bitmap bitmap)
		{
			string name;
			string extension;

			name = Guid.NewGuid().ToString();
			extension = ".jpg";
			Resource = Path.ChangeExtension(name, extension);

			bitmap.Save(ResourcePath);

			Name = "Clipboard";
		}

		protected Effects PhaseEffect(Phases phase)
		{
			// Any phase other than load, show or exit, such as waiting, has no effect.
			switch (phase)
			{
			case Phases.Load: return LoadEffect;
			case Phases.Show: return ShowEffect;
			case Phases.Exit: return ExitEffect;
			}
			return Effects.None;
		}

		private int PhaseFrames(Phases phase)
		{
			switch (phase)
			{
			case Phases.Load: return LoadFrames;
			case Phases.Show: return ShowFrames;
			case Phases.Exit: return ExitFrames;
			}
			return 0;
		}

		public double PhaseRatio(Phases phase, int frame)
		{
			int frames = PhaseFrames(phase);
			// Without the frames > 0 check, a zero-length phase would divide by zero; such a phase
			// reports 0 instead. The ratio is not clamped, so frames past the phase's end give
			// values above 1.
			return frames > 0 ? frame / (double)frames : 0;
		}

		public int PhaseValue(Phases phase, int frame, int value)
		{
			double ratio;

			ratio = PhaseRatio(phase, frame);
			// For example a value of 96 at ratio 0.3 gives 28.8, which rounds to 29. Math.Round
			// rounds exact halves to even, so 2.5 becomes 2.
			return (int)Math.Round(value * ratio);
		}

		public virtual void Validate()
		{
			string resource;

			resource = ResourcePath;
			// The resource can be either a file or a directory; only the file name is put in the
			// error message.
			if (resource != null && !File.Exists(resource) && !Directory.Exists(resource))
			{
				throw new Exception("Resource not found \"" + Path.GetFileName(resource) + "\"");
			}
		}

		public override void WriteAttributes(XmlTextWriter writer)
		{
			base.WriteAttributes(writer);
			Attributes.SetValue(writer, "Caption", Caption);
			Attributes.SetValue(writer, "Resource", Resource);
			// The draw window is only written when it differs from the profile's, so a layer that
			// uses the default keeps following the profile when it is read back.
			if (DrawWindow != Global.SignProfile.WindowRect)
			{
				Attributes.SetValue(writer, "DrawWindow", DrawWindow);
			}
			// StartAlign is only written when there is a wait for it to explain.
			if (WaitFrames > 0 && StartAlign != StartAlign.None)
			{
				Attributes.SetValue(writer, "StartAlign", StartAlign.ToString());
			}
			Attributes.SetValue(writer, "WaitFrames", WaitFrames);
			Attributes.SetValue(writer, "LoadFrames", LoadFrames);
			if (LoadEffect != Effects.None)
			{
				Attributes.SetValue(writer, "LoadEffect", LoadEffect.ToString());
			}
			// This reads through the getter, so a lazily filled default of three seconds of frames
			// is written out explicitly.
			Attributes.SetValue(writer, "ShowFrames", ShowFrames);
			if (ShowEffect != Effects.None)
			{
				Attributes.SetValue(writer, "ShowEffect", ShowEffect.ToString());
			}
			Attributes.SetValue(writer, "ExitFrames", ExitFrames);
			if (ExitEffect != Effects.None)
			{
				Attributes.SetValue(writer, "ExitEffect", ExitEffect.ToString());
			}
		}
	}
}
