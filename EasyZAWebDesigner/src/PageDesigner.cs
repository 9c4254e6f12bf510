/*
 * Runs a WinForms page designer that keeps a WebPage model's PageItems list in step with the
 * controls on panelDesignerView. Each item that is added, copied, removed or loaded also adds or
 * removes its DesignerControl on that panel. Each item is built with this form and
 * panelPropertyPanelLocationHolder, so it gets the panel that holds the property editors. The
 * constructor that takes a WebPage by ref rebuilds the stored items as designer instances and
 * shows them; the other two constructors start an empty page. The list is not reordered here when
 * controls change stacking, so CorrectOrder rebuilds it from the panel's z-order before a preview
 * and on closing. The item used by Remove and Copy is read from
 * SystemWideInformation.CurrentSelectedItem.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using EasyZAWeb.Library;
using Image = EasyZAWeb.Library.Image;
using Label = EasyZAWeb.Library.Label;

namespace EasyZAWeb.Designer
{
    public partial class PageDesigner : Form
    {
        /// <summary>
        /// Holds the page model being edited. Its PageItems list and panelDesignerView's controls
        /// are changed together by every handler below. The ref constructor stores the caller's own
        /// WebPage object here, so list changes made by CorrectOrder are seen by that caller too.
        /// </summary>
        public WebPage TheWebPage = null;

        /// <summary>
        /// Starts a blank page. TheWebPage is set before newToolStripMenuItemNew_Click runs, so
        /// that handler sees a non-null page and only resizes the design panel.
        /// </summary>
        public PageDesigner()
        {
            // Must run first, because the combo box and panels it creates are used by every later
            // line.
            InitializeComponent();

            // These strings must match the literals compared in buttonAdd_Click exactly. An entry
            // whose text matches none of them would make Add do nothing.
            comboBoxItems.Items.AddRange(new string[] { "Link", "Image", "LinkImage", "Text", "YouTube Video", "Advertisement (728x90)", "Advertisement (200x200)" });
            // Selects "Link" so that Add has a SelectedItem as soon as the form opens.
            comboBoxItems.SelectedIndex = 0;

            //
            // Initialize web page.
            TheWebPage = new WebPage();
            // The list is created here so that Add can append to it straight away.
            TheWebPage.PageItems = new List<PageItem>();
            // Called with null sender and args; the handler reads neither of them.
            newToolStripMenuItemNew_Click(null, null);
        }

  
        /// <summary>
        /// Reorders PageItems from the panel's z-order before closing proceeds.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Runs before base.OnClosing raises the Closing event, so any Closing handler already
            // sees the reordered list. The reorder also stays in place if the close is cancelled.
            CorrectOrder();
            base.OnClosing(e);
        }

        /// <summary>
        /// Starts a blank page in the same way as the parameterless constructor, then looks at the
        /// first div in the given HTML.
        /// </summary>
        public PageDesigner(string htmlCode)
        {
            InitializeComponent();

            comboBoxItems.Items.AddRange(new string[] { "Link", "Image", "LinkImage", "Text", "YouTube Video", "Advertisement (728x90)", "Advertisement (200x200)" });
            comboBoxItems.SelectedIndex = 0;

            //
            // Initialize web page.
            TheWebPage = new WebPage();
            TheWebPage.PageItems = new List<PageItem>();
            // As in the parameterless constructor, the page already exists here, so this call only
            // sizes the panel.
            newToolStripMenuItemNew_Click(null, null);

            // Finds the first opening div tag. IndexOf returns -1 when the text is absent.
            int indexDivStart = htmlCode.IndexOf("<div");
 
            // Finds the first closing div tag anywhere in the text, not the one that pairs with
            // the opening tag found above.
            int indexDivEnd = htmlCode.IndexOf("</div>");

            // Takes the text from the opening tag up to, but not including, "</div>". For example,
            // with <p><div name="Label">Hi</div> the start is 3 and the end is 23, so the result
            // is <div name="Label">Hi (20 characters).
            string firstDiv = htmlCode.Substring(indexDivStart, indexDivEnd - indexDivStart);

            if (firstDiv.Contains("name=\"Label\""))
            {
            }
        }


        public PageDesigner(ref WebPage TheWebPage)
        {
            InitializeComponent();

            newToolStripMenuItemNew_Click(null, null);

            this.TheWebPage = TheWebPage;
            // Gives a page with no list an empty one, so the loop below has something to iterate.
            if (this.TheWebPage.PageItems == null) this.TheWebPage.PageItems = new List<PageItem>();

            comboBoxItems.Items.AddRange(new string[] { "Link", "Image", "LinkImage", "Text", "YouTube Video", "Advertisement (728x90)", "Advertisement (200x200)" });
            comboBoxItems.SelectedIndex = 0;

            if (TheWebPage != null)
            {
                if (TheWebPage.PageItems != null)
                {
                    // Uses an index loop because each element is replaced in place. A foreach
                    // would throw when the list is changed during enumeration.
                    for (int i = 0; i < TheWebPage.PageItems.Count; i++)
                    {
                        // GetType is compared exactly, so only an item whose runtime type is
                        // exactly Link enters this branch; subclasses do not. Once the item is
                        // replaced by an instance of the same type, the later type checks for this
                        // index all fail. Each item therefore goes through at most one branch.
                        if (TheWebPage.PageItems[i].GetType() == typeof(Link))
                        {
                            // The new instance gets this form and the property holder panel, which
                            // a stored item need not have.
                            Link o = new Link(this, panelPropertyPanelLocationHolder);
                            // Copies every stored field onto the new instance. Reference fields
                            // such as BackgroundImageInformation and TextInformation are assigned,
                            // not cloned, so the old and new items share those objects.
                            o.BackColor = TheWebPage.PageItems[i].BackColor;
                            o.BackgroundImageInformation = TheWebPage.PageItems[i].BackgroundImageInformation;
                            o.ClickActionInformation = TheWebPage.PageItems[i].ClickActionInformation;
                            o.ControlInformation = TheWebPage.PageItems[i].ControlInformation;
                            o.DesignerMouseXOffset = TheWebPage.PageItems[i].DesignerMouseXOffset;
                            o.DesignerMouseYOffset = TheWebPage.PageItems[i].DesignerMouseYOffset;
                            o.FrontColor = TheWebPage.PageItems[i].FrontColor;
                            o.Height = TheWebPage.PageItems[i].Height;
                            o.ItemType = TheWebPage.PageItems[i].ItemType;
                            o.LocationX = TheWebPage.PageItems[i].LocationX;
                            o.LocationY = TheWebPage.PageItems[i].LocationY;
                            o.Ordinal = TheWebPage.PageItems[i].Ordinal;
                            o.ParentItem = TheWebPage.PageItems[i].ParentItem;
                            o.TextInformation = TheWebPage.PageItems[i].TextInformation;
                            o.Width = TheWebPage.PageItems[i].Width;
                            o.UseBorder = TheWebPage.PageItems[i].UseBorder;
                            // Called only after every field has been copied, so it runs with the
                            // stored values in place.
                            o.InitializeDesignerControl();
                            TheWebPage.PageItems[i] = o;

                            if (TheWebPage.PageItems[i].BackgroundImageInformation != null)
                            {
                                // Loads the file from an "images" folder resolved against the
                                // process's current directory. An empty file name leaves the
                                // control with no background image. Image.FromFile throws when the
                                // file is missing, and the exception then leaves the constructor.
                                if (TheWebPage.PageItems[i].BackgroundImageInformation.ImageFileName.Length > 0) o.DesignerControl.BackgroundImage = System.Drawing.Image.FromFile(Path.Combine("images", TheWebPage.PageItems[i].BackgroundImageInformation.ImageFileName));

                                // Normal is shown as None, Stretch as Stretch and Tile as Tile,
                                // as the property panel's radio buttons show them.
                                if (TheWebPage.PageItems[i].BackgroundImageInformation.Style == ImageStyle.Normal)
                                {
                                    // A style that matches none of these three checks leaves the
                                    // control's default layout unchanged.
                                    o.DesignerControl.BackgroundImageLayout = ImageLayout.None;
                                }

                                if (TheWebPage.PageItems[i].BackgroundImageInformation.Style == ImageStyle.Stretch)
                                {
                                    o.DesignerControl.BackgroundImageLayout = ImageLayout.Stretch;
                                }

                                if (TheWebPage.PageItems[i].BackgroundImageInformation.Style == ImageStyle.Tile)
                                {
                                    o.DesignerControl.BackgroundImageLayout = ImageLayout.Tile;
                                }
                            }

                            //
                            // Add to panel.
                            panelDesignerView.Controls.Add(TheWebPage.PageItems[i].DesignerControl);
                            // Items are brought to front in list order, so later items end up on
                            // top. This recreates the stacking that CorrectOrder recorded, because
                            // CorrectOrder saves the list from bottom to top.
                            TheWebPage.PageItems[i].DesignerControl.BringToFront();
                        }

                        // The same rebuild as for Link, applied to items whose type is exactly
                        // Label. That is the type the Add button creates for "Text".
                        if (TheWebPage.PageItems[i].GetType() == typeof(Label))
                        {
                            Label o = new Label(this, panelPropertyPanelLocationHolder);
                            o.BackColor = TheWebPage.PageItems[i].BackColor;
                            o.BackgroundImageInformation = TheWebPage.PageItems[i].BackgroundImageInformation;
                            o.ClickActionInformation = TheWebPage.PageItems[i].ClickActionInformation;
                            o.ControlInformation = TheWebPage.PageItems[i].ControlInformation;
                            o.DesignerMouseXOffset = TheWebPage.PageItems[i].DesignerMouseXOffset;
                            o.DesignerMouseYOffset = TheWebPage.PageItems[i].DesignerMouseYOffset;
                            o.FrontColor = TheWebPage.PageItems[i].FrontColor;
                            o.Height = TheWebPage.PageItems[i].Height;
                            o.ItemType = TheWebPage.PageItems[i].ItemType;
                            o.LocationX = TheWebPage.PageItems[i].LocationX;
                            o.LocationY = TheWebPage.PageItems[i].LocationY;
                            o.Ordinal = TheWebPage.PageItems[i].Ordinal;
                            o.ParentItem = TheWebPage.PageItems[i].ParentItem;
                            o.TextInformation = TheWebPage.PageItems[i].TextInformation;
                            o.Width = TheWebPage.PageItems[i].Width;
                            o.UseBorder = TheWebPage.PageItems[i].UseBorder;
                            // Created only after every stored field has been copied.
                            o.InitializeDesignerControl();
                            TheWebPage.PageItems[i] = o;

                            if (TheWebPage.PageItems[i].BackgroundImageInformation != null)
                            {
                                // Uses the same images folder and empty-name rule as the Link
                                // branch.
                                if (TheWebPage.PageItems[i].BackgroundImageInformation.ImageFileName.Length > 0) o.DesignerControl.BackgroundImage = System.Drawing.Image.FromFile(Path.Combine("images", TheWebPage.PageItems[i].BackgroundImageInformation.ImageFileName));

                                if (TheWebPage.PageItems[i].BackgroundImageInformation.Style == ImageStyle.Normal)
                                {
                                    o.DesignerControl.BackgroundImageLayout = ImageLayout.None;
                                }

                                if (TheWebPage.PageItems[i].BackgroundImageInformation.Style == ImageStyle.Stretch)
                                {
                                    o.DesignerControl.BackgroundImageLayout = ImageLayout.Stretch;
                                }

                                if (TheWebPage.PageItems[i].BackgroundImageInformation.Style == ImageStyle.Tile)
                                {
                                    o.DesignerControl.BackgroundImageLayout = ImageLayout.Tile;
                                }
                            }

                            //
                            // Add to panel.
                            panelDesignerView.Controls.Add(TheWebPage.PageItems[i].DesignerControl);
                            // Keeps list order as stacking order: the last item in the list ends
                            // up on top.
                            TheWebPage.PageItems[i].DesignerControl.BringToFront();
                        }

                        if (TheWebPage.PageItems[i].GetType() == typeof(LinkImage))
                        {
                            LinkImage o = new LinkImage(this, panelPropertyPanelLocationHolder);
                            o.BackColor = TheWebPage.PageItems[i].BackColor;
                            o.BackgroundImageInformation = TheWebPage.PageItems[i].BackgroundImageInformation;
                            o.ClickActionInformation = TheWebPage.PageItems[i].ClickActionInformation;
                            o.ControlInformation = TheWebPage.PageItems[i].ControlInformation;
                            o.DesignerMouseXOffset = TheWebPage.PageItems[i].DesignerMouseXOffset;
                            o.DesignerMouseYOffset = TheWebPage.PageItems[i].DesignerMouseYOffset;
                            o.FrontColor = TheWebPage.PageItems[i].FrontColor;
                            o.Height = TheWebPage.PageItems[i].Height;
                            o.ItemType = TheWebPage.PageItems[i].ItemType;
                            o.LocationX = TheWebPage.PageItems[i].LocationX;
                            o.LocationY = TheWebPage.PageItems[i].LocationY;
                            o.Ordinal = TheWebPage.PageItems[i].Ordinal;
                            o.ParentItem = TheWebPage.PageItems[i].ParentItem;
                            o.TextInformation = TheWebPage.PageItems[i].TextInformation;
                            o.Width = TheWebPage.PageItems[i].Width;
                            o.UseBorder = TheWebPage.PageItems[i].UseBorder;
                            // The image bytes are copied by reference before
                            // InitializeDesignerControl runs.
                            o.ImageFileData = TheWebPage.PageItems[i].ImageFileData;
                            // Called after ImageFileData is set, so the designer control is built
                            // with the copied image bytes already in place.
                            o.InitializeDesignerControl();
 if (TheWebPage.PageItems[i].BackgroundImageInformation != null)
                            {
                                // Uses the same images folder and empty-name rule as the Link
                                // branch.
                                if (TheWebPage.PageItems[i].BackgroundImageInformation.ImageFileName.Length > 0) o.DesignerControl.BackgroundImage = System.Drawing.Image.FromFile(Path.Combine("images", TheWebPage.PageItems[i].BackgroundImageInformation.ImageFileName));

                                if (TheWebPage.PageItems[i].BackgroundImageInformation.Style == ImageStyle.Normal)
                                {
                                    o.DesignerControl.BackgroundImageLayout = ImageLayout.None;
                                }

                                if (TheWebPage.PageItems[i].BackgroundImageInformation.Style == ImageStyle.Stretch)
                                {
                                    o.DesignerControl.BackgroundImageLayout = ImageLayout.Stretch;
                                }

                                if (TheWebPage.PageItems[i].BackgroundImageInformation.Style == ImageStyle.Tile)
                                {
                                    o.DesignerControl.BackgroundImageLayout = ImageLayout.Tile;
                                }
                            }

                            // The swap comes after the background setup here; either way the
                            // element ends up as the rebuilt instance before its control is added.
                            TheWebPage.PageItems[i] = o;

                            //
                            // Add to panel.
                            panelDesignerView.Controls.Add(TheWebPage.PageItems[i].DesignerControl);
                            TheWebPage.PageItems[i].DesignerControl.BringToFront();
                        }

                        // The same rebuild as for LinkImage, including ImageFileData, for items
                        // whose type is exactly Image.
                        if (TheWebPage.PageItems[i].GetType() == typeof(Image))
                        {
                            Image o = new Image(this, panelPropertyPanelLocationHolder);
                            o.BackColor = TheWebPage.PageItems[i].BackColor;
                            o.BackgroundImageInformation = TheWebPage.PageItems[i].BackgroundImageInformation;
                            o.ClickActionInformation = TheWebPage.PageItems[i].ClickActionInformation;
                            o.ControlInformation = TheWebPage.PageItems[i].ControlInformation;
                            o.DesignerMouseXOffset = TheWebPage.PageItems[i].DesignerMouseXOffset;
                            o.DesignerMouseYOffset = TheWebPage.PageItems[i].DesignerMouseYOffset;
                            o.FrontColor = TheWebPage.PageItems[i].FrontColor;
                            o.Height = TheWebPage.PageItems[i].Height;
                            o.ItemType = TheWebPage.PageItems[i].ItemType;
                            o.LocationX = TheWebPage.PageItems[i].LocationX;
                            o.LocationY = TheWebPage.PageItems[i].LocationY;
                            o.Ordinal = TheWebPage.PageItems[i].Ordinal;
                            o.ParentItem = TheWebPage.PageItems[i].ParentItem;
                            o.TextInformation = TheWebPage.PageItems[i].TextInformation;
                            o.Width = TheWebPage.PageItems[i].Width;
                            o.UseBorder = TheWebPage.PageItems[i].UseBorder;
                            // The image bytes are shared with the old item, not duplicated.
                            o.ImageFileData = TheWebPage.PageItems[i].ImageFileData;
                            o.InitializeDesignerControl();

                            if (TheWebPage.PageItems[i].BackgroundImageInformation != null)
                            {
                                // Uses the same images folder and empty-name rule as the Link
                                // branch.
                                if (TheWebPage.PageItems[i].BackgroundImageInformation.ImageFileName.Length > 0) o.DesignerControl.BackgroundImage = System.Drawing.Image.FromFile(Path.Combine("images", TheWebPage.PageItems[i].BackgroundImageInformation.ImageFileName));

                                if (TheWebPage.PageItems[i].BackgroundImageInformation.Style == ImageStyle.Normal)
                                {
                                    o.DesignerControl.BackgroundImageLayout = ImageLayout.None;
                                }

                                if (TheWebPage.PageItems[i].BackgroundImageInformation.Style == ImageStyle.Stretch)
                                {
                                    o.DesignerControl.BackgroundImageLayout = ImageLayout.Stretch;
                                }

                                if (TheWebPage.PageItems[i].BackgroundImageInformation.Style == ImageStyle.Tile)
                                {
                                    o.DesignerControl.BackgroundImageLayout = ImageLayout.Tile;
                                }
                            }

                            // Replaces the old item only after its background has been applied, as
                            // in the LinkImage branch.
                            TheWebPage.PageItems[i] = o;

                            //
                            // Add to panel.
                            panelDesignerView.Controls.Add(TheWebPage.PageItems[i].DesignerControl);
                            TheWebPage.PageItems[i].DesignerControl.BringToFront();
                        }

                        // Copies YouTubeInformation along with the common fields, but not
                        // UseBorder. The stored background settings are not applied; the control
                        // always shows the bundled YouTube picture, stretched.
                        if (TheWebPage.PageItems[i].GetType() == typeof(YouTubeVideo))
                        {
                            YouTubeVideo o = new YouTubeVideo(this, panelPropertyPanelLocationHolder);
                            o.BackColor = TheWebPage.PageItems[i].BackColor;
                            o.BackgroundImageInformation = TheWebPage.PageItems[i].BackgroundImageInformation;
                            o.YouTubeInformation = TheWebPage.PageItems[i].YouTubeInformation;
                            o.ClickActionInformation = TheWebPage.PageItems[i].ClickActionInformation;
                            o.ControlInformation = TheWebPage.PageItems[i].ControlInformation;
                            o.DesignerMouseXOffset = TheWebPage.PageItems[i].DesignerMouseXOffset;
                            o.DesignerMouseYOffset = TheWebPage.PageItems[i].DesignerMouseYOffset;
                            o.FrontColor = TheWebPage.PageItems[i].FrontColor;
                            o.Height = TheWebPage.PageItems[i].Height;
                            o.ItemType = TheWebPage.PageItems[i].ItemType;
                            o.LocationX = TheWebPage.PageItems[i].LocationX;
                            o.LocationY = TheWebPage.PageItems[i].LocationY;
                            o.Ordinal = TheWebPage.PageItems[i].Ordinal;
                            o.ParentItem = TheWebPage.PageItems[i].ParentItem;
                            o.TextInformation = TheWebPage.PageItems[i].TextInformation;
                            o.Width = TheWebPage.PageItems[i].Width;
                            o.InitializeDesignerControl();
                            // Sets the same placeholder picture that buttonAdd_Click uses for a
                            // new video, so loaded and new videos look alike in the designer.
                            o.DesignerControl.BackgroundImage = Properties.Resources.YouTube;
                            o.DesignerControl.BackgroundImageLayout = ImageLayout.Stretch;
                            // Replaces the stored item with the rebuilt one before its control is
                            // added.
                            TheWebPage.PageItems[i] = o;

                            //
                            // Add to panel.
                            panelDesignerView.Controls.Add(TheWebPage.PageItems[i].DesignerControl);
                            TheWebPage.PageItems[i].DesignerControl.BringToFront();
                        }

                        // Rebuilds a 728x90 advertisement item with the same fields as the video
                        // branch. It always shows the adsense1 placeholder, stretched, whatever
                        // the stored background information says.
                        if (TheWebPage.PageItems[i].GetType() == typeof(AdsenseAdd728x90))
                        {
                            AdsenseAdd728x90 o = new AdsenseAdd728x90(this, panelPropertyPanelLocationHolder);
                            o.BackColor = TheWebPage.PageItems[i].BackColor;
                            o.BackgroundImageInformation = TheWebPage.PageItems[i].BackgroundImageInformation;
                            o.YouTubeInformation = TheWebPage.PageItems[i].YouTubeInformation;
                            o.ClickActionInformation = TheWebPage.PageItems[i].ClickActionInformation;
                            o.ControlInformation = TheWebPage.PageItems[i].ControlInformation;
                            o.DesignerMouseXOffset = TheWebPage.PageItems[i].DesignerMouseXOffset;
                            o.DesignerMouseYOffset = TheWebPage.PageItems[i].DesignerMouseYOffset;
                            o.FrontColor = TheWebPage.PageItems[i].FrontColor;
                            o.Height = TheWebPage.PageItems[i].Height;
                            o.ItemType = TheWebPage.PageItems[i].ItemType;
                            o.LocationX = TheWebPage.PageItems[i].LocationX;
                            o.LocationY = TheWebPage.PageItems[i].LocationY;
                            o.Ordinal = TheWebPage.PageItems[i].Ordinal;
                            o.ParentItem = TheWebPage.PageItems[i].ParentItem;
                            o.TextInformation = TheWebPage.PageItems[i].TextInformation;
                            o.Width = TheWebPage.PageItems[i].Width;
                            o.InitializeDesignerControl();
                            // Uses the same placeholder as a newly added 728x90 advertisement.
                            o.DesignerControl.BackgroundImage = Properties.Resources.adsense1;
                            o.DesignerControl.BackgroundImageLayout = ImageLayout.Stretch;
                            // Replaces the stored item with the rebuilt one before its control is
                            // added.
                            TheWebPage.PageItems[i] = o;

                            //
                            // Add to panel.
                            panelDesignerView.Controls.Add(TheWebPage.PageItems[i].DesignerControl);
                            TheWebPage.PageItems[i].DesignerControl.BringToFront();
                        }

                        // Rebuilds a 200x200 advertisement item, copying the same fields as the
                        // other advertisement branch, and shows the adsense2 placeholder.
                        if (TheWebPage.PageItems[i].GetType() == typeof(AdsenseAdd200x200))
                        {
                            AdsenseAdd200x200 o = new AdsenseAdd200x200(this, panelPropertyPanelLocationHolder);
                            o.BackColor = TheWebPage.PageItems[i].BackColor;
                            o.BackgroundImageInformation = TheWebPage.PageItems[i].BackgroundImageInformation;
                            o.YouTubeInformation = TheWebPage.PageItems[i].YouTubeInformation;
                            o.ClickActionInformation = TheWebPage.PageItems[i].ClickActionInformation;
                            o.ControlInformation = TheWebPage.PageItems[i].ControlInformation;
                            o.DesignerMouseXOffset = TheWebPage.PageItems[i].DesignerMouseXOffset;
                            o.DesignerMouseYOffset = TheWebPage.PageItems[i].DesignerMouseYOffset;
                            o.FrontColor = TheWebPage.PageItems[i].FrontColor;
                            o.Height = TheWebPage.PageItems[i].Height;
                            o.ItemType = TheWebPage.PageItems[i].ItemType;
                            o.LocationX = TheWebPage.PageItems[i].LocationX;
                            o.LocationY = TheWebPage.PageItems[i].LocationY;
                            o.Ordinal = TheWebPage.PageItems[i].Ordinal;
                            o.ParentItem = TheWebPage.PageItems[i].ParentItem;
                            o.TextInformation = TheWebPage.PageItems[i].TextInformation;
                            o.Width = TheWebPage.PageItems[i].Width;
                            o.InitializeDesignerControl();
                            // Uses the same placeholder as a newly added 200x200 advertisement.
                            o.DesignerControl.BackgroundImage = Properties.Resources.adsense2;
                            o.DesignerControl.BackgroundImageLayout = ImageLayout.Stretch;
                            // Replaces the stored item with the rebuilt one before its control is
                            // added.
                            TheWebPage.PageItems[i] = o;

                            //
                            // Add to panel.
                            panelDesignerView.Controls.Add(TheWebPage.PageItems[i].DesignerControl);
                            TheWebPage.PageItems[i].DesignerControl.BringToFront();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Menu handler that is also called directly by every constructor. It creates a page only
        /// when none exists, so it never clears the items already on a page. It always resizes the
        /// design surface.
        /// </summary>
        private void newToolStripMenuItemNew_Click(object sender, EventArgs e)
        {
            //
            // Initialize web page.
            if (TheWebPage == null)
            {
                TheWebPage = new WebPage();
                TheWebPage.PageItems = new List<PageItem>();
            }

            // Enlarges the design panel from its designed 1095x340 to 1280x1028; the form's
            // AutoScroll lets the user scroll to the rest of it.
            panelDesignerView.Size = new System.Drawing.Size(1280, 1028);

        }

        /// <summary>
        /// Checks each option as a separate if against the selected text, so exactly one branch
        /// matches any entry from the combo list. Each branch adds the item to PageItems, adds its
        /// control to the panel and raises that control above the others. It then calls the item's
        /// own designer click handler directly, which must therefore accept null arguments.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (comboBoxItems.SelectedItem.ToString() == "Link")
            {
                Link o = new Link(this, panelPropertyPanelLocationHolder);
                // The item is added to the list before its control goes onto the panel, and both
                // steps always happen together. CorrectOrder only keeps items whose control is on
                // the panel.
                TheWebPage.PageItems.Add(o);
                panelDesignerView.Controls.Add(o.DesignerControl);
                o.DesignerControl.BringToFront();
                // Runs the item's click handler straight away, the same one its control would use,
                // with null sender and args.
                o.OnMouseClick_Designer(null, null);
            }

            if (comboBoxItems.SelectedItem.ToString() == "Image")
            {
                Image o = new Image(this, panelPropertyPanelLocationHolder);
                TheWebPage.PageItems.Add(o);
                panelDesignerView.Controls.Add(o.DesignerControl);
                o.DesignerControl.BringToFront();
                o.OnMouseClick_Designer(null, null);
            }

            if (comboBoxItems.SelectedItem.ToString() == "LinkImage")
            {
                LinkImage o = new LinkImage(this, panelPropertyPanelLocationHolder);
                TheWebPage.PageItems.Add(o);
                panelDesignerView.Controls.Add(o.DesignerControl);
                o.DesignerControl.BringToFront();
                o.OnMouseClick_Designer(null, null);
            }

            if (comboBoxItems.SelectedItem.ToString() == "Text")
            {
                Label o = new Label(this, panelPropertyPanelLocationHolder);
                TheWebPage.PageItems.Add(o);
                panelDesignerView.Controls.Add(o.DesignerControl);
                o.DesignerControl.BringToFront();
                o.OnMouseClick_Designer(null, null);
            }

            if (comboBoxItems.SelectedItem.ToString() == "YouTube Video")
            {
                YouTubeVideo o = new YouTubeVideo(this, panelPropertyPanelLocationHolder);
                // Video items get a stretched placeholder picture and a fixed starting size of
                // 489x366 before they are shown.
                o.DesignerControl.BackgroundImage = Properties.Resources.YouTube;
                o.DesignerControl.BackgroundImageLayout = ImageLayout.Stretch;
                o.DesignerControl.Size = new System.Drawing.Size(489, 366);
                TheWebPage.PageItems.Add(o);
                panelDesignerView.Controls.Add(o.DesignerControl);
                o.DesignerControl.BringToFront();
                o.OnMouseClick_Designer(null, null);
            }

            if (comboBoxItems.SelectedItem.ToString() == "Advertisement (728x90)")
            {
                AdsenseAdd728x90 o = new AdsenseAdd728x90(this, panelPropertyPanelLocationHolder);
                o.DesignerControl.BackgroundImage = Properties.Resources.adsense1;
                o.DesignerControl.BackgroundImageLayout = ImageLayout.Stretch;
                // The starting size matches the 728x90 dimensions named in the menu entry.
                o.DesignerControl.Size = new System.Drawing.Size(728, 90);
                TheWebPage.PageItems.Add(o);
                panelDesignerView.Controls.Add(o.DesignerControl);
                o.DesignerControl.BringToFront();
                o.OnMouseClick_Designer(null, null);
            }

            if (comboBoxItems.SelectedItem.ToString() == "Advertisement (200x200)")
            {
                AdsenseAdd200x200 o = new AdsenseAdd200x200(this, panelPropertyPanelLocationHolder);
                o.DesignerControl.BackgroundImage = Properties.Resources.adsense2;
                o.DesignerControl.BackgroundImageLayout = ImageLayout.Stretch;
                // The starting size matches the 200x200 dimensions named in the menu entry.
                o.DesignerControl.Size = new System.Drawing.Size(200, 200);
                TheWebPage.PageItems.Add(o);
                panelDesignerView.Controls.Add(o.DesignerControl);
                o.DesignerControl.BringToFront();
                o.OnMouseClick_Designer(null, null);
            }
       

        }

        /// <summary>
        /// Rebuilds PageItems in the stacking order of panelDesignerView. WinForms keeps the top
        /// control at index 0 of Controls and BringToFront moves a control to index 0. Walking from
        /// the last index down to 0 therefore yields items from bottom to top. For example, adding
        /// A, B and C in turn leaves Controls as [C, B, A], and the loop produces A, B, C.
        /// </summary>
        private void CorrectOrder()
        {
            List<PageItem> piList = new List<PageItem>();
            // Controls that belong to no item are skipped, and items whose control is not on the
            // panel are dropped from the result. The nested search costs controls times items
            // comparisons.
            for (int i = panelDesignerView.Controls.Count - 1; i >= 0; i--)
            {
                foreach (PageItem pi in this.TheWebPage.PageItems)
                {
                    // Matches by reference, so each control maps to the item that owns that exact
                    // DesignerControl instance.
                    if (pi.DesignerControl == panelDesignerView.Controls[i])
                    {
                        piList.Add(pi);
                        // Stops at the first owner found, so a control is never added twice even
                        // if two items shared it.
                        break;
                    }
                }
            }

            // Assigns a new list rather than changing the old one. Code still holding the old list
            // reference keeps the old order.
            this.TheWebPage.PageItems = piList;
        }

        /// <summary>
        /// Builds an HTML preview of the page, in stacking order, and opens it.
        /// </summary>
        private void buttonPreview_Click(object sender, EventArgs e)
        {
            //
            // Correct order.
            CorrectOrder();

            HTMLPage h = new HTMLPage();
            // HTMLPage.Start, AddHTMLControl and Stop are called in that order, and ToString is
            // read only after Stop.
            h.Start("none");

            foreach (PageItem o in TheWebPage.PageItems)
            {
                h.AddHTMLControl(o);
            }

            h.Stop();

            // Writes to test.html in the current directory, replacing any earlier preview.
            System.IO.File.WriteAllText("test.html", h.ToString());

            // Passes the file name to Process.Start to open the preview just written.
            System.Diagnostics.Process.Start("test.html");
        }

        private void PageDesigner_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Removes the currently selected item's control from the panel and the item from the list.
        /// Any exception is swallowed, so with no selection nothing changes and no message is
        /// shown.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            try
            {
                // The control is taken off the panel before the item leaves the list. Removing a
                // control or item that is not present leaves the collection unchanged.
                panelDesignerView.Controls.Remove(SystemWideInformation.CurrentSelectedItem.DesignerControl);
                TheWebPage.PageItems.Remove(SystemWideInformation.CurrentSelectedItem);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the selected item with CloneItem, passing this form and the property holder as
        /// the Add path does. The copy is then added to the list and the panel and brought to the
        /// top, the same way a new item is. A failure at any step is swallowed silently.
        /// </summary>
        private void buttonCopy_Click(object sender, EventArgs e)
        {
            try
            {
                // CloneItem returns a new PageItem built for this designer; the copy's control
                // must differ from the original's for CorrectOrder to keep both items.
                PageItem po = SystemWideInformation.CurrentSelectedItem.CloneItem(this, panelPropertyPanelLocationHolder);
                TheWebPage.PageItems.Add(po);
                panelDesignerView.Controls.Add(po.DesignerControl);
                po.DesignerControl.BringToFront();
                // Runs the copy's click handler with null arguments, as buttonAdd_Click does for a
                // new item.
                po.OnMouseClick_Designer(null, null);
            }
            catch
            {
            }
        }

    }
}
