using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolviTra;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, and these tests share the Global state
    /// and the temporary database.
    /// </summary>
    [Collection("Database")]
    public class FillTests
    {
        /// <summary>
        /// The answer is queued before the menu click because the click is what opens SelectColor.
        /// The choose callback runs first so its choice is in the dialog when OK closes it.
        /// </summary>
        internal static void ColorFill(MainForm mainForm, System.Action<SelectColor> choose)
        {
            WinForms.Answer<SelectColor>(dialog =>
            {
                choose(dialog);
                WinForms.Get<Button>(dialog, "btnOk").PerformClick();
            });
            WinForms.Menu(mainForm, "mnuLayerColorFill").PerformClick();
        }

        internal static string MakePicture(string folder, Color color)
        {
            // The file goes into the given folder, so callers decide whether the picture sits in
            // the database or beside it.
            string path = Path.Combine(folder, "picture.png");
            // An 8 x 4 picture cleared to one colour reads as that colour at any pixel it covers,
            // however far it is stretched.
            using (Bitmap bitmap = new Bitmap(8, 4))
            {
                using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(color);
                bitmap.Save(path);
            }
            return path;
        }

        [Fact]
        public void ColorFillDrawsTheChosenPaletteColor()
        {
            using (new TempDatabase())
            {
                WinForms.Run(() =>
                {
                    using (MainForm mainForm = MainFormTests.StartEditor())
                    {
                        // This test expects btnColor16 to be the palette's red.
                        ColorFill(mainForm, dialog => WinForms.Get<Button>(dialog, "btnColor16").PerformClick());
                        ContentColor fill = Assert.IsType<ContentColor>(Global.LayerContent);
                        // This takes the text between the first pair of double quotes in ToString,
                        // so for a string such as fill "Red" it yields Red. It throws if the
                        // string has no quote.
                        Assert.Equal("Red", fill.ToString().Split('"')[1]);
                        using (Bitmap frame = ModelTests.Render(Global.SignMessage, 0))
                        {
                            // The default sign is 96 x 32, so pixel (50, 20) lies inside it.
                            Assert.Equal(Color.Red.ToArgb(), frame.GetPixel(50, 20).ToArgb());
                        }
                        Assert.True(Global.SignMessage.IsModified);
                    }
                });
            }
        }

        [Fact]
        public void UserColorMadeInCreateColorsIsOfferedAgainAfterARestart()
        {
            using (new TempDatabase())
            {
                WinForms.Run(() =>
                {
                    Color brand = Color.FromArgb(255, 0x12, 0x34, 0x56);
                    using (MainForm mainForm = MainFormTests.StartEditor())
                    {
                        ColorFill(mainForm, dialog =>
                        {
                            // The colour is set before CreateColors opens, so that colour is the
                            // one inserted under the new name.
                            dialog.SelectedColor = brand;
                            WinForms.Answer<CreateColors>(createColors =>
                            {
                                // This is nested because btnInsert asks for the name. The prompt's
                                // answer must be queued before that click.
                                WinForms.Answer<InputPrompt>(prompt =>
                                {
                                    prompt.Input = "Brand";
                                    WinForms.Get<Button>(prompt, "btnOk").PerformClick();
                                });
                                WinForms.Get<Button>(createColors, "btnInsert").PerformClick();
                                WinForms.Get<Button>(createColors, "btnOk").PerformClick();
                            });
                            WinForms.Get<Button>(dialog, "btnUserColors").PerformClick();
                            Assert.Equal("Brand", WinForms.Get<ComboBox>(dialog, "cboUserColors").Text);
                        });
                        // ColorValue holds RGB only. For example, 0xFF123456 & 0xFFFFFF gives
                        // 0x123456, with the alpha dropped.
                        Assert.Equal(brand.ToArgb() & 0xFFFFFF, ((ContentColor)Global.LayerContent).ColorValue.Value);
                    }
                    // This is a fresh SelectColor outside the editor. It can offer Brand only if
                    // the user colour was stored, not just kept in the first dialog.
                    using (SelectColor restarted = new SelectColor())
                    {
                        ComboBox userColors = WinForms.Get<ComboBox>(restarted, "cboUserColors");
                        userColors.SelectedIndex = 0;
                        Assert.Equal("Brand", userColors.Text);
                        // Here the full ARGB, including alpha 255, is expected back from the
                        // stored colour.
                        Assert.Equal(brand.ToArgb(), restarted.SelectedColor.ToArgb());
                    }
                });
            }
        }

        [Fact]
        public void GradientSetThroughSetGradientIsTheLayerContent()
        {
            using (new TempDatabase())
            {
                WinForms.Run(() =>
                {
                    using (MainForm mainForm = MainFormTests.StartEditor())
                    {
                        WinForms.Answer<SetGradient>(dialog =>
                        {
                            // Index 0 is expected to give 0x000000 and index 2 to give 0xFF0000,
                            // as the assert below shows.
                            WinForms.Get<ComboBox>(dialog, "cboColor1").SelectedIndex = 0;
                            WinForms.Get<ComboBox>(dialog, "cboColor2").SelectedIndex = 2;
                            WinForms.Get<Button>(dialog, "btnOk").PerformClick();
                        });
                        WinForms.Menu(mainForm, "mnuLayerGradientFill").PerformClick();
                        ContentGrad gradient = Assert.IsType<ContentGrad>(Global.LayerContent);
                        // Only the first two colour values are compared, so the gradient may hold
                        // more.
                        Assert.Equal(new[] { 0x000000, 0xFF0000 }, gradient.ColorValues.Cast<ColorValue>().Take(2).Select(c => c.Value));
                        Assert.True(Global.SignMessage.IsModified);
                    }
                });
            }
        }

        [Fact]
        public void ImageFillThroughImportImageDrawsThePicture()
        {
            using (TempDatabase db = new TempDatabase())
            {
                WinForms.Run(() =>
                {
                    using (MainForm mainForm = MainFormTests.StartEditor())
                    {
                        // A resource naming a file that does not exist gives a copy with a null
                        // Bitmap rather than an exception.
                        ContentImage first = new ContentImage(Global.LayerContent);
                        first.Resource = "missing.png";
                        Assert.Null(new ContentImage(first).Bitmap);
                        // A blue picture is set first. Lime at the centre afterwards then shows
                        // that the import replaced it.
                        first.MakeResource(MakePicture(db.Root, Color.Blue));
                        Global.MessageLayer.LayerContent = first;
                        string green = MakePicture(Path.Combine(db.Root, "Database"), Color.Lime);
                        WinForms.Answer<ImportImage>(dialog =>
                        {
                            // LoadImageFile is private and is called by reflection in place of a
                            // file dialog. The (string) signature picks that overload. If the
                            // method is renamed, GetMethod returns null and Invoke throws.
                            typeof(ImportImage).GetMethod("LoadImageFile", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(string) }, null)
                                .Invoke(dialog, new object[] { green });
                            WinForms.Get<Button>(dialog, "btnOk").PerformClick();
                        });
                        WinForms.Menu(mainForm, "mnuLayerImageFill").PerformClick();
                        Assert.IsType<ContentImage>(Global.LayerContent);
                        using (Bitmap frame = ModelTests.Render(Global.SignMessage, 0))
                        {
                            // Pixel (48, 16) is the centre of the 96 x 32 default sign.
                            Assert.Equal(Color.Lime.ToArgb(), frame.GetPixel(48, 16).ToArgb());
                        }
                    }
                });
            }
        }

        [Fact]
        public void ImageSetThroughImageEditDrawsThePicture()
        {
            using (TempDatabase db = new TempDatabase())
            {
                WinForms.Run(() =>
                {
                    using (MainForm mainForm = MainFormTests.StartEditor())
                    {
                        // Button.PerformClick only clicks when the button can be selected, which
                        // needs it visible. So the image tab is shown before buttonSetImage is
                        // used.
                        WinForms.Get<TabControl>(mainForm, "tabSide").SelectedTab = WinForms.Get<TabPage>(mainForm, "tabImage");
                        ImageEdit imageEdit = WinForms.Field<ImageEdit>(mainForm, "m_ImageEdit");
                        typeof(ImageEdit).GetMethod("LoadImageFile", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(string) }, null)
                            .Invoke(imageEdit, new object[] { MakePicture(db.Root, Color.Lime) });
                        WinForms.Get<Button>(imageEdit, "buttonSetImage").PerformClick();
                        Assert.IsType<ContentImage>(Global.LayerContent);
                        Assert.True(Global.SignMessage.IsModified);
                        using (Bitmap frame = ModelTests.Render(Global.SignMessage, 0))
                        {
                            Assert.Equal(Color.Lime.ToArgb(), frame.GetPixel(48, 16).ToArgb());
                        }
                    }
                });
            }
        }

        [Fact]
        public void RectangleCreatedOnADecorationLayerIsDrawnAndSaved()
        {
            using (new TempDatabase())
            {
                WinForms.Run(() =>
                {
                    using (MainForm mainForm = MainFormTests.StartEditor())
                    {
                        MainFormTests.NewLayer(mainForm, "rbnDecoration");
                        WinForms.Get<ComboBox>(mainForm, "cboShape").SelectedItem = DrawingShapes.Rectangle;
                        SignViewer viewer = WinForms.Get<SignViewer>(mainForm, "signViewer");
                        // Viewer coordinates are sign pixels times ScaleFactor, so this press
                        // lands on sign pixel (10, 4).
                        WinForms.Raise(viewer, "CreateShapeEvent", new MouseEventArgs(MouseButtons.Left, 1, 10 * viewer.ScaleFactor, 4 * viewer.ScaleFactor, 0));
                        // The shape tool resets after one shape is made.
                        Assert.Equal(DrawingShapes.None, viewer.DrawingShape);
                        DrawingShape shape = Assert.IsType<DrawingShape>(((ContentDraw)Global.LayerContent).SelectedFrame);
                        // The shape is expected at the press point with a 16 x 16 default size.
                        Assert.Equal(new Rectangle(10, 4, 16, 16), shape.FrameRect);

                        // Saving and reopening makes the render below come from the stored
                        // message, not the edited one.
                        MainFormTests.SaveAs(mainForm, "Shapes");
                        MainFormTests.Open(mainForm, "Shapes");
                        using (Bitmap frame = ModelTests.Render(Global.SignMessage, 0))
                        {
                            // The frame spans x 10..25 and y 4..19, so (11, 5) and (25, 19) are
                            // inside it. (27, 21) is outside and keeps the black that Render
                            // clears to.
                            Assert.Equal(Color.White.ToArgb(), frame.GetPixel(11, 5).ToArgb());
                            Assert.Equal(Color.White.ToArgb(), frame.GetPixel(25, 19).ToArgb());
                            Assert.Equal(Color.Black.ToArgb(), frame.GetPixel(27, 21).ToArgb());
                        }
                    }
                });
            }
        }
    }
}
