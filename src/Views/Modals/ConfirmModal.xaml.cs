/*
 * Asks the user to confirm or cancel an action, taking its texts from resource keys through
 * SetResourceReference so they follow resource changes. Both buttons and CancelFromOutside go
 * through Finish, where the _done flag lets only the first call raise Completed, so hosts receive
 * exactly one result.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SpoolStack.Views.Modals
{
    public partial class ConfirmModal : UserControl
    {
        private bool _done;

        public event EventHandler<bool>? Completed;

        public ConfirmModal(string titleKey, string messageKey, string warningKey, string confirmKey, string cancelKey)
        {
            InitializeComponent();
            TxtTitle.SetResourceReference(TextBlock.TextProperty, titleKey);
            TxtMessage.SetResourceReference(TextBlock.TextProperty, messageKey);
            TxtWarning.SetResourceReference(TextBlock.TextProperty, warningKey);
            TxtConfirm.SetResourceReference(TextBlock.TextProperty, confirmKey);
            TxtCancel.SetResourceReference(TextBlock.TextProperty, cancelKey);
        }

        private void Confirm_Click(object sender, RoutedEventArgs e) => Finish(true);
        private void Cancel_Click(object sender, RoutedEventArgs e) => Finish(false);

        public void CancelFromOutside() => Finish(false);

        private void Finish(bool confirmed)
        {
            if (_done) return;
            _done = true;
            // Sends true for confirm and false for cancel.
            Completed?.Invoke(this, confirmed);
        }
    }
}
