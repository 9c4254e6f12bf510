using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EasyZAWeb.Tests
{
    /// <summary>
    /// Each test runs in its own temporary working folder; forms left open are disposed after it.
    /// </summary>
    public abstract class UiTest : IDisposable
    {
        protected readonly string Dir = Path.Combine(Path.GetTempPath(), "ezweb-" + Guid.NewGuid().ToString("N"));
        private readonly string oldDir = Environment.CurrentDirectory;

        protected UiTest()
        {
            Directory.CreateDirectory(Dir);
            // Mono's file dialogs open in the desktop folder and first show a message where it is missing.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            Environment.CurrentDirectory = Dir;
            EasyZAWeb.Library.SystemWideInformation.CurrentSelectedItem = null;
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Dispose();
            Environment.CurrentDirectory = oldDir;
            Directory.Delete(Dir, true);
        }
    }

    public static class Ui
    {
        public static T Named<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        public static T ByText<T>(Control root, string text) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T && c.Text == text) return (T)c;
                T inner = ByText<T>(c, text);
                if (inner != null) return inner;
            }
            return null;
        }

        public static void Click(Control root, string name)
        {
            Named<Button>(root, name).PerformClick();
        }

        /// <summary>Calls a protected On... method of a control, so its event handlers run.</summary>
        public static void Raise(Control c, string method, EventArgs e)
        {
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e is MouseEventArgs ? typeof(MouseEventArgs) : typeof(EventArgs) }, null).Invoke(c, new object[] { e });
        }

        /// <summary>
        /// Runs a button that writes a page and then opens it through the shell. Mono here can't
        /// open a document that way and throws once the page is written; only that is let pass.
        /// </summary>
        public static void Opening(Action press)
        {
            try { press(); }
            catch (System.ComponentModel.Win32Exception) { }
        }

        public static MouseEventArgs At(int x, int y)
        {
            return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
        }

        public static string Picture(string path)
        {
            using (Bitmap b = new Bitmap(4, 4)) b.Save(path);
            return path;
        }

        /// <summary>
        /// Runs press; each time another window comes to the top while it runs (a dialog, a
        /// message box, or the dialog again once a message box closes), the next step answers it.
        /// The window on top when it began is never answered. A window that no step is left for
        /// is closed and fails the test.
        /// </summary>
        public static void Answer(Action press, params Action<Form>[] steps)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
            List<string> errors = new List<string>();
            Form first = Top(), last = first;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form top = Top();
                if (top == null || top == last || top == first) return;
                last = top;
                Action<Form> step = queue.Count > 0 ? queue.Dequeue() : f => { errors.Add("unexpected window: " + f.Text); f.Close(); };
                top.BeginInvoke((MethodInvoker)(() =>
                {
                    try { step(top); }
                    catch (Exception ex) { errors.Add(ex.ToString()); top.Close(); }
                }));
            };
            timer.Start();
            try { press(); }
            finally { timer.Dispose(); }
            Assert.Empty(errors);
            Assert.Empty(queue);
        }

        private static Form Top()
        {
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !f.IsDisposed);
        }

        public static Action<Form> Press(string text)
        {
            return f => ByText<Button>(f, text).PerformClick();
        }

        /// <summary>Answers an open or save file dialog with a full path.</summary>
        public static Action<Form> Choose(string path)
        {
            return f =>
            {
                f.Controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = path;
                f.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            };
        }

        /// <summary>Answers a folder dialog with OK on the given folder.</summary>
        public static Action<Form> Folder(string path)
        {
            return f =>
            {
                object owner = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                typeof(FolderBrowserDialog).GetField("selectedPath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(owner, path);
                f.DialogResult = DialogResult.OK;
            };
        }

        /// <summary>A message box: closes it and records that it came.</summary>
        public static Action<Form> Message(List<string> seen)
        {
            return f => { seen.Add(f.GetType().Name); f.Close(); };
        }
    }
}
