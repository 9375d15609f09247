using System;
using System.IO;
using System.Xml;
using SCRUM.Core.Configuration;

namespace SCRUM.Core.DataProviders
{
    /// <summary>
    /// A static class which loads an XML file containing all commands for the given provider.
    /// </summary>
    public static class CommandResources
    {
        /// <summary>
        /// Loaded once per AppDomain by the static constructor. If loading throws, every later use
        /// of this class throws TypeInitializationException.
        /// </summary>
        private static XmlDocument doc;

        static CommandResources()
        {
            doc = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities.
            doc.XmlResolver = null;
            // The base directory and configured folder are joined as plain strings, then the
            // provider Name plus ".xml" is appended. For example, folder "Xml" and name
            // "SqlProvider" give base + "Xml\SqlProvider.xml".
            doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory + ConfigManager.CurrentConfig.DBProviderXml, string.Format("{0}.xml", ProviderFactory.Provider.Name)));
        }

        /// <summary>
        /// Retrieves a single command and all its attributes.
        /// </summary>
        /// <param name="location">A string that points to the location of the command within the document. Example: \'queries/GetTeamsOrdered\'</param>
        /// <returns>A string containing the SQL command</returns>
        public static string GetCommand(string location)
        {
            // An unknown location makes SelectSingleNode return null, and InnerText then throws
            // NullReferenceException.
            XmlNode node = doc.SelectSingleNode("/commands/" + location);
            return node.InnerText;
        }

        /// <summary>
        /// Retrieves a single command and all its attributes.
        /// Returns a ORDER BY command.
        /// </summary>
        /// <param name="queryID">The location.</param>
        /// <param name="sortColumn">The sort column.</param>
        /// <returns>A string containing the SQL command</returns>
        public static string GetCommand(string queryID, string sortColumn)
        {
            // sortColumn is pasted into the SQL text rather than sent as a parameter. That is why
            // its characters are checked first.
            if (!string.IsNullOrEmpty(sortColumn) && !IsSafeSortExpression(sortColumn))
            {
                throw new ArgumentException("Invalid sort column.", "sortColumn");
            }

            return string.Format("{0} ORDER BY {1}", GetCommand(queryID), sortColumn);
        }

        /// <summary>
        /// Checks that a sort expression only holds column names, separators and sort directions.
        /// </summary>
        /// <param name="sortColumn">The sort expression.</param>
        /// <returns>True if the expression is safe to append to a command.</returns>
        private static bool IsSafeSortExpression(string sortColumn)
        {
            foreach (char c in sortColumn)
            {
                // Letters, digits, underscore, dot, space, comma and square brackets are accepted,
                // e.g. "t.Name DESC, [ID]". Quotes, semicolons, hyphens or parentheses reject the
                // whole expression.
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.' && c != ' ' && c != ',' && c != '[' && c != ']')
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Retrieves a single command and all its attributes.
        /// Returns a paged command.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <param name="pageCount">The page count.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <returns>A string containing the SQL command</returns>
        public static string GetCommand(string location, int pageCount, int pageSize)
        {
            XmlNode node = doc.SelectSingleNode("/commands/" + location);

            string query = node.InnerText;

            // A pageCount of -1 turns paging off and returns the command unchanged.
            if (pageCount != -1)
            {
                // Pages are 1-based and the row range is inclusive: page 3 with size 10 gives rows
                // 21 to 30. The wrapped command must output a RowNum column.
                int beginRow = (pageCount - 1) * pageSize + 1;
                int endRow = pageCount * pageSize;
                
                query = string.Format(@"
                    WITH SelectedValues AS ({0})
                    SELECT * FROM SelectedValues
                    WHERE RowNum BETWEEN {1} AND {2}", query, beginRow, endRow);
            }

            return query;
        }
    }
}
