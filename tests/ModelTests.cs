/*
 * Checks the message model without any form: a message is built on a sign of a chosen size, given
 * layers, drawn into a bitmap on black, and the places of coloured pixels are measured. NewMessage
 * also sets Global.SignProfile and Global.SignMessage, so these tests share global state with the
 * other classes in the Database collection. Further tests read an animated GIF, write and read a
 * message as XML, and check the PackedBytes packer against a local PackBits unpacker.
 */
using System;
using System.Drawing;
using System.IO;
using SolviTra;
using SolviTra.Classes;
using Xunit;

namespace Tests
{
    [Collection("Database")]
    public class ModelTests
    {
        /// <summary>
        /// A new message on a sign of the given size, as the editor starts one.
        /// </summary>
        internal static SignMessage NewMessage(int width, int height, SignColors color)
        {
            // Builds the profile string from width and height as six digits each, then 0030 and
            // the colour name; 64, 16 and RGB give "0000640000160030RGB".
            Global.SignProfile = new SignProfile(string.Format("{0:000000}{1:000000}0030{2}", width, height, color));
            SignMessage message = new SignMessage();
            message.SignProfile = Global.SignProfile;
            Global.SignMessage = message;
            return message;
        }

        internal static Bitmap Render(SignMessage message, int frame)
        {
            // The bitmap is exactly the sign's pixel size and is cleared to black first, so only
            // drawn pixels carry colour.
            Bitmap bitmap = new Bitmap(message.SignProfile.PixelWidth, message.SignProfile.PixelHeight);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Black);
                message.Draw(g, frame, true, false);
            }
            return bitmap;
        }

        /// <summary>
        /// The bounds of the pixels of one colour.
        /// </summary>
        internal static Rectangle Find(Bitmap bitmap, Color color)
        {
            // Starts with an inverted box so the first match sets all four edges; if nothing
            // matches, right stays -1 and Rectangle.Empty is returned.
            int left = int.MaxValue, top = int.MaxValue, right = -1, bottom = -1;
            for (int x = 0; x < bitmap.Width; x++)
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
                    {
                        left = Math.Min(left, x); right = Math.Max(right, x);
                        top = Math.Min(top, y); bottom = Math.Max(bottom, y);
                    }
                }
            }
            // Right and bottom are inclusive in the loop, so one is added: a single match at (3,
            // 5) gives a 1 by 1 rectangle at (3, 5).
            return right < 0 ? Rectangle.Empty : Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
        }

        internal static ContentText AddText(SignMessage message, int color, params string[] lines)
        {
            ContentText text = (ContentText)message.CreateLayer(null, Elements.ContentText).LayerContent;
            // A fixed font and no border keep the drawn pixels exactly the text colour that Find
            // looks for.
            text.FontFamily = new FontFamily("DejaVu Sans");
            text.ColorBorder = null;
            text.ColorValue = new ColorValue(color);
            text.SetTextChars(lines);
            return text;
        }

        [Fact]
        public void ColorAndTextLayersDrawWhereExpected()
        {
            SignMessage message = NewMessage(64, 16, SignColors.RGB);
            ((ContentColor)message.CreateLayer(null, Elements.ContentColor).LayerContent).ColorValue = new ColorValue(0x0000FF);
            // The text layer is created after the colour layer, so it draws above it.
            AddText(message, 0xFF0000, "HI");

            using (Bitmap bitmap = Render(message, 0))
            {
                // The corner lies outside the centred text, so it shows the blue background layer.
                Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(0, 0).ToArgb());
                Rectangle text = Find(bitmap, Color.Red);
                Assert.False(text.IsEmpty);
                // Left plus right minus the width is twice the offset of the text's centre from
                // the sign's centre; the range -2 to 2 allows one pixel either way, and likewise
                // vertically.
                Assert.InRange(text.Left + text.Right - 64, -2, 2);
                Assert.InRange(text.Top + text.Bottom - 16, -2, 2);
            }
        }

        [Fact]
        public void TextLinesStackAndAlign()
        {
            SignMessage message = NewMessage(64, 32, SignColors.RGB);
            ContentText text = AddText(message, 0xFF0000, "I", "I");
            text.TextAlignH = StringAlignment.Near;
            Rectangle two;
            using (Bitmap bitmap = Render(message, 0))
            {
                // Two lines with Near horizontal alignment; the vertical alignment is still the
                // default here.
                two = Find(bitmap, Color.Red);
            }
            text.SetTextChars(new[] { "I" });
            text.TextAlignV = StringAlignment.Far;
            using (Bitmap bitmap = Render(message, 0))
            {
                Rectangle one = Find(bitmap, Color.Red);
                Assert.InRange(two.Left, 0, 1);
                // Two stacked lines plus the space between them must be taller than twice one
                // line.
                Assert.True(two.Height > one.Height * 2);
                // Far vertical alignment puts the line on the bottom edge; Bottom is exclusive, so
                // 32 means the last row, 31, is reached.
                Assert.Equal(32, one.Bottom);
            }
            // SetTextChars replaced both lines, so only one line comes back.
            Assert.Equal(new[] { "I" }, text.GetTextChars());
        }

        [Fact]
        public void AnimatedGifGivesItsFramesAtTheirDelays()
        {
            using (TempDatabase db = new TempDatabase())
            {
                SignMessage message = NewMessage(8, 8, SignColors.RGB);
                ContentDraw draw = (ContentDraw)message.CreateLayer(null, Elements.ContentDraw).LayerContent;
                string gif = Path.Combine(db.Root, "two.gif");
                File.WriteAllBytes(gif, TwoFrameGif);
                DrawingImage image = new DrawingImage();
                // The GIF is written into the temporary database folder so MakeResource can read
                // it from disk.
                image.MakeResource(gif);
                image.FrameRect = new Rectangle(0, 0, 8, 8);
                draw.CreateFrame(image, true);

                // Frames 1 and 4 fall in the first and second GIF images, and frame 10 lies past
                // one full cycle, where the animation is expected to show red again.
                using (Bitmap first = Render(message, 1))
                using (Bitmap second = Render(message, 4))
                using (Bitmap looped = Render(message, 10))
                {
                    Assert.Equal(Color.Red.ToArgb(), first.GetPixel(4, 4).ToArgb());
                    Assert.Equal(Color.Blue.ToArgb(), second.GetPixel(4, 4).ToArgb());
                    Assert.Equal(Color.Red.ToArgb(), looped.GetPixel(4, 4).ToArgb());
                }
            }
        }

        [Fact]
        public void MessageSurvivesWriteAndRead()
        {
            SignMessage message = NewMessage(64, 16, SignColors.RGB);
            ((ContentColor)message.CreateLayer(null, Elements.ContentColor).LayerContent).ColorValue = new ColorValue(0x00FF00);
            ContentDraw draw = (ContentDraw)message.CreateLayer(null, Elements.ContentDraw).LayerContent;
            DrawingShape shape = new DrawingShape();
            shape.Shape = DrawingShapes.Rectangle;
            shape.ColorValue = new ColorValue(0xFFFF00);
            shape.FrameRect = new Rectangle(2, 2, 10, 6);
            draw.CreateFrame(shape, false);
            AddText(message, 0xFF0000, "A", "B").ColorShadow = new ColorValue(0x0000FF);

            // The string WriteXmlFile returns is handed straight to the reading constructor.
            string xml = message.WriteXmlFile();
            SignMessage read = new SignMessage(xml);

            Assert.Equal(new[] { Elements.ContentColor, Elements.ContentDraw, Elements.ContentText },
                Array.ConvertAll(read.MessageLayers.ToArray(), layer => ((MessageLayer)layer).ContentType));
            Assert.Equal(new[] { "A", "B" }, ((ContentText)((MessageLayer)read.MessageLayers[2]).LayerContent).GetTextChars());
            using (Bitmap before = Render(message, 0))
            using (Bitmap after = Render(read, 0))
            {
                // The rectangle covers x 2 to 11 and y 2 to 7, so (5, 5) shows the yellow shape
                // over the green background.
                Assert.Equal(Color.Yellow.ToArgb(), after.GetPixel(5, 5).ToArgb());
                // Every pixel of the message read back must match the original.
                for (int x = 0; x < before.Width; x++)
                {
                    for (int y = 0; y < before.Height; y++)
                    {
                        Assert.Equal(before.GetPixel(x, y).ToArgb(), after.GetPixel(x, y).ToArgb());
                    }
                }
            }
        }

        [Fact]
        public void PackedBytesRunsAndLiterals()
        {
            byte[] data = new byte[300];
            data[0] = 1; data[1] = 2; data[2] = 3;
            // Bytes 200 to 299 are cast to byte, giving 200 to 255 and then 0 to 43, so no two
            // neighbours repeat; bytes 3 to 199 stay as 197 zeros.
            for (int i = 200; i < 300; i++) data[i] = (byte)i;
            byte[] packed = PackedBytes.Compress(data);
            // Written out only as literals the 300 bytes would take more than 300, so staying
            // under 120 needs the zero run packed as repeats.
            Assert.True(packed.Length < 120);
            Assert.Equal(data, Unpack(packed));
            // One byte becomes a literal header 0, meaning one byte follows, and then the byte
            // itself.
            Assert.Equal(new byte[] { 0, 7 }, PackedBytes.Compress(new byte[] { 7 }));
        }

        /// <summary>
        /// PackBits unpacking, as the sign reads the channel data.
        /// </summary>
        internal static byte[] Unpack(byte[] packed)
        {
            MemoryStream data = new MemoryStream();
            for (int i = 0; i < packed.Length;)
            {
                // Headers 0 to 127 copy the next n+1 bytes; 129 to 255 repeat the next byte 257-n
                // times, e.g. 0xFE gives 3 copies; 128 writes nothing.
                int n = packed[i++];
                if (n < 128)
                {
                    data.Write(packed, i, n + 1);
                    i += n + 1;
                }
                else if (n > 128)
                {
                    for (int k = 0; k < 257 - n; k++) data.WriteByte(packed[i]);
                    i++;
                }
            }
            return data.ToArray();
        }

        /// <summary>
        /// A 2 x 2 GIF of two frames: red for 1/10 s, then blue for 2/10 s.
        /// </summary>
        internal static readonly byte[] TwoFrameGif = {
            0x47,0x49,0x46,0x38,0x39,0x61,0x02,0x00,0x02,0x00,0x81,0x00,0x00,0xFF,0x00,0x00,0x00,0x00,0xFF,0x00,
            0x00,0x00,0xFF,0xFF,0xFF,0x21,0xFF,0x0B,0x4E,0x45,0x54,0x53,0x43,0x41,0x50,0x45,0x32,0x2E,0x30,0x03,
            0x01,0x00,0x00,0x00,0x21,0xF9,0x04,0x00,0x0A,0x00,0x00,0x00,0x2C,0x00,0x00,0x00,0x00,0x02,0x00,0x02,
            0x00,0x00,0x02,0x04,0x04,0x41,0x10,0x05,0x00,0x21,0xF9,0x04,0x00,0x14,0x00,0x00,0x00,0x2C,0x00,0x00,
            0x00,0x00,0x02,0x00,0x02,0x00,0x00,0x02,0x04,0x0C,0xC3,0x30,0x05,0x00,0x3B };
    }
}
