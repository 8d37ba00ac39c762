/*
 * Checks whether a newer build exists by reading an XML file from the address in application
 * settings and comparing its version with the running assembly. checkForNewVersion fills the
 * caller's version with the current one and has readUpdateXML fill in the latest version and
 * download url. It returns 1 when the file's version is newer, 0 when it is equal or older, and -1
 * when no version could be read.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;

namespace MeRcon.util
{
    class Updater
    {
        private string updatexml = MeRcon.Properties.Settings.Default.UpdateXml;

        public static int checkForNewVersion(ref string url, ref Version version)
        {
            Updater u = new Updater();

            Version newVersion = null;
            version = Assembly.GetExecutingAssembly().GetName().Version;
            u.readUpdateXML(ref newVersion, ref url);
            if (newVersion != null && version.CompareTo(newVersion) < 0)
                return 1;
            else if (newVersion == null)
                return -1; // error in fetching update file
            else
                return 0;
        }

        public void readUpdateXML(ref Version newVersion, ref string url)
        {
            XmlTextReader reader = null;
            try
            {
                reader = new XmlTextReader(updatexml);
                // External resources are not resolved while reading.
                reader.XmlResolver = null;
                reader.MoveToContent();
                string elementName = "";
                // Only a root element named after Application.ProductName is read; any other root
                // leaves newVersion null, which the caller reports as -1.
                if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == Application.ProductName))
                {
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            // Remembers the latest element so the text node that follows can be
                            // assigned by its name.
                            elementName = reader.Name;
                        }
                        else
                        {
                            if ((reader.NodeType == XmlNodeType.Text) && (reader.HasValue))
                            {
                                switch (elementName)
                                {
                                    case "version":
                                        // An unparsable version string throws, and the catch turns
                                        // that into a null version.
                                        newVersion = new Version(reader.Value);
                                        break;
                                    case "url":
                                        // url applies to 32-bit systems and url2 to 64-bit ones;
                                        // the ref url keeps its incoming value if the matching
                                        // element is absent.
                                        if (!Environment.Is64BitOperatingSystem)
                                            url = reader.Value;
                                        break;
                                    case "url2":
                                        if (Environment.Is64BitOperatingSystem)
                                            url = reader.Value;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A file that cannot be fetched or read gives no version, and so the error code -1.
                newVersion = null;
            }
            finally
            {
                // Closes the reader whether or not reading succeeded.
                if (reader != null)
                    reader.Close();
            }
        }
    }
}
