/*
 * Edits the intrabars volume overlay settings: a grouping time frame, a main colour, a
 * maximum-volume colour and a price-range ATR factor. SetOverlayParameters keeps the given
 * parameter object in the base panel and copies its values into the controls. GetOverlayParameters
 * later writes the edited control values back into that same object and returns it. Colours are
 * converted between Direct2D and GDI each way, and the time frame travels as its integer enum
 * value, which is the value stored with each combo item.
 */
namespace App.PriceStyles
{
    using beeUI;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.Editors;
    using StockChartDX;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using unvell.D2DLib;

    internal sealed partial class VolumeOverlayOptionsPanel : VolumeOverlayPanel
    {
        public VolumeOverlayOptionsPanel()
        {
            this.InitializeComponent();
            this.SetOverlay(VolumeOverlay.IntrabarsVolume);
            // The designer's items are dropped so the combo holds only the time frames from
            // GetAvailableTimeFrames, each with its text and its enum value cast to int;
            // ApplyParameters relies on these values to select the entry matching
            // GroupingTimeFrame.
            this.optWTimeFrame.Items.Clear();
            foreach (IntrabarsVolumeParameters.GroupingTimeFrameEnum timeFrame in IntrabarsVolumeParameters.GroupingTimeFrameEnumExtensions.GetAvailableTimeFrames())
            {
                this.optWTimeFrame.AddItem(IntrabarsVolumeParameters.GroupingTimeFrameEnumExtensions.AsText(timeFrame), (int) timeFrame);
            }
        }

        public override VolumeOverlayParameters GetOverlayParameters() => 
            this.GetIntrabarsParameters();

        private IntrabarsVolumeParameters GetIntrabarsParameters()
        {
            // When no parameters are stored, nothing is copied and null is returned. Otherwise the
            // stored object itself is changed in place, so any holder of that reference sees the
            // edits.
            if (base.IntrabarsParameters != null)
            {
                base.IntrabarsParameters.GroupingTimeFrame = (IntrabarsVolumeParameters.GroupingTimeFrameEnum) this.optWTimeFrame.GetSelectedValue();
                base.IntrabarsParameters.Color = D2DColor.FromGDIColor(this.optWhere.SelectedColor);
                base.IntrabarsParameters.MaxVolumeColor = D2DColor.FromGDIColor(this.colorPickerButton1.SelectedColor);
                base.IntrabarsParameters.PriceRangeATRFactor = this.beeDoubleInput1.Value;
            }
            return base.IntrabarsParameters;
        }

        public override void SetOverlayParameters(VolumeOverlayParameters _context)
        {
            IntrabarsVolumeParameters target = _context as IntrabarsVolumeParameters;
            // Parameters of any other overlay type are ignored, leaving both the stored object and
            // the controls unchanged.
            if (target != null)
            {
                base.IntrabarsParameters = target;
                this.ApplyParameters(target);
            }
        }

        /// <summary>
        /// Unlike SetOverlayParameters, this only refreshes the controls and does not replace the
        /// stored object, so a later GetOverlayParameters writes into the previously stored one.
        /// </summary>
        public override void ApplyParameters(VolumeOverlayParameters _context)
        {
            IntrabarsVolumeParameters target = _context as IntrabarsVolumeParameters;
            if (target != null)
            {
                this.optWTimeFrame.SetSelectedValue((int) target.GroupingTimeFrame);
                this.optWhere.SelectedColor = target.Color.ToGDIColor();
                this.colorPickerButton1.SelectedColor = target.MaxVolumeColor.ToGDIColor();
                this.beeDoubleInput1.Value = target.PriceRangeATRFactor;
                this.beeDoubleInput1.SetDisplayFormat();
            }
        }

        internal sealed class VolumeOverlayControls
        {
            internal PanelEx ContentPanel;
            internal ComboBoxEx GroupingCombo;
            internal ComboBoxEx ModeCombo;
            internal Label StatusLabel;
            internal CheckBoxX AutoScaleCheckBox;
            internal Label HeaderLabel;
            internal ColorPickerButton BullColorButton;
            internal ColorPickerButton BearColorButton;
            internal Label FooterLabel;
            internal ColorPickerButton NeutralColorButton;
            internal IntegerInput BarCountInput;

            internal VolumeOverlayControls()
            {
            }
        }

        [StructLayout(LayoutKind.Auto)]
        internal struct ControlSet
        {
            internal beeTableLayoutPanel SettingsTable;
            internal Label TitleLabel;
            internal Label ValueLabel;
            internal Label HintLabel;
            internal Label NoteLabel;
            internal Label AlertLabel;
            internal CheckBoxX EnableCheckBox;
            internal CheckBoxX ShowCheckBox;
            internal ColorPickerButton AccentColorButton;
            internal CheckBoxX VisibleCheckBox;
            internal ComboBoxEx PeriodCombo;
            internal Label PeriodLabel;
            internal Label UnitLabel;
        }
    }
}
