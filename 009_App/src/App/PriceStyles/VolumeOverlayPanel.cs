/*
 * Base user control for volume overlay settings panels, with a static factory that picks a
 * subclass by overlay kind and returns null for any other kind. Each instance keeps its current
 * overlay kind in a holder object built in the constructor with VolumeByPrice as the default.
 * GetOverlay reads that kind and subclasses change it through SetOverlay. The parameter get, set
 * and apply methods do nothing here, so subclasses supply that behaviour by overriding them.
 */
using System.Windows.Forms;

namespace App.PriceStyles
{
    /// <summary>
    /// Base class for volume overlay control
    /// </summary>
    internal class VolumeOverlayPanel : UserControl
    {
        /// <summary>
        /// Created in the constructor, so GetOverlay and SetOverlay can use it on any constructed
        /// panel.
        /// </summary>
        private AlertLineEditor.OverlayHolder overlayHolder;

        #region Automatically-Generated Designer Fields
        internal DevComponents.DotNetBar.PanelEx TitlePanel;
        internal beeUI.beeTableLayoutPanel LayoutPanel;
        internal System.Windows.Forms.Label StyleLabel;
        internal DevComponents.DotNetBar.Controls.ComboBoxEx StyleComboBox;
        internal DevComponents.DotNetBar.ColorPickerButton UpColorButton;
        internal DevComponents.DotNetBar.ColorPickerButton DownColorButton;
        internal System.Windows.Forms.Label VolumeLabel;
        internal StockChartDX.IntrabarsVolumeParameters IntrabarsParameters;
        internal System.Windows.Forms.Label IntrabarsLabel;
        internal System.Windows.Forms.Label ColorLabel;
        internal System.Windows.Forms.Label SizeLabel;
        internal DevComponents.DotNetBar.ColorPickerButton FillColorButton;
        internal DevComponents.DotNetBar.ColorPickerButton BorderColorButton;
        internal System.Windows.Forms.Label OpacityLabel;
        #endregion

        public virtual StockChartDX.VolumeOverlayParameters GetOverlayParameters()
        {
            // The base has no parameters to report, so callers get values only from overriding
            // panels.
            return null;
        }

        public virtual void SetOverlayParameters( StockChartDX.VolumeOverlayParameters settings )
        {
        }

        public virtual StockChartDX.VolumeOverlay GetOverlay()
        {
            return overlayHolder.Overlay;
        }

        protected virtual void SetOverlay( StockChartDX.VolumeOverlay value )
        {
            overlayHolder.Overlay = value;
        }

        /// <summary>
        /// This allow to create a user control for volume overlay config form. 
        /// </summary>
        public static VolumeOverlayPanel Create( StockChartDX.VolumeOverlay volumeOverlay )
        {
            VolumeOverlayPanel volumeOverlayPanel = null;

            // For example, RealTimeVolume yields a RealTimeVolumePanel, while any kind not listed
            // leaves the result null, so callers must check for null.
            switch ( volumeOverlay )
            {
                case (StockChartDX.VolumeOverlay.IntrabarsVolume): volumeOverlayPanel = new VolumeOverlayOptionsPanel(); break;
                case (StockChartDX.VolumeOverlay.VolumeByPrice): volumeOverlayPanel = new VolumeByPriceSettingsForm(); break;
                case (StockChartDX.VolumeOverlay.RealTimeVolume): volumeOverlayPanel = new RealTimeVolumePanel(); break;
                default: break;
            }

            return volumeOverlayPanel;
        }

        public VolumeOverlayPanel()
        {
            overlayHolder = new AlertLineEditor.OverlayHolder();
            // This default stays even on a panel created for another kind until SetOverlay changes
            // it.
            overlayHolder.Overlay = StockChartDX.VolumeOverlay.VolumeByPrice;
        }

        #region Set & Get Provider

        /// <summary>
        /// Empty in the base, so calling it on a non-overriding panel has no effect.
        /// </summary>
        public virtual void ApplyParameters( StockChartDX.VolumeOverlayParameters par )
        {
        }
        #endregion
    }
}
