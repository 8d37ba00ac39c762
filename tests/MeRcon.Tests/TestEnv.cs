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
            waitFor(() => (commands = openForms().Find(f => f is Commands) as Commands) != null && commands.Visible);
            return commands;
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
        /// Clicks the named buttons, one for each message box that opens next, and keeps the text
        /// of each box in Messages.
        /// </summary>
        public static void answer(params string[] buttons)
        {
            Messages.Clear();
            Queue<string> queue = new Queue<string>(buttons);
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                foreach (Form form in openForms())
                {
                    if (form.GetType().Name != "MessageBoxForm" || !form.Visible || queue.Count == 0)
                        continue;
                    // Mono draws the message box text itself and keeps it in this field.
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Messages.Add(text != null ? (string)text.GetValue(form) : form.Text);
                    string button = queue.Dequeue();
                    foreach (Control c in form.Controls)
                        if (c is Button && c.Text == button)
                            ((Button)c).PerformClick();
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
