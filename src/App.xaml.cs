using System.Windows;
using SpoolStack.Services;

namespace SpoolStack
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // The saved language (Greek by default) is merged before any window asks for its labels.
            LanguageManager.LoadLanguage();
            new MainWindow().Show();
        }
    }
}
