using System;
using System.IO;
using System.Windows.Forms;

namespace MeRcon
{
    static class Program
    {
        /// <summary>
        /// args[0] may name a saved server, which is then connected to at once.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Every save writes into the application folder.
            if (!Directory.Exists(FileHandler.getAppPath()))
                Directory.CreateDirectory(FileHandler.getAppPath());
            Application.Run(new Servers(args.Length > 0 ? args[0] : null));
        }
    }
}
