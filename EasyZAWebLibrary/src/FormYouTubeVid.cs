/*
 * Edits a video address. The second constructor fills the box from stored YouTubeInformation, and
 * OK sets Accepted and closes. The caller then reads YouTubeUrl, which is the box text as typed.
 * Cancel closes with Accepted still false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EasyZAWeb.Library
{
    /// <summary>
    /// Asks for the address of a video; it is written as the video iframe's src.
    /// </summary>
    public class FormYouTubeVid : Form
    {
        private TextBox textBoxUrl;
        private Button buttonOK;
        private Button buttonCancel;

        public Boolean Accepted = false;

        public FormYouTubeVid()
        {
            InitializeComponent();
        }

        public FormYouTubeVid(YouTubeInformation theYouTubeInformation)
        {
            InitializeComponent();
            textBoxUrl.Text = theYouTubeInformation.YouTubeURL;
        }

        public String YouTubeUrl
        {
            get { return textBoxUrl.Text; }
        }

        private void InitializeComponent()
        {
            this.textBoxUrl = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            // 
            // textBoxUrl
            // 
            this.textBoxUrl.Location = new Point(12, 12);
            this.textBoxUrl.Name = "textBoxUrl";
            this.textBoxUrl.Size = new Size(360, 20);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new Point(216, 40);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new Point(297, 40);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // FormYouTubeVid
            // 
            this.ClientSize = new Size(384, 75);
            this.Controls.AddRange(new Control[] { this.textBoxUrl, this.buttonOK, this.buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FormYouTubeVid";
            this.Text = "YouTube Video";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Only an empty box is refused; the text is not checked as an address.
            if (textBoxUrl.Text.Length == 0)
            {
                MessageBox.Show("Please enter the video's address.");
                return;
            }
            Accepted = true;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
