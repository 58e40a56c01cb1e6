using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Language
{
    /// <summary>
    /// Reads the texts of one language from Language\&lt;language&gt;.ini beside the program (UTF-8).
    /// Section and key names match without case and without surrounding spaces.
    /// </summary>
    public class Ini
    {
        private Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public Ini(string language)
        {
            string section = "";
            string file = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language"), language + ".ini");
            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
            {
                string text = line.Trim();
                if (text.StartsWith("[") && text.EndsWith("]"))
                {
                    section = text.Substring(1, text.Length - 2).Trim();
                }
                else if (text.Contains("=") && !text.StartsWith(";"))
                {
                    values[section + "\n" + text.Substring(0, text.IndexOf('=')).Trim()] = text.Substring(text.IndexOf('=') + 1).Trim();
                }
            }
        }

        /// <summary>
        /// Returns the value of key in section, or an empty string when either is missing.
        /// </summary>
        public string ReadValue(string section, string key)
        {
            string value;
            return values.TryGetValue(section.Trim() + "\n" + key.Trim(), out value) ? value : "";
        }
    }
}
