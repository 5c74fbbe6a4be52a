// Stand-in for the SAP system's database: the tables the function modules read, loaded from a
// plain-text seed file and kept in memory while the stand-in runs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Vallalor.Babel.SapWas.StandIn
{
    /// <summary>
    /// The tables of the seed file. A table starts with a line "[NAME]", followed by a line of
    /// field names and one line per row (a table may start again in another section, with its own
    /// line of field names), the values separated by "|". Empty lines and lines
    /// starting with "#" are skipped. A row maps field names to values; fields a structure lacks
    /// are the stand-in's own keys (e.g. the company code of a product group).
    /// </summary>
    public class SeedData
    {
        private readonly Dictionary<string, List<Dictionary<string, string>>> tables =
            new Dictionary<string, List<Dictionary<string, string>>>(StringComparer.OrdinalIgnoreCase);

        #region PUBLIC METHODS
        /// <summary>
        /// Reads the seed file.
        /// </summary>
        public static SeedData Load(string fileName)
        {
            SeedData seed = new SeedData();
            List<Dictionary<string, string>> table = null;
            string[] header = null;
            foreach (string line in File.ReadAllLines(fileName, Encoding.UTF8))
            {
                string text = line.Trim();
                if (text.Equals(string.Empty) || text.StartsWith("#"))
                    continue;
                if (text.StartsWith("[") && text.EndsWith("]"))
                {
                    // a table named again in a later section adds its rows to the first
                    string name = text.Substring(1, text.Length - 2);
                    if (!seed.tables.TryGetValue(name, out table))
                    {
                        table = new List<Dictionary<string, string>>();
                        seed.tables[name] = table;
                    }
                    header = null;
                }
                else if (table == null)
                    throw new FormatException("seed row outside a table: " + text);
                else if (header == null)
                    header = Split(text);
                else
                {
                    string[] values = Split(text);
                    Dictionary<string, string> row = new Dictionary<string, string>();
                    for (int i = 0; i < header.Length; i++)
                        row[header[i]] = i < values.Length ? values[i] : string.Empty;
                    table.Add(row);
                }
            }
            return seed;
        }

        /// <summary>
        /// The rows of a table; a table the file lacks is created empty, so that rows added to it stay.
        /// </summary>
        public List<Dictionary<string, string>> Rows(string table)
        {
            List<Dictionary<string, string>> rows;
            if (!tables.TryGetValue(table, out rows))
            {
                rows = new List<Dictionary<string, string>>();
                tables[table] = rows;
            }
            return rows;
        }

        /// <summary>
        /// The value of a field of a row; empty if the row lacks it.
        /// </summary>
        public static string Value(Dictionary<string, string> row, string field)
        {
            string value;
            return row.TryGetValue(field, out value) ? value : string.Empty;
        }

        /// <summary>
        /// The decimal value of a field of a row ("15,5" or "15.5"); zero if the row lacks it.
        /// </summary>
        public static decimal Decimal(Dictionary<string, string> row, string field)
        {
            string value = Value(row, field).Replace(',', '.');
            return value.Equals(string.Empty) ? 0 : decimal.Parse(value, NumberStyles.Number, CultureInfo.InvariantCulture);
        }
        #endregion

        #region PRIVATE METHODS
        private static string[] Split(string text)
        {
            string[] values = text.Split('|');
            for (int i = 0; i < values.Length; i++)
                values[i] = values[i].Trim();
            return values;
        }
        #endregion
    }
}
