/*
 * Switches the application's UI strings by replacing the language resource dictionary in the
 * application's merged dictionaries and then raising LanguageChanged for subscribers. LoadLanguage
 * reapplies the saved choice and defaults to "el". ApplyLanguage stores the choice before loading
 * the file. Get reads the strings of whichever dictionary is active.
 */
using System;
using System.Windows;

namespace SpoolStack.Services
{
    public static class LanguageManager
    {
        public static event Action? LanguageChanged;
        /// <summary>
        /// Changes only after a new dictionary has been merged, so it can differ from the saved
        /// setting when loading fails.
        /// </summary>
        public static string Current { get; private set; } = "el";

        public static void LoadLanguage()
        {
            ApplyLanguage(AppSettings.Get(AppSettings.LanguageKey, "el"));
        }

        public static string Get(string key, string? fallback = null)
        {
            // Application.Current.TryFindResource looks up Application resources.
            if (Application.Current is not null &&
                Application.Current.TryFindResource(key) is string val)
                return val;
            // Returns the given fallback, or else the key itself, so a missing entry shows the key
            // instead of null.
            return fallback ?? key;
        }

        public static void ApplyLanguage(string lang)
        {
            try
            {
                // Saved before any loading, so a language whose file cannot be loaded still
                // becomes the stored choice.
                AppSettings.Set(AppSettings.LanguageKey, lang);

                var dicts = Application.Current.Resources.MergedDictionaries;

                // Load new dictionary first — try multiple URI forms
                ResourceDictionary? newDict = null;
                foreach (var uri in new[]
                {
                    $"pack://application:,,,/SpoolStack;component/Resources/Langs/{lang}.xaml",
                    $"pack://application:,,,/Resources/Langs/{lang}.xaml",
                    $"/Resources/Langs/{lang}.xaml"
                })
                {
                    try
                    {
                        // Setting Source loads the file at once, so a URI form that fails throws
                        // here and the loop goes on to the next form.
                        var d = new ResourceDictionary { Source = new Uri(uri, UriKind.RelativeOrAbsolute) };
                        if (d != null) { newDict = d; break; }
                    }
                    catch { }
                }

                if (newDict == null) return; // could not load — keep current language

                // Remove existing Greek and English lang dictionaries
                for (int i = dicts.Count - 1; i >= 0; i--)
                {
                    // Walks backwards so RemoveAt does not shift the indexes still to be visited;
                    // only entries whose lower-cased source names el.xaml or en.xaml are removed,
                    // and other dictionaries are kept.
                    var src = dicts[i].Source;
                    if (src != null)
                    {
                        var uri = src.ToString().ToLower();
                        if (uri.Contains("/langs/el.xaml") || uri.Contains("/langs/en.xaml"))
                            dicts.RemoveAt(i);
                    }
                }

                // Add new translation
                dicts.Add(newDict);

                // Notify listeners of the change
                Current = lang;
                
                LanguageChanged?.Invoke();
            }
            catch (Exception ex)
            {
                // Failures, including a missing Application.Current, are shown in a message box
                // instead of reaching the caller.
                MessageBox.Show($"Error switching language: {ex.Message}");
            }
        }
    }
}
