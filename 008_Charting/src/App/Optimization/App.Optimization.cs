/*
 * Partial UserControl part that declares the palette editor's child controls and handles their
 * cleanup: the constructor builds the controls through InitializeComponent, and Dispose frees the
 * components container before the base control's own cleanup runs.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using beeUI;
using beeChart.Resources;
using DevComponents.Instrumentation;
using DevComponents.DotNetBar;
namespace App.Optimization
{
	internal sealed partial class ColorPaletteControl : UserControl
	{
		private System.ComponentModel.IContainer components;




		private beeTableLayoutPanel tableLayoutPanel;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
        /// <summary>
        /// Internal rather than private, so other code in the same assembly can read or set the
        /// preview label and the color picker buttons directly.
        /// </summary>
        internal Label LabelPreview;
        internal ColorPickerButton ColorButtonBackground;
        internal ColorPickerButton ColorButtonForeground;
        internal ColorPickerButton ColorButtonBorder;
        internal ColorPickerButton ColorButtonShadow;
        internal ColorPickerButton ColorButtonHighlight;
        internal ColorPickerButton ColorButtonText;
        internal ColorPickerButton ColorButtonGrid;
        internal ColorPickerButton ColorButtonAxis;
        internal ColorPickerButton ColorButtonLine;
        internal ColorPickerButton ColorButtonFill;
        internal ColorPickerButton ColorButtonAccent;
        internal static char[] Delimiters;
        
        /// <summary>
        /// Each control instance gets its own settings object when it is constructed.
        /// </summary>
        private frmSelectChart.SelectChartSettings selectChartSettings = new frmSelectChart.SelectChartSettings();

		public ColorPaletteControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// True only on an explicit Dispose call; during finalization, managed objects such as
			// the container are left alone.
			if(disposing)
			{
				if(components != null)
                {
					components.Dispose();
                }
			}
			// Runs in both cases so the base UserControl still performs its own cleanup.
			base.Dispose( disposing );
		}

	}
}
