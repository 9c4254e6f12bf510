/*
 * Lists the site's page names and turns the chosen one into a new ClickActionInformation. Its HREF
 * is the name plus ".html" and its display string is the bare name. Callers show the dialog and
 * then read Accepted and TheActionInformation. Cancel leaves Accepted false and
 * TheActionInformation null, because only OK assigns it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EasyZAWeb.Library
{
    /// <summary>
    /// Chooses the site page an item links to. The HREF is the page's file as Generate writes it.
    /// </summary>
    public class ClickActionDesigner : Form
    {
        private ListBox listBoxPages;
        private Button buttonOK;
        private Button buttonCancel;

        public Boolean Accepted = false;
        public ClickActionInformation TheActionInformation;

        public ClickActionDesigner(string[] pages)
        {
            InitializeComponent();
            // A page without a name is listed as an empty entry; Generate writes it as ".html".
            listBoxPages.Items.AddRange(Array.ConvertAll(pages, aPage => aPage ?? ""));
        }

        public ClickActionDesigner(string[] pages, ClickActionInformation theActionInformation)
            : this(pages)
        {
            // Reverses OK's naming to preselect the current target: HREF "About.html" selects
            // "About", and ".html" selects the empty entry.
            foreach (string aPage in listBoxPages.Items)
            {
                if (aPage + ".html" == theActionInformation.HREF)
                    listBoxPages.SelectedItem = aPage;
            }
        }

        private void InitializeComponent()
        {
            this.listBoxPages = new ListBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            // 
            // listBoxPages
            // 
            this.listBoxPages.Location = new Point(12, 12);
            this.listBoxPages.Name = "listBoxPages";
            this.listBoxPages.Size = new Size(260, 160);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new Point(116, 180);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new Point(197, 180);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // ClickActionDesigner
            // 
            this.ClientSize = new Size(284, 215);
            this.Controls.AddRange(new Control[] { this.listBoxPages, this.buttonOK, this.buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "ClickActionDesigner";
            this.Text = "Link Action";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With nothing selected, OK shows a message and the dialog stays open, so Accepted is
            // never true without a page.
            if (listBoxPages.SelectedItem == null)
            {
                MessageBox.Show("Please choose the page to link to.");
                return;
            }
            TheActionInformation = new ClickActionInformation();
            TheActionInformation.HREF = listBoxPages.SelectedItem + ".html";
            TheActionInformation.DesignerDisplayString = listBoxPages.SelectedItem.ToString();
            Accepted = true;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
