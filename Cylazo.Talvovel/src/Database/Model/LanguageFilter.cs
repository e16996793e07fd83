namespace Cylazo.Database.Model
{
    public class LanguageFilter
    {
        /// <summary>
        /// SQL condition from the filter items, used as given; empty means none.
        /// </summary>
        public string WhereClause { get; set; }
        public string Silcode { get; set; }
    }
}
