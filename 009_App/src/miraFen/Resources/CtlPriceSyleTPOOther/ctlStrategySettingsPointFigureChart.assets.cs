namespace miraFen.Resources {
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.Editors;
    using System.Windows.Forms;
    using StockChartDX;
    partial class CtlPriceSyleTPOOther {

    /// <summary>
    /// Controls held outside the form's own fields; the form and its designer code reach them
    /// through this object.
    /// </summary>
    internal sealed class TpoOtherOptions {
        /// <summary>
        /// Parameter object that ReadParameters fills in place; set only by SetParameters.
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

        internal static void DisconnectBook<T0>(T0 book, int key1, char key2) where T0 : global::DataFeed.CtlBaseBook
        {
            book.Disconnect();
        }

        internal static int GetXPixelPosition<T0>(T0 chart, int record, char key1, int key2) where T0 : global::StockChartDX.StockChartControl
        {
            return chart.GetXPixel(record);
        }

        internal static int GetControlTop<T0>(T0 control, int key1, int key2) where T0 : global::System.Windows.Forms.Control
        {
            return control.Top;
        }

        internal static void LogError<T0, T1>(T0 logger, T1 message, char key1, int key2) where T0 : global::zalneBex.Logger
        {
            logger.Error(message);
        }
}
}
