/*
 * Acts as the console window for one game server. Typed commands go through sendCommand, which
 * echoes a timestamped header into richTextBox, writes it to the per-server log and hands a
 * Message to commandClient on commandWorker. Replies return through appendCommandOutput, which
 * marshals onto the control's thread. A timer runs statusWorker on a fixed interval, and its
 * completion handler refreshes the title bar, the status bar, the optional player list and the
 * Join game item. State shared across these paths is the last reachable status, SelectionStart and
 * the two log writers; MainScreen must be set before the form is shown or closed, and FormClosing
 * stops the timer before the writers are closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using MeRcon.command;
using MeRcon.status;
using MeRcon.util;
using System.Drawing.Drawing2D;

namespace MeRcon
{
    public partial class Commands : Form
    {
        /// <summary>
        /// The server list form; Commands_Shown (in quick mode) and Commands_FormClosed (when
        /// exitProgram is true) call it without a null check, so MainScreen must be assigned before
        /// either runs.
        /// </summary>
        private Servers mainscreen;
        /// <summary>
        /// When true, closing this form also closes mainscreen; Disconnect sets it false so only
        /// this form closes and the server list is shown again.
        /// </summary>
        private bool exitProgram = true;
        private string ip;
        private int port;
        private string pass;
        /// <summary>
        /// Designer caption kept so each status update can rebuild the title from it instead of
        /// appending to an already decorated title.
        /// </summary>
        private string formName;
        /// <summary>
        /// Offset in richTextBox set by sendCommand to just past the start of the latest command
        /// header; appendCommandOutput moves the caret back here and scrolls, so the view shows the
        /// start of that command's block.
        /// </summary>
        private int SelectionStart;
        /// <summary>
        /// Last reachable status only; unreachable results never replace it, so the title, Games
        /// dialog and Join game keep using the last good data.
        /// </summary>
        private Status status;
        private PlayerViewController view = new PlayerViewController();
        private bool quick;
        /// <summary>
        /// Box text just before the last autocompletion or after Escape; commandBox_KeyUp compares
        /// against it to tell a new keystroke from an unchanged box.
        /// </summary>
        private string oldcmdtext = "";
        private CommandClient commandClient;
        private StatusClient statusClient;
        /// <summary>
        /// Appending writers for the command and debug logs; either stays null if loadPreferences
        /// fails, which both write methods check.
        /// </summary>
        private StreamWriter commandWriter;
        private StreamWriter debugWriter;
        /// <summary>
        /// Designer minimum width; the player list raises MinimumSize by view.Width while shown and
        /// restores this value when hidden.
        /// </summary>
        private int minimumsizewidth;
        /// <summary>
        /// Last size seen in Normal state, shifted by view.Width when the player list toggles while
        /// maximized, and reapplied by delayedResize after a restore.
        /// </summary>
        private Size windowsize;
        /// <summary>
        /// Window state from the previous SizeChanged, used to detect the step out of Maximized.
        /// </summary>
        private FormWindowState _CurrentWindowState;

        public Servers MainScreen
        {
            set { mainscreen = value; }
        }

        public Commands(string ip, int port, string pass, bool quick = false)
        {
            InitializeComponent();
            this.pass = pass;
            this.ip = ip;
            this.port = port;
            this.quick = quick;

            // Captured before any status update rewrites Text.
            this.formName = this.Text;

            // Must run before StatusClient is created, because it opens debugWriter, which the
            // status client receives.
            loadPreferences();
            this.commandClient = new CommandClient(this, ip, port, false);
            this.statusClient = new StatusClient(ip, port, this.debugWriter);
            this.toolTip.SetToolTip(this.sendButton, "Send command to server");
            // Captured once so toggling the player list can add or remove view.Width from a fixed
            // base.
            minimumsizewidth = this.MinimumSize.Width;
            windowsize = this.Size;
            resizeForm();
            IconHandler.setIcon(this);
        }

        /// <summary>
        /// Enables Join game only when a status with both game name and short version is known and
        /// GameHandler finds a path for that pair; every other case disables it.
        /// </summary>
        private void checkJoinGameSettings()
        {
            if (this.status != null && this.status.Settings.Gamename != null && this.status.Settings.Shortversion != null)
            {
                MeRcon.game.GamePath gp = MeRcon.game.GameHandler.Instance.findGame(this.status.Settings.Gamename, this.status.Settings.Shortversion);
                if (gp != null)
                    joinGameToolStripMenuItem.Enabled = true;
                else
                    joinGameToolStripMenuItem.Enabled = false;
            }
            else
                joinGameToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Opens both log files in append mode, creating missing folders first; any exception is
        /// swallowed, leaving not-yet-created writers null so logging is silently skipped.
        /// </summary>
        private void loadPreferences()
        {
            // Load preferences
            string logfile = PreferencesHandler.getPreferences.getLogFile(ip, port);
            string debugfile = PreferencesHandler.getPreferences.DebugFile;
            try
            {
                // If path does not exist, create it
                if (!Directory.Exists(Path.GetDirectoryName(logfile)))
                    Directory.CreateDirectory(Path.GetDirectoryName(logfile));
                if (!Directory.Exists(Path.GetDirectoryName(debugfile)))
                    Directory.CreateDirectory(Path.GetDirectoryName(debugfile));

                // The command log path depends on ip and port, so each server gets its own file.
                var commandStream = new BufferedStream(new FileStream(logfile, FileMode.Append));
                commandWriter = new StreamWriter(commandStream);
                var debugStream = new BufferedStream(new FileStream(debugfile, FileMode.Append));
                debugWriter = new StreamWriter(debugStream);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Updates the GUI elements with the current server status
        /// </summary>
        private void updateServerStatus(Status status)
        {
            // need to cache status to keep view consistent
            Status oldstatus = this.status;
            // A reachable status gives a title such as "Commands - Game 1.0 [5/16] ~ 42 ms" and a
            // status bar of map, gametype and hostname without color codes.
            if (status.isReachable)
            {
                this.Text = formName + " - " + status.Settings.Gamename + " "
                                + status.Settings.Shortversion + " [" + status.Players.Count
                                   + "/" + status.Settings.Maxclients + "] ~ " + status.Ping + " ms";

                toolStripStatusLabel1.Text = status.Settings.Mapname + " (" + status.Settings.Gametype + ") - " + status.Settings.HostnameWithoutColors;

                view.updateListView(status);
            }
            else
            {
                // While unreachable the title keeps the last known game, version and player counts
                // but drops the ping.
                if (oldstatus != null && oldstatus.isReachable)
                    this.Text = formName + " - " + oldstatus.Settings.Gamename + " "
                                + oldstatus.Settings.Shortversion + " [" + oldstatus.Players.Count + "/" + oldstatus.Settings.Maxclients + "]";
                else
                    this.Text = formName;

                toolStripStatusLabel1.Text = ip + ":" + port + " is currently unreachable";
            }

            // Only reachable results are cached; oldstatus is null just until the first one
            // arrives, so the join-game check runs once here and again after the Games dialog.
            if (status != null && status.isReachable)
            {
                this.status = status;
                if (oldstatus == null)
                    checkJoinGameSettings();
            }

        }

        /// <summary>
        /// Appends text to the command output with the given colors.
        /// </summary>
        public void appendCommandOutput(string output, List<OutputData> data)
        {
            // Builds one multicast delegate so the whole block runs in a single Invoke on the
            // control's thread, which lets this method be called from a background thread; the
            // parts run in the order added.
            Action run = () => this.richTextBox.SelectionStart = this.SelectionStart;
            foreach (var d in data)
            {
                // Copy of the loop variable so each lambda captures its own item.
                var item = d;
                // Black pieces use the plain AppendText; other colors go through the colored
                // overload.
                if (item.Color != Color.Black)
                    run += () => this.richTextBox.AppendText(item.Text, item.Color);
                else
                    run += () => this.richTextBox.AppendText(item.Text);
            }

            // Caret returns to the command header and the box scrolls to it, so a long reply is
            // read from its start.
            run += () => this.richTextBox.SelectionStart = this.SelectionStart;
            run += () => this.richTextBox.ScrollToCaret();
            this.richTextBox.Invoke(run);

            // The log receives the raw output string, with color codes removed by
            // writeCommandToLog, not the colored pieces.
            writeCommandToLog(output);
        }

        /// <summary>
        /// Sends a command to the server (an rcon command can also be sent)
        /// </summary>
        private void sendCommand(string command, bool custom = false)
        {
            // Empty input is ignored, so pressing Enter in an empty box sends nothing.
            if (String.IsNullOrEmpty(command))
                return;
            // Commands are throttled to one per second: a request 700 ms after LastRequest is
            // dropped without echo or log entry.
            if ((DateTime.Now.Subtract(this.commandClient.LastRequest).TotalMilliseconds) < 1000)
                return;

            // Typed commands move to the top of the dropdown history; an existing copy is removed
            // first so the list holds no duplicates.
            if (custom)
            {
                if (this.commandBox.Items.Contains(command)) this.commandBox.Items.Remove(command);
                this.commandBox.Items.Insert(0, command);
            }

            // Stamped before sending, so further clicks within one second are dropped even while
            // the worker is still running.
            this.commandClient.LastRequest = DateTime.Now;
            string time = DateTime.Now.ToLongTimeString();
            // Header is the local long time, " > ", the command and a blank line.
            string title = time + " > " + command + "\n\n";

            if (this.richTextBox.Text.Length > 0 && this.richTextBox.Text.Substring(this.richTextBox.Text.Length - 2, 2) != "\n")
                title = "\n" + title;

            this.richTextBox.AppendText(title);
            // With a 21-character header appended and the box now 100 characters long,
            // SelectionStart becomes 100 - 21 + 1 = 80, one character into the header, past its
            // leading newline.
            SelectionStart = this.richTextBox.Text.Length - title.Length + "\n".Length;

            // write entire command, including timestamp to command file
            writeCommandToLog(title);

            try
            {
                // The server receives "rcon", the password and then the command text.
                this.commandClient.Message = new Message("rcon " + pass + " ", command);
                // RunWorkerAsync throws InvalidOperationException while the worker is still busy;
                // the catch logs it and prints a notice in the output box.
                this.commandWorker.RunWorkerAsync(this.commandClient);
            }
            catch (Exception ex)
            {
                writeDebugToLog(ex.ToString());
                this.richTextBox.AppendText("Something went wrong...\n\n");
            }
        }

        /// <summary>
        /// Writes the given output to log file.
        /// </summary>
        private void writeCommandToLog(string output)
        {
            if (!PreferencesHandler.getPreferences.Logging)
                return;

            try
            {
                if (this.commandWriter != null)
                {
                    // Strips "^" followed by one digit, so "^1Red^7 text" is logged as "Red text".
                    output = Regex.Replace(output, Regex.Escape("^") + @"\d", "", RegexOptions.None); // remove colors
                    this.commandWriter.Write(output);
                    // Flushed after every write so the file is current even if the program ends
                    // abruptly.
                    this.commandWriter.Flush();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes the given debug to debug file.
        /// </summary>
        public void writeDebugToLog(string debug)
        {
            // Checked on every call, so changing the preference takes effect without reopening the
            // form.
            if (!PreferencesHandler.getPreferences.LogDebugFile)
                return;

            try
            {
                if (this.debugWriter != null)
                {
                    this.debugWriter.Write(debug + "\n\n");
                    this.debugWriter.Flush();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Closes the Commands form
        /// </summary>
        private void Commands_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.exitProgram)
                this.mainscreen.Close();
        }

        private void sendButton_Click(object sender, EventArgs e)
        {
            // custom is true so the typed text enters the dropdown history.
            this.sendCommand(this.commandBox.Text, true);
            this.commandBox.Text = "";
        }

        /// <summary>
        /// Resizes the main form, after component GUI modifications
        /// </summary>
        private void Commands_Resize(object sender, EventArgs e)
        {
            this.resizeForm();
        }

        private void resizeForm()
        {
            // Layout is computed from the client size: at width 873 with 4-pixel margins, rtbWidth
            // is 855, commandBox width 873 - 100 - 24 = 749 and the send button's x is 873 - 86 -
            // 24 = 763.
            int rtbWidth = this.ClientSize.Width - 18;
            int cmbWidth = this.ClientSize.Width - 100 - (this.commandBox.Margin.Horizontal * 3);
            int sendWidth = this.ClientSize.Width - 86 - (this.sendButton.Margin.Horizontal * 3);
            // While the player list is shown, all three are pulled left by its width so the list
            // fits on the right.
            if (view.ListView != null)
            {
                rtbWidth -= view.ListView.Size.Width;
                cmbWidth -= view.ListView.Size.Width;
                sendWidth -= view.ListView.Size.Width;
            }

            // At client height 425 the output box is 425 - 78 - 8 - 8 = 331 high, the command box
            // sits at y 370 and the button at y 368.
            this.richTextBox.Size = new Size(rtbWidth,
                this.ClientSize.Height - 78 - this.commandBox.Margin.Vertical - this.richTextBox.Margin.Vertical);

            this.commandBox.Location = new Point(8, this.ClientSize.Height - 47
                                                        - this.commandBox.Margin.Vertical);
            this.commandBox.Size = new Size(cmbWidth, this.commandBox.Size.Height);

            this.sendButton.Location = new Point(sendWidth, this.ClientSize.Height - 49
                                                        - this.sendButton.Margin.Vertical);

            if (view.ListView != null)
            {
                // The player list lays itself out from the same client size and the output box's
                // top edge.
                view.onResize(this.ClientSize, this.richTextBox.Margin.Horizontal, this.richTextBox.Location.Y);
            }

            this.richTextBox.Refresh();

        }

        /// <summary>
        /// Sends a status request to the server every X interval
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // The interval is re-read from preferences on each tick, so a change applies from
                // the next tick on.
                if (this.timer1.Interval != PreferencesHandler.getPreferences.StatusInterval)
                    this.timer1.Interval = PreferencesHandler.getPreferences.StatusInterval;
                // No poll starts while one is still running or the window is minimized.
                if (!statusWorker.IsBusy && this.WindowState != FormWindowState.Minimized)
                    statusWorker.RunWorkerAsync(this.statusClient);
            }
            catch (InvalidOperationException ex)
            {
                this.writeDebugToLog(ex.ToString());
            }
        }

        private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Cleared before Close so Commands_FormClosed leaves the server list open, which is
            // then shown.
            this.exitProgram = false;
            this.Close();
            mainscreen.Show();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.exitProgram = true;
            this.Close();
        }

        /// <summary>
        /// Sends a command when you press Enter
        /// </summary>
        private void commandBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter sends and clears the box; commandBox_KeyUp ignores Return, so the cleared box
            // is not autofilled.
            if (e.KeyCode == Keys.Return)
            {
                this.sendCommand(this.commandBox.Text, true);
                this.commandBox.Text = "";
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("This program is being developed by Sam =]\n\nBuild " + Application.ProductVersion,
                "About " + Application.ProductName);
        }

        private void serverinfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.sendCommand("serverinfo");
        }

        private void statusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.sendCommand("status");
        }

		/// <summary>
        /// Shows a list of players at serverside or hides it if already visible.
        /// </summary>
        private void playerListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // If the listView is not enabled
            if (this.view.ListView == null)
            {
                // Create the listView
                PlayerListView listView = new PlayerListView();
                listView.Dock = System.Windows.Forms.DockStyle.None;
                // Placed at the right edge of the client area, level with the top of the output
                // box.
                listView.Location = new System.Drawing.Point(this.ClientSize.Width - (this.view.Width+4) + this.richTextBox.Margin.Horizontal,
                    this.richTextBox.Location.Y);
                listView.Name = "listView";
                listView.Size = new System.Drawing.Size(this.view.Width - this.richTextBox.Margin.Horizontal,
                    this.ClientSize.Height - 57 - listView.Margin.Vertical);
                listView.TabIndex = 0;
                listView.UseCompatibleStateImageBehavior = false;
                listView.ColumnClick += new ColumnClickEventHandler(this.listView_ColumnClick);
                this.Controls.Add(listView);
                this.view.ListView = listView;

                // Add columns
                this.view.updateListView(this.status);

                // Set new size of form
                if (this.WindowState != FormWindowState.Maximized)
                    this.Size = new Size(this.Size.Width + this.view.Width, this.Size.Height);
                else
                {
                    windowsize = new Size(windowsize.Width + this.view.Width, windowsize.Height);
                    // A maximized form cannot grow, so the remembered normal size is widened
                    // instead and OnResize re-lays out the controls.
                    this.OnResize(null);
                }
                this.MinimumSize = new Size(this.minimumsizewidth + this.view.Width, this.MinimumSize.Height);
            }
            else
            {
                // Else, remove listView
                this.Controls.Remove(this.view.ListView);
                this.view.RemoveListView();
                // MinimumSize is lowered before shrinking; otherwise the old minimum would stop
                // the form from getting narrower.
                this.MinimumSize = new Size(this.minimumsizewidth, this.MinimumSize.Height);

                // Set new size of form
                if (this.WindowState != FormWindowState.Maximized)
                    this.Size = new Size(this.Size.Width - this.view.Width, this.Size.Height);
                else
                {
                    windowsize = new Size(windowsize.Width - this.view.Width, windowsize.Height);
                    this.OnResize(null);
                }
            }
        }

        /// <summary>
        /// KeyUp handler for commmandBox (actually a ComboBox).
        /// This function makes it possible to autocomplete commands.
        /// </summary>
        private void commandBox_KeyUp(object sender, KeyEventArgs e)
        {
            // These keys never trigger autofill, so Backspace and Delete can remove a suggestion
            // without it returning.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Delete || e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.Back)
                return;

            // if the user first press Esc, then we undo the last text find.
            if (e.KeyCode == Keys.Escape)
            {
                // Escape keeps only the text before the selection: with "ser" typed and "verinfo"
                // selected, the box returns to "ser".
                this.commandBox.Text = this.commandBox.Text.Substring(0, this.commandBox.SelectionStart);
                this.commandBox.SelectionStart = this.commandBox.Text.Length;
                // make sure the next keyUp works as a normal keyUp
                this.oldcmdtext = this.commandBox.Text;
                return;
            }

            // user is deleting text. do nothing.
            if (this.commandBox.Text == this.oldcmdtext)
                return;

            // user enters anything in box (we don't want to autofill if the box is empty).
            if (this.commandBox.Text != "")
            {
                // find command that starts with text in the box.
                string result = CmdHandler.getCmdHandler.getCommands.Find(s => s.StartsWith(this.commandBox.Text));

                if (result != null && this.commandBox.Text != result)
                {
                    // Typing "st" with "status" known fills "status" and selects "atus" (start 2,
                    // length 4), so the next typed character replaces the suggestion.
                    int selectionstart = this.commandBox.Text.Length;
                    this.oldcmdtext = this.commandBox.Text;
                    this.commandBox.Text = result;
                    this.commandBox.SelectionStart = selectionstart;
                    this.commandBox.SelectionLength = result.Length - selectionstart;
                }
            }
        }

        /// <summary>
        /// Change preferences
        /// </summary>
        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opened modally, centered on this form.
            command.PreferencesUI formPref = new command.PreferencesUI();
            formPref.StartPosition = FormStartPosition.CenterParent;
            formPref.ShowDialog();
        }

        /// <summary>
        /// Create new command
        /// </summary>
        private void newCommandToolStripMenuItem_Click(object sender, EventArgs e)
        {
            newAutoFill newCmd = new newAutoFill();
            newCmd.StartPosition = FormStartPosition.CenterParent;
            newCmd.ShowDialog();
        }

        /// <summary>
        /// An empty FileName means no file has been chosen yet, so Save falls back to Save as.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // if user hasn't opened or saved a file before, run saveAsText()
            if (this.saveFileDialog1.FileName == "")
                this.saveAsText();
            else
                this.saveText();
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.saveAsText();
        }

        /// <summary>
        /// Save text to text file of user input
        /// </summary>
        private void saveAsText()
        {
            // configure saveFileDialog1
            this.saveFileDialog1.OverwritePrompt = true;
            // Only when the dialog returns OK is anything written; Save later reuses the chosen
            // FileName.
            this.saveFileDialog1.DefaultExt = "log";
            this.saveFileDialog1.Filter = "Log file (*.log)|*.log|Text files (*.txt)|*.txt|All files (*.*)|*.*";
            this.saveFileDialog1.InitialDirectory =
               Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            DialogResult result = this.saveFileDialog1.ShowDialog();
            if (result == DialogResult.OK)
                this.saveText();
        }

        /// <summary>
        /// Save text to text file
        /// </summary>
        private void saveText()
        {
            // The file is written anew, as the overwrite prompt of Save as tells.
            Stream txtStream = File.Open(this.saveFileDialog1.FileName, FileMode.Create);
            // Disposing the writer also closes the file stream opened above.
            using (StreamWriter txtWriter = new StreamWriter(txtStream))
            {
                txtWriter.Write(this.richTextBox.Text);
                txtWriter.Flush();
            }
        }

        private void Commands_Shown(object sender, EventArgs e)
        {
            // In quick mode the server list is told to save its taskbar servers once the console
            // is shown.
            if (this.quick)
                this.mainscreen.getServerHandler.saveTaskbarServers();

            // An initial status command and an immediate poll run without waiting for the first
            // timer tick.
            this.sendCommand("status");
            this.statusWorker.RunWorkerAsync(this.statusClient);

            this.timer1.Start();
        }

        private void listView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            this.view.changeOrdering(e.Column);
        }

        private void Commands_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The timer stops first so no new status poll starts while the client and writers
                // are being closed.
                this.timer1.Stop();
                this.commandClient.closeClient();
                if (this.commandWriter != null)
                {
                    this.commandWriter.Close();
                    this.commandWriter.Dispose();
                }
                if (this.debugWriter != null)
                {
                    this.debugWriter.Close();
                    this.debugWriter.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error");
            }   
        }

        private void commandWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a pool thread; replies come back through appendCommandOutput.
            CommandClient client = (CommandClient)e.Argument;
            client.sendCommand();

        }

        private void statusWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            StatusClient client = (StatusClient)e.Argument;
            // The Status object is handed through Result to the completion handler.
            e.Result = client.getStatus();
        }

        private void statusWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The completion handler runs on the form's thread, so updateServerStatus can touch
            // controls directly.
            Status status = (Status)e.Result;
            this.updateServerStatus(status);
        }

        private void Commands_SizeChanged(object sender, EventArgs e)
        {
            // On leaving Maximized, the restored size may differ from windowsize, for example
            // after the player list was toggled while maximized.
            if (WindowState != FormWindowState.Maximized && _CurrentWindowState == FormWindowState.Maximized)
            {
                if (Size != windowsize)
                {
                    // A 1 ms timer defers setting Size until after this event returns.
                    Timer t = new Timer();
                    t.Tick += new EventHandler(delayedResize);
                    t.Interval = 1;
                    t.Start();
                }
            }
            else if (WindowState == FormWindowState.Normal)
                windowsize = Size;
            _CurrentWindowState = WindowState;
        }

        private void delayedResize(object sender, EventArgs e)
        {
            // The one-shot timer stops and disposes itself after the first tick.
            Size = windowsize;
            Timer t = (Timer)sender;
            t.Stop();
            t.Dispose();
        }

        private void openLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string logfile = PreferencesHandler.getPreferences.getLogFile(ip, port);
            try
            {
                // Process.Start opens the log file with the program associated with its extension.
                Process.Start(logfile);
            }
            catch (Exception ex)
            {
                writeDebugToLog(ex.ToString());
                MessageBox.Show("Could not open file", "Error");
            }
        }

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(!this.updateWorker.IsBusy)
                updateWorker.RunWorkerAsync();
        }

        private void updateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            string downloadurl = "";
            Version latest = null;
            try
            {
                // Result 1 means a newer version with its download link, -1 means the check
                // failed, anything else means up to date.
                int result = Updater.checkForNewVersion(ref downloadurl, ref latest);
                if (result == 1)
                {
                    string caption = "New version detected";
                    string message = "Download the new version?";
                    if (DialogResult.Yes == MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        Process.Start(downloadurl);
                }
                else if (result == -1)
                    MessageBox.Show("Unable to check for updates");
                else
                    MessageBox.Show("The application is up to date", Application.ProductName + " " + latest.ToString());
            }
            catch (Exception ex)
            {
                writeDebugToLog(ex.ToString());
            }
        }

        private void gamesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is prefilled with the current server's game name and version when they
            // are known.
            game.GamesUI games = new game.GamesUI();
            games.StartPosition = FormStartPosition.CenterParent;
            if (this.status != null)
            {
                if (this.status.Settings.Gamename != null)
                    games.setGameName(this.status.Settings.Gamename);
                if (this.status.Settings.Shortversion != null)
                    games.setVersion(this.status.Settings.Shortversion);
            }

            games.ShowDialog();

            // Checked again after the dialog, since a game path may have been added or removed.
            this.checkJoinGameSettings();
        }

        private void joinGameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.status != null && this.status.Settings.Gamename != null)
            {
                MeRcon.game.GamePath gp = MeRcon.game.GameHandler.Instance.findGame(this.status.Settings.Gamename, this.status.Settings.Shortversion);
                if (gp != null)
                {
                    // The game is started with "+connect ip:port" as its argument.
                    string sParameters = "+connect " + ip + ":" + port;

                    // For a password-protected server, g_password is read over rcon through a
                    // separate client, and the launch waits for the reply.
                    if (this.status.Settings.Pswrd == 1)
                    {
                        // send "g_password" command to server
                        CommandClient client = new CommandClient(this, ip, port, true);
                        client.Message = new Message("rcon " + pass + " ", "g_password");
                        string get_pass = client.sendCommandAndReceive();
                        client.closeClient();

                        if (get_pass != null)
                        {
                            get_pass = Regex.Replace(get_pass, Regex.Escape("^") + @"\d", "", RegexOptions.None); // remove colors
                            // Split on quotes with empty parts dropped: a reply like "g_password"
                            // is:"abc^7" default:"" becomes g_password, is:, abc, default:, so the
                            // third part is the password.
                            string[] get_pass_arr = get_pass.Split(new string[] { "\"" }, StringSplitOptions.RemoveEmptyEntries);
                            if (get_pass_arr.Length >= 3)
                                sParameters = "+set password \"" + get_pass_arr[2] + "\" " + sParameters;
                        }
                    }

                    try
                    {
                        System.Diagnostics.Process p = new System.Diagnostics.Process();
                        p.StartInfo.FileName = gp.Path;
                        p.StartInfo.Arguments = sParameters;
                        // The working directory is the game's own folder.
                        p.StartInfo.WorkingDirectory = Path.GetDirectoryName(gp.Path);
                        p.Start();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message + ": " + gp.Path, "Error while starting game");
                    }
                }
            }
        }
    }
}
