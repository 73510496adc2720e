/*
 * Backs the main window. MainViewModel reads every filament from DatabaseService and splits them
 * into active, archived, filtered and three-most-recent lists. It also totals prices for all time,
 * the current month and the current year. Changing any of the three search properties reruns
 * Search, which rebuilds the active, archived and filtered lists from a fresh database read. The
 * recent list and totals keep their values from the last LoadData. Commands and the add and clear
 * methods change the database and then reload. MaterialFilterOption wraps each material filter
 * token with a caption that is refreshed when the language changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using SpoolStack.Models;
using SpoolStack.Services;

namespace SpoolStack.ViewModels
{
    // ListBox item wrapper: its ToString() is what a ListBox with no ItemTemplate renders,
    // and Display holds the localized caption of the material filter.
    public partial class MaterialFilterOption : ObservableObject
    {
        public string Value { get; }
        [ObservableProperty] private string _display = string.Empty;

        public MaterialFilterOption(string value)
        {
            Value = value;
            RefreshDisplay();
        }

        public override string ToString() => Display;

        /// <summary>
        /// The empty token is the no-filter entry and "Specialty" gets a localized caption. Every
        /// other token is a material name shown as is.
        /// </summary>
        public void RefreshDisplay() => Display = Value == "" ? LanguageManager.Get("Filter_AllMaterials", "All Materials")
            : Value == "Specialty" ? LanguageManager.Get("Filter_Specialty", "Specialty")
            : Value;
    }

    public partial class MainViewModel : ObservableObject
    {
        private readonly DatabaseService _db;

        /// <summary>
        /// The empty first token means no material filter, because Search skips a blank
        /// SearchMaterial.
        /// </summary>
        private static readonly string[] _materialTokens =
            { "", "PLA", "PETG", "ABS", "ASA", "TPU", "PC", "PA", "Support", "PVB", "Specialty" };

        public List<MaterialFilterOption> FilterMaterials { get; }

        [ObservableProperty] private ObservableCollection<Filament> _activeFilaments = new();
        [ObservableProperty] private ObservableCollection<Filament> _archivedFilaments = new();
        [ObservableProperty] private ObservableCollection<Filament> _filteredFilaments = new();
        [ObservableProperty] private ObservableCollection<Filament> _recentFilaments = new();

        [ObservableProperty] private double _totalSpending;
        [ObservableProperty] private double _monthlySpending;
        [ObservableProperty] private double _yearlySpending;
        [ObservableProperty] private bool _hasNoFilaments = true;

        [ObservableProperty] private string _searchText = string.Empty;
        [ObservableProperty] private DateTime? _searchDate;
        [ObservableProperty] private string _searchMaterial = string.Empty;

        public MainViewModel()
        {
            _db = new DatabaseService();
            FilterMaterials = _materialTokens.Select(t => new MaterialFilterOption(t)).ToList();
            // Captions are updated on the existing option objects rather than by replacing the
            // list.
            LanguageManager.LanguageChanged += () => { foreach (MaterialFilterOption o in FilterMaterials) o.RefreshDisplay(); };
            LoadData();
        }

        public void LoadData()
        {
            List<Filament> all = _db.GetAllFilaments();
            // New collections are assigned instead of edited, so the generated setters raise
            // change notifications and bindings receive the whole new list.
            ActiveFilaments = new ObservableCollection<Filament>(all.Where(f => !f.IsFinished));
            ArchivedFilaments = new ObservableCollection<Filament>(all.Where(f => f.IsFinished));
            // LoadData resets FilteredFilaments to active filaments only, while Search fills it
            // with every match, finished or not.
            FilteredFilaments = new ObservableCollection<Filament>(all.Where(f => !f.IsFinished));
            // The three latest by DateAdded are taken from active and archived filaments together.
            // With fewer than three filaments the list is shorter.
            RecentFilaments = new ObservableCollection<Filament>(all.OrderByDescending(f => f.DateAdded).Take(3));
            HasNoFilaments = !all.Any();
            CalculateAnalytics(all);
        }

        private void CalculateAnalytics(List<Filament> all)
        {
            TotalSpending = all.Sum(f => f.Price);
            DateTime now = DateTime.Now;
            // Month and year must both match, so a filament added in the same month of an earlier
            // year is left out.
            MonthlySpending = all.Where(f => f.DateAdded.Month == now.Month && f.DateAdded.Year == now.Year).Sum(f => f.Price);
            YearlySpending = all.Where(f => f.DateAdded.Year == now.Year).Sum(f => f.Price);
        }

        /// <summary>
        /// Each change to the text, such as every keystroke if bound that way, triggers a full
        /// database read through Search.
        /// </summary>
        partial void OnSearchTextChanged(string value) => Search();

        partial void OnSearchDateChanged(DateTime? value) => Search();

        partial void OnSearchMaterialChanged(string value) => Search();

        [RelayCommand]
        private void MarkAsFinished(Filament? filament)
        {
            if (filament == null) return;
            // Passing true marks the filament finished. The reload then moves it from the active
            // list to the archived one.
            _db.UpdateStatus(filament.Id, true);
            LoadData();
        }

        [RelayCommand]
        private void DeleteFilament(Filament? filament)
        {
            if (filament == null) return;
            _db.DeleteFilament(filament.Id);
            LoadData();
        }

        [RelayCommand]
        private void Search()
        {
            // The filters combine with AND and each blank one is skipped. With all three empty,
            // every filament is listed.
            IEnumerable<Filament> result = _db.GetAllFilaments();

            if (!string.IsNullOrWhiteSpace(SearchText))
                result = result.Where(f => (f.Name ?? "").Contains(SearchText, StringComparison.OrdinalIgnoreCase) ||
                                           (f.Brand ?? "").Contains(SearchText, StringComparison.OrdinalIgnoreCase) ||
                                           (f.Material ?? "").Contains(SearchText, StringComparison.OrdinalIgnoreCase));

            if (SearchDate.HasValue)
                result = result.Where(f => f.DateAdded.Date == SearchDate.Value.Date);

            if (!string.IsNullOrWhiteSpace(SearchMaterial))
                result = result.Where(f => (f.Material ?? "").Contains(SearchMaterial, StringComparison.OrdinalIgnoreCase));

            var list = result.ToList();
            ActiveFilaments = new ObservableCollection<Filament>(list.Where(f => !f.IsFinished));
            ArchivedFilaments = new ObservableCollection<Filament>(list.Where(f => f.IsFinished));
            FilteredFilaments = new ObservableCollection<Filament>(list);
        }

        public void AddNewFilament(Filament f)
        {
            _db.AddFilament(f);
            LoadData();
        }

        public void ClearAllData()
        {
            _db.DeleteAllFilaments();
            // Each reset that actually changes a value runs Search once, before LoadData rebuilds
            // every list and total.
            SearchText = string.Empty;
            SearchDate = null;
            SearchMaterial = string.Empty;
            LoadData();
        }
    }
}
