/*
 * A single shared Options object holds the current Settings. Load replaces them with the contents
 * of options.xml, or with fresh defaults when that file does not exist. Save and SaveCss write the
 * settings and the stylesheet text into the same per-user folder. Callers change
 * Options.Instance.Settings in place and then call Save, as the settings dialogs and
 * ActivationManager do.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Cylazo.Resources
{
    /// <summary>
    /// The program's options, kept as XML in the user's application-data folder. A missing file
    /// gives the defaults.
    /// </summary>
    public class Options
    {
        private static readonly Options _instance = new Options();
        public static Options Instance
        {
            get { return _instance; }
        }

        private Options()
        {
            Settings = new Settings();
        }

        public Settings Settings { get; set; }

        public static string DataFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Talvovel"); }
        }

        public string OptionsFile
        {
            get { return Path.Combine(DataFolder, "options.xml"); }
        }

        /// <summary>
        /// The stylesheet that the verb pages link.
        /// </summary>
        public string CssFile
        {
            get { return Path.Combine(DataFolder, "cylazo.css"); }
        }

        public void Load()
        {
            // Settings is reset before the existence check, so a missing file leaves the defaults
            // rather than whatever was loaded or changed earlier.
            Settings = new Settings();
            if (!File.Exists(OptionsFile))
            {
                return;
            }
            using (var stream = File.OpenRead(OptionsFile))
            {
                // If the file is not valid XML for Settings, Deserialize throws, and Settings
                // keeps the fresh defaults set above.
                Settings = (Settings)new XmlSerializer(typeof(Settings)).Deserialize(stream);
            }
        }

        public void Save()
        {
            // CreateDirectory does nothing when the folder exists. On a first save it is needed,
            // because File.Create fails when the folder is missing and overwrites any earlier
            // options.xml when it exists.
            Directory.CreateDirectory(DataFolder);
            using (var stream = File.Create(OptionsFile))
            {
                new XmlSerializer(typeof(Settings)).Serialize(stream, Settings);
            }
        }

        public void SaveCss()
        {
            Directory.CreateDirectory(DataFolder);
            // Only the Css text held in memory is written, so a stylesheet change reaches
            // cylazo.css only once SaveCss is called.
            File.WriteAllText(CssFile, Settings.Css);
        }
    }
}
