/*
 * Keeps one shared Preferences object in a static field and loads it lazily from preferences.dat
 * in the application folder on the first getPreferences read; a failed or null load falls back to
 * defaults. savePreferences writes the given object without replacing the cached one, and
 * restoreDefault replaces the cache without writing anything.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace MeRcon
{
    class PreferencesHandler : FileHandler
    {
        private static Preferences preferences;

        public static void savePreferences(Preferences p)
        {
            saveFile(FileHandler.getAppPath() + "preferences.dat", p);
        }

        public static void restoreDefault()
        {
            preferences = new Preferences();
        }

        private static Preferences loadPreferences()
        {
            try { return (Preferences)readFile(FileHandler.getAppPath() + "preferences.dat"); }
            catch (Exception) { } 
            return null;
        }

        public static Preferences getPreferences
        {
            get { 
                if (preferences == null)
                {
                    preferences = loadPreferences();
                    if (preferences == null)
                        preferences = new Preferences();
                }
                return preferences; 
            }
        }
    }
}
