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
            Application.Run(new SiteManager());
        }
    }
}
