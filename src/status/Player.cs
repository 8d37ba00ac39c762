/*
 * Holds one player's row from a status reply in plain settable properties; Name keeps the ^digit
 * colour codes as sent, as in "^1Sam^7", and NameWithoutColors holds the same name with them
 * removed, as in "Sam".
 */
using System;

namespace MeRcon.status
{
    public class Player
    {
        private string name;
        private string namewithoutcolors;
        private int score;
        private int ping;

        public Player()
        {
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string NameWithoutColors
        {
            get { return namewithoutcolors; }
            set { namewithoutcolors = value; }
        }
        public int Score
        {
            get { return score; }
            set { score = value; }
        }
        public int Ping
        {
            get { return ping; }
            set { ping = value; }
        }
    }
}
