/*
 * Holds the user's settings as a serializable object: file paths, logging switches, the status
 * refresh interval and a cap on player-name length. The constructor resolves relative paths
 * against FileHandler.getAppPath() and clamps out-of-range numbers into range. The property
 * setters instead ignore out-of-range values and keep the old one. getLogFile turns the stored log
 * path template into one file name per server. PreferencesHandler persists instances with its file
 * helpers, so the private fields are what gets written to and read back from disk.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace MeRcon
{
    [Serializable]
    public class Preferences
    {
        private string logfile;
        private bool logging;
        private string debugfile;
        private bool logdebugfile;
        private string commandsfile;
        private string serversfile;

        private int statusinterval;
        private bool colorlessstatus;
        private int maxplayerstatusname = -1;//default: no limit
        private const int statusintervalmin = 2000;
        private const int statusintervalmax = 10000;
        private const int minplayerstatusname = 15;

        /// <summary>
        /// Relative paths get the application path prepended by plain string concatenation; rooted
        /// paths are kept as given. Omitted parameters take these defaults, as in the fallback
        /// instance PreferencesHandler creates.
        /// </summary>
        public Preferences(string logfile = "logs/%ip%_%port%_output.log", bool logging = true, string debugfile = "debug.log", bool logdebugfile = true, string commandsfile = "commands.dat", string serversfile = "servers.dat", int statusinterval = 5000, bool colorlessstatus = false, int maxplayerstatusname = -1)
        {
            if (!Path.IsPathRooted(logfile))
                logfile = FileHandler.getAppPath() +logfile;
            if (!Path.IsPathRooted(debugfile))
                debugfile = FileHandler.getAppPath() + debugfile;
            if (!Path.IsPathRooted(commandsfile))
                commandsfile = FileHandler.getAppPath() + commandsfile;
            if (!Path.IsPathRooted(serversfile))
                serversfile = FileHandler.getAppPath() + serversfile;

            // Clamps into 2000..10000, so 1000 becomes 2000 and 15000 becomes 10000.
            if (statusinterval < statusintervalmin)
                statusinterval = statusintervalmin;
            if (statusinterval > statusintervalmax)
                statusinterval = statusintervalmax;

            // Any value other than -1 that is below the minimum is raised to 15, so 8 becomes 15
            // and -5 also becomes 15.
            if (maxplayerstatusname != -1 && maxplayerstatusname < minplayerstatusname)
                maxplayerstatusname = minplayerstatusname;

            this.logfile = logfile;
            this.logging = logging;
            this.debugfile = debugfile;
            this.logdebugfile = logdebugfile;
            this.statusinterval = statusinterval;
            this.commandsfile = commandsfile;
            this.serversfile = serversfile;
            this.colorlessstatus = colorlessstatus;
            this.maxplayerstatusname = maxplayerstatusname;
        }

        /// <summary>
        /// Write-only, and unlike the constructor it stores the value without making it rooted.
        /// </summary>
        public string LogFile
        {
            set { this.logfile = value; }
        }
        public bool Logging
        {
            get { return logging; }
            set { logging = value; }
        }

        public string DebugFile
        {
            get { return debugfile; }
            set { debugfile = value; }
        }

        public bool LogDebugFile
        {
            get { return logdebugfile; }
            set { logdebugfile = value; }
        }
        public string CommandsFile
        {
            get { return commandsfile; }
            set { commandsfile = value; }
        }

        public string ServersFile
        {
            get { return serversfile; }
            set { serversfile = value; }
        }
        public int StatusInterval
        {
            get { return this.statusinterval; }
            // An out-of-range value is dropped silently, so setting 1000 leaves the previous
            // interval in place.
            set { if (value >= statusintervalmin && value <= statusintervalmax) this.statusinterval = value; }
        }
        public int StatusIntervalMin
        {
            get { return statusintervalmin; }
        }
        public int StatusIntervalMax
        {
            get { return statusintervalmax; }
        }

        public bool ColorlessStatus
        {
            get { return this.colorlessstatus; }
            set { this.colorlessstatus = value; }
        }

        public int MaxPlayerStatusName
        {
            get { return this.maxplayerstatusname; }
            // Only -1 or a value of at least 15 is stored; 8 is ignored here rather than raised as
            // the constructor would.
            set { if (value == -1 || value >= minplayerstatusname) this.maxplayerstatusname = value; }
        }

        public int PlayerStatusNameMin
        {
            get { return minplayerstatusname; }
        }

        /// <summary>
        /// Replaces every %ip% and %port% in the stored path; with the default template, ip "a" and
        /// port 7 give the application path followed by logs/a_7_output.log.
        /// </summary>
        public string getLogFile(string ip, int port)
        {
            string file = logfile;
            file = file.Replace("%ip%", ip);
            file = file.Replace("%port%", port.ToString());
            return file;
        }
    }
}
