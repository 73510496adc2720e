/*
 * Tests the shared CurrencySettings singleton and the AppSettings key store, both of which persist
 * to config.txt beside the test assembly. The currency test resets to EUR at the start and in
 * finally, so later runs and other tests see the usual state.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using SpoolStack.Services;
using Xunit;

namespace SpoolStack.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void CurrencyFormatsAppliesAndSavesTheChosenCode()
        {
            CurrencySettings currency = CurrencySettings.Instance;
            var english = new CultureInfo("en-US");
            var raised = new List<string?>();
            // Applied before subscribing, so the reset is not counted among the events checked
            // below.
            currency.Apply("EUR");
            currency.PropertyChanged += (_, e) => raised.Add(e.PropertyName);
            try
            {
                Assert.Equal("1,234.50 €", currency.Format(1234.5, english));

                // A lower-case code is stored upper-cased.
                currency.Apply("usd");
                Assert.Equal("USD", currency.Code);
                Assert.Equal("$1,234.50", currency.Format(1234.5, english));
                Assert.Contains("currency=USD", File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "config.txt")));
                // One change raises these four notifications, in this order.
                Assert.Equal(new[] { "Code", "Symbol", "IsEuro", "IsDollar" }, raised);

                raised.Clear();
                // Applying the current code again raises nothing.
                currency.Apply("USD");
                Assert.Empty(raised);

                currency.Apply("GBP");
                // GBP leaves IsEuro true, as the assertion requires.
                Assert.True(currency.IsEuro);
            }
            finally
            {
                currency.Apply("EUR");
            }
        }

        [Fact]
        public void AppSettingsKeysIgnoreCaseAndABlankValueGivesTheFallback()
        {
            AppSettings.Set("TestKey", "kept");
            Assert.Equal("kept", AppSettings.Get("TESTKEY", "fallback"));

            // A value of only whitespace counts as blank, so Get returns the fallback.
            AppSettings.Set("testkey", " ");
            Assert.Equal("fallback", AppSettings.Get("TestKey", "fallback"));
        }
    }
}
