using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using SolviTra;
using Xunit;

namespace Tests
{
    [Collection("Database")]
    public class ExportTests
    {
        private static ContentColor ColorLayer(int color, int wait, int show)
        {
            MessageLayer layer = Global.SignMessage.CreateLayer(null, Elements.ContentColor);
            ContentColor fill = (ContentColor)layer.LayerContent;
            fill.ColorValue = new ColorValue(color);
            fill.WaitFrames = wait;
            fill.ShowFrames = show;
            return fill;
        }

        private static void Export(MainForm mainForm, string name)
        {
            MainFormTests.SaveAs(mainForm, name);
            WinForms.Menu(mainForm, "mnuFileExport").PerformClick();
        }

        [Fact]
        public void ExportedFileHasTheMessageHeaderAndItsDrawnFrames()
        {
            using (new TempDatabase())
            {
                WinForms.Run(() =>
                {
                    using (MainForm mainForm = MainFormTests.StartEditor())
                    {
                        Global.SignMessage.DeleteLayer(Global.MessageLayer);
                        Global.SignMessage.MessageLayers.Clear();
                        ColorLayer(0xFF0000, 0, 4);
                        ColorLayer(0x0000FF, 2, 2);
                        Export(mainForm, "Flag");

                        string path = Common.DatabasePath("Scheduler", "Flag" + Common.ExtnSchedBin);
                        using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
                        {
                            Assert.Equal(96, reader.ReadInt16());
                            Assert.Equal(32, reader.ReadInt16());
                            Assert.Equal((uint)(ExportFlags.RGB | ExportFlags.Comp), reader.ReadUInt32());
                            int frameTime = Global.SignProfile.FrameTime;
                            Assert.Equal(4 * frameTime, reader.ReadInt32());
                            Assert.Equal(2, reader.ReadInt32());
                            foreach (int[] image in new[] { new[] { 1, 255, 0, 0 }, new[] { 3, 0, 0, 255 } })
                            {
                                Assert.Equal(image[0] * frameTime, reader.ReadInt32());
                                for (int channel = 1; channel <= 3; channel++)
                                {
                                    byte[] pixels = ModelTests.Unpack(reader.ReadBytes(reader.ReadInt32()));
                                    Assert.Equal(96 * 32, pixels.Length);
                                    Assert.All(pixels, value => Assert.Equal(image[channel], value));
                                }
                            }
                            Assert.Equal(reader.BaseStream.Length, reader.BaseStream.Position);
                        }
                        Assert.True(File.Exists(Common.DatabasePath("Messages", "Flag" + Common.ExtnPreview)));
                    }
                });
            }
        }

        [Fact]
        public void TimeTemperatureMessageExportsAsSqtAndIsScheduled()
        {
            using (new TempDatabase())
            {
                WinForms.Run(() =>
                {
                    using (MainForm mainForm = MainFormTests.StartEditor())
                    {
                        MainFormTests.NewLayer(mainForm, "rbnDynamicText");
                        Export(mainForm, "Clock");
                        string sqt = Common.DatabasePath("Scheduler", "Clock" + Common.ExtnSchedDynamicText);
                        Assert.False(File.Exists(Common.DatabasePath("Scheduler", "Clock" + Common.ExtnSchedBin)));
                        using (BinaryReader reader = new BinaryReader(File.OpenRead(sqt)))
                        {
                            reader.BaseStream.Position = 4 + reader.ReadUInt32();
                            Assert.Equal(96, reader.ReadInt16());
                        }

                        Schedules schedules = new Schedules();
                        schedules.SchedList.Add(new Schedule());
                        Schedules.SaveXmlFile(Common.DatabasePath("Scheduler", "Clock" + Common.ExtnSchedXml), schedules, true);
                        Assert.Equal(new[] { sqt }, Schedules.GetScheduledMessageList());
                    }
                });
            }
        }

        [Fact]
        public void ZipWithAMessageAResourceAndAFontImportsAndOpens()
        {
            using (TempDatabase db = new TempDatabase())
            {
                WinForms.Run(() =>
                {
                    using (MainForm mainForm = MainFormTests.StartEditor())
                    {
                        ContentImage image = new ContentImage(Global.LayerContent);
                        image.MakeResource(FillTests.MakePicture(db.Root, Color.Lime));
                        image.WindowRect = new Rectangle(0, 0, 8, 4);
                        Global.MessageLayer.LayerContent = image;
                        string zipPath = Path.Combine(db.Root, "Picture.zip");
                        using (ZipOutputStream zip = new ZipOutputStream(File.Create(zipPath)))
                        {
                            string message = Path.Combine(db.Root, "Picture.csm");
                            Encryption.FileSave(message, Global.SignMessage.WriteXmlFile());
                            foreach (string[] entry in new[] {
                                new[] { "Picture.csm", message },
                                new[] { image.Resource, image.ResourcePath },
                                new[] { "Cartoon;12;Regular.bmf", FillTests.MakePicture(Path.Combine(db.Root, "Database"), Color.White) } })
                            {
                                zip.PutNextEntry(new ZipEntry(entry[0]));
                                byte[] bytes = File.ReadAllBytes(entry[1]);
                                zip.Write(bytes, 0, bytes.Length);
                            }
                        }
                        File.Delete(image.ResourcePath);
                        WinForms.Menu(mainForm, "mnuFileNew").PerformClick();

                        WinForms.Answer<ImportZipFile>(dialog =>
                        {
                            typeof(ImportZipFile).GetMethod("ImportSignMessage", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(string) }, null)
                                .Invoke(dialog, new object[] { zipPath });
                            WinForms.Get<Button>(dialog, "btnCancel").PerformClick();
                        });
                        WinForms.Menu(mainForm, "mnuFileImportZip").PerformClick();

                        Assert.True(File.Exists(Common.DatabasePath("FontFiles", Path.Combine("Cartoon", "Cartoon;12;Regular.bmf"))));
                        Assert.IsType<ContentImage>(Global.LayerContent);
                        using (Bitmap frame = ModelTests.Render(Global.SignMessage, 0))
                        {
                            Assert.Equal(Color.Lime.ToArgb(), frame.GetPixel(48, 16).ToArgb());
                        }
                    }
                });
            }
        }

        [Fact]
        public void ImportedFontDrawsItsCharactersInATextLayer()
        {
            using (new TempDatabase())
            {
                WinForms.Run(() =>
                {
                    using (MainForm mainForm = MainFormTests.StartEditor())
                    {
                        WinForms.Answer<ImportFonts>(dialog =>
                        {
                            ListBox fonts = WinForms.Get<ListBox>(dialog, "lbxFontNames");
                            fonts.SelectedIndex = fonts.Items.Cast<FontFamily>().ToList().FindIndex(family => family.Name == "DejaVu Sans");
                            WinForms.Get<Button>(dialog, "btnOk").PerformClick();
                        });
                        WinForms.Menu(mainForm, "mnuToolsImportFont").PerformClick();
                        Assert.True(BitmapFont.Exists("DejaVu Sans", 12));

                        BitmapFont font = new BitmapFont("DejaVu Sans", 12);
                        font.ColorValue = new ColorValue(0xFFFFFF);
                        using (Bitmap bitmap = new Bitmap(40, 40))
                        using (Graphics g = Graphics.FromImage(bitmap))
                        {
                            Assert.True(font.DrawChar(g, 'H', 1, 1, FontStyle.Regular) > 0);
                            Assert.Contains(Enumerable.Range(0, 40), x => bitmap.GetPixel(x, 5).A > 0);
                        }

                        ContentText text = (ContentText)Global.LayerContent;
                        WinForms.Get<TextBox>(mainForm, "tbxText").Text = "HI";
                        WinForms.Get<NumericUpDown>(mainForm, "nudFontSize").Value = 12;
                        ComboBox fontList = WinForms.Get<ComboBox>(mainForm, "cboFont");
                        fontList.SelectedIndex = fontList.FindStringExact("DejaVu Sans");
                        Assert.Equal(font.GetBitmapHeight(FontStyle.Regular) + 2, text.TextChars[0].SizeDrawRect().Height);
                        using (Bitmap frame = ModelTests.Render(Global.SignMessage, 0))
                        {
                            Assert.NotEqual(Color.Black.ToArgb(), frame.GetPixel(48, 16).ToArgb());
                        }
                    }
                });
            }
        }
    }
}
