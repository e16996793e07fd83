/*
 * Reads and updates rows of the Language table, opening a fresh connection from
 * DbConnectionManager for each call, so the default database must be set before either method
 * runs. GetList builds one SELECT from the optional filter parts and maps each row to a Language,
 * decoding the flag blob into a bitmap. SetFavorite writes one language's favourite flag back by
 * Id.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Cylazo.Database.Model;
using Mono.Data.Sqlite;

namespace Cylazo.Database.Repository
{
    public class LanguageRepository
    {
        /// <summary>
        /// Languages ordered by name; a null filter gives all of them.
        /// </summary>
        public List<Language> GetList(LanguageFilter filter)
        {
            // Filter parts are collected and joined with AND, so with both set the query ends
            // "WHERE (clause) AND SilCode = @silcode ORDER BY Name".
            var conditions = new List<string>();
            using (var connection = DbConnectionManager.Instance.OpenConnection())
            using (var command = connection.CreateCommand())
            {
                if (filter != null && !string.IsNullOrEmpty(filter.WhereClause))
                {
                    // The parentheses keep an OR inside the clause from binding to the SilCode
                    // condition; e.g. A OR B becomes (A OR B) AND SilCode = @silcode.
                    conditions.Add("(" + filter.WhereClause + ")");
                }
                // Unlike WhereClause, an empty Silcode still filters, matching only rows whose
                // code is empty.
                if (filter != null && filter.Silcode != null)
                {
                    conditions.Add("SilCode = @silcode");
                    command.Parameters.AddWithValue("@silcode", filter.Silcode);
                }
                command.CommandText = "SELECT Id, Name, SilCode, ComobjectName, ComString, ComIndex, WordCount, Favorite, Flag FROM Language" +
                                      (conditions.Count > 0 ? " WHERE " + string.Join(" AND ", conditions) : "") +
                                      " ORDER BY Name";
                var languages = new List<Language>();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Columns are read by position, so this order must match the SELECT list.
                        // Only ComString and Flag are checked for NULL. Favorite is stored as an
                        // integer, and any non-zero value reads as true.
                        languages.Add(new Language
                        {
                            Id = reader.GetInt32(0),
                            Name = reader.GetString(1),
                            SilCode = reader.GetString(2),
                            ComobjectName = reader.GetString(3),
                            ComString = reader.IsDBNull(4) ? null : reader.GetString(4),
                            ComIndex = reader.GetInt32(5),
                            WordCount = reader.GetInt32(6),
                            Favorite = reader.GetInt32(7) != 0,
                            FlagImage = reader.IsDBNull(8) ? null : new Bitmap(new MemoryStream((byte[])reader[8]))
                        });
                    }
                }
                return languages;
            }
        }

        public void SetFavorite(Language language)
        {
            using (var connection = DbConnectionManager.Instance.OpenConnection())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "UPDATE Language SET Favorite = @favorite WHERE Id = @id";
                // The boolean is written as 1 or 0, which GetList reads back as true or false.
                command.Parameters.AddWithValue("@favorite", language.Favorite ? 1 : 0);
                command.Parameters.AddWithValue("@id", language.Id);
                // An Id that matches no row updates nothing and raises no error.
                command.ExecuteNonQuery();
            }
        }
    }
}
