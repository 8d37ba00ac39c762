/*
 * Immutable pair of a player name and an index, set once through the constructor and exposed
 * read-only.
 */
using System;

namespace MeRcon.status
{
    class PlayerView
    {
        private string name;
        private int index;

        public PlayerView(string name, int index)
        {
            this.name = name;
            this.index = index;
        }

        public string Name { get { return name; } }
        public int Index { get { return index; } }

    }
}
