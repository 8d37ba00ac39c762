/*
 * Keeps the application's list of command strings. The list is loaded once, from the file named by
 * the preferences' CommandsFile, when getCmdHandler first builds the shared instance. The whole
 * list is written back after each change made through saveCommand or removeCommand, and each of
 * those returns whether the list changed. Reading and writing go through the BinaryFormatter
 * helpers inherited from FileHandler, so the file holds a serialized List<string>.
 */
using System;
using System.Collections.Generic;

namespace MeRcon
{
    public class CmdHandler : FileHandler
    {
        /// <summary>
        /// Shared instance, created on the first read of getCmdHandler and returned on every later
        /// read.
        /// </summary>
        private static CmdHandler cmdhandler;

        /// <summary>
        /// Never null once the constructor has run, because loadCommands swaps a null for an empty
        /// list.
        /// </summary>
        private List<string> commands;

        public CmdHandler()
        {
            // The return value is not needed here; loadCommands assigns the field itself.
            loadCommands();
        }

        /// <summary>
        /// Returns the live list rather than a copy, so changes made through it reach the file only
        /// when saveCommand or removeCommand next saves.
        /// </summary>
        public List<string> getCommands
        {
            get { return commands; }
        }
        public bool saveCommand(string command)
        {
            // List.Contains compares strings ordinally, so "Status" and "status" count as two
            // different commands.
            if (!commands.Contains(command))
            {
                commands.Add(command);
                // saveFile shows its own message box on failure and does not throw, so true is
                // returned even when the write failed.
                saveFile(PreferencesHandler.getPreferences.CommandsFile, commands);
                return true;
            }
            else
                return false;
        }
        public bool removeCommand(string command)
        {
            if (commands.Contains(command))
            {
                commands.Remove(command);
                // The file is rewritten from the full list after every removal, not patched.
                saveFile(PreferencesHandler.getPreferences.CommandsFile, commands);
                return true;
            }
            else
                return false;
        }
        private List<string> loadCommands()
        {
            try
            {
                // readFile returns null for a missing file. A file that cannot be deserialized, or
                // holds another type, throws here and the exception is swallowed.
                commands = (List<string>)readFile(PreferencesHandler.getPreferences.CommandsFile);
            }
            catch (Exception)
            {
            }
            if (commands == null)
                commands = new List<string>();
            // An empty list, whether read from the file or just created, is refilled with these
            // defaults. So removing every command and restarting brings the defaults back. The
            // defaults reach the file only when a later save rewrites it.
            if (commands.Count == 0)
            {
                commands.Add("pb_sv_load");
                commands.Add("pb_sv_kick");
                commands.Add("pb_sv_plist");
                commands.Add("pb_sv_ban");
                commands.Add("pb_sv_banempty");
                commands.Add("pb_sv_banguid");
                commands.Add("pb_sv_banload");
                commands.Add("pb_sv_banlist");
                commands.Add("pb_sv_banmask");
                commands.Add("pb_sv_badname");
                commands.Add("pb_sv_badnameempty");
                commands.Add("pb_sv_badnamedel");
                commands.Add("pb_sv_badnamelist");
                commands.Add("pb_sv_cvar");
                commands.Add("pb_sv_cvardel");
                commands.Add("pb_sv_cvarlist");
                commands.Add("pb_sv_cvarempty");
                commands.Add("pb_sv_getss");
                commands.Add("pb_sv_md5tool");
                commands.Add("pb_sv_md5tooldel");
                commands.Add("pb_sv_md5toolempty");
                commands.Add("pb_sv_md5toollist");
                commands.Add("pb_sv_updbanfile");
                commands.Add("pb_sv_unban");
                commands.Add("pb_sv_ver");
                commands.Add("pb_sv_writecfg");
                commands.Add("status");
                commands.Add("clientkick");
                commands.Add("serverinfo");
                commands.Add("map");
                commands.Add("devmap");
                commands.Add("map_restart");
                commands.Add("fast_restart");
                commands.Add("systeminfo");
            }
            return commands;
        }
        /// <summary>
        /// Lazily creates the single instance, which loads the command file on first access.
        /// </summary>
        public static CmdHandler getCmdHandler
        {
            get
            {
                if (cmdhandler == null)
                    cmdhandler = new CmdHandler();
                return cmdhandler;
            }
        }
    }
}
