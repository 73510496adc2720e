using System.Windows;
using System.Windows.Controls;
using SpoolStack.Models;
using SpoolStack.ViewModels;

namespace SpoolStack.Views.Pages
{
    public partial class InventoryPage : Page
    {
        private readonly MainViewModel _viewModel;
        private readonly bool _isArchive;

        public InventoryPage(MainViewModel viewModel, bool isArchive)
        {
            InitializeComponent();
            _viewModel = viewModel;
            _isArchive = isArchive;
            DataContext = viewModel;
            // The view model replaces its collections rather than editing them, so the list is
            // pointed at the new one after each search or load. Only LoadData raises
            // RecentFilaments, so Refresh reapplies the filters there without looping.
            viewModel.PropertyChanged += (_, e) =>
            {
                if (e.PropertyName == nameof(MainViewModel.FilteredFilaments))
                    FilamentList.ItemsSource = _isArchive ? _viewModel.ArchivedFilaments : _viewModel.ActiveFilaments;
                else if (e.PropertyName == nameof(MainViewModel.RecentFilaments))
                    Refresh();
            };

            // Títulos según la vista
            TxtTitle.SetResourceReference(TextBlock.TextProperty, isArchive ? "Arc_Title" : "Inv_Title");
            TxtSubtitle.SetResourceReference(TextBlock.TextProperty, isArchive ? "Arc_Subtitle" : "Inv_Subtitle");
            
            // Called after InitializeComponent so FilamentList exists when the list is first
            // filled.
            Refresh();
        }

        public void Refresh()
        {
            if (FilamentList == null) return;
            
            if (_viewModel.SearchCommand.CanExecute(null))
                _viewModel.SearchCommand.Execute(null);
                
            // Reassigned after the search so the list shows the collection for this page's mode,
            // archived or active.
            FilamentList.ItemsSource = _isArchive ? _viewModel.ArchivedFilaments : _viewModel.ActiveFilaments;
        }
    }
}
