using Cylazo.Resources;
using Microsoft.VisualBasic;
using WordixLib;

namespace Cylazo.Conjugator
{
    /// <summary>
    /// Holds the conjugator's current language object.
    /// </summary>
    public class Wordix
    {
        private static readonly Wordix _instance = new Wordix();
        public static Wordix Instance
        {
            get { return _instance; }
        }

        public IWordixLanguage Language { get; private set; }

        /// <summary>
        /// A null comObject releases the language. Otherwise the object is created from its ProgID,
        /// opened with pathInfo and index, given the stylesheet that the options write, and
        /// recorded in the start-up options.
        /// </summary>
        public void SetLanguage(string comObject, string pathInfo, int index)
        {
            if (comObject == null)
            {
                Language = null;
                return;
            }
            var language = (IWordixLanguage)Interaction.CreateObject(comObject);
            language.Open(pathInfo, index);
            language.StyleSheet = Options.Instance.CssFile;
            Language = language;

            // Every language change passes here, so the next start opens the one set last.
            StartupSettings startUp = Options.Instance.Settings.General.StartUp;
            startUp.ComObject = comObject;
            startUp.PathInfo = pathInfo;
            startUp.Index = index;
        }
    }
}
