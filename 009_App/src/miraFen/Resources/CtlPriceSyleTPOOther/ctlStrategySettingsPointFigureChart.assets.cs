/*
 * Declares a holder type nested in CtlPriceSyleTPOOther that groups the point-and-figure parameter
 * object with the controls that PriceStyleSettingsForm creates and reads. All its members are
 * settable auto-properties, filled by InitializeComponent and SetParameters.
 */
namespace miraFen.Resources {
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.Editors;
    using System.Windows.Forms;
    using StockChartDX;
    partial class CtlPriceSyleTPOOther {

    internal sealed class TpoOtherOptions {
        /// <summary>
        /// Stays null until SetParameters assigns it; ReadParameters returns null while it is null.
        /// </summary>
        internal PointAndFigureParameters _PAFParameters { get; set; }

        internal PanelEx attachPanel { get; set; }
        internal Label PriceSourceLabel { get; set; }
        internal ComboBoxEx PriceSource { get; set; }
        internal Label BoxSizeModeLabel { get; set; }
        internal IntegerInput _Box { get; set; }
        internal IntegerInput _ReversalUnits { get; set; }
        internal CheckBoxX UseLastPriceLine { get; set; }
        internal Label UpColorLabel { get; set; }
        internal Label DownColorLabel { get; set; }
        internal Label LineWidthLabel { get; set; }
        internal Label LineStyleLabel { get; set; }
        internal ColorPickerButton _UpColor { get; set; }
    }
}
}
