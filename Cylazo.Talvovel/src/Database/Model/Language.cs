using System.Drawing;

namespace Cylazo.Database.Model
{
    /// <summary>
    /// A row of the language table: the conjugator object that serves the language and how to
    /// open it.
    /// </summary>
    public class Language
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string SilCode { get; set; }
        public string ComobjectName { get; set; }
        public string ComString { get; set; }
        public int ComIndex { get; set; }
        public int WordCount { get; set; }
        public bool Favorite { get; set; }
        public Image FlagImage { get; set; }
    }
}
