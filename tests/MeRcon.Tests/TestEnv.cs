using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The windows share one UI thread and the program's static handlers, so the tests run one by one.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MeRcon.Tests
{
    /// <summary>
    /// Points the application folder at a new temporary folder, and works the windows as a user
    /// would.
    /// </summary>
    static class TestEnv
    {
        public static string AppPath;
        public static string Stubs;

        // The text of each message box that answer() closed.
        public static List<string> Messages = new List<string>();

        public static void init()
        {
            if (AppPath != null)
                return;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "mercon-tests-" + Guid.NewGuid().ToString("N")));
            AppPath = FileHandler.getAppPath();
            Directory.CreateDirectory(AppPath);
            Stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(Stubs, "stubs")))
                Stubs = Path.GetDirectoryName(Stubs);
            Stubs = Path.Combine(Stubs, "stubs");
        }

        public static T find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static ToolStripMenuItem menu(Form form, string name)
        {
            foreach (ToolStripMenuItem top in form.MainMenuStrip.Items)
                foreach (ToolStripItem item in top.DropDownItems)
                    if (item.Name == name)
                        return (ToolStripMenuItem)item;
            return null;
        }

        /// <summary>
        /// Connects from the server list, as a user does, and returns the Commands window that opens.
        /// </summary>
        public static Commands connect(string ip, int port, string pass)
        {
            Servers servers = new Servers();
            servers.Show();
            find<ComboBox>(servers, "serverBox").Text = "test";
            find<TextBox>(servers, "ipBox").Text = ip;
            find<TextBox>(servers, "portBox").Text = port.ToString();
            find<TextBox>(servers, "passwordBox").Text = pass;
            find<Button>(servers, "connectButton").PerformClick();
            Commands commands = null;
            waitFor(() => (commands = openForms().FindLast(f => f is Commands) as Commands) != null && commands.Visible);
            return commands;
        }

        /// <summary>
        /// Raises a control's event as the user's key or click does, through its On method.
        /// </summary>
        public static void raise(Control control, string method, EventArgs args)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });
        }

        /// <summary>
        /// Pumps the window messages for a while, such as the 1 s that must pass between commands.
        /// </summary>
        public static void pause(int ms)
        {
            waitFor(() => false, ms);
        }

        /// <summary>
        /// Pumps the window messages until the condition holds or the time is up.
        /// </summary>
        public static bool waitFor(Func<bool> condition, int ms = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > ms)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// Answers the dialogs that open next, one answer each: a message box gets the button of
        /// that name clicked, and its text kept in Messages; another dialog (a file dialog, or
        /// ChangeSubItem) gets the answer typed into its box, and its Save, Open or Change clicked.
        /// </summary>
        public static void answer(params string[] answers)
        {
            Messages.Clear();
            Queue<string> queue = new Queue<string>(answers);
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                Form dialog = openForms().Find(f => f.Modal && f.Visible);
                if (dialog == null || queue.Count == 0)
                    return;
                string text = queue.Dequeue();
                if (dialog.GetType().Name == "MessageBoxForm")
                {
                    // Mono draws the message box text itself and keeps it in this field.
                    Messages.Add((string)dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog));
                }
                else
                {
                    foreach (Control c in dialog.Controls)
                        if (c is TextBox || (c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown))
                        {
                            c.Text = text;
                            break;
                        }
                }
                foreach (Control c in dialog.Controls)
                    if (c is Button && (c.Text == text || c.Text == "Save" || c.Text == "Open" || c.Text == "Change"))
                    {
                        ((Button)c).PerformClick();
                        break;
                    }
                if (queue.Count == 0)
                    timer.Stop();
            };
            timer.Start();
        }

        private static List<Form> openForms()
        {
            List<Form> forms = new List<Form>();
            foreach (Form form in Application.OpenForms)
                forms.Add(form);
            return forms;
        }
    }
}
