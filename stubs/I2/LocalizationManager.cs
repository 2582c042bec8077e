// Stand-in for the I2 Localization plug-in: terms are read from the table
// Resources/Localization.csv (Key,English); a value in quotes may hold commas.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        private static Dictionary<string, string> terms;

        /// <summary>The English text of a term, or null when the table lacks it.</summary>
        public static string GetTermTranslation(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0)
        {
            if (terms == null)
            {
                terms = File.ReadAllLines(Path.Combine(UnityEngine.Resources.Folder, "Localization.csv")).Skip(1)
                    .Select(line => line.Split(',', 2))
                    .ToDictionary(p => p[0], p => p[1].StartsWith("\"") ? p[1].Substring(1, p[1].Length - 2).Replace("\"\"", "\"") : p[1]);
            }
            return terms.TryGetValue(Term, out var text) ? text : null;
        }
    }
}
