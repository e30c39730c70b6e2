/*
 * Exposes the controls of a spread view so a host form can style the symbol grid, set button
 * images and tags, and read the options toggle.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;


namespace lorriTix.Resources.Controls
{
    internal partial class ctlSpreadViewTechnical
    {
        #region Nested Type: ViewControls

        internal partial class ViewControls
        {
            public SuperGridControl SymbolGrid;
            public Control FirstLabel;

            /// <summary>
            /// These are public fields, so the host sets Tag, Image, Enabled and Checked on them
            /// directly.
            /// </summary>
            public ButtonItem OptionsCheckItem;
            public ButtonItem PeriodicityItem1;
            public ButtonItem PeriodicityItem2;
            public ButtonItem PeriodicityItem4;
            public ButtonItem PeriodicityItem5;
            public ButtonItem PeriodicityItem9;
            public ButtonItem ReloadItem;
            public ButtonItem SaveItem;
        }

        #endregion
    }
}
