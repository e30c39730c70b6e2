/*
 * Dialog that gathers a pair of instruments from the current data feed, plus a ratio for the first
 * and a multiple for the second. Each browse button replaces one stored symbol and its label. OK
 * copies both spin-box values into fields and closes with DialogResult.OK, but only once both
 * symbols are set. Callers should read the four properties only after an OK result; until then the
 * values stay at 1.0.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace Cointegration
{
	internal sealed partial class PairSettingsForm : MetroForm
	{
		private readonly Color _lInstrumentDefaultForeColor;
		protected SymbolSelection selectedSymbol;
		protected SymbolSelection selectedPairSymbol;
		protected double firstValue;
		protected double secondValue;

#region Constructor
		public PairSettingsForm()
		{
			// Fallback label color; it may be replaced below when the style canvas is light.
			_lInstrumentDefaultForeColor = Color.FromArgb(255, 223, 127);
			firstValue = 1.0;
			secondValue = 1.0;

			// The label colors are assigned after this call so they override the Yellow set by the
			// designer code.
			InitializeComponent();

			// Custom Init
			string iconPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "app.ico");
			if (File.Exists(iconPath))
				Icon = new Icon(iconPath);

			MetroColorGeneratorParameters colors = StyleManager.MetroColorGeneratorParameters;
			// A canvas whose red channel is above 127 picks a different label color from
			// PairSettings.
			if (colors.CanvasColor.R > 127)
				_lInstrumentDefaultForeColor = PairSettings.ChooseColor(91, 'U');

			lInstrument1.ForeColor = _lInstrumentDefaultForeColor;
			lInstrument2.ForeColor = _lInstrumentDefaultForeColor;
            pgInstrument1.BackColor = Color.Transparent;
            pgInstrument2.BackColor = Color.Transparent;
            tableLayout1.BackColor = Color.Transparent;
            tableLayout2.BackColor = Color.Transparent;
            tableLayout.BackColor = Color.Transparent;
		}
#endregion

#region Public
		public SymbolSelection FirstSymbol {
            get { return selectedSymbol; } }

		public SymbolSelection SecondSymbol {
            get { return selectedPairSymbol; } }

		public double FirstValue {
            get { return firstValue; } }

		public double SecondValue {
            get { return secondValue; } }
#endregion

#region Handlers
		private void bInstrument1Browse_Click(object sender, EventArgs e)
		{
			// Select Instrument
			IDataFeed df = lorriTix.Program.GetDataFeed(lorriTix.Program.Settings.Current_DataFeed);
			object rs = null;
			if (df != null)
				rs = df.SelectSymbols(SymbolSelectionFlags.None, selectedSymbol, null);

			// The old selection is kept unless the result is a non-empty List whose first item is
			// non-null; only that item is used.
			if (rs is List<SymbolSelection> && (rs as List<SymbolSelection>).Count >= 1)
			{
				if ((rs as List<SymbolSelection>)[0] == null)
					return;
			}
			else
				return;
			selectedSymbol = (rs as List<SymbolSelection>)[0];
			lInstrument1.Text = selectedSymbol.Name;
		}

		private void bInstrument2Browse_Click(object sender, EventArgs e)
		{
			// Select Instrument
			IDataFeed df = lorriTix.Program.GetDataFeed(lorriTix.Program.Settings.Current_DataFeed);
			object rs = null;
			if (df != null)
				rs = df.SelectSymbols(SymbolSelectionFlags.None, selectedPairSymbol, null);

			// Same rule as the first browse handler, applied to the pair symbol.
			if (rs is List<SymbolSelection> && (rs as List<SymbolSelection>).Count >= 1)
			{
				if ((rs as List<SymbolSelection>)[0] == null)
					return;
			}
			else
				return;
			selectedPairSymbol = (rs as List<SymbolSelection>)[0];
			lInstrument2.Text = selectedPairSymbol.Name;
		}

		private void GSN_Ok_button_buttonTestConfig_Click(object sender, EventArgs e)
		{
			if (selectedSymbol == null || selectedPairSymbol == null)
			{
				MessageBoxEx.Show
                (lorriTix.Resources.Forms.frmManualPair.MissingInstrumentText, lorriTix.Resources.Forms.frmManualPair.MissingInstrumentCaption,
												  MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// The spin-box values are copied only here. Cancel or a failed check leaves FirstValue
			// and SecondValue unchanged.
			firstValue = beRatio.Value;
			secondValue = beMultiple.Value;
			DialogResult = DialogResult.OK;
		}
		#endregion
	}
}
