/*
 * Holds a key, a display label and an arbitrary payload object, and nests two holders of control
 * references: one for a panel with labels, a logo, a button layout and OK and Cancel buttons, plus
 * page and busy state, and one for two grid columns. Nothing here creates or wires these controls.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace AccountsDetails
{
    internal sealed partial class NamedEntry
    {
        public object Payload;
        /// <summary>
        /// Key and Label start as empty strings, but the constructor overwrites both with whatever
        /// is passed, null included.
        /// </summary>
        public string Key = string.Empty;
        public string Label = string.Empty;

        public NamedEntry(string key, string label, object payload)
        {
            Key = key;
            Label = label;
            Payload = payload;
        }

        public override string ToString()
        {
            // Returning Label makes WinForms list controls that show items through ToString
            // display the label rather than the key or payload.
            return Label;
        }

        internal sealed class LoginPanelControls
        {
            internal int PageIndex;
            internal bool IsBusy;
            internal IContainer Components;
            internal PanelEx MainPanel;
            internal Panel HeaderPanel;
            internal Label TitleLabel;
            internal Label MessageLabel;
            internal PictureBox LogoBox;
            internal Panel ButtonPanel;
            internal Label FooterLabel;
            internal PanelEx ContentPanel;
            internal beeUI.beeTableLayoutPanel ButtonLayout;
            internal ButtonX OkButton;
            internal ButtonX CancelButton;

            internal LoginPanelControls()
            {
            }
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime order the fields freely, so this struct cannot be
        /// marshaled to native code.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct GridColumnPair
        {
            internal IContainer Components;
            internal GridColumn FirstColumn;
            internal GridColumn SecondColumn;
        }
    }
}
