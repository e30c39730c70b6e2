/*
 * A Windows Forms user control that shows a price label beside a numeric up-down input inside a
 * styled panel, and exposes the entered number through the public Value field. The parameterised
 * constructor builds the layout and, when a price is given, seeds the input with it. Callers call
 * ReadInputValue to copy the input into Value. Static helpers forward to book, chart-source and
 * integer formatting calls.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.Instrumentation;
using beeUI;

namespace Charting
{
	internal sealed partial class DataEditorControl : UserControl
	{
		public double Value;

		private IContainer components;

		private readonly beeChart.Resources.frmEditData.LayoutInputs ed = new beeChart.Resources.frmEditData.LayoutInputs();

		public DataEditorControl()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Of the parameters, only price is used; the rest have no effect.
		/// </summary>
		public DataEditorControl(Color color, int width, int linestyle, bool visible, Font font = null, double? price = null, bool posCenter = false, System.Collections.Generic.List<double> fibLevels = null, bool editLines = false, bool editFib = false)
		{
			InitializeComponent();
			Value = 0;
			// This must come after InitializeComponent, which creates ed.DoubleInput; a null price
			// leaves the input at its initial value.
			if (price.HasValue) { ed.DoubleInput.Value = price.Value; }
		}

		protected override void Dispose(bool disposing)
		{
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
		}

        /// <summary>
        /// Value is not updated while the user edits, so it stays 0 until this runs.
        /// </summary>
        public void ReadInputValue()
        {
	        Value = ed.DoubleInput.Value;
		}

        private void InitializeComponent()
        {
	        ComponentResourceManager resources = new ComponentResourceManager(typeof(DataEditorControl));
            ed.TableLayout = new beeTableLayoutPanel();
            lblPrice = new Label();
            panelEx2 = new PanelEx();
            ed.DoubleInput = new beeDoubleInput();
            ed.TableLayout.SuspendLayout();
            panelEx2.SuspendLayout();
            ((ISupportInitialize)(ed.DoubleInput)).BeginInit();
            SuspendLayout();
            // 
            // pnlMain
            // 
            ed.TableLayout.BackColor = Color.Transparent;
            resources.ApplyResources(ed.TableLayout, "pnlMain");
            ed.TableLayout.Controls.Add(lblPrice, 1, 1);
            ed.TableLayout.Controls.Add(ed.DoubleInput, 3, 1);
            ed.TableLayout.Name = "pnlMain";
            // 
            // lblPrice
            // 
            resources.ApplyResources(lblPrice, "lblPrice");
            lblPrice.Name = "lblPrice";
            // 
            // panelEx2
            // 
            panelEx2.CanvasColor = SystemColors.Control;
            panelEx2.ColorSchemeStyle = eDotNetBarStyle.OfficeMobile2014;
            panelEx2.Controls.Add(ed.TableLayout);
            panelEx2.DisabledBackColor = Color.Empty;
            resources.ApplyResources(panelEx2, "panelEx2");
            panelEx2.Name = "panelEx2";
            panelEx2.Style.Alignment = StringAlignment.Center;
            panelEx2.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            panelEx2.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
            panelEx2.Style.Border = eBorderType.SingleLine;
            panelEx2.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            panelEx2.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            panelEx2.Style.GradientAngle = 90;
            // 
            // ed.neLinePrice
            // 
            ed.DoubleInput.BackgroundStyle.Class = "DateTimeInputBackground";
            ed.DoubleInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ed.DoubleInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            ed.DoubleInput.DisplayFormat = "0.000";
            resources.ApplyResources(ed.DoubleInput, "ed.neLinePrice");
            ed.DoubleInput.Increment = 1D;
            ed.DoubleInput.Name = "ed.neLinePrice";
            ed.DoubleInput.ShowUpDown = true;
            // 
            // ctlEditChart
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelEx2);
            DoubleBuffered = true;
            Name = "ctlEditChart";
            ed.TableLayout.ResumeLayout(false);
            ed.TableLayout.PerformLayout();
            panelEx2.ResumeLayout(false);
            ((ISupportInitialize)(ed.DoubleInput)).EndInit();
            ResumeLayout(false);

        }

        private Label lblPrice;
        private PanelEx panelEx2;

        /// <summary>
        /// Only side is stored; key1 and key2 are ignored.
        /// </summary>
        internal static void SetPricePopupSide<T0>(T0 book, DataFeedUI.TextBoxPriceControl.PopupSide side, char key1, int key2) where T0 : beeBook.ctlBook2
        {
            book.PricePopupSide = side;
        }

        internal sealed class EditorControls
        {
            internal IContainer Container;
            internal beeTableLayoutPanel LayoutPanel;
            internal Label TitleLabel;
            internal Label ValueLabel;
            internal ButtonX OkButton;
            internal ButtonX CancelButton;
            internal ComboBoxEx ChartComboBox;

            internal EditorControls()
            {
            }
        }

        /// <summary>
        /// Returns the source's own time frame; key1 and key2 are ignored.
        /// </summary>
        internal static DataFeed.PeriodicityPair FindPeriodicity<T0>(T0 source, int key1, int key2) where T0 : DataFeed.IChartSource
        {
            return source.GetTimeFrame();
        }

        /// <summary>
        /// Uses the current culture's integer format; key1 and key2 are ignored.
        /// </summary>
        internal static string ConvertToText(int value, int key1, int key2)
        {
            return value.ToString();
        }
    }
}
