/*
 * Edits the shared Preferences object through a form whose controls are filled by loadSettings.
 * The status interval slider and the number box beside it are kept equal through their event
 * handlers. Save copies every control back into the object, saves it and closes. Restore default
 * replaces the settings through PreferencesHandler, saves them and reloads the controls. Escape
 * closes the form without saving.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MeRcon.command;
using MeRcon.util;

namespace MeRcon.command
{
    public partial class PreferencesUI : Form
    {
        Preferences p = PreferencesHandler.getPreferences;

        public PreferencesUI()
        {
            InitializeComponent();
            // The limits are set before loadSettings so the stored interval is assigned to
            // controls that already accept it; TrackBar and NumericUpDown reject values outside
            // their range.
            statusInterval.Minimum = p.StatusIntervalMin;
            statusInterval.Maximum = p.StatusIntervalMax;
            trackUpDown.Minimum = p.StatusIntervalMin;
            trackUpDown.Maximum = p.StatusIntervalMax;
            loadSettings();
            toolTip1.SetToolTip(statusLabel, "Change interval time (in ms) between status request");
            toolTip1.SetToolTip(logOutputLabel, "Log all received output from commands");
            toolTip1.SetToolTip(debugLabel, "Log all debug error messages");
            toolTip1.SetToolTip(playerListLabel, "Show player list with or without colors");
            IconHandler.setIcon(this);
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            p.Logging = logBox.Checked;
            p.LogDebugFile = debugBox.Checked;
            p.StatusInterval = statusInterval.Value;
            p.ColorlessStatus = statusBox.Checked;
            // The decimal from the box is cast to int, dropping any fraction.
            p.MaxPlayerStatusName = (int)maxNameUpDown.Value;
            PreferencesHandler.savePreferences(p);
            Close();
        }

        private void statusInterval_Scroll(object sender, EventArgs e)
        {
            // The slider writes to the box only while it has focus, and the box writes back only
            // while the slider lacks focus, so one change does not bounce between the two
            // handlers.
            if(statusInterval.Focused)
                trackUpDown.Value = statusInterval.Value;
        }

        private void trackUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (!statusInterval.Focused)
                statusInterval.Value = (int)trackUpDown.Value;
        }

        private void trackUpDown_Leave(object sender, EventArgs e)
        {
            // When focus moves off the box, its value is applied to the slider again.
            if (!statusInterval.Focused)
                statusInterval.Value = (int)trackUpDown.Value;
        }

        private void defaultButton_Click(object sender, EventArgs e)
        {
            PreferencesHandler.restoreDefault();
            // p is read again so later saves work on what getPreferences returns after the
            // restore.
            p = PreferencesHandler.getPreferences;
            PreferencesHandler.savePreferences(p);
            loadSettings();
        }

        private void loadSettings()
        {
            logBox.Checked = p.Logging;
            debugBox.Checked = p.LogDebugFile;
            statusBox.Checked = p.ColorlessStatus;
            statusInterval.Value = p.StatusInterval;
            // The box copies the slider rather than p, so both show the same value.
            trackUpDown.Value = statusInterval.Value;
            maxNameUpDown.Value = p.MaxPlayerStatusName;
        }

        private void PreferencesUI_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
    }
}
