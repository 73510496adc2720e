/*
 * Shows either a dashboard view or a frame that hosts one of two reusable inventory pages, and
 * lays modals over the window in a single overlay host. One MainViewModel is the window's
 * DataContext and is handed to both pages and to the add-spool modal, so they all work on the same
 * data. Each modal is shown through ShowOverlay and removed through CloseOverlay when the modal
 * reports it is done. Backdrop clicks and Escape only cancel a ConfirmModal; other overlay content
 * ignores them.
 */
using System.Windows;
using System.Windows.Input;
using SpoolStack.Services;
using SpoolStack.ViewModels;
using SpoolStack.Views.Modals;
using SpoolStack.Views.Pages;

namespace SpoolStack
{
    public partial class MainWindow : Window
    {
        private readonly MainViewModel _viewModel = new();
        /// <summary>
        /// Both pages are built once in the constructor and reused on every visit; they differ only
        /// in the bool passed with the shared view model.
        /// </summary>
        private readonly InventoryPage _inventoryPage;
        private readonly InventoryPage _archivePage;

        public MainWindow()
        {
            InitializeComponent();
            DataContext = _viewModel;
            _inventoryPage = new InventoryPage(_viewModel, false);
            _archivePage = new InventoryPage(_viewModel, true);
            (LanguageManager.Current == "en" ? RadioEnglish : RadioGreek).IsChecked = true;
        }

        private void NavDashboard_Click(object sender, RoutedEventArgs e)
        {
            PageFrame.Visibility = Visibility.Collapsed;
            DashboardView.Visibility = Visibility.Visible;
        }

        private void NavInventory_Click(object sender, RoutedEventArgs e) => ShowPage(_inventoryPage);

        private void NavArchive_Click(object sender, RoutedEventArgs e) => ShowPage(_archivePage);

        private void ShowPage(InventoryPage page)
        {
            // The page is refreshed before navigating, so a reused page picks up changes made
            // while it was hidden.
            page.Refresh();
            PageFrame.Navigate(page);
            DashboardView.Visibility = Visibility.Collapsed;
            PageFrame.Visibility = Visibility.Visible;
        }

        private void AddSpool_Click(object sender, RoutedEventArgs e)
        {
            var modal = new AddFilamentModal(_viewModel);
            // The overlay is cleared only when the modal raises Closed, so the modal decides when
            // it is finished.
            modal.Closed += (_, _) => CloseOverlay();
            ShowOverlay(modal);
        }

        private void Language_Click(object sender, RoutedEventArgs e)
            => LanguageManager.ApplyLanguage((string)((FrameworkElement)sender).Tag);

        private void Currency_Click(object sender, RoutedEventArgs e)
            => CurrencySettings.Instance.Apply((string)((FrameworkElement)sender).Tag);

        private void ClearData_Click(object sender, RoutedEventArgs e)
        {
            var modal = new ConfirmModal("Confirm_ClearTitle", "Confirm_ClearMessage", "Confirm_ClearWarning", "Confirm_ClearYes", "Common_Cancel");
            modal.Completed += (_, confirmed) =>
            {
                // CloseOverlay runs on both answers; data is cleared only when the answer is true.
                if (confirmed) _viewModel.ClearAllData();
                CloseOverlay();
            };
            ShowOverlay(modal);
        }

        /// <summary>
        /// Only a ConfirmModal responds, so a backdrop click cannot dismiss the add-spool modal.
        /// </summary>
        private void Backdrop_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
            => (OverlayHost.Content as ConfirmModal)?.CancelFromOutside();

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // PreviewKeyDown tunnels from the window down, so Escape reaches this handler even
            // while a control inside the modal has focus.
            if (e.Key == Key.Escape && OverlayHost.Content is ConfirmModal modal)
                modal.CancelFromOutside();
        }

        private void ShowOverlay(UIElement modal)
        {
            OverlayHost.Content = modal;
            Overlay.Visibility = Visibility.Visible;
        }

        private void CloseOverlay()
        {
            OverlayHost.Content = null;
            Overlay.Visibility = Visibility.Collapsed;
        }
    }
}
