// Stand-in for SimpleLocalization's Assets.SimpleLocalization.LocalizationManager: translations read from CSV files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Assets.SimpleLocalization
{
    /// <summary>
    /// Translations from the CSV files under Resources/&lt;path&gt;/: a "Key" column, then one
    /// column per language. Localize throws for an unknown language or key.
    /// </summary>
    public static class LocalizationManager
    {
        /// <summary>Language name -> key -> text.</summary>
        static readonly Dictionary<string, Dictionary<string, string>> dictionary = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>The language Localize reads from. Any name may be set; Localize then throws if no file holds it.</summary>
        public static string Language { get; set; } = "English";

        /// <summary>Replaces the translations with those of every CSV file under Resources/&lt;path&gt;/.</summary>
        public static void Read(string path)
        {
            dictionary.Clear();

            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            foreach (string file in Directory.GetFiles(folder, "*.csv").OrderBy(name => name, StringComparer.Ordinal))
            {
                List<List<string>> rows = CsvReader.Parse(File.ReadAllText(file));
                if (rows.Count == 0)
                    continue;

                List<string> languages = rows[0].Select(name => name.Trim()).ToList();
                for (int column = 1; column < languages.Count; column++)
                {
                    if (!dictionary.ContainsKey(languages[column]))
                        dictionary[languages[column]] = new Dictionary<string, string>();
                }

                foreach (List<string> row in rows.Skip(1))
                {
                    string key = row[0].Trim();
                    if (key.Length == 0)
                        continue;

                    for (int column = 1; column < languages.Count; column++)
                        dictionary[languages[column]][key] = column < row.Count ? row[column] : string.Empty;
                }
            }
        }

        /// <summary>Picks the device's language when a file holds it, otherwise English.</summary>
        public static void AutoLanguage()
        {
            string systemLanguage = Application.systemLanguage.ToString();
            Language = dictionary.ContainsKey(systemLanguage) ? systemLanguage : "English";
        }

        /// <summary>The text of key in <see cref="Language"/>.</summary>
        public static string Localize(string localizationKey)
        {
            Dictionary<string, string> translations;
            if (!dictionary.TryGetValue(Language, out translations))
                throw new KeyNotFoundException("Language not found: " + Language);

            string text;
            if (!translations.TryGetValue(localizationKey, out text))
                throw new KeyNotFoundException("Translation not found: " + localizationKey);

            return text;
        }
    }
}
