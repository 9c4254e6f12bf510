/*
 * Drives the site manager form through its named controls and checks both the tree it shows and
 * the site file reread from disk. Most tests first write a site with IoHelper and load it through
 * the Open Site button, answering the file dialog with a scripted step. Then they select tree
 * nodes, press buttons and set text, and compare the results with the file. Ui.Answer answers each
 * window that opens during a click, in the order the steps are given. Every test shares one shown
 * manager and the temporary working folder set up by UiTest.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EasyZAWeb.Designer;
using EasyZAWeb.Library;
using EazyGraphics;
using Xunit;
using Label = EasyZAWeb.Library.Label;

namespace EasyZAWeb.Tests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so every test gets a fresh manager and a fresh
    /// folder.
    /// </summary>
    public class SiteManagerTests : UiTest
    {
        private readonly SiteManager manager = new SiteManager();

        public SiteManagerTests()
        {
            // Showing the form makes it the top window before any click, so Ui.Answer treats it as
            // its first window and never answers it.
            manager.Show();
        }

        private TreeView Tree
        {
            // Named searches nested controls and calls Single, so it throws if the name is missing
            // or found twice.
            get { return Ui.Named<TreeView>(manager, "treeViewSite"); }
        }

        private string[] NodeTexts()
        {
            // Node 0 is the site root and its children are the pages; a site with About and
            // Contact gives Main Page, About, Contact.
            return Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        /// <summary>Writes a site with the given site pages and opens it with Open Site.</summary>
        private string OpenSite(params WebPage[] pages)
        {
            // The file name is fixed, so a second call in the same test overwrites the first site.
            string file = Path.Combine(Dir, "site.ezSite");
            WebSite site = new WebSite();
            site.MainPage = new WebPage();
            // With no pages the site stores null rather than an empty list, so the manager has to
            // handle a missing list.
            site.SitePages = pages.Length > 0 ? pages.ToList() : null;
            IoHelper.WriteSiteFile(file, site);
            // The click opens a file dialog, and the Choose step types the full path into it and
            // presses Open.
            Ui.Answer(() => Ui.Click(manager, "buttonOpenSite"), Ui.Choose(file));
            return file;
        }

        private static WebPage Page(string name, params PageItem[] items)
        {
            WebPage p = new WebPage();
            p.PageName = name;
            p.PageItems.AddRange(items);
            return p;
        }

        private static Link LinkItem(string text, int x)
        {
            Link l = new Link();
            // Only x varies; y is 5 and the size is 100 by 20.
            l.ControlInformation = new DesignerControlInformation { ControlX = x, ControlY = 5, ControlWidth = 100, ControlHeight = 20, ControlText = text };
            return l;
        }

        private void Select(string text)
        {
            // First throws if no page has that text; after a copy creates two nodes with the same
            // text, the earlier one is chosen.
            Tree.SelectedNode = Tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == text);
        }

        [Fact]
        public void NewSite_WritesEmptySiteAndEnablesTheTree()
        {
            // Cancelled, it keeps the open site and its file.
            string opened = OpenSite(Page("About"));
            Select("About");
            // After Cancel, setting the title still reaches the first file, so the open site is
            // kept and edits are written without a save step.
            Ui.Answer(() => Ui.Click(manager, "buttonNewSite"), Ui.Press("Cancel"));
            Ui.Named<TextBox>(manager, "textBoxPageTitle").Text = "Kept";
            Assert.Equal("Kept", IoHelper.ReadSiteFile(opened).SitePages.Single().PageTitle);

            string file = Path.Combine(Dir, "new.ezSite");
            Ui.Answer(() => Ui.Click(manager, "buttonNewSite"), Ui.Choose(file));

            WebSite site = IoHelper.ReadSiteFile(file);
            Assert.NotNull(site.MainPage);
            // Either null or an empty page list is accepted as empty.
            Assert.True(site.SitePages == null || site.SitePages.Count == 0);
            Assert.True(Tree.Enabled);
            Assert.True(Ui.Named<Button>(manager, "buttonAddPage").Enabled);
            Assert.True(Ui.Named<Button>(manager, "buttonCreateSite").Enabled);
            Assert.Equal(new[] { "Main Page" }, NodeTexts());
            Assert.False(Ui.Named<TextBox>(manager, "textBoxPageTitle").Enabled);
        }

        [Fact]
        public void OpenSite_ShowsMainPageAndEachPageByName()
        {
            OpenSite(Page("About"), Page("Contact"));

            Assert.Equal(new[] { "Main Page", "About", "Contact" }, NodeTexts());
            // The shared page list calls the main page Main, while the tree shows Main Page.
            Assert.Equal(new[] { "Main", "About", "Contact" }, SystemWideInformation.AvailablePages);
        }

        [Fact]
        public void PageProperties_ShowThePageAndSaveEachEdit()
        {
            WebPage about = Page("About");
            about.PageTitle = "About us";
            about.PageKeywords = "us";
            about.PageDescription = "Who we are";
            string file = OpenSite(about);

            Select("About");
            Assert.Equal("About", Ui.Named<TextBox>(manager, "textBoxPageName").Text);
            Assert.Equal("About us", Ui.Named<TextBox>(manager, "textBoxPageTitle").Text);
            Assert.Equal("us", Ui.Named<RichTextBox>(manager, "richTextBoxPageKeywords").Text);
            Assert.Equal("Who we are", Ui.Named<RichTextBox>(manager, "richTextBoxPageDescription").Text);

            Ui.Named<TextBox>(manager, "textBoxPageName").Text = "Team";
            Ui.Named<TextBox>(manager, "textBoxPageTitle").Text = "Our team";
            Ui.Named<RichTextBox>(manager, "richTextBoxPageKeywords").Text = "team";
            Ui.Named<RichTextBox>(manager, "richTextBoxPageDescription").Text = "The people";
            // The file is read straight after the edits, so each change must already be written.
            WebPage saved = IoHelper.ReadSiteFile(file).SitePages[0];
            Assert.Equal(new[] { "Team", "Our team", "team", "The people" }, new[] { saved.PageName, saved.PageTitle, saved.PageKeywords, saved.PageDescription });
            // Renaming also updates the selected node's text.
            Assert.Equal("Team", Tree.SelectedNode.Text);
        }

        [Fact]
        public void PageProperties_MainPageNameCannotBeEdited()
        {
            OpenSite(Page("About"));

            Select("About");
            Assert.True(Ui.Named<TextBox>(manager, "textBoxPageName").Enabled);
            Select("Main Page");
            Assert.False(Ui.Named<TextBox>(manager, "textBoxPageName").Enabled);
            Assert.True(Ui.Named<TextBox>(manager, "textBoxPageTitle").Enabled);
        }

        [Fact]
        public void AddPage_YesCopiesTheSelectedPageWithCopiesOfItsItems()
        {
            OpenSite(Page("About", LinkItem("Home", 10)));

            Select("About");
            // A message box asks whether to copy the selected page, and Yes is pressed.
            Ui.Answer(() => Ui.Click(manager, "buttonAddPage"), Ui.Press("Yes"));

            Assert.Equal(new[] { "Main Page", "About", "About" }, NodeTexts());
            PageItem original = manager.TheWebsite.SitePages[0].PageItems.Single();
            PageItem copy = manager.TheWebsite.SitePages[1].PageItems.Single();
            Assert.IsType<Link>(copy);
            // The copied item must be a distinct object of the same type with the same text.
            Assert.NotSame(original, copy);
            Assert.Equal("Home", copy.ControlInformation.ControlText);
        }

        [Fact]
        public void AddPage_NoOrNothingSelectedAddsBlankNewPage()
        {
            OpenSite(Page("About", LinkItem("Home", 10)));

            // Nothing is selected and no step is given, so this click must add a blank page
            // without opening any window.
            Ui.Click(manager, "buttonAddPage");
            Select("About");
            Ui.Answer(() => Ui.Click(manager, "buttonAddPage"), Ui.Press("No"));

            // New pages are appended after the existing ones, one for each click.
            Assert.Equal(new[] { "Main Page", "About", "New Page", "New Page" }, NodeTexts());
            Assert.Empty(manager.TheWebsite.SitePages[1].PageItems);
            Assert.Empty(manager.TheWebsite.SitePages[2].PageItems);
        }

        [Fact]
        public void RemovePage_DropsItFromTreeAndFile()
        {
            string file = OpenSite(Page("About"), Page("Contact"));

            Select("About");
            Ui.Click(manager, "buttonRemovePage");

            Assert.Equal(new[] { "Main Page", "Contact" }, NodeTexts());
            Assert.Equal(new[] { "Contact" }, IoHelper.ReadSiteFile(file).SitePages.Select(p => p.PageName));
            Select("Main Page");
            // The main page can't be removed, so its remove button is disabled.
            Assert.False(Ui.Named<Button>(manager, "buttonRemovePage").Enabled);
        }

        [Fact]
        public void EditPage_SavesTheDesignedItemsInStackingOrder()
        {
            string file = OpenSite();

            Select("Main Page");
            // The step answers the designer window; it adds a Text item and then a Link item, and
            // closing the designer saves the page.
            Ui.Answer(() => Ui.Click(manager, "buttonEditPage"), designer =>
            {
                ComboBox items = Ui.Named<ComboBox>(designer, "comboBoxItems");
                items.SelectedItem = "Text";
                Ui.Click(designer, "buttonAdd");
                items.SelectedItem = "Link";
                Ui.Click(designer, "buttonAdd");
                designer.Close();
            });

            List<PageItem> saved = IoHelper.ReadSiteFile(file).MainPage.PageItems;
            // The Text choice is stored as Label, and the saved list keeps the order in which
            // items were added.
            Assert.Equal(new[] { typeof(Label), typeof(Link) }, saved.Select(i => i.GetType()));
        }

        [Fact]
        public void GenerateFullSite_WritesEveryPageAndCopiesImages()
        {
            // This relative path resolves under Dir, because UiTest made Dir the current folder.
            Directory.CreateDirectory("images");
            Ui.Picture(Path.Combine("images", "logo.png"));
            Image logo = new Image();
            logo.ControlInformation = new DesignerControlInformation { ControlX = 1, ControlY = 2, ControlWidth = 30, ControlHeight = 40 };
            logo.BackgroundImageInformation = new ImageInformation { ImageFileName = "logo.png", Style = ImageStyle.Normal };
            string file = Path.Combine(Dir, "site.ezSite");
            // The main page has a null name, which the generator writes out as Default.html and
            // Main.html.
            IoHelper.WriteSiteFile(file, new WebSite { MainPage = Page(null, logo), SitePages = new List<WebPage> { Page("About", LinkItem("Home", 3)) } });
            Ui.Answer(() => Ui.Click(manager, "buttonOpenSite"), Ui.Choose(file));
            string output = Directory.CreateDirectory(Path.Combine(Dir, "out")).FullName;

            // Opening ignores the shell error raised after the pages are written, so the asserts
            // below see finished output.
            Ui.Opening(() => Ui.Answer(() => Ui.Click(manager, "buttonCreateSite"), Ui.Folder(output)));

            Assert.Contains("url('images/logo.png')", File.ReadAllText(Path.Combine(output, "Default.html")));
            // Both main page files must have identical contents.
            Assert.Equal(File.ReadAllText(Path.Combine(output, "Default.html")), File.ReadAllText(Path.Combine(output, "Main.html")));
            Assert.Contains(">Home</a>", File.ReadAllText(Path.Combine(output, "About.html")));
            Assert.True(File.Exists(Path.Combine(output, "images", "logo.png")));

            // A missing picture stops it with its error, back in the starting folder.
            File.Delete(Path.Combine(Dir, "images", "logo.png"));
            // With the picture gone, the generator fails with an IO error, and the current folder
            // must be back at Dir afterwards.
            Assert.ThrowsAny<IOException>(() => Ui.Answer(() => Ui.Click(manager, "buttonCreateSite"), Ui.Folder(output)));
            Assert.Equal(Dir, Directory.GetCurrentDirectory());
        }

        [Fact]
        public void HostNow_SignsInWhileTheManagerIsHidden()
        {
            bool hidden = false;
            List<string> messages = new List<string>();
            Ui.Answer(() => Ui.Click(manager, "buttonHostNow"), login =>
            {
                // This is read inside the step, while the login window is on top.
                hidden = !manager.Visible;
                Ui.Named<TextBox>(login, "textBoxUserName").Text = "owner";
                Ui.Named<TextBox>(login, "textBoxPassword").Text = "secret";
                Ui.Click(login, "buttonSignIn");
            }, Ui.Message(messages));

            Assert.True(hidden);
            Assert.Single(messages);
            Assert.True(manager.Visible);
            // After the sign-in the login window is gone and the manager is visible again.
            Assert.False(Application.OpenForms.OfType<FormLogin>().Any());
        }

        [Fact]
        public void HostNow_EmptyUserNameOrPasswordIsRefused()
        {
            List<string> messages = new List<string>();
            bool stillOpen = false;
            // First the user name is empty and then the password is; each try brings a message
            // box, and after each box closes the login window returns to the top and takes the
            // next step.
            Ui.Answer(() => Ui.Click(manager, "buttonHostNow"),
                login => { Ui.Named<TextBox>(login, "textBoxPassword").Text = "secret"; Ui.Click(login, "buttonSignIn"); },
                Ui.Message(messages),
                login => { Ui.Named<TextBox>(login, "textBoxPassword").Text = ""; Ui.Named<TextBox>(login, "textBoxUserName").Text = "owner"; Ui.Click(login, "buttonSignIn"); },
                Ui.Message(messages),
                login => { stillOpen = login is FormLogin; Ui.Click(login, "buttonCancel"); });

            // One refusal message for each empty field.
            Assert.Equal(2, messages.Count);
            Assert.True(stillOpen);
            Assert.True(manager.Visible);
        }

        [Fact]
        public void Done_ClosesTheManager()
        {
            Ui.Click(manager, "buttonDone");

            // Done must dispose the form, not just hide it.
            Assert.True(manager.IsDisposed);
        }
    }
}
