/*
 * Drives the editor's main form the way a user would, clicking its menus and answering each modal
 * dialog through the WinForms test helper, then checks the results in the shared Global sign
 * profile and message. Static helpers start the editor, add layers, save and open messages, and
 * read back the layer types and their phase bars in layer order, and other test classes reuse
 * them. Each test runs inside its own TempDatabase, so profiles and saved messages start empty.
 * The answer to a dialog is always registered before the click that opens it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolviTra;
using SolviTra.Controls;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Tests in the same xUnit collection never run in parallel, which matters because they all
    /// share Global.SignProfile, Global.SignMessage and the database folder.
    /// </summary>
    [Collection("Database")]
    public class MainFormTests
    {
        /// <summary>
        /// Start the editor as Program does; on a first run the SignParams dialog is answered with its defaults.
        /// </summary>
        internal static MainForm StartEditor()
        {
            // Registered before the form exists so the answer is ready if SignParams opens while
            // the form is built or shown.
            WinForms.Answer<SignParams>(dialog => WinForms.Get<Button>(dialog, "btnOk").PerformClick());
            MainForm mainForm = new MainForm();
            mainForm.Show();
            return mainForm;
        }

        /// <summary>
        /// Reads the current Global.SignMessage, so after File → New or Open it reflects the
        /// message then loaded, listed from layer 0 upwards.
        /// </summary>
        internal static Elements[] LayerTypes()
        {
            return Global.SignMessage.MessageLayers.Cast<MessageLayer>().Select(layer => layer.ContentType).ToArray();
        }

        internal static PhaseBars[] Bars(MainForm mainForm)
        {
            // Sorted by LayerIndex so that element i of the result is the bar of MessageLayers[i];
            // the tests below rely on that match, e.g. Bars(mainForm)[1] acting on layer 1.
            return WinForms.Get<Panel>(mainForm, "pnlPhaseBars").Controls.Cast<PhaseBars>().OrderBy(bars => bars.LayerIndex).ToArray();
        }

        internal static void NewLayer(MainForm mainForm, string layerType)
        {
            // layerType names the radio button to check; the layer test below shows rbnBackground
            // adds a ContentColor layer, rbnDecoration a ContentDraw, rbnDynamicText a
            // ContentDynamicText and rbnTextMessage a ContentText.
            WinForms.Answer<CreateLayer>(dialog =>
            {
                WinForms.Get<RadioButton>(dialog, layerType).Checked = true;
                WinForms.Get<Button>(dialog, "btnOk").PerformClick();
            });
            WinForms.Menu(mainForm, "mnuLayerNew").PerformClick();
        }

        internal static void SaveAs(MainForm mainForm, string name)
        {
            // The name goes into the InputPrompt that Save As shows; without this answer the click
            // would wait on the prompt.
            WinForms.Answer<InputPrompt>(dialog =>
            {
                dialog.Input = name;
                WinForms.Get<Button>(dialog, "btnOk").PerformClick();
            });
            WinForms.Menu(mainForm, "mnuFileSaveAs").PerformClick();
        }

        /// <summary>
        /// Open a message as File → Open does: by its name in the messages folder, or by a full path.
        /// </summary>
        internal static void Open(MainForm mainForm, string name)
        {
            // A bare name such as "Hello" becomes Hello plus ExtnSignMsg in the database's
            // Messages folder, while a rooted path is used as it is.
            string path = Path.IsPathRooted(name) ? name : Common.DatabasePath("Messages", name + Common.ExtnSignMsg);
            // OpenMessage is private, so it is called by reflection, which skips the file dialog
            // that File → Open would show.
            typeof(MainForm).GetMethod("OpenMessage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(mainForm, new object[] { path });
        }

        [Fact]
        public void FirstRunMakesTheProfileAndANewMessageUsesIt()
        {
            using (new TempDatabase())
            {
                WinForms.Run(() =>
                {
                    WinForms.Answer<SignParams>(dialog => dialog.Close());
                    using (SignProfiles signProfiles = new SignProfiles())
                    {
                        signProfiles.LoadXmlFile();
                        // The fresh database holds no profile yet, so GetSignProfile returns null
                        // before the editor has run.
                        Assert.Null(signProfiles.GetSignProfile());
                    }
                    using (MainForm mainForm = StartEditor())
                    {
                        // Read through the format in ModelTests.NewMessage, this default profile
                        // string describes a 96 by 32 RGB sign.
                        Assert.Equal("000096000032" + "0030RGB", Global.SignProfile.Profile);
                        // The new message must hold the very profile object in Global, so later
                        // profile changes reach it.
                        Assert.Same(Global.SignProfile, Global.SignMessage.SignProfile);
                        Assert.Equal(new[] { Elements.ContentText }, LayerTypes());
                        Assert.Same(Global.SignMessage.MessageLayers[0], Global.SignMessage.SelectedLayer);
                    }
                    // No SignParams answer is queued here; the profile made on the first run is
                    // expected to be loaded again unchanged.
                    using (MainForm mainForm = new MainForm())
                    {
                        Assert.Equal("000096000032" + "0030RGB", Global.SignProfile.Profile);
                    }
                });
            }
        }

        [Fact]
        public void ChosenSignProfileBecomesTheSignTheViewerShows()
        {
            using (new TempDatabase())
            {
                WinForms.Run(() =>
                {
                    using (MainForm mainForm = StartEditor())
                    {
                        // Adds a 64 by 16 profile, checks the last list item, taken to be the one
                        // just inserted, to make it the chosen profile, then confirms with OK.
                        WinForms.Answer<SignProfiles>(dialog =>
                        {
                            WinForms.Get<Button>(dialog, "btnNew").PerformClick();
                            WinForms.Get<TextBox>(dialog, "tbxPixelWidth").Text = "64";
                            WinForms.Get<TextBox>(dialog, "tbxPixelHeight").Text = "16";
                            WinForms.Get<Button>(dialog, "btnInsert").PerformClick();
                            ListView profiles = WinForms.Get<ListView>(dialog, "lvwSignProfiles");
                            profiles.Items[profiles.Items.Count - 1].Checked = true;
                            WinForms.Get<Button>(dialog, "btnOk").PerformClick();
                        });
                        WinForms.Menu(mainForm, "mnuToolsSignProfiles").PerformClick();
                        Assert.Equal(new Size(64, 16), new Size(Global.SignProfile.PixelWidth, Global.SignProfile.PixelHeight));
                        Assert.Same(Global.SignProfile, Global.SignMessage.SignProfile);
                        SignViewer signViewer = WinForms.Get<SignViewer>(mainForm, "signViewer");
                        // The viewer's size is the sign's pixel size times its ScaleFactor, e.g. a
                        // ScaleFactor of 4 gives 256 by 64.
                        Assert.Equal(new Size(64 * signViewer.ScaleFactor, 16 * signViewer.ScaleFactor), signViewer.Size);
                    }
                });
            }
        }

        [Fact]
        public void LayersAreAddedTimedAndArrangedThroughTheirBars()
        {
            using (new TempDatabase())
            {
                WinForms.Run(() =>
                {
                    using (MainForm mainForm = StartEditor())
                    {
                        NewLayer(mainForm, "rbnBackground");
                        NewLayer(mainForm, "rbnDecoration");
                        NewLayer(mainForm, "rbnDynamicText");
                        NewLayer(mainForm, "rbnTextMessage");
                        Assert.Equal(new[] { Elements.ContentText, Elements.ContentColor, Elements.ContentDraw,
                            Elements.ContentDynamicText, Elements.ContentText }, LayerTypes());
                        Assert.Equal(5, Bars(mainForm).Length);

                        PhaseBars bars = Bars(mainForm)[1];
                        // Raises the bar's SetFrames event as the bar itself would; 15 Load frames
                        // plus 45 Show frames give the 60 frames asserted below.
                        WinForms.Raise(bars, "SetFrames", new FrameCountEventArgs(new[] { Phases.Load, Phases.Show }, new[] { 15, 45 }));
                        LayerContent color = ((MessageLayer)Global.SignMessage.MessageLayers[1]).LayerContent;
                        Assert.Equal(60, color.FrameCount);

                        // Moving layer 1 down puts it at index 0, so "down" means towards the
                        // bottom layer at index 0.
                        WinForms.Field<ToolStripMenuItem>(Bars(mainForm)[1], "mnuLayerMoveDown").PerformClick();
                        Assert.Equal(Elements.ContentColor, LayerTypes()[0]);
                        // Moving it back up restores the order; deleting the bar at index 2 then
                        // removes the ContentDraw layer.
                        WinForms.Field<ToolStripMenuItem>(Bars(mainForm)[0], "mnuLayerMoveUp").PerformClick();
                        WinForms.Field<ToolStripMenuItem>(Bars(mainForm)[2], "mnuLayerDelete").PerformClick();
                        Assert.Equal(new[] { Elements.ContentText, Elements.ContentColor, Elements.ContentDynamicText, Elements.ContentText }, LayerTypes());
                        Assert.Equal(4, Bars(mainForm).Length);
                        // Adding, timing, moving and deleting layers all leave the message marked
                        // modified.
                        Assert.True(Global.SignMessage.IsModified);
                    }
                });
            }
        }

        [Fact]
        public void LinkedLayerFollowsTheLayerBelowAfterOpenAndMove()
        {
            using (new TempDatabase())
            {
                WinForms.Run(() =>
                {
                    using (MainForm mainForm = StartEditor())
                    {
                        // Reads Global.SignMessage on every call, so it also sees the message
                        // reloaded by Open below.
                        Func<int, LayerContent> layer = index => ((MessageLayer)Global.SignMessage.MessageLayers[index]).LayerContent;
                        NewLayer(mainForm, "rbnBackground");
                        // Fills the link menu first; the third entry of menuLink is then checked,
                        // which the asserts after Open show links layer 1 to layer 0.
                        Bars(mainForm)[1].UpdateLinkMenuOptions();
                        ((ToolStripMenuItem)WinForms.Field<ToolStripMenuItem>(Bars(mainForm)[1], "menuLink").DropDownItems[2]).Checked = true;
                        FillTests.ColorFill(mainForm, dialog => { });
                        SaveAs(mainForm, "Linked");
                        // Reopening checks that the link and the waiting time survive a save and
                        // load.
                        Open(mainForm, "Linked");
                        Assert.Same(layer(0), layer(1).m_LinkedLayer);
                        // A linked layer waits for the whole run of the layer it follows: its
                        // WaitFrames equals that layer's FrameCount.
                        Assert.Equal(layer(0).FrameCount, layer(1).WaitFrames);

                        NewLayer(mainForm, "rbnTextMessage");
                        WinForms.Raise(Bars(mainForm)[2], "SetFrames", new FrameCountEventArgs(new[] { Phases.Show }, new[] { 100 }));
                        // The new text layer at index 2 moves down to index 1, pushing the colour
                        // layer up to 2; its link is expected to follow to the layer now beneath
                        // it.
                        WinForms.Field<ToolStripMenuItem>(Bars(mainForm)[2], "mnuLayerMoveDown").PerformClick();
                        Assert.Equal(Elements.ContentColor, LayerTypes()[2]);
                        Assert.Same(layer(1), layer(2).m_LinkedLayer);
                        Assert.Equal(layer(1).FrameCount, layer(2).WaitFrames);
                        // Changing the frames of the layer below afterwards must update the linked
                        // layer's WaitFrames again.
                        WinForms.Raise(Bars(mainForm)[1], "SetFrames", new FrameCountEventArgs(new[] { Phases.Show }, new[] { 150 }));
                        Assert.Equal(layer(1).FrameCount, layer(2).WaitFrames);
                    }
                });
            }
        }

        [Fact]
        public void SavedMessageOpensWithItsLayersAndCaptions()
        {
            using (TempDatabase db = new TempDatabase())
            {
                WinForms.Run(() =>
                {
                    using (MainForm mainForm = StartEditor())
                    {
                        NewLayer(mainForm, "rbnBackground");
                        WinForms.Answer<InputPrompt>(dialog =>
                        {
                            dialog.Input = "Backdrop";
                            WinForms.Get<Button>(dialog, "btnOk").PerformClick();
                        });
                        // The caption comes from the InputPrompt answered just above; the bar's
                        // ToString later shows the same caption.
                        WinForms.Field<ToolStripMenuItem>(Bars(mainForm)[1], "mnuLayerSetCaption").PerformClick();
                        SaveAs(mainForm, "Hello");
                        Assert.True(File.Exists(Common.DatabasePath("Messages", "Hello" + Common.ExtnSignMsg)));
                        Assert.False(Global.SignMessage.IsModified);

                        WinForms.Menu(mainForm, "mnuFileNew").PerformClick();
                        // File → New leaves just the one text layer, so the layers seen after Open
                        // come from the file.
                        Assert.Equal(new[] { Elements.ContentText }, LayerTypes());
                        Open(mainForm, "Hello");
                        Assert.Equal(new[] { Elements.ContentText, Elements.ContentColor }, LayerTypes());
                        Assert.Equal("Backdrop", ((MessageLayer)Global.SignMessage.MessageLayers[1]).LayerContent.Caption);
                        Assert.Equal("Backdrop", Bars(mainForm)[1].ToString());

                        // Moves the saved file out of the Messages folder to check that opening by
                        // a full path works too.
                        string moved = Path.Combine(db.Root, "Moved" + Common.ExtnSignMsg);
                        File.Move(Common.DatabasePath("Messages", "Hello" + Common.ExtnSignMsg), moved);
                        WinForms.Menu(mainForm, "mnuFileNew").PerformClick();
                        Open(mainForm, moved);
                        Assert.Equal("Backdrop", ((MessageLayer)Global.SignMessage.MessageLayers[1]).LayerContent.Caption);
                        // The window title ends with the file name without its extension.
                        Assert.Equal("SolviTra - Moved", mainForm.Text);
                    }
                });
            }
        }
    }
}
