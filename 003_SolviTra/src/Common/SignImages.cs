using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace SolviTra
{
    public class SignImages
    {
        #region Nested Types (1)

        public class DynamicTextEntry
        {
            #region Properties (20)

            /// <summary>
            /// The 50 fixed bytes are the fields written after EntrySize itself, StartTick through
            /// FormatStringLength. For example, a 7-byte string gives 50 + 7 + 1 pad = 58.
            /// </summary>
            public ushort EntrySize
            {
                get
                {
                    return (ushort)(50 + FormatStringLength + (Padding ? 1 : 0));
                }
            }

            public ushort FormatStringLength
            {
                get
                {
                    // This is the unpadded length. The pad byte is counted only in EntrySize and
                    // returned by FormatString.
                    return (ushort)m_FormatString.Length;
                }
            }

            public byte[] FormatString
            {
                get
                {
                    // An odd-length string gets one trailing zero byte so that every entry
                    // occupies an even number of bytes.
                    if (Padding)
                    {
                        byte[] bytes = new byte[m_FormatString.Length + 1];
                        m_FormatString.CopyTo(bytes, 0);
                        bytes[bytes.Length - 1] = 0;
                        return bytes;
                    }

                    return m_FormatString;
                }
                set
                {
                    m_FormatString = value;
                }
            }

            #endregion Properties

            #region Methods (1)

            // Private Methods (1) 

            private bool Padding
            {
                get
                {
                    return !(FormatStringLength % 2 == 0);
                }
            }

            public uint FontColor;

            public ushort FontFamily;

            public ushort FontSize;

            public ushort HasOutline;

            public ushort HorizontalAlignment;

            public short HorizontalSpacing;

            public uint InnerBackgroundColor;

            public uint OuterBackgroundColor;

            public uint OutlineColor;

            public uint EndTick;

            public uint StartTick;

            public ushort VerticalAlignment;

            public short VerticalSpacing;

            public ushort XLeft;

            public ushort XRight;

            public ushort YBottom;

            public ushort YTop;

            public ushort ZDepth;

            #endregion Methods

            #region Fields (2)

            private byte[]                      m_FormatString;

            #endregion Fields
        }
        #endregion Nested Types

		#region Fields (16) 

		private BitmapArray                     BitmapArray;        // Bitmaps are sent in byte array format and packed bytes are compressed

        private long                            pDynamicText;

		private long                            pImageCount;

		private long                            pTotalTicks;

		private long                            pExportFlags;

		private BinaryWriter                    Writer;

		private Stream                          WriteStream;

        private uint                            m_MessageBrightness;

		public bool                             HasDynamicText;
       
        private ExportFlags                     m_ExportFlags;
        private int                             m_FrameTicks;
        private int                             m_ImageCount;
        private Size                            m_ImageSize;
        private int                             m_ImageTicks;
        private int                             m_TotalTicks;

        private List<DynamicTextEntry>          DynamicTextEntries;

		#endregion Fields 

		#region Constructors (1) 

		public SignImages()
		{
			m_MessageBrightness = 0;
			DynamicTextEntries = null;
			HasDynamicText = false;
		}

		#endregion Constructors 

		#region Properties (7) 

		public uint MessageBrightness
        {
            get
            {
                return m_MessageBrightness;
            }
            set
            {
                m_MessageBrightness = value;
            }
        }

        public ExportFlags ExportFlags
        {
            get
            {
                return m_ExportFlags;
            }
            set
            {
                m_ExportFlags = value;
            }
        }

		public int FrameTicks
        {
            get
            {
                return m_FrameTicks;
            }
            set
            {
                m_FrameTicks = value;
            }
        }

		public int ImageCount
        {
            get
            {
                return m_ImageCount;
            }
            set
            {
                m_ImageCount = value;
            }
        }

		public Size ImageSize
        {
            get
            {
                return m_ImageSize;
            }
            set
            {
                m_ImageSize = value;
            }
        }

		public int ImageTicks
        {
            get
            {
                return m_ImageTicks;
            }
            set
            {
                m_ImageTicks = value;
            }
        }

        public int TotalTicks
        {
            get
            {
                return m_TotalTicks;
            }
            set
            {
                m_TotalTicks = value;
            }
        }
		#endregion Properties 

		#region Methods (7) 

		// Private Methods (3) 

		private void WriteDynamicText(BinaryWriter writer)
		{
			// Write the Dynamic Text Header Structure if Dynamic Text is present
			if (DynamicTextEntries != null)
			{
				// Remember the position of the header size, which is
				// written later once it is known.
				pDynamicText = WriteStream.Position;
				// Placeholder, overwritten below once the entries have been written.
				UInt32 HeaderSize = 0;
				Writer.Write(HeaderSize);

				// Write the total entries
				UInt32 DynamicTextEntriesCount = (UInt32)DynamicTextEntries.Count;
				Writer.Write(DynamicTextEntriesCount);

				// The write order here defines the on-disk entry layout and must match the fixed
				// size counted in EntrySize.
				foreach (DynamicTextEntry t in DynamicTextEntries)
				{
					// Write the DynamicTextEntry structure to the output stream
					Writer.Write(t.EntrySize);
					Writer.Write(t.StartTick);
					Writer.Write(t.EndTick);
					Writer.Write(t.XLeft);
					Writer.Write(t.YTop);
					Writer.Write(t.XRight);
					Writer.Write(t.YBottom);
					Writer.Write(t.HorizontalAlignment);
					Writer.Write(t.VerticalAlignment);
					Writer.Write(t.FontFamily);
					Writer.Write(t.FontSize);
					Writer.Write(t.FontColor);
					Writer.Write(t.HasOutline);
					Writer.Write(t.OutlineColor);
					Writer.Write(t.OuterBackgroundColor);
					Writer.Write(t.InnerBackgroundColor);
					Writer.Write(t.ZDepth);
					Writer.Write(t.HorizontalSpacing);
					Writer.Write(t.VerticalSpacing);
					Writer.Write(t.FormatStringLength);
					byte[] formatString = t.FormatString;
					Writer.Write(formatString);
                }

                // Find the total length of the header structure
                {
                    long EndPos = WriteStream.Position;			

                    // The size excludes its own 4 bytes but includes the count. For example, one
                    // entry with a 4-byte string gives 4 + (2 + 50 + 4) = 60.
                    HeaderSize = (UInt32)(EndPos - pDynamicText - sizeof(UInt32));
                    WriteStream.Position = pDynamicText;
                    Writer.Write(HeaderSize);
                    // Restores the end position so WriteBegin continues writing after the block.
                    WriteStream.Position = EndPos;
                }
			}
		}

		/// <summary>
		/// The list is held by reference and only read when WriteBegin runs, so it must be set
		/// before then.
		/// </summary>
		public void SetDynamicTextData(List<DynamicTextEntry> dynamicTextEntries)
		{
			HasDynamicText = true;
			DynamicTextEntries = dynamicTextEntries;
		}

		/// <summary>
		/// The header is the optional dynamic text block, then width and height as 16-bit values,
		/// then the flags, total ticks and image count. WriteClose patches those last three.
		/// </summary>
		public void WriteBegin(string filePath)
        {
            // all signs should support compressed files, turn that option on
            ExportFlags |= global::ExportFlags.Comp;

            // open export FileInfo for writing
			WriteStream = new FileStream(filePath, FileMode.Create, FileAccess.Write);
            Writer = new BinaryWriter(WriteStream);

            // write the dynamic text structure if needed
			WriteDynamicText(Writer);

			// write the image size
			Writer.Write((short)ImageSize.Width);
			Writer.Write((short)ImageSize.Height);

            // Remember where to write flags and total ticks
            pExportFlags = WriteStream.Position;
            Writer.Write((UInt32)ExportFlags);
            
            // Save the position of the total ticks and write a placeholder value.
            pTotalTicks = WriteStream.Position;
            Writer.Write(TotalTicks);

            // Save the position of the image count and write a placeholder value.
            pImageCount = WriteStream.Position;
            // The current values are only placeholders. The counters are reset afterwards so
            // WriteBitmap can accumulate from zero.
            Writer.Write(ImageCount);

            // initialize and clear variables
            BitmapArray = null;
            ImageCount = 0;
            ImageTicks = 0;
            TotalTicks = 0;
        }

		/// <summary>
		/// Frames are written one call late. When the incoming bitmap differs from the held one,
		/// the held bitmap is written with the ticks it accumulated, so the last bitmap reaches the
		/// file only after a later call with a different bitmap. For example, with FrameTicks 10,
		/// bitmap A passed three times and then B writes A with 30 ticks.
		/// </summary>
		public int WriteBitmap(Bitmap bitmap)
		{
            int bytes = 0;
			BitmapArray newBitmapArray = null;

			if (bitmap != null)
			{
				newBitmapArray = new BitmapArray(bitmap);
			}

			if (BitmapArray == null)
			{
				BitmapArray = newBitmapArray;
			}
			else
			{
				// We always use at least two frames. At the end we need to include a duplicate inactive
				// frame because the phase will end before it has been sent to the sign.
				ImageTicks += FrameTicks;
			}

            // Save current bitmap when it changes from the last one
			if (BitmapArray != null && !BitmapArray.EqualTo(newBitmapArray))
            {
                ImageCount++;

                // Write the last frame ticks
                Writer.Write(ImageTicks);
                TotalTicks += ImageTicks;
                ImageTicks = 0;

                // The return value counts only packed channel bytes, not the tick or length
                // fields.
                bytes += WriteBitmapChannel(ColorChannel.R);

                // Bi-color handles monochrome bitmaps
                if ((ExportFlags & ExportFlags.RGB) == ExportFlags.RGB)
                {
                    bytes += WriteBitmapChannel(ColorChannel.G);
                    bytes += WriteBitmapChannel(ColorChannel.B);
                }
            }
			
            // Save this bitmap for the next compare
			BitmapArray = newBitmapArray;

			return bytes;
        }

        private int WriteBitmapChannel(ColorChannel colorChannel)
        {
            // Reads the field BitmapArray, which still holds the previous frame when called from
            // WriteBitmap.
            byte[] buffer = BitmapArray.ChannelArray(colorChannel);
            byte[] packedBytes = PackedBytes.Compress(buffer);

            Writer.Write(packedBytes.Length);
            Writer.Write(packedBytes);

            return packedBytes.Length;
        }

		public void WriteClose()
        {
            // Write the total ticks at the beginning
            WriteStream.Position = pTotalTicks;
            Writer.Write(TotalTicks);

            // Write the number of images at the beginning
            WriteStream.Position = pImageCount;
            Writer.Write(ImageCount);

            // Write the export flags at the beginning
			WriteStream.Position = pExportFlags;
			// Brightness is OR'd into the same 32-bit word as the flags. The ExportFlags property
			// itself is left unchanged.
			UInt32 exportFlags = (UInt32)ExportFlags | m_MessageBrightness;
			Writer.Write(exportFlags);

			// Write all the remaining data and close
			Writer.Flush();
			// Closing the writer also closes the file stream.
			Writer.Close();
		}
		#endregion Methods 
	}
}
