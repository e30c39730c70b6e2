// The base class of the price style editors (no file holds it), written from its subclasses and callers:
// ctlChart.RibbonEvents.cs and ChartSettingsForm.cs create the editor of a style, hand it the style's parameters
// and read them back when the dialog is confirmed.
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using StockChartDX;

namespace App.Charting
{
    internal abstract class PriceStyleEditor : UserControl
    {
        private PriceStyleEnum priceStyle;

        // Raised by an editor after a preset is applied (CandlesFootprintEditor); the price-style dialog
        // (App.ChartSettings.EditDataForm) takes it as OK. The other versions' editor bases hold the same members.
        private event System.EventHandler changed;

        protected PriceStyleEditor()
        {
        }

        protected PriceStyleEditor(SymbolSelection symbolSelection)
        {
        }

        public virtual PriceStyleParameters PriceStyle { get; set; }

        public virtual PriceStyleParameters GetStyleParameters()
        {
            return PriceStyle;
        }

        public virtual void SetStyleParameters(PriceStyleParameters parameters)
        {
            PriceStyle = parameters;
        }

        public abstract void ApplyParameters(PriceStyleParameters parameters);

        protected void SetPriceStyle(PriceStyleEnum style)
        {
            priceStyle = style;
        }

        public PriceStyleEnum GetPriceStyle()
        {
            return priceStyle;
        }

        public void AddChanged(System.EventHandler handler)
        {
            changed += handler;
        }

        // The dialog calls it when it is shown; no editor of this version overrides it.
        public virtual void Reset()
        {
        }

        protected virtual void OnChanged()
        {
            changed?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>The editor of a style, or null for a style that has none.</summary>
        public static PriceStyleEditor CreateForStyle(PriceStyleEnum style, SymbolSelection selection)
        {
            switch (style)
            {
                case PriceStyleEnum.psOHLCBars: return new OhlcStyleEditor(selection);
                case PriceStyleEnum.psCandleVolume: return new LastPriceLineSettingsForm(selection);
                case PriceStyleEnum.psCandleFootprint: return new CandlesFootprintEditor(selection);
                case PriceStyleEnum.psThreeLineBreak: return new ThreeLineBreakStyleForm(selection);
                case PriceStyleEnum.psLineOnClose: return new LineOnCloseSettingsForm(selection);
                case PriceStyleEnum.psHeikinAshi: return new HeikinAshiStyleEditor(selection);
                case PriceStyleEnum.psTPO: return new PriceStyleForm(selection);
                case PriceStyleEnum.psArea: return new AreaStyleEditor(selection);
                case PriceStyleEnum.psEquiVolume: return new EquiVolumeStyleForm(selection);
                case PriceStyleEnum.psEquiVolumeShadow: return new EquiVolumeShadowOptionsPanel(selection);
                default: return null;
            }
        }

        internal static void LoadDefaultColors(bool isLong, ref Color primaryColor, ref Color secondaryColor, ref Color extendedColor)
        {
            miraFen.ChartSignalsStyle.GetDefaultColors(isLong, ref primaryColor, ref secondaryColor, ref extendedColor);
        }

        internal static double GetOrderQuantity<T0>(T0 parameters, int key1, int key2) where T0 : ChartMarketOrderParameters
        {
            return parameters.Quantity;
        }

        internal static void ApplyColorScheme<T0>(T0 panel, DevComponents.DotNetBar.eDotNetBarStyle style, char key1, char key2) where T0 : DevComponents.DotNetBar.PanelEx
        {
            panel.ColorSchemeStyle = style;
        }

        internal static zalneBex.Logger GetDebugLogger(int key1, int key2)
        {
            return zalneBex.Logger.Debugger;
        }
    }
}
