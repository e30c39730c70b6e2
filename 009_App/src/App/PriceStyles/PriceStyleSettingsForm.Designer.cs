namespace App.PriceStyles {
	sealed partial class PriceStyleSettingsForm {
		private System.Windows.Forms.TableLayoutPanel						layoutPanel;
		private DevComponents.DotNetBar.Controls.ComboBoxEx					_TickSizeBaseCalc;
		private System.Windows.Forms.Label								  Text1;
		private System.Windows.Forms.Label								  Text2;
		private System.Windows.Forms.Label								  Text3;
		private beeUI.beeDoubleInput								_TickSize;
		private System.Windows.Forms.Label								  Text5;
		private System.Windows.Forms.Label								  Text6;
		private DevComponents.DotNetBar.ColorPickerButton						_DownColor;
		private DevComponents.DotNetBar.ColorPickerButton						_LastPriceLineColor;
		private DevComponents.Editors.IntegerInput						    _LastPriceLineWidth;
		private DevComponents.DotNetBar.Controls.ComboBoxEx					_LastPriceLineStyle;
	}
}
