/*
 * Drives the main editor on the shared UI thread inside a throwaway database folder and checks
 * that text edits reach the current layer, the rendered frame and a saved file. One test types
 * lines, inserts codes and switches font; the other follows a dynamic text layer's time format and
 * size through a save and reopen. The Database collection keeps these tests from running alongside
 * others in that collection that change Settings and Global.
 */
using System.Drawing;
using System.Windows.Forms;
using SolviTra;
using SolviTra.Classes;
using Xunit;

namespace Tests
{
    [Collection("Database")]
    public class TextEditorTests
    {
        /// <summary>
        /// Counts non-black pixels over the full width in rows top up to, but not including,
        /// bottom, so 0 to 16 covers rows 0 to 15. GetPixel throws if bottom exceeds the bitmap
        /// height.
        /// </summary>
        private static int LitPixels(Bitmap bitmap, int top, int bottom)
        {
            int count = 0;
            for (int x = 0; x < bitmap.Width; x++)
            {
                for (int y = top; y < bottom; y++)
                {
                    if (bitmap.GetPixel(x, y).ToArgb() != Color.Black.ToArgb()) count++;
                }
            }
            return count;
        }

        [Fact]
        public void TypedLinesAndCodesReachTheLayerTheFrameAndTheFile()
        {
            using (new TempDatabase())
            {
                WinForms.Run(() =>
                {
                    using (MainForm mainForm = MainFormTests.StartEditor())
                    {
                        ContentText text = (ContentText)Global.LayerContent;
                        text.FontFamily = new FontFamily("DejaVu Sans");
                        text.FontSize = 9;
                        TextBox editor = WinForms.Get<TextBox>(mainForm, "tbxText");
                        editor.Text = "HI\r\nYOU";
                        Assert.Equal(new[] { "HI", "YOU" }, text.GetTextChars());
                        Assert.True(Global.SignMessage.IsModified);
                        // With a 9 point font each of the two lines is expected in its own 16 row
                        // band of frame 0.
                        using (Bitmap frame = ModelTests.Render(Global.SignMessage, 0))
                        {
                            Assert.True(LitPixels(frame, 0, 16) > 0);
                            Assert.True(LitPixels(frame, 16, 32) > 0);
                        }

                        // Answer is set up before each click because the click shows InsertCode
                        // modally and only returns once it closes. The timer presses OK during
                        // that modal loop. The first code lands at the end of the text, after YOU,
                        // and the second lands at position 0, before HI.
                        editor.SelectionStart = editor.TextLength;
                        WinForms.Answer<InsertCode>(dialog =>
                        {
                            WinForms.Get<RadioButton>(dialog, "rbnCodeF").Checked = true;
                            WinForms.Get<Button>(dialog, "btnOk").PerformClick();
                        });
                        WinForms.Get<Button>(mainForm, "btnInsertCode").PerformClick();
                        editor.SelectionStart = 0;
                        WinForms.Answer<InsertCode>(dialog =>
                        {
                            WinForms.Get<CheckBox>(dialog, "cbxUppercase").Checked = true;
                            WinForms.Get<Button>(dialog, "btnOk").PerformClick();
                        });
                        WinForms.Get<Button>(mainForm, "btnInsertCode").PerformClick();
                        Assert.Equal(new[] { "~THI", "YOU~f" }, text.GetTextChars());

                        // Size 13 is set first, but choosing VTI Narrow makes the layer a sign
                        // font, and both the layer and the spinner end at 12.
                        WinForms.Get<NumericUpDown>(mainForm, "nudFontSize").Value = 13;
                        ComboBox fontList = WinForms.Get<ComboBox>(mainForm, "cboFont");
                        fontList.SelectedIndex = fontList.FindStringExact("VTI Narrow");
                        Assert.True(text.IsSignFont);
                        Assert.Equal(12, text.FontSize);
                        Assert.Equal(12, WinForms.Get<NumericUpDown>(mainForm, "nudFontSize").Value);

                        // New must empty the editor, so the final checks prove that the lines came
                        // back from the saved file.
                        MainFormTests.SaveAs(mainForm, "Codes");
                        WinForms.Menu(mainForm, "mnuFileNew").PerformClick();
                        Assert.Equal("", editor.Text);
                        MainFormTests.Open(mainForm, "Codes");
                        Assert.Equal(new[] { "~THI", "YOU~f" }, ((ContentText)Global.LayerContent).GetTextChars());
                        Assert.Equal(new[] { "~THI", "YOU~f" }, editor.Lines);
                    }
                });
            }
        }

        [Fact]
        public void TimeFormatChoiceChangesTheLayerAndWhatItDraws()
        {
            using (new TempDatabase())
            {
                WinForms.Run(() =>
                {
                    using (MainForm mainForm = MainFormTests.StartEditor())
                    {
                        MainFormTests.NewLayer(mainForm, "rbnDynamicText");
                        ContentDynamicText time = (ContentDynamicText)Global.LayerContent;
                        // The free text group is disabled for a dynamic text layer, and the format
                        // list starts on the 12 hour item.
                        Assert.False(WinForms.Get<GroupBox>(mainForm, "grpText").Enabled);
                        ComboBox format = WinForms.Get<ComboBox>(mainForm, "cboFormat");
                        Assert.Equal(DynamicTextItem.ItemTypes.Time_12_Hour, ((DynamicTextItem)format.SelectedItem).ItemType);

                        format.SelectedIndex = 2;
                        WinForms.Get<CheckBox>(mainForm, "cbxFlashColon").Checked = false;
                        Assert.Equal(DynamicTextItem.ItemTypes.Time_24_Hour, time.FormatCodes.ItemType);
                        Assert.False(time.FlashColon);
                        ComboBox size = WinForms.Get<ComboBox>(mainForm, "cboTimeTempSize");
                        size.SelectedItem = 16f;
                        Assert.Equal(16, time.FontSize);
                        // The characters are read after rendering frame 0, and the expected text
                        // follows the 24 hour format chosen above.
                        ModelTests.Render(Global.SignMessage, 0).Dispose();
                        Assert.Equal(new[] { "24:00" }, time.GetTextChars());

                        MainFormTests.SaveAs(mainForm, "Clock");
                        MainFormTests.Open(mainForm, "Clock");
                        ModelTests.Render(Global.SignMessage, 0).Dispose();
                        // Rendering the reopened message must not mark it modified. The same combo
                        // boxes then show the loaded format index and size.
                        Assert.False(Global.SignMessage.IsModified);
                        time = (ContentDynamicText)Global.LayerContent;
                        Assert.Equal(DynamicTextItem.ItemTypes.Time_24_Hour, time.FormatCodes.ItemType);
                        Assert.Equal(2, format.SelectedIndex);
                        Assert.Equal(16f, size.SelectedItem);
                    }
                });
            }
        }
    }
}
