/*
 * Shows a color picker, a five-entry alert-type list and a bar-count spinner for a chart object,
 * seeded from the constructor's color, style and width. Each alert entry carries a
 * beeAlertDataType tag, and the selected entry's tag is stored in the LineStyle field, while the
 * bar count goes into LineWidth. ReadFromControls copies the controls back into the public fields.
 * CopyValuesTo writes the same values from the controls into a ChartTextStyle without updating
 * those fields.
 */
using System.Windows.Forms;
using StockChartDX;
using miraFen.Resources;
using unvell.D2DLib;
using D2DControl = unvell.D2DLib.WinForm.D2DControl;
using System.Linq;
using beeUI;
using System.Collections.Generic;
using DevComponents.Editors;
using System.Drawing;

namespace App.ChartSettings
{
    internal sealed partial class ObjectPropertiesPanel : UserControl
	{
		#region Members

		/// <summary>
		/// Holds the constructor's color until ReadFromControls replaces it with the picker's
		/// current color.
		/// </summary>
		public D2DColor Color;

        public LineStyle LineStyle;
        public int LineWidth;

        private ObjectType objectType;
		
		#endregion Members

		#region Constructors

        public ObjectPropertiesPanel(ObjectType objecttype, D2DColor lineColor, LineStyle lineStyle, int lineWeight, List<object> AdditionalData = null)
		{
			this.InitializeComponent();

            this.objectType = objecttype;

            // Clearing first leaves the list holding exactly these five entries in this order.
            cbAlert.Items.Clear();
            cbAlert.Items.Add(new ComboItem(frmObjectProperties.Alert_1, beeAlertDataType.CloseOverAbove));
            cbAlert.Items.Add(new ComboItem(frmObjectProperties.Alert_2, beeAlertDataType.CloseUnderBelow));
            cbAlert.Items.Add(new ComboItem(frmObjectProperties.Alert_3, beeAlertDataType.CrossOver));
            cbAlert.Items.Add(new ComboItem(frmObjectProperties.Alert_4, beeAlertDataType.CrossUnder));
            cbAlert.Items.Add(new ComboItem(frmObjectProperties.Alert_5, beeAlertDataType.TouchHit));

			this.Color = lineColor;
			this.LineStyle = lineStyle;
			this.LineWidth = lineWeight;
			
			this.btnColorS.SelectedColor = this.Color.ToGDIColor();
			// The style's integer value is passed to SetComboItem to pick which alert entry starts
			// selected.
			ComboItem.SetComboItem(cbAlert, (int)this.LineStyle);
			// The designer limits this spinner to values from 1 through 50.
			spinAlertBars.Value = this.LineWidth;
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Reads the selected color, alert type and bar count from the controls.
		/// </summary>
		public void ReadFromControls()
		{
			this.Color = this.btnColorS.SelectedColor.ToD2DColor();

			try
			{
				// With no selection, SelectedItem is null and reading Tag throws, so the catch
				// stores value 0 instead.
				this.LineStyle = (LineStyle)((ComboItem)cbAlert.SelectedItem).Tag;
			}
			catch
			{
				this.LineStyle = 0;
			}
			this.LineWidth = spinAlertBars.Value;
		}

		/// <summary>
		/// Writes the selected color, alert type and bar count into the given style.
		/// </summary>
		public void CopyValuesTo(ref ChartTextStyle target)
		{
			// A null style gets nothing written and no error.
			if (target == null)
			{
				return;
			}

			target.Color = this.btnColorS.SelectedColor.ToD2DColor();

			try
			{
				target.Style = (LineStyle)((ComboItem)cbAlert.SelectedItem).Tag;
			}
			catch
			{
				target.Style = 0;
			}
			target.Width = spinAlertBars.Value;
		}

		#endregion Methods
	}
}
