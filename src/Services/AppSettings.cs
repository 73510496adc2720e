/*
 * Keeps string settings in a process-wide dictionary whose keys ignore case. The dictionary is
 * filled from config.txt in the application base directory on the first Get or Set. Every Set
 * rewrites the whole file. Read and write failures are swallowed, so callers get their fallback
 * value or lose the change.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SpoolStack.Services
{
    // Tiny persistent key/value store next to the .exe, config.txt.
    // Settings are plain "key=value" lines; a legacy line without "=" is read
    // as the language setting.
    public static class AppSettings
    {
        public const string LanguageKey = "lang";
        public const string CurrencyKey = "currency";

        /// <summary>
        /// Because keys ignore case, "Lang" and "lang" in the file become one entry, and the later
        /// line wins.
        /// </summary>
        private static readonly Dictionary<string, string> _values = new(StringComparer.OrdinalIgnoreCase);
        private static bool _loaded;

        private static string ConfigPath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.txt");

        public static string Get(string key, string fallback)
        {
            EnsureLoaded();
            // A key stored with an empty or whitespace value counts as absent, so a "lang=" line
            // makes Get("lang", "en") return "en".
            return _values.TryGetValue(key, out string? value) && !string.IsNullOrWhiteSpace(value) ? value : fallback;
        }

        public static void Set(string key, string value)
        {
            EnsureLoaded();
            _values[key] = value;
            Save();
        }

        private static void EnsureLoaded()
        {
            if (_loaded)
                return;
            // The flag is set before reading, so a failing read is not retried on later calls. The
            // dictionary then stays empty or partly filled.
            _loaded = true;
            try
            {
                if (!File.Exists(ConfigPath))
                    return;
                foreach (string line in File.ReadAllLines(ConfigPath))
                {
                    string trimmed = line.Trim();
                    if (trimmed.Length == 0 || trimmed.StartsWith("#", StringComparison.Ordinal))
                        continue;
                    int separator = trimmed.IndexOf('=');
                    // The key must be non-empty. "=x" has its separator at 0 and falls to the
                    // legacy branch. Only the first bare line becomes the language, and a later
                    // "lang=..." line still overwrites it.
                    if (separator > 0)
                        _values[trimmed[..separator].Trim()] = trimmed[(separator + 1)..].Trim();
                    else if (!_values.ContainsKey(LanguageKey))
                        _values[LanguageKey] = trimmed;
                }
            }
            catch { /* a corrupt config must never block startup */ }
        }

        private static void Save()
        {
            try
            {
                var lines = new List<string>();
                foreach (KeyValuePair<string, string> pair in _values)
                    lines.Add(pair.Key + "=" + pair.Value);
                // Comment lines and blank lines from the old file are not kept. A bare legacy line
                // is written back as "lang=value".
                File.WriteAllLines(ConfigPath, lines);
            }
            catch { /* a failed write must not block the app */ }
        }
    }
}
