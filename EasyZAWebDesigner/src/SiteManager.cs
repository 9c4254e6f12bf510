/*
 * A Windows Forms window for managing one web site: it creates or opens a site file, shows its
 * pages in a tree, lets the user edit each page's name, title, keywords and description, adds and
 * removes pages, opens a page designer, and writes the finished site as HTML files into a chosen
 * folder. New Site and Open Site set TheWebsite and currentFileName, rebuild the tree so that each
 * page node's Tag holds its WebPage, and enable the other controls. Selecting a node loads that
 * page into the property boxes, and the change handlers write edits back through the same Tag
 * objects. TheWebsite, currentFileName and SystemWideInformation.AvailablePages are shared by all
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EasyZAWeb.Library;
using EazyGraphics;
using Label = System.Windows.Forms.Label;

namespace EasyZAWeb.Designer
{
    /// <summary>
    /// Holds one WebSite. Each tree node under "Site Pages" carries its WebPage in Tag, and
    /// property edits are saved to disk as soon as they are made.
    /// </summary>
    [Serializable]
    public class SiteManager : Form
    {
        /// <summary>
        /// Nodes[0] is the "Site Pages" root. Its child 0 is the main page and any later children
        /// are site pages. The tree starts disabled and is enabled by New Site or Open Site.
        /// </summary>
        private TreeView treeViewSite;
        private Button buttonRemovePage;
        private Button buttonAddPage;
        private Button buttonOpenSite;
        private Button buttonEditPage;
        private Button buttonDone;
        private Button buttonNewSite;
        /// <summary>
        /// Holds the four page property boxes and the Edit Page button. Their Enabled state is set
        /// in treeViewSite_AfterSelect.
        /// </summary>
        private Panel panelPageProperties;
        private RichTextBox richTextBoxPageKeywords;
        private Label label3;
        private TextBox textBoxPageTitle;
        private Label label2;
        private TextBox textBoxPageName;
        private Label label1;
        private RichTextBox richTextBoxPageDescription;
        private Label label4;
        private Button buttonCreateSite;
        private PictureBox pictureBox1;
        private Label labelTrailStatus;
        private Button buttonHostNow;
        private Button buttonHelp;

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Null until New Site or Open Site succeeds. Tree node Tags refer to its MainPage and
        /// SitePages entries, so edits made through a Tag change this site.
        /// </summary>
        public WebSite TheWebsite;
        /// <summary>
        /// Empty until a site is created or opened; every save call writes to this path.
        /// </summary>
        private string currentFileName = "";
        private string licenceFileName = "licence.lic";
        /// <summary>
        /// Only builds the controls. No site is loaded, so the tree, Add Page and Create Site stay
        /// disabled until a site is created or opened.
        /// </summary>
        public SiteManager()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a "Site Pages" root holding one "Main Page" child with no Tag, wires each
        /// control's events, and attaches the four TextChanged handlers once.
        /// treeViewSite_AfterSelect relies on that single attachment.
        /// </summary>
        private void InitializeComponent()
        {
            TreeNode treeNodeMainPage = new TreeNode("Main Page");
            TreeNode treeNodeSitePages = new TreeNode("Site Pages", new TreeNode[] { treeNodeMainPage });
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SiteManager));
            this.treeViewSite = new TreeView();
            this.buttonRemovePage = new Button();
            this.buttonAddPage = new Button();
            this.buttonEditPage = new Button();
            this.panelPageProperties = new Panel();
            this.richTextBoxPageDescription = new RichTextBox();
            this.label4 = new Label();
            this.richTextBoxPageKeywords = new RichTextBox();
            this.label3 = new Label();
            this.textBoxPageTitle = new TextBox();
            this.label2 = new Label();
            this.textBoxPageName = new TextBox();
            this.label1 = new Label();
            this.labelTrailStatus = new Label();
            this.buttonHelp = new Button();
            this.buttonHostNow = new Button();
            this.pictureBox1 = new PictureBox();
            this.buttonCreateSite = new Button();
            this.buttonNewSite = new Button();
            this.buttonDone = new Button();
            this.buttonOpenSite = new Button();
            this.panelPageProperties.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // treeViewSite
            // 
            this.treeViewSite.Enabled = false;
            this.treeViewSite.Location = new Point(12, 114);
            this.treeViewSite.Name = "treeViewSite";
            treeNodeMainPage.Name = "MainPage";
            treeNodeMainPage.Text = "Main Page";
            treeNodeSitePages.Name = "SitePages";
            treeNodeSitePages.Text = "Site Pages";
            this.treeViewSite.Nodes.AddRange(new TreeNode[] { treeNodeSitePages });
            this.treeViewSite.Size = new Size(174, 304);
            this.treeViewSite.TabIndex = 0;
            this.treeViewSite.AfterSelect += new TreeViewEventHandler(this.treeViewSite_AfterSelect);
            // 
            // buttonRemovePage
            // 
            this.buttonRemovePage.Enabled = false;
            this.buttonRemovePage.Location = new Point(12, 424);
            this.buttonRemovePage.Name = "buttonRemovePage";
            this.buttonRemovePage.Size = new Size(84, 23);
            this.buttonRemovePage.TabIndex = 1;
            this.buttonRemovePage.Text = "Remove Page";
            this.buttonRemovePage.UseVisualStyleBackColor = true;
            this.buttonRemovePage.Click += new EventHandler(this.buttonRemovePage_Click);
            // 
            // buttonAddPage
            // 
            this.buttonAddPage.Enabled = false;
            this.buttonAddPage.Location = new Point(102, 424);
            this.buttonAddPage.Name = "buttonAddPage";
            this.buttonAddPage.Size = new Size(84, 23);
            this.buttonAddPage.TabIndex = 2;
            this.buttonAddPage.Text = "Add Page >";
            this.buttonAddPage.UseVisualStyleBackColor = true;
            this.buttonAddPage.Click += new EventHandler(this.buttonAddPage_Click);
            // 
            // buttonEditPage
            // 
            this.buttonEditPage.Enabled = false;
            this.buttonEditPage.Location = new Point(140, 229);
            this.buttonEditPage.Name = "buttonEditPage";
            this.buttonEditPage.Size = new Size(554, 23);
            this.buttonEditPage.TabIndex = 7;
            this.buttonEditPage.Text = "Edit Page";
            this.buttonEditPage.UseVisualStyleBackColor = true;
            this.buttonEditPage.Click += new EventHandler(this.buttonEditPage_Click);
            // 
            // panelPageProperties
            // 
            this.panelPageProperties.Controls.Add(this.richTextBoxPageDescription);
            this.panelPageProperties.Controls.Add(this.label4);
            this.panelPageProperties.Controls.Add(this.richTextBoxPageKeywords);
            this.panelPageProperties.Controls.Add(this.label3);
            this.panelPageProperties.Controls.Add(this.textBoxPageTitle);
            this.panelPageProperties.Controls.Add(this.label2);
            this.panelPageProperties.Controls.Add(this.textBoxPageName);
            this.panelPageProperties.Controls.Add(this.label1);
            this.panelPageProperties.Controls.Add(this.buttonEditPage);
            this.panelPageProperties.Location = new Point(191, 114);
            this.panelPageProperties.Name = "panelPageProperties";
            this.panelPageProperties.Size = new Size(710, 304);
            this.panelPageProperties.TabIndex = 14;
            this.panelPageProperties.Paint += new PaintEventHandler(this.panelPageProperties_Paint);
            // 
            // richTextBoxPageDescription
            // 
            this.richTextBoxPageDescription.Enabled = false;
            this.richTextBoxPageDescription.Location = new Point(135, 139);
            this.richTextBoxPageDescription.Name = "richTextBoxPageDescription";
            this.richTextBoxPageDescription.Size = new Size(559, 75);
            this.richTextBoxPageDescription.TabIndex = 15;
            this.richTextBoxPageDescription.Text = "";
            this.richTextBoxPageDescription.TextChanged += new EventHandler(this.richTextBoxPageDescription_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(27, 139);
            this.label4.Name = "label4";
            this.label4.Size = new Size(91, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Page Description:";
            // 
            // richTextBoxPageKeywords
            // 
            this.richTextBoxPageKeywords.Enabled = false;
            this.richTextBoxPageKeywords.Location = new Point(135, 58);
            this.richTextBoxPageKeywords.Name = "richTextBoxPageKeywords";
            this.richTextBoxPageKeywords.Size = new Size(559, 75);
            this.richTextBoxPageKeywords.TabIndex = 6;
            this.richTextBoxPageKeywords.Text = "";
            this.richTextBoxPageKeywords.TextChanged += new EventHandler(this.richTextBoxPageKeywords_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(27, 58);
            this.label3.Name = "label3";
            this.label3.Size = new Size(87, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Page Key-words:";
            // 
            // textBoxPageTitle
            // 
            this.textBoxPageTitle.Enabled = false;
            this.textBoxPageTitle.Location = new Point(135, 29);
            this.textBoxPageTitle.Name = "textBoxPageTitle";
            this.textBoxPageTitle.Size = new Size(559, 20);
            this.textBoxPageTitle.TabIndex = 3;
            this.textBoxPageTitle.TextChanged += new EventHandler(this.textBoxPageTitle_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(27, 32);
            this.label2.Name = "label2";
            this.label2.Size = new Size(58, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Page Title:";
            // 
            // textBoxPageName
            // 
            this.textBoxPageName.Enabled = false;
            this.textBoxPageName.Location = new Point(135, 3);
            this.textBoxPageName.Name = "textBoxPageName";
            this.textBoxPageName.Size = new Size(559, 20);
            this.textBoxPageName.TabIndex = 1;
            this.textBoxPageName.TextChanged += new EventHandler(this.textBoxPageName_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(27, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(66, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Page Name:";
            // 
            // labelTrailStatus
            // 
            this.labelTrailStatus.AutoSize = true;
            this.labelTrailStatus.Location = new Point(55, 473);
            this.labelTrailStatus.Name = "labelTrailStatus";
            this.labelTrailStatus.Size = new Size(0, 13);
            this.labelTrailStatus.TabIndex = 17;
            // 
            // buttonHelp
            // 
            this.buttonHelp.BackColor = SystemColors.Menu;
            this.buttonHelp.BackgroundImage = EasyZAWeb.Designer.Properties.Resources.help;
            this.buttonHelp.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonHelp.Location = new Point(728, 420);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new Size(174, 52);
            this.buttonHelp.TabIndex = 19;
            this.buttonHelp.UseVisualStyleBackColor = false;
            // 
            // buttonHostNow
            // 
            this.buttonHostNow.BackColor = SystemColors.Menu;
            this.buttonHostNow.BackgroundImage = EasyZAWeb.Designer.Properties.Resources.h2;
            this.buttonHostNow.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonHostNow.Location = new Point(550, 420);
            this.buttonHostNow.Name = "buttonHostNow";
            this.buttonHostNow.Size = new Size(172, 119);
            this.buttonHostNow.TabIndex = 18;
            this.buttonHostNow.UseVisualStyleBackColor = false;
            this.buttonHostNow.Click += new EventHandler(this.buttonHostNow_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = EasyZAWeb.Designer.Properties.Resources.wirmlogo;
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox1.Location = new Point(13, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(889, 99);
            this.pictureBox1.TabIndex = 16;
            this.pictureBox1.TabStop = false;
            // 
            // buttonCreateSite
            // 
            this.buttonCreateSite.BackColor = SystemColors.Menu;
            this.buttonCreateSite.BackgroundImage = EasyZAWeb.Designer.Properties.Resources.generatefullsite;
            this.buttonCreateSite.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonCreateSite.Enabled = false;
            this.buttonCreateSite.Location = new Point(191, 486);
            this.buttonCreateSite.Name = "buttonCreateSite";
            this.buttonCreateSite.Size = new Size(353, 55);
            this.buttonCreateSite.TabIndex = 15;
            this.buttonCreateSite.UseVisualStyleBackColor = false;
            this.buttonCreateSite.Click += new EventHandler(this.buttonCreateSite_Click);
            // 
            // buttonNewSite
            // 
            this.buttonNewSite.BackColor = SystemColors.Menu;
            this.buttonNewSite.BackgroundImage = EasyZAWeb.Designer.Properties.Resources.newsite;
            this.buttonNewSite.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonNewSite.Location = new Point(191, 420);
            this.buttonNewSite.Name = "buttonNewSite";
            this.buttonNewSite.Size = new Size(353, 60);
            this.buttonNewSite.TabIndex = 12;
            this.buttonNewSite.UseVisualStyleBackColor = false;
            this.buttonNewSite.Click += new EventHandler(this.buttonNewSite_Click);
            // 
            // buttonDone
            // 
            this.buttonDone.BackColor = SystemColors.Menu;
            this.buttonDone.BackgroundImage = EasyZAWeb.Designer.Properties.Resources.done1;
            this.buttonDone.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonDone.Location = new Point(727, 479);
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.Size = new Size(174, 60);
            this.buttonDone.TabIndex = 10;
            this.buttonDone.UseVisualStyleBackColor = false;
            this.buttonDone.Click += new EventHandler(this.buttonDone_Click);
            // 
            // buttonOpenSite
            // 
            this.buttonOpenSite.BackColor = SystemColors.Menu;
            this.buttonOpenSite.BackgroundImage = EasyZAWeb.Designer.Properties.Resources.opensite;
            this.buttonOpenSite.BackgroundImageLayout = ImageLayout.Stretch;
            this.buttonOpenSite.Location = new Point(13, 453);
            this.buttonOpenSite.Name = "buttonOpenSite";
            this.buttonOpenSite.Size = new Size(174, 88);
            this.buttonOpenSite.TabIndex = 5;
            this.buttonOpenSite.UseVisualStyleBackColor = false;
            this.buttonOpenSite.Click += new EventHandler(this.buttonOpenSite_Click);
            // 
            // SiteManager
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(914, 545);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonHostNow);
            this.Controls.Add(this.labelTrailStatus);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.buttonCreateSite);
            this.Controls.Add(this.panelPageProperties);
            this.Controls.Add(this.buttonNewSite);
            this.Controls.Add(this.buttonDone);
            this.Controls.Add(this.buttonOpenSite);
            this.Controls.Add(this.buttonAddPage);
            this.Controls.Add(this.buttonRemovePage);
            this.Controls.Add(this.treeViewSite);
            this.ForeColor = Color.DarkGreen;
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SiteManager";
            this.Text = "Alretia Web Tool";
            this.Load += new EventHandler(this.SiteManager_Load);
            this.panelPageProperties.ResumeLayout(false);
            this.panelPageProperties.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
              
        /// <summary>
        /// Closes without saving here, because every edit has already been written to the site
        /// file.
        /// </summary>
        private void buttonDone_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonNewSite_Click(object sender, EventArgs e)
        {

            // The open site comes back if the save dialog is cancelled.
            WebSite openWebsite = TheWebsite;
            TheWebsite = new WebSite();
            TheWebsite.MainPage = new WebPage();
            TheWebsite.MainPage.PageName = "Main";

            // The filter limits the dialog to .ezSite files.
            SaveFileDialog s = new SaveFileDialog();
            s.Filter = "EZ Site File |*.ezSite";
            if (s.ShowDialog() == DialogResult.OK)
            {
                // This is set before the first write, so every later save goes to the same file.
                currentFileName = s.FileName;
                TheWebsite = new WebSite();
                TheWebsite.MainPage = new WebPage();
                // Writes the new, empty site at once, so the file exists before any page edit
                // saves it again.
                IoHelper.WriteSiteFile(s.FileName, TheWebsite);
                // The old site's page nodes go, as Open Site rebuilds the tree.
                treeViewSite.Nodes[0].Nodes.Clear();
                treeViewSite.Nodes[0].Nodes.Add("Main Page");
                // A selected page node went with them, so the page boxes follow the selection again.
                treeViewSite_AfterSelect(treeViewSite, null);
                // The Tag is set after the reset call, so the new main page node only loads into
                // the boxes once it is selected.
                treeViewSite.Nodes[0].Nodes[0].Tag = TheWebsite.MainPage;
                // These controls start disabled and stay enabled for the rest of the session.
                buttonAddPage.Enabled = true;
                treeViewSite.Enabled = true;
                buttonCreateSite.Enabled = true;
                treeViewSite.ExpandAll();
            }
            else
                TheWebsite = openWebsite;

            // This runs on both branches, so a cancelled dialog also leaves the list holding only
            // "Main".
            SystemWideInformation.AvailablePages = new List<string>();
            SystemWideInformation.AvailablePages.Add("Main");



        }

        

        /// <summary>
        /// Opens the page designer for the selected page and then saves the whole site file.
        /// </summary>
        private void buttonEditPage_Click(object sender, EventArgs e)
        {
            // Rebuild the page-name list before opening the editor so that renames made since the
            // site was opened are included.
            SystemWideInformation.AvailablePages = new List<string>();
            SystemWideInformation.AvailablePages.Add("Main");

            // A site with no page list adds only "Main". Otherwise a site with pages "About" and
            // "Contact" gives ["Main", "About", "Contact"].
            if (TheWebsite.SitePages != null)
                for (int i = 0; i < TheWebsite.SitePages.Count; i++)
                {
                    SystemWideInformation.AvailablePages.Add(TheWebsite.SitePages[i].PageName);
                }

            // A page node must be selected; the edit button is enabled only when the selection
            // carries a WebPage.
            WebPage p = (WebPage)treeViewSite.SelectedNode.Tag;
            // Only the local p is passed by ref. The node's Tag and the site's lists keep the
            // object they held, even if the designer assigns p.
            PageDesigner pd = new PageDesigner(ref p);
            
            // Blocks until the designer closes.
            pd.ShowDialog();

            // The whole site is saved after the editor closes, whatever the dialog result.
            IoHelper.WriteSiteFile(currentFileName, TheWebsite);
            // Disposed only after the save, once the designer is no longer needed.
            pd.Dispose();
            
        }

        /// <summary>
        /// Loads a site file, rebuilds the tree and the page-name list from it, and enables
        /// editing.
        /// </summary>
        private void buttonOpenSite_Click(object sender, EventArgs e)
        {
            OpenFileDialog s = new OpenFileDialog();
            s.Filter = "EZ Site File |*.ezSite";
            if (s.ShowDialog() == DialogResult.OK)
            {
                // Rebuild the tree so the main page node is index 0 and SitePages[i] sits at index
                // i + 1, in list order.
                treeViewSite.Nodes[0].Nodes.Clear();
                treeViewSite.Nodes[0].Nodes.Add("Main Page");
                // A selected page node went with them, so the page boxes follow the selection again.
                treeViewSite_AfterSelect(treeViewSite, null);

                currentFileName = s.FileName;

                // Replaces any open site. Tree Tags set before this point no longer refer to the
                // new object.
                TheWebsite = IoHelper.ReadSiteFile(s.FileName);
                treeViewSite.Nodes[0].Nodes[0].Tag = TheWebsite.MainPage;
                // AvailablePages always lists "Main" first, then each site page by name, matching
                // the file names the generator writes.
                SystemWideInformation.AvailablePages = new List<string>();
                SystemWideInformation.AvailablePages.Add("Main");
                
                if (TheWebsite.SitePages != null)
                    for (int i = 0; i < TheWebsite.SitePages.Count; i++)
                    {
                        // PageName is used as both the node key and the node text. The Tag is the
                        // list entry itself, so edits through the node change the loaded site.
                        treeViewSite.Nodes[0].Nodes.Add(TheWebsite.SitePages[i].PageName, TheWebsite.SitePages[i].PageName).Tag = TheWebsite.SitePages[i];
                        SystemWideInformation.AvailablePages.Add(TheWebsite.SitePages[i].PageName);

                    }
             
                // These are the same enables as in New Site, so the form is in the same state
                // after either path.
                buttonAddPage.Enabled = true;
                treeViewSite.Enabled = true;
                buttonCreateSite.Enabled = true;
                treeViewSite.ExpandAll();
            }
        }

        /// <summary>
        /// Every keystroke stores the name on the tagged page, rewrites the whole site file and
        /// renames the tree node. This runs only while a page node is selected, since the box is
        /// enabled only then.
        /// </summary>
        private void textBoxPageName_TextChanged(object sender, EventArgs e)
        {

            // An unselected tree would make SelectedNode null here, but the box is enabled only
            // while a page node is selected.
            WebPage p = (WebPage)treeViewSite.SelectedNode.Tag;
            p.PageName = textBoxPageName.Text;

            // The save comes before the node rename, so the file already holds the new name when
            // the tree shows it.
            IoHelper.WriteSiteFile(currentFileName, TheWebsite);
            treeViewSite.SelectedNode.Text = textBoxPageName.Text;



        }

        /// <summary>
        /// Follows the same pattern as the name handler: write to the tagged page, then save the
        /// whole file. The tree text is left alone because the node shows the page name, not the
        /// title.
        /// </summary>
        private void textBoxPageTitle_TextChanged(object sender, EventArgs e)
        {

            WebPage p = (WebPage)treeViewSite.SelectedNode.Tag;
            p.PageTitle = textBoxPageTitle.Text;

              IoHelper.WriteSiteFile(currentFileName, TheWebsite);
            

        }

        /// <summary>
        /// Copies the keywords text into the selected page and saves the site file on every change.
        /// </summary>
        private void richTextBoxPageKeywords_TextChanged(object sender, EventArgs e)
        {
            WebPage p = (WebPage)treeViewSite.SelectedNode.Tag;
            p.PageKeywords = richTextBoxPageKeywords.Text;

            IoHelper.WriteSiteFile(currentFileName, TheWebsite);


        }

        /// <summary>
        /// Copies the description text into the selected page and saves the site file on every
        /// change.
        /// </summary>
        private void richTextBoxPageDescription_TextChanged(object sender, EventArgs e)
        {

            WebPage p = (WebPage)treeViewSite.SelectedNode.Tag;
            p.PageDescription = richTextBoxPageDescription.Text;

            IoHelper.WriteSiteFile(currentFileName, TheWebsite);

        }

        /// <summary>
        /// Also called directly with null arguments after the tree is cleared. It reads only
        /// SelectedNode and never e, so a null e is harmless.
        /// </summary>
        private void treeViewSite_AfterSelect(object sender, TreeViewEventArgs e)
        {

            // Detach the four edit handlers before loading the selected page's values into the
            // boxes. Otherwise each assignment would fire TextChanged, write the text back into
            // the page and rewrite the site file. They are attached again at the end of this
            // method.
            textBoxPageName.TextChanged -= new EventHandler(textBoxPageName_TextChanged);
            textBoxPageTitle.TextChanged -= new EventHandler(textBoxPageTitle_TextChanged);
            richTextBoxPageKeywords.TextChanged -= new EventHandler(richTextBoxPageKeywords_TextChanged);
            richTextBoxPageDescription.TextChanged -= new EventHandler(richTextBoxPageDescription_TextChanged);
            
            //Only available if its a page

            bool b = false;

            if (treeViewSite.SelectedNode != null)
            {
                // A node with no Tag casts to null here, so the root node and the untagged initial
                // main node both fall through to the disabled branch.
                WebPage p = (WebPage)treeViewSite.SelectedNode.Tag;
                if (p != null)
                {
                    b = true;
                    // These assignments do not save, because the handlers are detached at this
                    // point.
                    textBoxPageName.Text = p.PageName;
                    textBoxPageTitle.Text = p.PageTitle;
                    richTextBoxPageDescription.Text = p.PageDescription;
                    richTextBoxPageKeywords.Text = p.PageKeywords;
                    // Under "Site Pages", index 0 is always the main page node, so the main page's
                    // name cannot be edited, nor the page removed. The root "Site Pages" node has no
                    // Tag, so it leaves b false and disables everything.
                    if (treeViewSite.SelectedNode.Index != 0)
                    {
                        textBoxPageName.Enabled = true;
                    }
                    else
                    {
                        textBoxPageName.Enabled = false;
                    }
                    textBoxPageTitle.Enabled = true;
                    richTextBoxPageDescription.Enabled = true;
                    richTextBoxPageKeywords.Enabled = true;
                    buttonEditPage.Enabled = true;
                    // Index 0 is the main page, so it can be edited but not removed.
                    buttonRemovePage.Enabled = treeViewSite.SelectedNode.Index != 0;

                }

            }
            if (!b)
            {
                textBoxPageName.Enabled = false;
                textBoxPageTitle.Enabled = false;
                richTextBoxPageDescription.Enabled = false;
                richTextBoxPageKeywords.Enabled = false;
                buttonEditPage.Enabled = false;
                buttonRemovePage.Enabled = false;
            }

            // Each -= above removed the single existing subscription, because delegates for the
            // same method and target are equal. These += calls restore exactly one handler per
            // box, so a box never saves twice per keystroke.
            textBoxPageName.TextChanged += new EventHandler(textBoxPageName_TextChanged);
            textBoxPageTitle.TextChanged += new EventHandler(textBoxPageTitle_TextChanged);
            richTextBoxPageKeywords.TextChanged += new EventHandler(richTextBoxPageKeywords_TextChanged);
            richTextBoxPageDescription.TextChanged += new EventHandler(richTextBoxPageDescription_TextChanged);

        }

        /// <summary>
        /// Appends a page to SitePages and a matching node under the root. Either the page is a
        /// copy of the selected page or it is blank.
        /// </summary>
        private void buttonAddPage_Click(object sender, EventArgs e)
        {


            // Stays false unless the Yes branch finishes, so a No answer or any exception adds a
            // blank page.
            bool DidCopy = false;
            // This creates the list on first use; sites built by the new-site path start without
            // one.
            if (TheWebsite.SitePages == null) TheWebsite.SitePages = new List<WebPage>();

            // If no node is selected or the selected node has no page, the cast or the copy
            // throws. The catch then falls through to adding a blank page, as a "No" answer does.
            try
            {
                WebPage p = (WebPage)treeViewSite.SelectedNode.Tag;

                if (MessageBox.Show("Would you like to create a copy of the selected page?", "Copy or Start New?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    //User requests to just create a copy of the selected page
                    WebPage c = new WebPage();
                    c.PageDescription = p.PageDescription;
                    c.PageKeywords = p.PageKeywords;
                    // The copy keeps the source's name, so two nodes show the same text until one
                    // is renamed.
                    c.PageName = p.PageName;
                    c.PageTitle = p.PageTitle;
                    c.ThePage = p.ThePage;
                    // A new list of cloned items, so later item changes on the copy do not alter
                    // the source page's list.
                    c.PageItems = new List<PageItem>();
                    foreach (PageItem item in p.PageItems)
                    {

                        c.PageItems.Add(item.CloneItem());

                    }

                    TheWebsite.SitePages.Add(c);
                    // The node's Tag is the same object just appended to SitePages, so later edits
                    // through the tree change the site's list entry.
                    this.treeViewSite.Nodes[0].Nodes.Add(c.PageName, c.PageName).Tag = TheWebsite.SitePages[TheWebsite.SitePages.Count - 1];

                    DidCopy = true;
                }
            }
            catch
            { }

            if (!DidCopy)
            {

                // Every blank page starts as "New Page", so repeated adds give several nodes with
                // that same text.
                WebPage o = new WebPage();
                o.PageName = "New Page";
                // This handler does not write the site file. The new page reaches disk with the
                // next save from another handler.
                TheWebsite.SitePages.Add(o);
                this.treeViewSite.Nodes[0].Nodes.Add(o.PageName, o.PageName).Tag = TheWebsite.SitePages[TheWebsite.SitePages.Count - 1];
            }
        }

        /// <summary>
        /// Writes the site as HTML into a folder the user picks, copies each referenced background
        /// image into its images subfolder, and opens the main page.
        /// </summary>
        private void buttonCreateSite_Click(object sender, EventArgs e)
        {

            // Remember the starting directory. Every relative path until the restore resolves
            // against the chosen output folder, while image sources are read from this directory's
            // "images" folder by absolute path.
            string WorkingDirectory = System.IO.Directory.GetCurrentDirectory();

            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                // After this, "images", "Default.html" and each page file resolve inside the
                // chosen folder.
                System.IO.Directory.SetCurrentDirectory(fbd.SelectedPath);
                // The starting directory comes back however generation ends.
                try
                {
                    //Create an images folder
                    System.IO.Directory.CreateDirectory("images");

                    //Create the main page

                    HTMLPage p = new HTMLPage();
                    p.Start("none");
                    // A main page with no items still produces Default.html and Main.html, holding
                    // only what Start and Stop emit.
                    if (TheWebsite.MainPage.PageItems != null)
                    {
                        foreach (PageItem pi in TheWebsite.MainPage.PageItems)
                        {
                            if (pi.BackgroundImageInformation != null)
                            {
                                // An empty file name skips the copy, but the item is still added
                                // to the page below.
                                if (pi.BackgroundImageInformation.ImageFileName.Length > 0)
                                {

                                    // File.Copy without overwrite throws if the target already exists,
                                    // so an earlier copy is deleted first.
                                    if (System.IO.File.Exists(Path.Combine("images", pi.BackgroundImageInformation.ImageFileName)))
                                    {
                                        System.IO.File.Delete(Path.Combine("images", pi.BackgroundImageInformation.ImageFileName));
                                    }
                                    // The source is WorkingDirectory\images\name and the target is
                                    // images\name in the output folder, for example
                                    // images\logo.png.
                                    System.IO.File.Copy(Path.Combine(WorkingDirectory, "images", pi.BackgroundImageInformation.ImageFileName), Path.Combine("images", pi.BackgroundImageInformation.ImageFileName));

                                }
                            }
                            // Items are emitted in list order, whether or not they carry an image.
                            p.AddHTMLControl(pi);
                        }

                    }
                    else
                    {
                        // Only a message. The main page is still written below without items.
                        System.Windows.Forms.MessageBox.Show("Main Page does not contain any items");
                    }
                    p.Stop();
                    System.IO.File.WriteAllText("Default.html", p.ToString());
                    // The main page is also written as Main.html, because "Main" is its link name in
                    // AvailablePages and other pages are written as PageName + ".html".
                    System.IO.File.WriteAllText("Main.html", p.ToString());

                    if (TheWebsite.SitePages != null)
                    {
                        // For a page named "About", this writes About.html in the output folder,
                        // after copying its images the same way as for the main page.
                        for (int i = 0; i < TheWebsite.SitePages.Count; i++)
                        {

                            HTMLPage pp = new HTMLPage();
                            pp.Start("none");

                            // The loop reads each site page's PageItems directly. Unlike MainPage,
                            // there is no null check at this point.
                            foreach (PageItem pi in TheWebsite.SitePages[i].PageItems)
                            {

                                if (pi.BackgroundImageInformation != null)
                                {
                                    if (pi.BackgroundImageInformation.ImageFileName.Length > 0)
                                    {

                                        if (System.IO.File.Exists(Path.Combine("images", pi.BackgroundImageInformation.ImageFileName)))
                                        {
                                            System.IO.File.Delete(Path.Combine("images", pi.BackgroundImageInformation.ImageFileName));
                                        }
                                        System.IO.File.Copy(Path.Combine(WorkingDirectory, "images", pi.BackgroundImageInformation.ImageFileName), Path.Combine("images", pi.BackgroundImageInformation.ImageFileName));

                                    }
                                }
                                pp.AddHTMLControl(pi);
                            }
                            pp.Stop();
                            // The file name is the page name. Two pages with the same name, such as a
                            // fresh copy and its source, write the same file, and the later page wins.
                            System.IO.File.WriteAllText(TheWebsite.SitePages[i].PageName + ".html", pp.ToString());

                        }

                    }

                    // Opens Default.html with the shell's default handler while the output folder is
                    // still current.
                    System.Diagnostics.Process.Start("Default.html");
                }
                finally
                {
                    System.IO.Directory.SetCurrentDirectory(WorkingDirectory);
                }
            }
        }

        /// <summary>
        /// Removes the selected page from the tree and from SitePages, then saves. The button is
        /// enabled only for site page nodes other than the main page.
        /// </summary>
        private void buttonRemovePage_Click(object sender, EventArgs e)
        {
            if (treeViewSite.SelectedNode != null)
            {
                WebPage p = (WebPage)treeViewSite.SelectedNode.Tag;
                // Both the tree node and the list entry are dropped before saving. List.Remove
                // returns false and changes nothing when the page is not in SitePages.
                treeViewSite.SelectedNode.Parent.Nodes.Remove(treeViewSite.SelectedNode);
                TheWebsite.SitePages.Remove(p);

                // Saves right after the removal, so the file no longer lists the page.
                IoHelper.WriteSiteFile(currentFileName, TheWebsite);
            }

        }

        private void panelPageProperties_Paint(object sender, PaintEventArgs e)
        {

        }

        private void SiteManager_Load(object sender, EventArgs e)
        {
            DateTime f = System.IO.File.GetLastAccessTime(Application.ExecutablePath);

            

            
        }

        private void buttonCopyPage_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the login dialog modally, with the manager window hidden until the dialog closes.
        /// </summary>
        private void buttonHostNow_Click(object sender, EventArgs e)
        {
            FormLogin si = new FormLogin();
            // The manager stays hidden while the modal login dialog is open and returns when it
            // closes.
            this.Hide();
            si.ShowDialog();
            this.Show();
        }
    }
}
