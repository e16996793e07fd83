// Stand-in for the Wordix COM conjugation engine's interop library: the interfaces of its
// language object, as the program calls them.
using System.Collections.Generic;

namespace WordixLib
{
    public interface IWordixLanguage
    {
        void Open(string pathInfo, int index);
        string StyleSheet { get; set; }
        string Name { get; }
        string SilCode { get; }
        string LanguageInfoFile { get; }
        int VerbCount { get; }
        IVerbListItem GetVerb(int index);
        bool SupportsPdf { get; }
        IActiveWord ActiveWord { get; }
        void WriteVerbInfo();
        string VerbInfoFile { get; }
        IMorphology Morphology { get; }
    }

    public interface IVerbListItem
    {
        string Name { get; }
        /// <summary>The verb in the language's own spelling.</summary>
        string NameW { get; }
    }

    public interface IActiveWord
    {
        /// <summary>Set to what was typed; reads back the normalised or recognised verb.</summary>
        string Name { get; set; }
        /// <summary>Above 0 when an ending class fits, else 0.</summary>
        int TypeId { get; }
        bool VerbExists { get; }
        string VerbPdf { get; }
        string VerbPdfBook { get; }
    }

    public interface IMorphology
    {
        string InflectedWord { get; set; }
        /// <summary>Listed verbs one of whose forms is InflectedWord.</summary>
        IList<string> Guesses { get; }
    }
}
