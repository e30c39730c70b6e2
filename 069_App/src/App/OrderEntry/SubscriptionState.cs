/*
 * Holds public fields for one subscription: the owning action, a symbol selection, a completion
 * callback and a text value, with a nested class that only groups references to dialog controls.
 */
using DataFeed;

namespace App.OrderEntry
{
    internal sealed class SubscriptionState
    {
        public SubscriptionAction Owner;
        public SymbolSelection go;
        public OnSubscriptionCompletedDelegate SubscriptionHandler;
        /// <summary>
        /// Initialized to empty, not null, so it can be read before any assignment.
        /// </summary>
        public string Text = string.Empty;

        internal sealed class DialogControls
        {
            internal System.ComponentModel.IContainer Components;
            internal DevComponents.DotNetBar.PanelEx Panel;
            internal beeUI.beeTableLayoutPanel LayoutPanel;
            internal DevComponents.DotNetBar.ButtonX ActionButton;
            internal System.Windows.Forms.Label StatusLabel;
            internal DevComponents.DotNetBar.Controls.TextBoxX InputBox;
            internal beeUI.beeDoubleInput ValueInput;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx OptionsBox;

            internal DialogControls()
            {
            }
        }
    }
}
