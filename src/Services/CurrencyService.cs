/*
 * Holds the app-wide currency choice as a singleton. It takes its starting code from AppSettings
 * and turns any code other than USD into EUR. Changes are saved and announced through
 * INotifyPropertyChanged. CurrencyFormatConverter is a WPF multi-binding converter: it turns the
 * first bound value into a double, formats it through that singleton, and puts the optional string
 * parameter in front.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;

namespace SpoolStack.Services
{
    // Application-wide money format. Like the language, the selected currency is a
    // small local setting; amounts are shown with the selected symbol and number style.
    public sealed class CurrencySettings : INotifyPropertyChanged
    {
        public const string Euro = "EUR";
        public const string Dollar = "USD";

        public static CurrencySettings Instance { get; } = new();

        private string _code;

        private CurrencySettings()
        {
            // This runs once, on the first access to Instance, and reads the saved code at that
            // moment.
            _code = Normalize(AppSettings.Get(AppSettings.CurrencyKey, Euro));
        }

        public string Code => _code;
        public string Symbol => _code == Dollar ? "$" : "€";
        public bool IsEuro => _code == Euro;
        public bool IsDollar => _code == Dollar;

        public void Apply(string? code)
        {
            string normalized = Normalize(code);
            // Applying the current code again writes nothing and raises no events.
            if (normalized == _code)
                return;
            _code = normalized;
            AppSettings.Set(AppSettings.CurrencyKey, _code);
            // The four properties all derive from _code, so each is raised for its bindings.
            Raise(nameof(Code));
            Raise(nameof(Symbol));
            Raise(nameof(IsEuro));
            Raise(nameof(IsDollar));
        }

        public string Format(double amount, IFormatProvider? provider = null)
        {
            string value = amount.ToString("N2", provider ?? CultureInfo.CurrentCulture);
            // The dollar symbol goes in front with no space, and the euro symbol goes after a
            // space. Under en-US number formatting, 1234.5 gives "$1,234.50" or "1,234.50 €".
            return IsDollar ? Symbol + value : value + " " + Symbol;
        }

        /// <summary>
        /// Only "usd" in any case, after trimming, selects dollars. Null, empty and any other code
        /// such as "GBP" become EUR.
        /// </summary>
        private static string Normalize(string? code)
            => string.Equals(code?.Trim(), Dollar, StringComparison.OrdinalIgnoreCase) ? Dollar : Euro;

        public event PropertyChangedEventHandler? PropertyChanged;
        private void Raise(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }

    public sealed class CurrencyFormatConverter : IMultiValueConverter
    {
        public object Convert(object?[] values, Type targetType, object? parameter, CultureInfo culture)
        {
            double amount = 0;
            // A null or non-IConvertible first value shows as 0. So does one that fails to
            // convert, such as the string "abc".
            if (values != null && values.Length > 0 && values[0] is IConvertible convertible)
            {
                try { amount = convertible.ToDouble(CultureInfo.InvariantCulture); }
                catch { amount = 0; }
            }
            // The binding culture sets digit grouping and decimals, while the symbol and where it
            // goes come from the singleton.
            return (parameter as string ?? string.Empty) + CurrencySettings.Instance.Format(amount, culture);
        }

        public object[] ConvertBack(object? value, Type[] targetTypes, object? parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
