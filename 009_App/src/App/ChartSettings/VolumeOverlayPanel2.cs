/*
 * Base Windows Forms panel for editing volume overlay settings. The static factory picks a derived
 * panel from a VolumeOverlay value. The current overlay is stored in a holder object, which the
 * constructor creates and sets to Equal_Volume_Shadow. In this base class, OverlayParameters and
 * ApplyParameters do nothing, so derived panels must override them to read or apply settings.
 */
namespace App.ChartSettings
{
    using System.Windows.Forms;

    /// <summary>
    /// <para>Base panel for the volume overlay parameters</para>
    /// </summary>
    internal class VolumeOverlayPanel2 : System.Windows.Forms.UserControl
    {
#pragma warning disable

        /// <summary>
        /// The Overlay property reads and writes this holder's overlay field. It is assigned in the
        /// constructor, so the property can be used once construction finishes.
        /// </summary>
        private OptimizeParameterForm.VolumeOverlayHolder overlayHolder;
        internal StockChartDX.RealTimeVolumeParameters RealTimeParameters;
        internal DevComponents.DotNetBar.PanelEx MainPanel;
        internal beeUI.beeTableLayoutPanel LayoutPanel;

        internal System.Windows.Forms.Label TitleLabel;
        internal System.Windows.Forms.Label ValueLabel;
        internal System.Windows.Forms.Label UnitLabel;
        internal DevComponents.DotNetBar.PanelEx ColorPanel;

        internal System.Windows.Forms.Label ColorLabel;
        internal beeUI.beeDoubleInput ThresholdInput;
        internal DevComponents.DotNetBar.ColorPickerButton ColorPicker;
        internal DevComponents.DotNetBar.Controls.CheckBoxX EnabledCheck;
        internal beeUI.beeDoubleInput ScaleInput;
#pragma warning restore

        /// <summary>
        /// <para>Returns or sets the parameter's settings</para>
        /// </summary>
        public virtual StockChartDX.VolumeOverlayParameters OverlayParameters
        {
            get
            {
                // The base getter always returns null. Callers must handle null unless a derived
                // panel overrides this property.
                return null;
            }
            // The base setter discards the value it is given.
            set
            {
            }
        }

        /// <summary>
        /// <para>Volume drawing type</para>
        /// </summary>
        public virtual StockChartDX.VolumeOverlay Overlay
        {
            get
            {
                return this.overlayHolder.overlay;
            }
            // The setter is protected, so only derived panels can change which overlay the holder
            // records.
            protected set
            {
                // Set the volume overlay flag
                this.overlayHolder.overlay = value;
            }
        }

        /// <summary>
        /// <para>Returns the parameter panel for the volume overlay specified</para>
        /// </summary>
        public static VolumeOverlayPanel2 CreateForOverlay(StockChartDX.VolumeOverlay overlay)
        {
            // app stays null for any overlay value without a case below. The factory then returns
            // null, so callers must check the result.
            VolumeOverlayPanel2 app = null;
            switch (overlay)
            {
                // For example, IntrabarsVolume yields a VolumeOverlayPanel, returned as this base
                // type.
                case StockChartDX.VolumeOverlay.IntrabarsVolume:
                    {
                        app = new VolumeOverlayPanel();
                        return app;
                    }

                case StockChartDX.VolumeOverlay.Equal_Volume_Shadow:
                    {
                        app = new VolumeOverlayEditor();
                        return app;
                    }

                case StockChartDX.VolumeOverlay.Equal_Volume_Spotlight:
                    {
                        app = new VolumeOverlayEditor2();
                        return app;
                    }
            }

            // This line is reached only when no case matched, and it returns null.
            return app;
        }

        /// <summary>
        /// <para>Applies the parameter's settings</para>
        /// </summary>
        public virtual void ApplyParameters(StockChartDX.VolumeOverlayParameters parameters)
        {
        }

        /// <summary>
        /// <para>Creates a new VolumeOverlayPanel2.</para>
        /// </summary>
        public VolumeOverlayPanel2()
        {
            // The holder must exist before Overlay is read or set, or those accessors would throw
            // a NullReferenceException.
            this.overlayHolder = new OptimizeParameterForm.VolumeOverlayHolder();
            // Equal_Volume_Shadow is the starting overlay until a derived panel sets another one
            // through the protected setter.
            StockChartDX.VolumeOverlay type = StockChartDX.VolumeOverlay.Equal_Volume_Shadow;
            this.overlayHolder.overlay = type;
        }

        /// <summary>
        /// Holds a set of control references together and has no behavior of its own.
        /// </summary>
        internal sealed class ParameterControls
        {
            internal DevComponents.DotNetBar.PanelEx SettingsPanel;
            internal System.Windows.Forms.Label NameLabel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx PeriodCombo;
            internal System.Windows.Forms.Label PeriodLabel;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx TypeCombo;
            internal System.Windows.Forms.Label TypeLabel;
            internal System.Windows.Forms.Label ThresholdLabel;
            internal beeUI.beeDoubleInput ThresholdValueInput;
            internal System.Windows.Forms.Label UnitNameLabel;
            internal DevComponents.Editors.IntegerInput CountInput;

            internal ParameterControls()
            {
            }
        }

        /// <summary>
        /// Groups a component container, a header label and a group panel as plain fields, with no
        /// logic of its own.
        /// </summary>
        internal sealed class GroupControls
        {
            internal System.ComponentModel.IContainer Components;
            internal System.Windows.Forms.Label HeaderLabel;
            internal DevComponents.DotNetBar.Controls.GroupPanel Group;

            internal GroupControls()
            {
            }
        }
    }
}
