// Part of the stand-in for SimpleLocalization (Assets.SimpleLocalization): reads the localization CSV files.
using System.Collections.Generic;
using System.Text;

namespace Assets.SimpleLocalization
{
    /// <summary>Splits CSV text into rows of fields (quoted fields, doubled quotes); blank lines are skipped.</summary>
    internal static class CsvReader
    {
        public static List<List<string>> Parse(string text)
        {
            List<List<string>> rows = new List<List<string>>();
            List<string> row = new List<string>();
            StringBuilder field = new StringBuilder();
            bool inQuotes = false;
            bool rowHasContent = false;

            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (inQuotes)
                {
                    if (c != '"')
                        field.Append(c);
                    else if (i + 1 < text.Length && text[i + 1] == '"')
                        field.Append(text[++i]);
                    else
                        inQuotes = false;
                    continue;
                }

                switch (c)
                {
                    case '"':
                        inQuotes = true;
                        rowHasContent = true;
                        break;
                    case ',':
                        row.Add(field.ToString());
                        field.Clear();
                        rowHasContent = true;
                        break;
                    case '\r':
                        break;
                    case '\n':
                        EndRow(rows, ref row, field, ref rowHasContent);
                        break;
                    default:
                        field.Append(c);
                        rowHasContent = true;
                        break;
                }
            }
            EndRow(rows, ref row, field, ref rowHasContent);

            return rows;
        }

        static void EndRow(List<List<string>> rows, ref List<string> row, StringBuilder field, ref bool rowHasContent)
        {
            if (rowHasContent)
            {
                row.Add(field.ToString());
                rows.Add(row);
            }

            row = new List<string>();
            field.Clear();
            rowHasContent = false;
        }
    }
}
