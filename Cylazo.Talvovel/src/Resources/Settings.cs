/*
 * Holds the options tree that Options serializes as XML. Settings holds the general and
 * translation groups plus the CSS text, and GeneralSettings holds the start-up window state and
 * the service settings. Each constructor fills in the defaults, which are what a missing options
 * file gives. Because XmlSerializer builds each object through its public parameterless
 * constructor, a property absent from the file keeps its default.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Cylazo.Resources
{
    public class Settings
    {
        public Settings()
        {
            General = new GeneralSettings();
            Translation = new TranslationSettings();
            // This is the default stylesheet text, and Options.SaveCss writes whatever Css holds
            // to cylazo.css.
            Css = "body { font-family: 'Segoe UI', sans-serif; font-size: 10pt; }\n" +
                  "h1 { font-size: 14pt; }\n" +
                  "table { border-collapse: collapse; }\n" +
                  "td, th { border: 1px solid #ccc; padding: 2px 6px; }\n";
        }

        public GeneralSettings General { get; set; }
        public TranslationSettings Translation { get; set; }
        public string Css { get; set; }
    }

    public class GeneralSettings
    {
        public GeneralSettings()
        {
            StartUp = new StartupSettings();
            WarnNonExisting = true;
            // UpdateManager.NeedUpdateCheck returns this flag as it is.
            CheckForUpdates = true;
            ServiceUrl = "http://services.conjugator.example/";
            // An empty key makes ActivationManager.IsActivated report the copy as not activated
            // without calling the licence service.
            ActivationKey = "";
        }

        public StartupSettings StartUp { get; set; }
        public bool WarnNonExisting { get; set; }
        public bool CheckForUpdates { get; set; }
        /// <summary>
        /// Base address of the update, translation and licence services.
        /// </summary>
        public string ServiceUrl { get; set; }
        public string ActivationKey { get; set; }
    }

    public class StartupSettings
    {
        public StartupSettings()
        {
            VerblistSplitterLocation = 216;
            TranslationSplitterLocation = 120;
            FormSize = new Size(988, 600);
            FormLocation = new Point(40, 40);
            FormWindowState = FormWindowState.Normal;
            // The first language of the shipped database.
            ComObject = "Wordix.Language";
            PathInfo = "wordix";
            Index = 1;
            GridIndex = 0;
            // The empty default means no filter, the same as the "All languages" entry of
            // LanguageFilterItems, whose Filter is also empty.
            LanguageFilter = "";
        }

        public int VerblistSplitterLocation { get; set; }
        public int TranslationSplitterLocation { get; set; }
        public Size FormSize { get; set; }
        public Point FormLocation { get; set; }
        public FormWindowState FormWindowState { get; set; }
        public string ComObject { get; set; }
        public string PathInfo { get; set; }
        public int Index { get; set; }
        public int GridIndex { get; set; }
        /// <summary>
        /// A WHERE clause for the language list; empty lists every language.
        /// </summary>
        public string LanguageFilter { get; set; }
    }

    public class TranslationSettings
    {
        public TranslationSettings()
        {
            TranslateWhenTyping = false;
            // The default source language is the SIL code "eng", which Translation_settings shows
            // and lets the user change.
            TranslateFromLanguage = "eng";
        }

        public bool TranslateWhenTyping { get; set; }
        /// <summary>
        /// SIL code of the language typed terms are translated from.
        /// </summary>
        public string TranslateFromLanguage { get; set; }
    }
}
