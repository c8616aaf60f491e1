using System;
using System.Collections.Generic;
using UnityEngine;

namespace MelsaVo
{
    /// <summary>
    /// The texts of Game's language, from the Localization text asset: a tab-separated table whose
    /// first row names the languages, a key and its texts on each row after it.
    /// </summary>
    public static class Localizator
    {
        private static Dictionary<string, string> texts = new Dictionary<string, string>();

        public static void Initialize()
        {
            texts.Clear();

            string[] rows = Resources.Load<TextAsset>("Localization").text.Split('\n');
            int column = Array.IndexOf(rows[0].TrimEnd('\r').Split('\t'), Game.Instance.Language);

            for (int i = 1; i < rows.Length && column > 0; i++)
            {
                string[] cells = rows[i].TrimEnd('\r').Split('\t');

                if (column < cells.Length)
                {
                    texts[cells[0]] = cells[column];
                }
            }
        }

        /// <summary>
        /// The key itself where the language has no text for it.
        /// </summary>
        public static string GetText(string key)
        {
            return texts.TryGetValue(key, out string text) ? text : key;
        }
    }
}
