/*
 * Collects a user name and password and passes them to HostingSignIn.SignIn. An empty field or a
 * refused sign-in shows a message and keeps the dialog open for another try. Only an accepted
 * sign-in or Cancel closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EasyZAWeb.Designer
{
    /// <summary>
    /// Signs in to the web hosting service before a site is hosted.
    /// </summary>
    public class FormLogin : Form
    {
        private Label labelUserName;
        private TextBox textBoxUserName;
        private Label labelPassword;
        private TextBox textBoxPassword;
        private Button buttonSignIn;
        private Button buttonCancel;

        public FormLogin()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelUserName = new Label();
            this.textBoxUserName = new TextBox();
            this.labelPassword = new Label();
            this.textBoxPassword = new TextBox();
            this.buttonSignIn = new Button();
            this.buttonCancel = new Button();
            // 
            // labelUserName
            // 
            this.labelUserName.Location = new Point(12, 15);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Text = "User Name:";
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.Location = new Point(120, 12);
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new Size(200, 20);
            // 
            // labelPassword
            // 
            this.labelPassword.Location = new Point(12, 41);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Text = "Password:";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new Point(120, 38);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new Size(200, 20);
            // 
            // buttonSignIn
            // 
            this.buttonSignIn.Location = new Point(164, 70);
            this.buttonSignIn.Name = "buttonSignIn";
            this.buttonSignIn.Text = "Sign In";
            this.buttonSignIn.Click += new EventHandler(this.buttonSignIn_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new Point(245, 70);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // FormLogin
            // 
            this.ClientSize = new Size(332, 105);
            this.Controls.AddRange(new Control[] { this.labelUserName, this.textBoxUserName, this.labelPassword, this.textBoxPassword, this.buttonSignIn, this.buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FormLogin";
            this.Text = "Sign In";
        }

        private void buttonSignIn_Click(object sender, EventArgs e)
        {
            // Only emptiness is checked. The text is not trimmed, so a single space counts as
            // filled in.
            if (textBoxUserName.Text.Length == 0 || textBoxPassword.Text.Length == 0)
            {
                MessageBox.Show("Please enter your user name and password.");
                return;
            }
            if (!HostingSignIn.SignIn(textBoxUserName.Text, textBoxPassword.Text))
            {
                MessageBox.Show("The user name or password was not accepted.");
                return;
            }
            MessageBox.Show("You are signed in.");
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
