/*
 * Declares holder types that group references to WinForms and DotNetBar controls for the settings
 * panel. One class bundles a panel with a header, title and status labels, an icon, body and
 * footer panels and a submit/cancel button row, plus state flags and a click handler. Two structs
 * gather the inputs for an order form and a ticket form. None of these types has methods; they
 * only carry references.
 */
using System;
using System.Runtime.InteropServices;
using WinForms = System.Windows.Forms;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar.Controls;

namespace SymbolGrid
{
    internal sealed partial class BookSettingsPanel : WinForms.UserControl
    {
        #region Classes

        /// <summary>
        /// Being a class, one instance is shared by reference, so a change to its flags or handler
        /// is seen through every variable that holds it.
        /// </summary>
        internal sealed class PanelControls
        {
            internal bool IsExpanded;
            internal bool IsCollapsed;
            internal bool IsBound;
            /// <summary>
            /// Keeping the delegate instance lets it be passed to -= later to detach it from the
            /// event it was added to.
            /// </summary>
            internal EventHandler ClickHandler;
            internal DevComponents.DotNetBar.PanelEx HeaderPanel;
            internal beeTableLayoutPanel ContentLayout;
            internal WinForms.Panel BodyPanel;
            internal WinForms.Panel FooterPanel;
            internal WinForms.Label TitleLabel;
            internal WinForms.Label StatusLabel;
            internal WinForms.PictureBox IconBox;
            internal WinForms.Panel ButtonPanel;
            internal beeTableLayoutPanel ButtonLayout;
            internal DevComponents.DotNetBar.ButtonX SubmitButton;
            internal DevComponents.DotNetBar.ButtonX CancelButton;
        }

        #endregion

        #region Structs

        /// <summary>
        /// LayoutKind.Auto lets the runtime reorder these fields, so the struct cannot be
        /// marshalled to unmanaged code as-is. As a value type, assigning it copies only the
        /// control references, not the controls.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct OrderFields
        {
            /// <summary>
            /// An IContainer disposes the components added to it when it is itself disposed.
            /// </summary>
            internal System.ComponentModel.IContainer Components;
            internal WinForms.Label SymbolLabel;
            internal WinForms.Label SideLabel;
            internal WinForms.Label QuantityLabel;
            internal WinForms.Label PriceLabel;
            internal WinForms.Label StopLabel;
            internal WinForms.Label LimitLabel;
            internal WinForms.Label ExpiryLabel;
            internal DevComponents.DotNetBar.ButtonX ActionButton;
            internal WinForms.Label AccountLabel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx SymbolCombo;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx ExpiryCombo;
            internal DevComponents.Editors.ComboItem ExpiryDayItem;
            internal DevComponents.Editors.ComboItem ExpiryGtcItem;
            internal DevComponents.Editors.ComboItem ExpiryIocItem;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx OrderTypeCombo;
            internal DevComponents.Editors.ComboItem MarketItem;
            internal DevComponents.Editors.ComboItem LimitItem;
            internal DevComponents.Editors.ComboItem StopItem;
            internal beeDoubleInput QuantityInput;
            internal beeDoubleInput PriceInput;
            internal beeDoubleInput StopPriceInput;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx SideCombo;
            internal DevComponents.DotNetBar.Controls.TextBoxX NoteTextBox;
            internal DevComponents.DotNetBar.Controls.TextBoxX ReferenceTextBox;
            internal DevComponents.DotNetBar.Controls.TextBoxX TagTextBox;
        }

        /// <summary>
        /// Same Auto layout and copy behaviour as OrderFields; copies share the same control
        /// instances.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct TicketFields
        {
            internal SymbolSelection Symbol;

            internal Side OrderSide;
            internal System.ComponentModel.IContainer Components;
            internal beeTableLayoutPanel ContentLayout;
            internal DevComponents.DotNetBar.ButtonX SubmitButton;
            internal WinForms.Label ReadoutLabel;
            internal DevComponents.DotNetBar.PanelEx LeftPanel;
            internal DevComponents.DotNetBar.PanelEx RightPanel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx MarketCombo;
            /// <summary>
            /// Unlike the beeDoubleInput price fields, the lot count uses an IntegerInput.
            /// </summary>
            internal DevComponents.Editors.IntegerInput LotsInput;
            internal beeDoubleInput LimitInput;
            internal beeDoubleInput TriggerInput;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx ExchangeCombo;
        }

        #endregion
    }
}
