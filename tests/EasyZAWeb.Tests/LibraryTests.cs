/*
 * Checks the library without the designer window: the HTML each item kind writes, how HTMLPage
 * assembles a document, that a site file brings items back unchanged, and what CloneItem copies.
 * Placed builds items through the (Form, Panel) constructor, which creates the control at once.
 * Stored builds the parameterless, form-less items a site file holds, so both paths into
 * GenerateHTMLDiv are covered.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EasyZAWeb.Library;
using EazyGraphics;
using Xunit;
using Image = EasyZAWeb.Library.Image;
using Label = EasyZAWeb.Library.Label;

namespace EasyZAWeb.Tests
{
    public class LibraryTests : UiTest
    {
        /// <summary>
        /// The seven item kinds in one fixed order. Stored gives item i the kind at index i, and
        /// reading a site back must yield the same sequence.
        /// </summary>
        private static readonly Type[] Kinds = { typeof(Link), typeof(Image), typeof(LinkImage), typeof(Label), typeof(YouTubeVideo), typeof(AdsenseAdd728x90), typeof(AdsenseAdd200x200) };
        private readonly Form form = new Form();
        private readonly Panel panel = new Panel();

        /// <summary>An item as the designer makes it, placed at 11,22 and sized 33x44.</summary>
        private T Placed<T>(string text) where T : PageItem
        {
            // Activator picks the two-argument constructor. The fixed bounds 11,22 and 33x44 are
            // what the position and size assertions look for.
            T item = (T)Activator.CreateInstance(typeof(T), form, panel);
            item.DesignerControl.Location = new Point(11, 22);
            item.DesignerControl.Size = new Size(33, 44);
            item.DesignerControl.Text = text;
            return item;
        }

        /// <summary>A form-less item of each kind, as a site file holds it.</summary>
        private static PageItem[] Stored()
        {
            // The index makes items differ. Item 3, for example, gets ControlX 30, picture p3.png,
            // ImageStyle value 0, text size 12 and no border.
            return Kinds.Select((t, i) =>
            {
                // Parameterless construction leaves DesignerControl null, as after reading a site
                // file, so HTMLPage has to build the control itself.
                PageItem item = (PageItem)Activator.CreateInstance(t);
                item.ControlInformation = new DesignerControlInformation { ControlX = 10 * i, ControlY = 5, ControlWidth = 60, ControlHeight = 30, ControlText = "Item " + i };
                item.ClickActionInformation = new ClickActionInformation { HREF = "About.html", DesignerDisplayString = "About" };
                item.BackgroundImageInformation = new ImageInformation { ImageFileName = "p" + i + ".png", Style = (ImageStyle)(i % 3) };
                item.TextInformation = new TextInformation { Text = "Item " + i, Font = "Serif", Size = 9 + i, Colour = "Green" };
                item.YouTubeInformation = new YouTubeInformation { YouTubeURL = "https://video/" + i };
                item.UseBorder = i % 2 == 0;
                return item;
            }).ToArray();
        }

        private static string Html(params PageItem[] items)
        {
            HTMLPage page = new HTMLPage();
            page.Start("none");
            foreach (PageItem item in items)
                page.AddHTMLControl(item);
            page.Stop();
            return page.ToString();
        }

        [Fact]
        public void GenerateHTMLDiv_WritesEachKindPlacedAbsolutely()
        {
            Link link = Placed<Link>("Go");
            link.ClickActionInformation = new ClickActionInformation { HREF = "About.html" };
            LinkImage linkImage = Placed<LinkImage>("");
            linkImage.ClickActionInformation = link.ClickActionInformation;
            linkImage.BackgroundImageInformation = new ImageInformation { ImageFileName = "b.png", Style = ImageStyle.Normal };
            YouTubeVideo video = Placed<YouTubeVideo>("");
            video.YouTubeInformation = new YouTubeInformation { YouTubeURL = "https://v/1" };

            string linkHtml = link.GenerateHTMLDiv();
            Assert.Contains("<a href=\"About.html\" style=\"color:inherit; text-decoration:none\">Go</a>", linkHtml);
            // A Link with no stored TextInformation is written in Blue, while a Label defaults to
            // Black.
            Assert.Contains("color:Blue;", linkHtml);
            string labelHtml = Placed<Label>("One\nTwo").GenerateHTMLDiv();
            // The Label's newline becomes <br>, and the text is followed by a space before </div>.
            Assert.Contains("color:Black;\">One<br>Two </div>", labelHtml);
            Assert.Contains("<a href=\"About.html\"><img border=\"0\" src= 'images/b.png'></a>", linkImage.GenerateHTMLDiv());
            // The iframe takes its width and height from the control's 33x44 size.
            Assert.Contains("<iframe title=\"YouTube video player\" width=\"33\" height=\"44\" src=\"https://v/1\"", video.GenerateHTMLDiv());
            Assert.Contains("width:728px; height:90px;", Placed<AdsenseAdd728x90>("").GenerateHTMLDiv());
            Assert.Contains("width:200px; height:200px;", Placed<AdsenseAdd200x200>("").GenerateHTMLDiv());
            // Position and size in every block come from the control's bounds, written as absolute
            // CSS pixels.
            foreach (string html in new[] { linkHtml, labelHtml, Placed<Image>("").GenerateHTMLDiv() })
                Assert.Contains("position:absolute; left:11px; top:22px; width:33px; height:44px;", html);
        }

        [Fact]
        public void GenerateHTMLDiv_WritesEachImageStyle()
        {
            foreach (Type kind in new[] { typeof(Image), typeof(LinkImage) })
            {
                PageItem item = (PageItem)Activator.CreateInstance(kind, form, panel);
                item.DesignerControl.Size = new Size(33, 44);
                item.BackgroundImageInformation = new ImageInformation { ImageFileName = "b.png" };

                item.BackgroundImageInformation.Style = ImageStyle.Normal;
                Assert.Contains("background-image: url('images/b.png');background-repeat:no-repeat;", item.GenerateHTMLDiv());
                item.BackgroundImageInformation.Style = ImageStyle.Tile;
                Assert.Contains("background-image: url('images/b.png');background-repeat:repeat;", item.GenerateHTMLDiv());
                item.BackgroundImageInformation.Style = ImageStyle.Stretch;
                string stretched = item.GenerateHTMLDiv();
                Assert.DoesNotContain("background-image", stretched);
                // Stretch drops the CSS background and writes an img sized to the control instead;
                // the pattern allows a space before px.
                Assert.Matches("<img [^>]*width=33 ?px height=44 ?px", stretched);
            }
        }

        [Fact]
        public void HTMLPage_BuildsAPageFromReadAndClonedItems()
        {
            string file = Path.Combine(Dir, "site.ezSite");
            // Take(2) keeps Stored items 0 and 1, a Link and an Image.
            IoHelper.WriteSiteFile(file, new WebSite { MainPage = new WebPage { PageItems = Stored().Take(2).ToList() } });
            PageItem[] read = IoHelper.ReadSiteFile(file).MainPage.PageItems.ToArray();

            // The clone is taken without a form, so both items reach HTMLPage without a control.
            string html = Html(read[0], read[1].CloneItem());

            Assert.StartsWith("<html>", html);
            Assert.Contains("<body style=\"background:none\">", html);
            // Item 0 was stored with UseBorder true, and the expected underline shows that this
            // flag decides a Link's text decoration.
            Assert.Contains("<a href=\"About.html\" style=\"color:inherit; text-decoration:underline\">Item 0</a>", html);
            // left:10px comes from item 1's ControlX (10 * 1), so the clone is laid out from its
            // ControlInformation.
            Assert.Contains("left:10px; top:5px; width:60px; height:30px;", html);
            Assert.EndsWith("</html>", html.TrimEnd());
        }

        [Fact]
        public void HTMLPage_PageWithoutItemsIsEmpty()
        {
            // A fresh WebPage has an empty item list, so the body holds no blocks at all.
            string html = Html(new WebPage().PageItems.ToArray());

            Assert.DoesNotContain("<div", html);
            Assert.Contains("</body>", html);
        }

        [Fact]
        public void SiteFile_BringsBackPagesAndEveryKindOfItem()
        {
            string file = Path.Combine(Dir, "site.ezSite");
            PageItem[] items = Stored();
            // The HTML of each item before saving, to compare with the same items after reading
            // them back.
            string[] before = items.Select(i => Html(i)).ToArray();
            WebSite site = new WebSite { MainPage = new WebPage { PageName = "Main", PageItems = items.ToList() } };
            site.SitePages = new[] { new WebPage { PageName = "About", PageTitle = "T", PageKeywords = "K", PageDescription = "D" } }.ToList();

            IoHelper.WriteSiteFile(file, site);
            // Writing twice over the same file must still leave one readable site, since
            // File.Create truncates.
            IoHelper.WriteSiteFile(file, site);
            WebSite read = IoHelper.ReadSiteFile(file);

            // Each item must come back as its own subclass, in the saved order, not as a bare
            // PageItem.
            Assert.Equal(Kinds, read.MainPage.PageItems.Select(i => i.GetType()));
            Assert.Equal(before, read.MainPage.PageItems.Select(i => Html(i)));
            Assert.Equal(items.Select(i => i.UseBorder), read.MainPage.PageItems.Select(i => i.UseBorder));
            WebPage about = read.SitePages.Single();
            Assert.Equal(new[] { "About", "T", "K", "D" }, new[] { about.PageName, about.PageTitle, about.PageKeywords, about.PageDescription });
        }

        [Fact]
        public void CloneItem_CopiesEachKindWithAndWithoutAForm()
        {
            // Menu is not listed; it gets the plain control an item without its own has.
            foreach (Type kind in Kinds.Concat(new[] { typeof(EasyZAWeb.Library.Menu) }))
            {
                PageItem item = (PageItem)Activator.CreateInstance(kind, form, panel);
                item.ControlInformation = new DesignerControlInformation { ControlX = 7, ControlY = 8, ControlWidth = 90, ControlHeight = 20, ControlText = "Copied" };
                // Rebuilds the control from ControlInformation, so the original's control has
                // bounds 7,8 and 90x20 and the text Copied.
                item.InitializeDesignerControl();
                item.UseBorder = true;

                // Without arguments the copy has no control; with a form and panel it gets a new
                // control of its own.
                PageItem plain = item.CloneItem();
                PageItem placed = item.CloneItem(form, panel);

                foreach (PageItem copy in new[] { plain, placed })
                {
                    Assert.IsType(kind, copy);
                    Assert.NotSame(item, copy);
                    // ControlInformation is shared by reference, not copied, so a later change to
                    // that object shows through in the original and both copies.
                    Assert.Same(item.ControlInformation, copy.ControlInformation);
                    Assert.True(copy.UseBorder);
                }
                Assert.Null(plain.DesignerControl);
                Assert.NotSame(item.DesignerControl, placed.DesignerControl);
                // The placed copy's control takes its bounds and text from that shared
                // ControlInformation.
                Assert.Equal(new Rectangle(7, 8, 90, 20), placed.DesignerControl.Bounds);
                Assert.Equal("Copied", placed.DesignerControl.Text);
            }
        }
    }
}
