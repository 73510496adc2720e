/*
 * Collects the details of a new filament spool in a modal form and passes the result to the main
 * view model. The form cascades: choosing a brand fills the material list, choosing a material
 * fills the sub-type list, and choosing a sub-type fills the colour swatches. Each list comes from
 * the brand catalog, or from fixed fallback lists when the localized "other" entry is chosen. A
 * swatch, the system colour dialog or typed text can set the colour, and each one updates the
 * preview. Save parses the fields, builds a Filament, calls AddNewFilament and raises Closed,
 * while Cancel only raises Closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SpoolStack.Models;
using SpoolStack.ViewModels;

namespace SpoolStack.Views.Modals
{
    public partial class AddFilamentModal : UserControl
    {
        private readonly MainViewModel _viewModel;
        /// <summary>
        /// These localized labels are read once, and later checks compare selections against them
        /// by exact string equality.
        /// </summary>
        private readonly string _otherBrand;
        private readonly string _otherMaterial;

        /// <summary>
        /// Raised on cancel and after a successful save; a save that throws keeps the modal open
        /// and does not raise it.
        /// </summary>
        public event EventHandler? Closed;

        public AddFilamentModal(MainViewModel viewModel)
        {
            _viewModel = viewModel;
            InitializeComponent();

            _otherBrand = Services.LanguageManager.Get("Add_OtherBrand", "Other Brand");
            _otherMaterial = Services.LanguageManager.Get("Add_OtherMaterial", "Other Material");

            // Poblar marcas
            var brands = BrandCatalog.Catalog.Select(b => b.Name).OrderBy(n => n).ToList();
            // The other-brand label is added after sorting, so it is always the last entry and the
            // list is never empty.
            brands.Add(_otherBrand);
            ComboBrand.ItemsSource = brands;
            // Selecting index 0 runs ComboBrand_SelectionChanged, which fills materials and then
            // sub-types and swatches in turn.
            if (ComboBrand.Items.Count > 0) ComboBrand.SelectedIndex = 0;

            // Setting the text raises TxtColor_TextChanged, so the preview starts out white.
            TxtColor.Text = "#FFFFFF";
        }

        private void ComboBrand_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // XAML can raise this during InitializeComponent before the later named elements
            // exist, and this guard skips that early call.
            if (BorderCustomBrand == null) return;
            
            var selected = ComboBrand.SelectedItem;

            if (selected is string brandName)
            {
                bool isOtherBrand = brandName == _otherBrand;
                BorderCustomBrand.Visibility = isOtherBrand ? Visibility.Visible : Visibility.Collapsed;

                List<string> materialsForBrand;
                if (!isOtherBrand)
                {
                    var brandEntry = BrandCatalog.Catalog.FirstOrDefault(b => b.Name == brandName);
                    // A brand missing from the catalog gives an empty list, so no material gets
                    // selected and the sub-type list is not refreshed.
                    materialsForBrand = brandEntry?.Materials.Select(m => m.Name).ToList() ?? new List<string>();
                }
                else
                {
                    // Materiales universales base
                    materialsForBrand = new List<string> { "PLA", "PETG", "ABS", "ASA", "TPU (Flexible)", "Nylon", "PC", "Support", "Specialty", _otherMaterial };
                }

                ComboMaterial.ItemsSource = materialsForBrand;
                // Setting the selection here runs ComboMaterial_SelectionChanged, which carries
                // the cascade on to sub-types.
                if (ComboMaterial.Items.Count > 0) ComboMaterial.SelectedIndex = 0;
            }
        }

        private void ComboMaterial_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (BorderMaterialManual == null) return;

            var selected = ComboMaterial.SelectedItem;

            if (selected is string matName)
            {
                // With the other-material entry, the manual text boxes replace the sub-type combo,
                // and the combo keeps its previous items.
                bool isOtherMat = matName == _otherMaterial;
                BorderMaterialManual.Visibility = isOtherMat ? Visibility.Visible : Visibility.Collapsed;
                BorderSubTypeManual.Visibility = isOtherMat ? Visibility.Visible : Visibility.Collapsed;
                BorderSubTypeCombo.Visibility = isOtherMat ? Visibility.Collapsed : Visibility.Visible;

                // Actualiza tipos del catálogo
                if (!isOtherMat)
                {
                    if (ComboBrand.SelectedItem is string brandName)
                    {
                        bool isOtherBrand = brandName == _otherBrand;
                        List<string> subTypes = new List<string>();
                        if (!isOtherBrand)
                        {
                            var brand = BrandCatalog.Catalog.FirstOrDefault(b => b.Name == brandName);
                            var mat = brand?.Materials.FirstOrDefault(m => m.Name == matName);
                            subTypes = mat?.SubTypes.Select(s => s.Name).ToList() ?? new List<string>();
                        }
                        else
                        {
                            // These fixed sub-types have no catalog entries, so
                            // ComboSubType_SelectionChanged falls back to the standard palette for
                            // them.
                            subTypes = new List<string> { "Standard", "Pro", "Matte", "Silk", "High Speed" };
                        }

                        ComboSubType.ItemsSource = subTypes;
                        if (ComboSubType.Items.Count > 0) ComboSubType.SelectedIndex = 0;
                    }
                }
            }
        }

        private void ComboSubType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ColorSwatchesList == null) return;
            
            var selectedBrand = ComboBrand.SelectedItem;
            var selectedMat = ComboMaterial.SelectedItem;
            var selectedSub = ComboSubType.SelectedItem;

            // All three selections must be strings. If any lookup below finds nothing, sub stays
            // null.
            if (selectedBrand is string brandName && selectedMat is string matName && selectedSub is string subName)
            {
                var brand = BrandCatalog.Catalog.FirstOrDefault(b => b.Name == brandName);
                var mat = brand?.Materials.FirstOrDefault(m => m.Name == matName);
                var sub = mat?.SubTypes.FirstOrDefault(s => s.Name == subName);

                // A null sub-type, or one with an empty Colors list, both get the five-colour
                // standard palette.
                if (sub != null && sub.Colors.Count > 0)
                {
                    ColorSwatchesList.ItemsSource = sub.Colors;
                }
                else
                {
                    // Paleta estándar
                    ColorSwatchesList.ItemsSource = new List<FilamentColor>
                    {
                        new FilamentColor { Name = Services.LanguageManager.Get("Add_Color_Black", "Black"), Hex = "#1A1A1A" },
                        new FilamentColor { Name = Services.LanguageManager.Get("Add_Color_White", "White"), Hex = "#FFFFFF" },
                        new FilamentColor { Name = Services.LanguageManager.Get("Add_Color_Grey", "Grey"), Hex = "#808080" },
                        new FilamentColor { Name = Services.LanguageManager.Get("Add_Color_Red", "Red"), Hex = "#E53935" },
                        new FilamentColor { Name = Services.LanguageManager.Get("Add_Color_Blue", "Blue"), Hex = "#1E88E5" }
                    };
                }
            }
        }

        private void ColorSwatch_Click(object sender, RoutedEventArgs e)
        {
            // Each swatch button carries its hex value in Tag.
            if (sender is Button btn && btn.Tag is string hex)
            {
                TxtColor.Text = hex;
                ApplyColor(hex);
            }
        }

        private void TxtColor_TextChanged(object sender, TextChangedEventArgs e)
        {
            ApplyColor(TxtColor.Text);
        }

        private void ApplyColor(string hex)
        {
            try
            {
                // ConvertFromString throws on incomplete input such as "#FF" while the user is
                // still typing, and the empty catch keeps the last valid preview.
                var col = (Color)ColorConverter.ConvertFromString(hex);
                BorderColorPreview.Background = new SolidColorBrush(col);
            }
            catch { }
        }

        private void OpenPalette_Click(object sender, RoutedEventArgs e)
        {
            var colorDialog = new System.Windows.Forms.ColorDialog();
            if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var sysColor = colorDialog.Color;
                // The alpha channel is dropped: R=255, G=128, B=0 gives "#FF8000". The new text
                // then updates the preview through TextChanged.
                TxtColor.Text = $"#{sysColor.R:X2}{sysColor.G:X2}{sysColor.B:X2}";
            }
        }

        private void ComboWeight_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GridCustomWeight == null) return;
            
            if (ComboWeight.SelectedItem is ComboBoxItem item)
            {
                // Once the item tagged "custom" is chosen, the combo hides and the text grid
                // shows. Save reads the weight from whichever of the two is visible.
                bool isCustom = item.Tag as string == "custom";
                ComboWeight.Visibility = isCustom ? Visibility.Collapsed : Visibility.Visible;
                GridCustomWeight.Visibility = isCustom ? Visibility.Visible : Visibility.Collapsed;
                
                if (isCustom) TxtWeight.Focus();
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Closed?.Invoke(this, EventArgs.Empty);
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Validar y parsear datos
                // A blank price counts as 0. Other text must parse, or the catch below shows the
                // error and the modal stays open.
                string priceText = TxtPrice.Text.Replace(",", ".");
                // Commas become dots, so "12,50" parses as 12.5. Under NumberStyles.Any with the
                // invariant culture, "1,000" becomes "1.000" and parses as 1.
                double price = string.IsNullOrWhiteSpace(priceText) ? 0 : double.Parse(priceText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
                
                // Stays at 1000 when no item is selected or its label matches none of the four
                // below.
                double weight = 1000;
                if (ComboWeight.Visibility == Visibility.Visible)
                {
                    if (ComboWeight.SelectedItem is ComboBoxItem item)
                    {
                        // The weight is chosen by the item's displayed label, so an item whose
                        // label changes falls back to 1000.
                        string wStr = item.Content.ToString()!;
                        if (wStr == "250g") weight = 250;
                        else if (wStr == "1kg") weight = 1000;
                        else if (wStr == "2kg") weight = 2000;
                        else if (wStr == "3kg") weight = 3000;
                    }
                }
                else
                {
                    // Text that does not parse throws, and the catch below shows the error.
                    weight = double.Parse(TxtWeight.Text.Replace(",", "."), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
                }

                // Blank text gives white. The hex is not validated here, so text the preview
                // rejected is still saved.
                string colorHex = string.IsNullOrWhiteSpace(TxtColor.Text) ? "#FFFFFF" : TxtColor.Text;
                // For example, "FF0000" becomes "#FF0000".
                if (!colorHex.StartsWith("#")) colorHex = "#" + colorHex;

                string brandName = "Other";
                // The brand name comes from whichever item type the combo holds, and "Other" stays
                // if nothing is selected.
                if (ComboBrand.SelectedItem is BrandEntry be) brandName = be.Name;
                else if (ComboBrand.SelectedItem is string s) brandName = s;
                else if (ComboBrand.SelectedItem is ComboBoxItem cbi) brandName = cbi.Content?.ToString() ?? "Other";

                string materialName = "PLA";
                if (ComboMaterial.SelectedItem is MaterialEntry me) materialName = me.Name;
                else if (ComboMaterial.SelectedItem is string ms) materialName = ms;

                string subTypeName = "Basic";
                if (ComboSubType.SelectedItem is SubTypeEntry se) subTypeName = se.Name;
                else if (ComboSubType.SelectedItem is string ss) subTypeName = ss;

                // Manejo de manual (otro)
                if (brandName == _otherBrand || brandName == "Other")
                {
                    // The manual boxes count only under the other brand. A blank box leaves the
                    // value taken from the combo.
                    if (!string.IsNullOrWhiteSpace(TxtCustomBrand.Text)) brandName = TxtCustomBrand.Text.Trim();
                    if (!string.IsNullOrWhiteSpace(TxtCustomMaterial.Text)) materialName = TxtCustomMaterial.Text.Trim();
                    if (!string.IsNullOrWhiteSpace(TxtCustomSubType.Text)) subTypeName = TxtCustomSubType.Text.Trim();
                }

                // A blank name falls back to the material, so choosing PETG with no name stores
                // "PETG".
                string resName = string.IsNullOrWhiteSpace(TxtName.Text) ? materialName : TxtName.Text.Trim();

                var filament = new Filament
                {
                    Name = resName,
                    Material = materialName,
                    SubType = subTypeName,
                    Brand = brandName,
                    ColorHex = colorHex,
                    Price = price,
                    Weight = weight,
                    IsFinished = false,
                    DateAdded = DateTime.Now
                };

                // Closed is raised only after AddNewFilament returns; if it throws, the catch
                // shows the message and the form stays open.
                _viewModel.AddNewFilament(filament);
                Closed?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // The exception message is inserted into the localized template at {0}.
                MessageBox.Show(string.Format(Services.LanguageManager.Get("Error_SaveFilament", "Error saving filament: {0}"), ex.Message), Services.LanguageManager.Get("Error_Title", "Error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
