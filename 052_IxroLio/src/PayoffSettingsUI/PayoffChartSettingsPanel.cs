/*
 * Copies chart colours between a PayoffChartTemplate and the panel's colour pickers.
 * DisplaySettings loads the template into the controls, and ApplySettings writes the controls back
 * into the template. The crosshair background's alpha is split off onto the transparency slider
 * when loading and merged back in when applying.
 */
#define TRACE
using DevComponents.DotNetBar;


using galdaLio;
using galdaLio.Strategies;
using System.Runtime;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

namespace  PayoffSettingsUI
{
	internal sealed partial class PayoffChartSettingsPanel : UserControl, IPayoffSettingsView
    {

        public  PayoffChartSettingsPanel()
        {
          
            InitializeComponent();
            

        }

        /// <summary>
        /// Returns without touching the controls when context or settings is null, so the pickers
        /// keep whatever they showed before.
        /// </summary>
        public void DisplaySettings(StrategyContext context, PayoffChartTemplate settings,galdaLio.Portfolio.PortfolioViewHistoryDataSettings h)
        {
            if (context == null) return;
            if (settings == null) return;
            

            this.profitColorPicker.SelectedColor = settings.ProfitColor;
            this.compoundColorPicker.SelectedColor = settings.CompoundColor;
            this.expiryColorPicker.SelectedColor = settings.ExpiryColor;
            this.breakEvenColorPicker.SelectedColor = settings.BreakEvenColor;
            this.comparisonColorPicker.SelectedColor = settings.ComparisonColor;
            this.gridColorPicker.SelectedColor = settings.GridColor;
            this.zeroColorPicker.SelectedColor = settings.ZeroColor;
            this.cursorLinesColorPicker.SelectedColor = settings.CursorLinesColor;
            this.disabledColorPicker.SelectedColor = settings.DisabledColor;
            // The picker shows the crosshair colour as fully opaque and the slider (0–255) holds
            // its alpha: ARGB (128,10,20,30) becomes picker (255,10,20,30) and slider 128.
            this.crosshairColorPicker.SelectedColor = Color.FromArgb(255, settings.CrosshairBackground);
            this.transparencySlider.Value = settings.CrosshairBackground.A;
        }

        /// <summary>
        /// Returns false and leaves settings unchanged when context or settings is null. Only a
        /// null context logs a warning.
        /// </summary>
        public bool ApplySettings(StrategyContext context, PayoffChartTemplate settings,galdaLio.Portfolio.PortfolioViewHistoryDataSettings h)
        {

            if (context == null)
            {
                zalneBex.Logger.Instance.Warn("Chart colours could not be applied.");
                return false;
            }
            if (settings == null) return false;
            
            //values
            settings.ProfitColor = this.profitColorPicker.SelectedColor;
            settings.CompoundColor = this.compoundColorPicker.SelectedColor;
            settings.ExpiryColor = this.expiryColorPicker.SelectedColor;
            settings.BreakEvenColor = this.breakEvenColorPicker.SelectedColor;
            settings.ComparisonColor = this.comparisonColorPicker.SelectedColor;
            settings.GridColor = this.gridColorPicker.SelectedColor;
            settings.ZeroColor = this.zeroColorPicker.SelectedColor;
            settings.CursorLinesColor = this.cursorLinesColorPicker.SelectedColor;
            settings.DisabledColor = this.disabledColorPicker.SelectedColor;

            // Reverses the split made on display. The slider value replaces the picker's own
            // alpha, so slider 128 with picker (255,10,20,30) stores (128,10,20,30).
            settings.CrosshairBackground=Color.FromArgb(this.transparencySlider.Value, crosshairColorPicker.SelectedColor);

            return true;
        }

       


    }
}
