using System.Collections.Generic;
using System.IO;
using System.Text;

namespace VelsaLin
{
    /// <summary>
    /// UI texts by id: English comes from the caller, Russian from the embedded translations.ru.txt.
    /// </summary>
    public static class translations
    {
        /// <summary>
        /// 0 English, 1 Russian.
        /// </summary>
        public static int curLangIndex = 0;
        private static Dictionary<int, string> russianTexts = null;

        public static string getTextById(int id, string english)
        {
            if (curLangIndex != 1)
            {
                return english;
            }
            if (russianTexts == null)
            {
                russianTexts = loadRussianTexts();
            }
            string text;
            return russianTexts.TryGetValue(id, out text) ? text : english;
        }

        // One line per id: "id<TAB>text", with a literal \n standing for a line break.
        private static Dictionary<int, string> loadRussianTexts()
        {
            Dictionary<int, string> texts = new Dictionary<int, string>();
            Stream stream = typeof(translations).Assembly.GetManifestResourceStream("VelsaLin.translations.ru.txt");
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    int tab = line.IndexOf('\t');
                    texts[int.Parse(line.Substring(0, tab))] = line.Substring(tab + 1).Replace("\\n", "\n");
                }
            }
            return texts;
        }
    }
}
