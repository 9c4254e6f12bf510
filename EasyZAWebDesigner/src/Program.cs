using System;
using System.Windows.Forms;

namespace EasyZAWeb.Designer
{
    static class Program
    {
        /// <summary>
        /// Opens the site manager; the page designer opens from its Edit Page.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Mono ends the program on an error that a handler leaves (such as opening a page
            // through the shell, which Mono can't do); .NET shows it and goes on, and so does this.
            Application.ThreadException += (sender, e) => MessageBox.Show(e.Exception.Message);
            Application.Run(new SiteManager());
        }
    }
}
