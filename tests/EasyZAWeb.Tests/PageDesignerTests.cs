/*
 * Drives a live PageDesigner window through its own controls, found by name or caption, the way a
 * user would. Items are added with the kind combo and the Add button, selected by a mouse click on
 * their control, and edited through the buttons on the property panel that selection shows.
 * Dialogs are answered through Ui.Answer, whose handlers deal in turn with each window an action
 * opens. Reopen saves the page to a site file and loads it into a new designer, and Preview reads
 * the test.html the designer writes into Dir.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EasyZAWeb.Designer;
using EasyZAWeb.Library;
using EazyGraphics;
using Xunit;
using Image = EasyZAWeb.Library.Image;
using Label = EasyZAWeb.Library.Label;

namespace EasyZAWeb.Tests
{
    public class PageDesignerTests : UiTest
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test starts with an empty designer;
        /// Reopen swaps in a new one.
        /// </summary>
        private PageDesigner designer = new PageDesigner();

        public PageDesignerTests()
        {
            designer.Show();
        }

        private Panel Canvas
        {
            // The canvas: its Controls collection holds one control per item, with the front-most
            // at index 0.
            get { return Ui.Named<Panel>(designer, "panelDesignerView"); }
        }

        private Panel Props
        {
            // Holder for the property panel of the selected or newest item; tests reach that panel
            // as Props.Controls[0].
            get { return Ui.Named<Panel>(designer, "panelPropertyPanelLocationHolder"); }
        }

        private PageItem Add(string kind)
        {
            // kind is the combo caption; for example, "Text" adds a Label.
            Ui.Named<ComboBox>(designer, "comboBoxItems").SelectedItem = kind;
            Ui.Click(designer, "buttonAdd");
            // The new item is appended to PageItems, although its control goes to the front of the
            // canvas.
            return designer.TheWebPage.PageItems.Last();
        }

        private void Select(PageItem item)
        {
            // A click at 1,1 on the control selects the item and shows its property panel.
            Ui.Raise(item.DesignerControl, "OnMouseClick", Ui.At(1, 1));
        }

        private void Press(string text)
        {
            Ui.ByText<Button>(Props, text).PerformClick();
        }

        /// <summary>Closes the designer, saves its page to a site file, and opens the page read back.</summary>
        private WebPage Reopen()
        {
            designer.Close();
            string file = Path.Combine(Dir, "site.ezSite");
            IoHelper.WriteSiteFile(file, new WebSite { MainPage = designer.TheWebPage });
            WebPage page = IoHelper.ReadSiteFile(file).MainPage;
            // The page read back has form-less items, and the ref constructor builds their
            // controls from the stored data.
            designer = new PageDesigner(ref page);
            designer.Show();
            return page;
        }

        /// <summary>
        /// Opens the dialog with the panel's button and presses OK with nothing filled in, then
        /// Cancel; true when a message came and the dialog stayed open until Cancel.
        /// </summary>
        private bool RefusesEmptyOK<TDialog>(string button)
        {
            List<string> messages = new List<string>();
            bool stillOpen = false;
            // The action opens the dialog. The handlers then press OK, take the refusal message,
            // and finally record which window is open before pressing Cancel.
            Ui.Answer(() => Press(button),
                f => Ui.Click(f, "buttonOK"),
                Ui.Message(messages),
                f => { stillOpen = f is TDialog; Ui.Click(f, "buttonCancel"); });
            // Exactly one message, and the dialog still showing when Cancel is pressed.
            return stillOpen && messages.Count == 1;
        }

        private string Preview()
        {
            Ui.Opening(() => Ui.Click(designer, "buttonPreview"));
            return File.ReadAllText(Path.Combine(Dir, "test.html"));
        }

        [Fact]
        public void AddItem_PutsEachKindOnTheCanvasWithItsPropertyPanel()
        {
            // Combo captions and the item types they produce, index for index; "Text" gives a
            // Label.
            string[] kinds = { "Link", "Image", "LinkImage", "Text", "YouTube Video", "Advertisement (728x90)", "Advertisement (200x200)" };
            Type[] types = { typeof(Link), typeof(Image), typeof(LinkImage), typeof(Label), typeof(YouTubeVideo), typeof(AdsenseAdd728x90), typeof(AdsenseAdd200x200) };

            for (int i = 0; i < kinds.Length; i++)
            {
                PageItem item = Add(kinds[i]);
                Assert.IsType(types[i], item);
                // Each new control is put in front of all earlier ones.
                Assert.Same(item.DesignerControl, Canvas.Controls[0]);
                Assert.NotNull(Ui.ByText<Button>(Props, "Send Forward"));
            }
            // Item 5 is the 728x90 advertisement, whose control takes that fixed size.
            Assert.Equal(new Size(728, 90), designer.TheWebPage.PageItems[5].DesignerControl.Size);
            Assert.Equal(7, Canvas.Controls.Count);
        }

        [Fact]
        public void MoveAndResize_DragMovesEdgeResizesHoverHighlights()
        {
            Control c = Add("Text").DesignerControl;
            c.Location = new Point(50, 50);
            c.Size = new Size(100, 40);

            // A move at 30,20 lies well inside the 100x40 control, so the following press starts a
            // drag rather than a resize.
            Ui.Raise(c, "OnMouseMove", Ui.At(30, 20));
            Ui.Raise(c, "OnMouseDown", Ui.At(30, 20));
            // A travel of 10,5 moves the control from 50,50 to 60,55.
            Ui.Raise(c, "OnMouseMove", Ui.At(40, 25));
            Ui.Raise(c, "OnMouseUp", Ui.At(40, 25));
            Assert.Equal(new Point(60, 55), c.Location);

            // x 97 is 3 pixels inside the right edge, so this press resizes the width. Moving to
            // 112 adds 15, giving 115, and the location stays put.
            Ui.Raise(c, "OnMouseMove", Ui.At(97, 20));
            Ui.Raise(c, "OnMouseDown", Ui.At(97, 20));
            Ui.Raise(c, "OnMouseMove", Ui.At(112, 20));
            Ui.Raise(c, "OnMouseUp", Ui.At(112, 20));
            Assert.Equal(new Size(115, 40), c.Size);
            Assert.Equal(new Point(60, 55), c.Location);
            Assert.Equal(115, designer.TheWebPage.PageItems[0].ControlInformation.ControlWidth);

            // The top-left corner dragged up and left moves those edges out.
            Ui.Raise(c, "OnMouseMove", Ui.At(2, 2));
            Ui.Raise(c, "OnMouseDown", Ui.At(2, 2));
            // A travel of -10,-5 from 2,2 moves the left and top edges out: left 60 to 50, top 55
            // to 50, width 115 to 125, height 40 to 45.
            Ui.Raise(c, "OnMouseMove", Ui.At(-8, -3));
            Ui.Raise(c, "OnMouseUp", Ui.At(-8, -3));
            Assert.Equal(new Rectangle(50, 50, 125, 45), c.Bounds);

            // Hover paints the control DodgerBlue, and leaving restores another colour.
            Ui.Raise(c, "OnMouseHover", EventArgs.Empty);
            Assert.Equal(Color.DodgerBlue, c.BackColor);
            Ui.Raise(c, "OnMouseLeave", EventArgs.Empty);
            Assert.NotEqual(Color.DodgerBlue, c.BackColor);
        }

        [Fact]
        public void Resize_NeverGoesBelowTenPixels()
        {
            Control c = Add("Text").DesignerControl;
            c.Size = new Size(100, 40);

            // The bottom-right corner of a 100x40 control. A travel of -160,-70 would give -60 by
            // -30, which is held at 10 by 10.
            Ui.Raise(c, "OnMouseMove", Ui.At(100, 40));
            Ui.Raise(c, "OnMouseDown", Ui.At(100, 40));
            Ui.Raise(c, "OnMouseMove", Ui.At(-60, -30));

            Assert.Equal(new Size(10, 10), c.Size);
        }

        [Fact]
        public void ItemText_TextBoxAndAdvancedDialogReachCanvasAndPreview()
        {
            PageItem item = Add("Text");
            // The panel's single TextBox writes straight through to the control text.
            Props.Controls[0].Controls.OfType<TextBox>().Single().Text = "Hello";
            Assert.Equal("Hello", item.DesignerControl.Text);
            string font = FontFamily.GenericSansSerif.Name;

            // Advanced opens the text dialog; its fields are filled by name, and OK applies them
            // to the control.
            Ui.Answer(() => Press("Advanced"), f =>
            {
                Ui.Named<TextBox>(f, "textBoxText").Text = "Big news";
                Ui.Named<ComboBox>(f, "comboBoxFont").Text = font;
                Ui.Named<NumericUpDown>(f, "numericUpDownSize").Value = 20;
                Ui.Named<ComboBox>(f, "comboBoxColour").Text = "Red";
                Ui.Click(f, "buttonOK");
            });

            Assert.Equal("Big news", item.DesignerControl.Text);
            Assert.Equal(Color.Red, item.DesignerControl.ForeColor);
            Assert.Equal(20f, item.DesignerControl.Font.Size);
            string html = Preview();
            // Written as a point size, the family name and the colour name, in that order.
            Assert.Contains("font-size:20pt; font-family:" + font + "; color:Red;\">Big news", html);
        }

        [Fact]
        public void ItemText_CancelLeavesTheItemAsItWas()
        {
            PageItem item = Add("Link");
            string before = item.DesignerControl.Text;

            Ui.Answer(() => Press("Advanced"), f =>
            {
                Ui.Named<TextBox>(f, "textBoxText").Text = "Changed";
                Ui.Click(f, "buttonCancel");
            });

            // Cancel does not even create TextInformation, and the control keeps its text.
            Assert.Null(item.TextInformation);
            Assert.Equal(before, item.DesignerControl.Text);
        }

        [Fact]
        public void ItemImage_SetCopiesIntoImagesShowsChoosesLayoutAndClears()
        {
            PageItem item = Add("Image");
            string picture = Ui.Picture(Path.Combine(Directory.CreateDirectory(Path.Combine(Dir, "art")).FullName, "pic.png"));

            // Set opens a file dialog that is answered with the picture; the file is copied into
            // Dir/images.
            Ui.Answer(() => Press("Set"), Ui.Choose(picture));

            Assert.True(File.Exists(Path.Combine(Dir, "images", "pic.png")));
            Assert.NotNull(item.DesignerControl.BackgroundImage);
            // Normal shows as ImageLayout.None on the canvas, while Tile and Stretch map to
            // layouts of the same name.
            Assert.Equal(ImageLayout.None, item.DesignerControl.BackgroundImageLayout);
            Assert.Contains("url('images/pic.png')", Preview());
            Ui.ByText<RadioButton>(Props, "Tile").PerformClick();
            Assert.Equal(ImageLayout.Tile, item.DesignerControl.BackgroundImageLayout);
            Ui.ByText<RadioButton>(Props, "Stretch").PerformClick();
            Assert.Equal(ImageStyle.Stretch, item.BackgroundImageInformation.Style);
            Assert.Equal(ImageLayout.Stretch, item.DesignerControl.BackgroundImageLayout);
            Ui.ByText<RadioButton>(Props, "Normal").PerformClick();
            Assert.Equal(ImageStyle.Normal, item.BackgroundImageInformation.Style);

            Press("Clear");
            Assert.Null(item.DesignerControl.BackgroundImage);
            Assert.Equal("", item.BackgroundImageInformation.ImageFileName);
        }

        [Fact]
        public void Reopening_ShowsEachPictureInItsSavedLayout()
        {
            // A relative folder: the reopened designer is expected to load images/pic.png from the
            // current directory.
            Directory.CreateDirectory("images");
            Ui.Picture(Path.Combine("images", "pic.png"));
            ImageStyle[] styles = { ImageStyle.Normal, ImageStyle.Stretch, ImageStyle.Tile };
            foreach (ImageStyle style in styles)
            {
                PageItem item = Add("LinkImage");
                // Set directly, bypassing the panel, so only reopening applies the layout and
                // picture to the control.
                item.BackgroundImageInformation = new ImageInformation { ImageFileName = "pic.png", Style = style };
            }

            WebPage page = Reopen();

            // The saved order is kept, and each style maps to its canvas layout.
            Assert.Equal(new[] { ImageLayout.None, ImageLayout.Stretch, ImageLayout.Tile }, page.PageItems.Select(i => i.DesignerControl.BackgroundImageLayout).ToArray());
            Assert.All(page.PageItems, i => Assert.NotNull(i.DesignerControl.BackgroundImage));
        }

        [Fact]
        public void LinkAction_ChosenPageBecomesTheLinkTarget()
        {
            // A site page without a name (a copy of the main page as New Site writes it) is listed
            // empty and links to the file Generate writes for it.
            SystemWideInformation.AvailablePages = new List<string> { "Main", null, "About" };
            PageItem item = Add("Link");
            // Before any target is chosen, the panel's link button reads "[NONE]".
            Button action = Ui.ByText<Button>(Props, "[NONE]");
            List<object> preselected = new List<object>();
            List<string> html = new List<string>();

            // Three rounds: pick About, pick the empty entry, then cancel with the selection
            // cleared.
            foreach (string page in new[] { "About", "", null })
            {
                Ui.Answer(() => action.PerformClick(), f =>
                {
                    ListBox pages = Ui.Named<ListBox>(f, "listBoxPages");
                    // The null page name is listed as "", and the order follows AvailablePages.
                    Assert.Equal(new object[] { "Main", "", "About" }, pages.Items.Cast<object>());
                    preselected.Add(pages.SelectedItem);
                    pages.SelectedItem = page;
                    Ui.Click(f, page == null ? "buttonCancel" : "buttonOK");
                });
                html.Add(item.GenerateHTMLDiv());
            }

            // Each opening preselects the previous target: nothing at first, then About from
            // About.html, then "" from .html.
            Assert.Equal(new object[] { null, "About", "" }, preselected);
            Assert.Contains("<a href=\"About.html\" style=", html[0]);
            Assert.Contains("<a href=\".html\" style=", html[1]);
            // Cancel leaves the link as it was after the second round.
            Assert.Equal(html[1], html[2]);
            // The button caption shows the display string, which is empty for the unnamed page.
            Assert.Equal("", action.Text);
        }

        [Fact]
        public void LinkAction_NoPageChosenIsRefusedAndCancelKeepsTheItem()
        {
            // There is one page, so the list has an entry but nothing is selected when the dialog
            // opens.
            SystemWideInformation.AvailablePages = new List<string> { "Main" };
            PageItem item = Add("LinkImage");

            Assert.True(RefusesEmptyOK<ClickActionDesigner>("[NONE]"));
            Assert.Null(item.ClickActionInformation);
        }

        [Fact]
        public void YouTubeVideo_AddressBecomesTheVideoSource()
        {
            PageItem item = Add("YouTube Video");
            const string url = "https://www.youtube.com/embed/abc123";

            Ui.Answer(() => Press("Set"), f =>
            {
                Ui.Named<TextBox>(f, "textBoxUrl").Text = url;
                Ui.Click(f, "buttonOK");
            });

            Assert.Equal(url, item.YouTubeInformation.YouTubeURL);
            Assert.Contains("src=\"" + url + "\"", item.GenerateHTMLDiv());
        }

        [Fact]
        public void YouTubeVideo_EmptyAddressIsRefusedAndCancelKeepsTheItem()
        {
            PageItem item = Add("YouTube Video");

            Assert.True(RefusesEmptyOK<FormYouTubeVid>("Set"));
            Assert.Null(item.YouTubeInformation);
        }

        [Fact]
        public void Depth_SendForwardAndBackwardMoveOnePlace()
        {
            PageItem back = Add("Link");
            Add("Text");
            // The link was added first, so once the text is added its control sits at index 1.
            Select(back);

            // Each press moves one place: forward to index 0, then backward to 1 again.
            Press("Send Forward");
            Assert.Equal(0, Canvas.Controls.IndexOf(back.DesignerControl));
            Press("Send Backward");
            Assert.Equal(1, Canvas.Controls.IndexOf(back.DesignerControl));
        }

        [Fact]
        public void ShowBorder_IsKeptOnReopeningAndWritten()
        {
            PageItem item = Add("LinkImage");
            // OnClick is raised so the check box toggles through its click handling, as a user
            // click does.
            Ui.Raise(Ui.ByText<CheckBox>(Props, "Show Border"), "OnClick", EventArgs.Empty);
            // A LinkImage is shown as a PictureBox, whose border mirrors the check box.
            Assert.Equal(BorderStyle.FixedSingle, ((PictureBox)item.DesignerControl).BorderStyle);

            PageItem reopened = Reopen().PageItems.Single();

            Select(reopened);
            Assert.True(Ui.ByText<CheckBox>(Props, "Show Border").Checked);
            Assert.Equal(BorderStyle.FixedSingle, ((PictureBox)reopened.DesignerControl).BorderStyle);
            Assert.Contains("border=\"1\"", reopened.GenerateHTMLDiv());
        }

        [Fact]
        public void Underline_IsKeptOnReopeningForLinkAndText()
        {
            foreach (string kind in new[] { "Link", "Text" })
            {
                Add(kind);
                Ui.Raise(Ui.ByText<CheckBox>(Props, "Underline"), "OnClick", EventArgs.Empty);
            }

            List<PageItem> items = Reopen().PageItems;

            foreach (PageItem item in items)
            {
                Select(item);
                Assert.True(Ui.ByText<CheckBox>(Props, "Underline").Checked);
            }
            // A Link shows underlining through its LinkLabel behaviour, and a Text item through
            // its font.
            Assert.Equal(LinkBehavior.AlwaysUnderline, ((LinkLabel)items[0].DesignerControl).LinkBehavior);
            Assert.True(items[1].DesignerControl.Font.Underline);
            // The two kinds write it differently: inside the anchor's style for a Link, and in the
            // div's style with a closing semicolon for Text.
            Assert.Contains("text-decoration:underline\">", items[0].GenerateHTMLDiv());
            Assert.Contains("text-decoration:underline;\">", items[1].GenerateHTMLDiv());
        }

        [Fact]
        public void Reopening_AfterPreviewKeepsTextVisible()
        {
            Add("Text");
            Props.Controls[0].Controls.OfType<TextBox>().Single().Text = "Visible";
            Assert.Contains("color:Black", Preview());

            Control reopened = Reopen().PageItems.Single().DesignerControl;

            Assert.Equal("Visible", reopened.Text);
            // Alpha 255 means the reopened text colour is fully opaque, so the text is visible.
            Assert.Equal(255, reopened.ForeColor.A);
        }

        [Fact]
        public void Copy_PutsACopyOfTheSelectedItemOnTop()
        {
            PageItem item = Add("Link");
            Props.Controls[0].Controls.OfType<TextBox>().Single().Text = "Home";
            item.DesignerControl.Location = new Point(40, 30);
            Add("Text");
            Select(item);

            Ui.Click(designer, "buttonCopy");

            PageItem copy = designer.TheWebPage.PageItems.Last();
            Assert.IsType<Link>(copy);
            Assert.NotSame(item, copy);
            // The copy is appended to PageItems and its control put in front, with the original's
            // text and location.
            Assert.Same(copy.DesignerControl, Canvas.Controls[0]);
            Assert.Equal("Home", copy.DesignerControl.Text);
            Assert.Equal(new Point(40, 30), copy.DesignerControl.Location);
        }

        [Fact]
        public void Remove_TakesTheSelectedItemOffCanvasAndPage()
        {
            PageItem gone = Add("Link");
            PageItem kept = Add("Text");
            Select(gone);

            Ui.Click(designer, "buttonRemove");

            Assert.False(Canvas.Controls.Contains(gone.DesignerControl));
            Assert.Equal(new[] { kept }, designer.TheWebPage.PageItems);
        }

        [Fact]
        public void Preview_WritesTestHtmlBackMostFirst()
        {
            PageItem text = Add("Text");
            Props.Controls[0].Controls.OfType<TextBox>().Single().Text = "Under";
            PageItem link = Add("Link");
            Props.Controls[0].Controls.OfType<TextBox>().Single().Text = "Over";
            // Sending the text forward puts it in front of the link on the canvas.
            Select(text);
            Press("Send Forward");

            string html = Preview();

            // The link, now further back, is written first, so the text's later block lies on top
            // in the browser.
            Assert.True(html.IndexOf(">Over</a>") < html.IndexOf("Under </div>"));
            // Preview also reorders PageItems to match, back-most first.
            Assert.Equal(new[] { link, text }, designer.TheWebPage.PageItems);
        }

        [Fact]
        public void FileNew_SetsTheCanvasSize()
        {
            Add("Link");
            Canvas.Size = new Size(10, 10);

            ToolStripMenuItem file = (ToolStripMenuItem)Ui.Named<MenuStrip>(designer, "menuStrip1").Items[0];
            // The first File menu item resets the canvas to 1280x1028, even after it was shrunk.
            file.DropDownItems[0].PerformClick();

            Assert.Equal(new Size(1280, 1028), Canvas.Size);
        }
    }
}
