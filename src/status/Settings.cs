/*
 * Holds the server variables that Status.getSettings parses from a status reply, one property per
 * known key. Every property is a plain get/set with no validation. Numeric properties stay 0 when
 * the reply lacks the key or its value is not a number, and string properties stay null.
 * HostnameWithoutColors is the only derived value.
 */
using System;
using System.Text.RegularExpressions;

namespace MeRcon.status
{
    public class Settings
    {
        private string fsgame;
        private int antilag;
        private string gametype;
        private string gamename;
        private string mapname;
        private string protocol;
        private int friendlyfire;
        private int killcam;
        private string shortversion;
        private int anonymous;
        private int floodprotect;
        private string hostname;
        private int maxclients;
        private int maxping;
        private int minping;
        private int maxrate;
        private int privateclients;
        /// <summary>
        /// Explicitly 0, the same value an unset int field would have, so a reply without
        /// sv_punkbuster reads as 0.
        /// </summary>
        private int punkbuster = 0;
        private int pure;
        private int voice;
        private int pswrd;
        private string mod;

        public Settings()
        {
        }

        public string Fsgame
        {
            get { return fsgame; }
            set { fsgame = value; }
        }
        public int Antilag
        {
            get { return antilag; }
            set { antilag = value; }
        }
        public string Gametype
        {
            get { return gametype; }
            set { gametype = value; }
        }
        public string Gamename
        {
            get { return gamename; }
            set { gamename = value; }
        }
        public string Mapname
        {
            get { return mapname; }
            set { mapname = value; }
        }
        /// <summary>
        /// Kept as text, unlike the integer fields, so getSettings never converts it.
        /// </summary>
        public string Protocol
        {
            get { return protocol; }
            set { protocol = value; }
        }
        public int Friendlyfire
        {
            get { return friendlyfire; }
            set { friendlyfire = value; }
        }
        public int Killcam
        {
            get { return killcam; }
            set { killcam = value; }
        }
        public string Shortversion
        {
            get { return shortversion; }
            set { shortversion = value; }
        }
        public int Anonymous
        {
            get { return anonymous; }
            set { anonymous = value; }
        }
        public int Floodprotect
        {
            get { return floodprotect; }
            set { floodprotect = value; }
        }
        public string Hostname
        {
            get { return hostname; }
            set { hostname = value; }
        }
        /// <summary>
        /// Removes every caret followed by one digit, so "^1My^7Server" becomes "MyServer". Only
        /// single digits are matched, so "^12" leaves "2". Hostname must be set, since
        /// Regex.Replace throws on a null input.
        /// </summary>
        public string HostnameWithoutColors
        {
            get { return Regex.Replace(hostname, Regex.Escape("^") + @"\d", "", RegexOptions.None);  }
        }
        public int Maxclients
        {
            get { return maxclients; }
            set { maxclients = value; }
        }
        public int Maxping
        {
            get { return maxping; }
            set { maxping = value; }
        }
        public int Minping
        {
            get { return minping; }
            set { minping = value; }
        }
        public int Maxrate
        {
            get { return maxrate; }
            set { maxrate = value; }
        }
        public int Privateclients
        {
            get { return privateclients; }
            set { privateclients = value; }
        }
        public int Punkbuster
        {
            get { return punkbuster; }
            set { punkbuster = value; }
        }
        public int Pure
        {
            get { return pure; }
            set { pure = value; }
        }
        public int Voice
        {
            get { return voice; }
            set { voice = value; }
        }
        public int Pswrd
        {
            get { return pswrd; }
            set { pswrd = value; }
        }
        /// <summary>
        /// getSettings stores only the first character of the mod value here.
        /// </summary>
        public string Mod
        {
            get { return mod; }
            set { mod = value; }
        }
    }
}
