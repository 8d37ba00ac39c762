/*
 * Keeps a list of game entries, each a game name, path and version, saved to games.dat under the
 * application path. GameHandler is reached through Instance, which reads the file on first use and
 * starts with an empty list when that read fails or yields null. Entries are keyed by game name
 * plus version: adding a matching pair replaces the old entry. Each add and each successful remove
 * rewrites the whole file.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using MeRcon.util;

namespace MeRcon.game
{
    [Serializable]
    public class GamePath
    {
        private string game;
        private string path;
        private string version;

        public GamePath(string game, string path, string version)
        {
            this.game = game;
            this.path = path;
            this.version = version;
        }

        public string Path
        {
            get
            {
                return this.path;
            }
            set
            {
                this.path = value;
            }
        }

        public string Game
        {
            get
            {
                return this.game;
            }
            set
            {
                this.game = value;
            }
        }

        public string Version
        {
            get
            {
                // A null version is turned into an empty string, so an entry made with a null
                // version is found by findGame with version "", while a lookup passing null
                // matches nothing.
                if (this.version == null)
                    this.version = "";
                return this.version;
            }
            set
            {
                this.version = value;
            }
        }
    }

    public class GameHandler : FileHandler
    {
        static GameHandler handler;
        List<GamePath> games;

        public GameHandler()
        {
            // The public constructor always throws, which pushes callers to the Instance property.
            throw new Exception("Singleton: Use GameHandler.Instance to get a instance of this class");
        }

        GameHandler(List<GamePath> games)
        {
            this.games = games;
        }

        public List<GamePath> Games
        {
            get
            {
                return this.games;
            }
        }

        public bool addGame(GamePath game)
        {
            // The replace path removes the old entry and appends the new one, so a replaced game
            // moves to the end of the list.
            GamePath tgame = this.findGame(game.Game, game.Version);
            if (tgame == null)
                this.games.Add(game);
            else
            {
                // change game
                this.games.Remove(tgame);
                this.games.Add(game);
            }
            this.saveGames();
            // Returns true in both the insert and the replace case.
            return true;
        }

        public bool removeGame(string game, string version)
        {
            GamePath tgame = this.findGame(game, version);
            if (tgame != null)
            {
                this.games.Remove(tgame);
                this.saveGames();
                return true;
            }
            // No matching entry: nothing is removed and the file is not rewritten.
            return false;
        }

        public GamePath findGame(string gamename, string version)
        {
            // List.Find returns the first entry with equal game name and version, or null when
            // none match.
            return games.Find(g => g.Game == gamename && g.Version == version);
        }

        private void saveGames()
        {
            saveFile(getAppPath() + "games.dat", games);
        }

        public static GameHandler Instance
        {
            get
            {
                if (handler == null){
                    List<GamePath> games = loadGames();
                    // A null from loadGames gives an empty list, so the handler always has a list
                    // to add to.
                    if (games == null)
                        handler = new GameHandler(new List<GamePath>());
                    else
                        handler = new GameHandler(games);
                }
                return handler;
            }
        }

        private static List<GamePath> loadGames()
        {
            try
            {
                return (List<GamePath>)readFile(getAppPath() + "games.dat");
            }
            catch (Exception e)
            {
                // After the message the handler starts with an empty list, and the next add or
                // remove overwrites games.dat with it.
                MessageBox.Show("Could not read " + getAppPath() + "games.dat:\n" + e.Message
                    + "\n\nThe next save of the games replaces it.", "Error");
            }
            return null;
        }

    }
}
