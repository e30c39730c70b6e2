/*
 * A dialog for editing one cointegration pair's trading settings in place. The constructor copies
 * the pair's colours, symbol names, buy/sell/flat levels, rebalance percent, email flag and
 * current position into the controls. OnOkClick writes the same fields back into the same
 * AssetsActions object. Cancel closes through the designer-set DialogResult and writes nothing.
 * Fields are read and written only when CurrentPair and its AssetsActions are non-null; otherwise
 * the dialog only displays.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using calneVo;

namespace Cointegration
{
    internal sealed partial class PairSettingsForm2 : DevComponents.DotNetBar.Metro.MetroForm
    {
        protected lorriTix.CointegrationPair CurrentPair;

        /// <summary>
        /// Builds the controls and icon but leaves CurrentPair null, so pressing OK changes no
        /// data.
        /// </summary>
        private PairSettingsForm2()
        {
            InitializeComponent();

            // The icon is optional: if the file is not under the base directory's subfolder, the
            // form keeps its default icon.
            object iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExeFullPath", "Blue_Ball_Icon_Transparent.ico");

            if (File.Exists(iconPath as string) == true)
            {
                this.Icon = new Icon(iconPath as string);
            }
        }

        public PairSettingsForm2(lorriTix.CointegrationPair p)
        {
            InitializeComponent();

            object iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExeFullPath", "Blue_Ball_Icon_Transparent.ico");

            if (File.Exists(iconPath as string) == true)
            {
                this.Icon = new Icon(iconPath as string);
            }

            // Only a reference is stored, so OK edits the caller's pair object directly.
            CurrentPair = p;

            if (CurrentPair != null)
            {
                if (CurrentPair.template != null)
                {
                    panelFirstColor.BackColor = CurrentPair.template.symbol0Color;
                    panelSecondColor.BackColor = CurrentPair.template.symbol1Color;
                }

                if (CurrentPair.Ⴀ != null) // first symbol in co-integration pair is not empty
                {
                    if ((CurrentPair.Ⴀ.co != null) && (CurrentPair.Ⴀ.co.SymbolSelection != null))
                    {
                        labelFirstSymbol.Text = CurrentPair.Ⴀ.co.SymbolSelection.AltSym;

                        // The symbol name is reused as a caption, e.g. AltSym "ABC" gives "MARKET:
                        // ABC" and "PRICE: ABC".
                        labelFirstMarket.Text = "MARKET: " + labelFirstSymbol.Text;
                        labelFirstPrice.Text = "PRICE: " + labelFirstSymbol.Text;
                    }
                }

                if (CurrentPair.Ⴓ != null) // second symbol in co-integration pair is not empty
                {
                    if ((CurrentPair.Ⴓ.co != null) && (CurrentPair.Ⴓ.co.SymbolSelection != null))
                    {
                        labelSecondSymbol.Text = CurrentPair.Ⴓ.co.SymbolSelection.AltSym;

                        labelSecondPrice.Text = "PRICE: " + labelSecondSymbol.Text;
                        labelSecondMarket.Text = "MARKET: " + labelSecondSymbol.Text;
                    }
                }

                if (CurrentPair.AssetsActions != null) // already have assets actions
                {
                    // The designer limits the level inputs to -10..10 in steps of 0.1, and the
                    // rebalance input to 0..100 in steps of 1.
                    inputBuyLevel.Value = CurrentPair.AssetsActions.BuyLevel;
                    inputSellLevel.Value = CurrentPair.AssetsActions.SellLevel;
                    inputFlatLevel.Value = CurrentPair.AssetsActions.FlatLevel;
                    inputRebalancePercent.Value = CurrentPair.AssetsActions.RebalancePercent;
                    checkBoxEmail.Checked = CurrentPair.AssetsActions.EMail;
                    // The email address caption is filled only here, so it stays at its resource
                    // text when AssetsActions is null.
                    labelEmailAddress.Text = string.Format(lorriTix.Resources.Forms.MainForm.Common.ႥႼ(), UserInfo.EMail);

                    // The indexes 0, 1 and 2 follow the designer's item order: Flat, Long, Short.
                    // Any other position leaves the combo unselected.
                    switch (CurrentPair.AssetsActions.Data.CurrentPosition)
                    {
                        case lorriTix.AssetActionPosition.Flat:
                            {
                                comboPosition.SelectedIndex = 0;
                            }
                            break;
                        case lorriTix.AssetActionPosition.Long:
                            {
                                comboPosition.SelectedIndex = 1;
                            }
                            break;
                        case lorriTix.AssetActionPosition.Short:
                            {
                                comboPosition.SelectedIndex = 2;
                            }
                            break;
                    }
                }
            }
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            if (CurrentPair != null)
            {
                if (CurrentPair.AssetsActions != null)
                {
                    CurrentPair.AssetsActions.BuyLevel = inputBuyLevel.Value;
                    CurrentPair.AssetsActions.SellLevel = inputSellLevel.Value;
                    CurrentPair.AssetsActions.FlatLevel = inputFlatLevel.Value;

                    CurrentPair.AssetsActions.RebalancePercent = inputRebalancePercent.Value;
                    CurrentPair.AssetsActions.EMail = checkBoxEmail.Checked;

                    // This mirrors the constructor's mapping. With no selection (index -1), the
                    // stored position is left unchanged.
                    switch (comboPosition.SelectedIndex)
                    {
                        case 0:
                            {
                                CurrentPair.AssetsActions.Data.CurrentPosition = lorriTix.AssetActionPosition.Flat;
                            }
                            break;
                        case 1:
                            {
                                CurrentPair.AssetsActions.Data.CurrentPosition = lorriTix.AssetActionPosition.Long;
                            }
                            break;
                        case 2:
                            {
                                CurrentPair.AssetsActions.Data.CurrentPosition = lorriTix.AssetActionPosition.Short;
                            }
                            break;
                    }
                }
            }

            // Setting DialogResult ends ShowDialog, so the caller sees OK only after the fields
            // above are written.
            this.Hide();

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void OnFormShown(object sender, EventArgs e)
        {
            // Enforces a minimum size of 440x600 while keeping any larger dimension, e.g. 400x650
            // becomes 440x650.
            this.Size = new System.Drawing.Size(Math.Max(440, this.Width), Math.Max(600, this.Height));
        }

        /// <summary>
        /// Shared by all four numeric inputs. Either ',' or '.' becomes the first character of the
        /// current culture's decimal separator, so both keys type a usable separator. Under a
        /// culture whose separator is ',', a typed '.' becomes ','. Other keys pass through
        /// unchanged.
        /// </summary>
        private void OnDecimalKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ',')
            {
                e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            }

            if (e.KeyChar == '.')
            {
                e.KeyChar = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            }
        }
    }
}
