/*
 * Shows and edits a strategy's tick-verification settings, where five checkboxes and two numeric
 * fields mirror flags and limits in strategy.Settings. INT_FullRedraw pushes the settings into the
 * controls while eventsEnabled is off and the background layout timer is paused. It then runs
 * every checkbox handler by hand so that label colours and dependent fields match the loaded
 * values. Each handler writes a changed value back to strategy.Settings and raises
 * OnSettingsChanged only when the stored value actually differs. CopyStrategyToTarget and
 * CopyTargetToStrategy move the same eight settings fields between strategy and
 * base.loadedStrategy, in opposite directions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.MicroCharts;
using galdaLio;
using IxroLio.Hedging.Views;
using beeUI;
namespace ChartStyling
{
	internal sealed partial class StrategySettingsView : ViewBase
	{
		private beeTableLayoutPanel m_lytMain;

		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;

		private CheckBoxX chkVerifyTickTimeout;
		private CheckBoxX chkVerifyOptionLastPrice;
		private PanelEx pnlTickVerificationSettings;
		private beeTableLayoutPanel m_layoutMain;

		/// <summary>
		/// Label background colours for off and on checks; the constructor replaces both initial
		/// values according to the canvas brightness.
		/// </summary>
		private readonly Color DONT_VERIFY = StyleManager.MetroColorGeneratorParameters.CanvasColor;
		private readonly Color VERIFY = ctlViewHedging.VERIFY;


		public StrategySettingsView()
		{
			Apply_Default();
			backgroundLayoutTimer.Enabled = false;
			// On a canvas whose luminance exceeds 127 (for example white), checked labels turn
			// green and unchecked labels red; on a darker canvas, the view uses
			// ctlViewHedging.VERIFY and coral instead.
			VERIFY = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? Color.Green : ctlViewHedging.VERIFY;
			DONT_VERIFY = calneVo.Extensions.Luminance(StyleManager.MetroColorGeneratorParameters.CanvasColor) > 127 ? Color.Red : Color.Coral;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
				components = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Returns without touching any control when there is no strategy or settings object, so
		/// the controls keep their previous values.
		/// </summary>
		protected override void INT_FullRedraw()
		{
			if (strategy == null || strategy.Settings == null)
				return;

			backgroundLayoutTimer.Enabled = false;
			// Clearing eventsEnabled stops numericTimeoutValueChanged from writing the two numeric
			// values back while they are being assigned one after the other.
			eventsEnabled = false;

			chkVerifyZeroTick.Checked					= strategy.Settings.VerifyZeroTick;
			chkVerifyUnderlyingBidAsk.Checked			= strategy.Settings.VerifyUnderlyingBidAsk;
			chkVerifyOptionBidAskSpread.Checked			= strategy.Settings.VerifyOptionBidAskSpread;
			chkVerifyTickTimeout.Checked				= strategy.Settings.VerifyTickTimeout;
			numMaxTickTimeout.Value						= (int)strategy.Settings.TickTimeout;
			numMaxBidAskSpreadPercent.Value				= strategy.Settings.MaxOptionBidAskSpreadPercent;
			chkVerifyOptionLastPrice.Checked			= strategy.Settings.VerifyOptionLastPrice;
			// Passing null sender and args runs the handlers only for their visual effects;
			// because the settings already equal the checkbox states, none of them raises
			// OnSettingsChanged.
			HandleHedgeVerifyZeroTickCheckboxChecked(null, null);
			HandleHedgeVerifyUnderlyingBidAskCheckboxChecked(null, null);
			HandleHedgeVerifyOptionBidAskSpreadCheckboxChecked(null, null);
			HandleHedgeVerifyTickTimeoutCheckboxChecked(null, null);
			HandleHedgeVerifyOptionLastPriceCheckboxChecked(null, null);

			eventsEnabled = true;

			backgroundLayoutTimer.Enabled = true;
		}

		/// <summary>
		/// Each checkbox handler follows the same pattern: it colours its label, then writes the
		/// checkbox state to the matching setting and notifies listeners only on a real change, so
		/// repeated calls with the same state stay silent.
		/// </summary>
		private void HandleHedgeVerifyZeroTickCheckboxChecked(object sender, EventArgs e)
		{
			label1.BackColor = chkVerifyZeroTick.Checked ? VERIFY : DONT_VERIFY;
			if (strategy != null && strategy.Settings != null && strategy.Settings.VerifyZeroTick != chkVerifyZeroTick.Checked)
			{
				strategy.Settings.VerifyZeroTick = chkVerifyZeroTick.Checked;
				OnSettingsChanged(this, EventArgs.Empty);
			}
		}

		private void HandleHedgeVerifyTickTimeoutCheckboxChecked(object sender, EventArgs e)
		{
			label2.BackColor = chkVerifyTickTimeout.Checked ? VERIFY : DONT_VERIFY;
			// The timeout field and its caption are enabled only while timeout verification is
			// checked.
			numMaxTickTimeout.Enabled = chkVerifyTickTimeout.Checked;
			lblMaxTickTimeout.Enabled = chkVerifyTickTimeout.Checked;
			if (strategy != null && strategy.Settings != null && strategy.Settings.VerifyTickTimeout != chkVerifyTickTimeout.Checked)
			{
				strategy.Settings.VerifyTickTimeout = chkVerifyTickTimeout.Checked;
				OnSettingsChanged(this, EventArgs.Empty);
			}
		}

		private void HandleHedgeVerifyUnderlyingBidAskCheckboxChecked(object sender, EventArgs e)
		{
			label3.BackColor = chkVerifyUnderlyingBidAsk.Checked ? VERIFY : DONT_VERIFY;
			if (strategy != null && strategy.Settings != null && strategy.Settings.VerifyUnderlyingBidAsk != chkVerifyUnderlyingBidAsk.Checked)
			{
				strategy.Settings.VerifyUnderlyingBidAsk = chkVerifyUnderlyingBidAsk.Checked;
				OnSettingsChanged(this, EventArgs.Empty);
			}
		}

		private void HandleHedgeVerifyOptionBidAskSpreadCheckboxChecked(object sender, EventArgs e)
		{
			label5.BackColor = chkVerifyOptionBidAskSpread.Checked ? VERIFY : DONT_VERIFY;
			// The maximum spread percent field and label6 are usable only while spread
			// verification is checked.
			numMaxBidAskSpreadPercent.Enabled = chkVerifyOptionBidAskSpread.Checked;
			label6.Enabled = chkVerifyOptionBidAskSpread.Checked;
			if (strategy != null && strategy.Settings != null && strategy.Settings.VerifyOptionBidAskSpread != chkVerifyOptionBidAskSpread.Checked)
			{
				strategy.Settings.VerifyOptionBidAskSpread = chkVerifyOptionBidAskSpread.Checked;
				OnSettingsChanged(this, EventArgs.Empty);
			}
		}

		private void HandleHedgeVerifyOptionLastPriceCheckboxChecked(object sender, EventArgs e)
		{
			label4.BackColor = chkVerifyOptionLastPrice.Checked ? VERIFY : DONT_VERIFY;
			if (strategy != null && strategy.Settings != null && strategy.Settings.VerifyOptionLastPrice != chkVerifyOptionLastPrice.Checked)
			{
				strategy.Settings.VerifyOptionLastPrice = chkVerifyOptionLastPrice.Checked;
				OnSettingsChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Shared by both numeric fields, so it compares and stores both the tick timeout and the
		/// spread percent, and raises at most one OnSettingsChanged for the pair.
		/// </summary>
		private void numericTimeoutValueChanged(object sender, EventArgs e)
		{
			backgroundLayoutTimer.Enabled = false;
			if (strategy != null && strategy.Settings != null && eventsEnabled)
			{
				bool changed = false;
				long timeout = numMaxTickTimeout.Value;
				if (strategy.Settings.TickTimeout != timeout)
				{
					strategy.Settings.TickTimeout = timeout;
					changed = true;
				}

				double spread = numMaxBidAskSpreadPercent.Value;
				// Any difference larger than double.Epsilon counts as a change; for example, a
				// stored 5.0 and an entered 5.5 differ by 0.5, so 5.5 is stored.
				if (Math.Abs(strategy.Settings.MaxOptionBidAskSpreadPercent - spread) > double.Epsilon)
				{
					strategy.Settings.MaxOptionBidAskSpreadPercent = spread;
					changed = true;
				}

				if (changed)
					OnSettingsChanged(this, EventArgs.Empty);
			}
			backgroundLayoutTimer.Enabled = true;
		}

		/// <summary>
		/// Copies the edited values from strategy into base.loadedStrategy; HedgeFrequency is
		/// copied as well, although no control in this view edits it.
		/// </summary>
		public override void CopyStrategyToTarget()
		{
			if (base.loadedStrategy == null || strategy == null || base.loadedStrategy.Settings == null || strategy.Settings == null)
				return;

			base.loadedStrategy.Settings.HedgeFrequency					= strategy.Settings.HedgeFrequency;
			base.loadedStrategy.Settings.VerifyZeroTick					= strategy.Settings.VerifyZeroTick;
			base.loadedStrategy.Settings.VerifyUnderlyingBidAsk			= strategy.Settings.VerifyUnderlyingBidAsk;
			base.loadedStrategy.Settings.VerifyOptionBidAskSpread		= strategy.Settings.VerifyOptionBidAskSpread;
			base.loadedStrategy.Settings.VerifyTickTimeout				= strategy.Settings.VerifyTickTimeout;
			base.loadedStrategy.Settings.MaxOptionBidAskSpreadPercent	= strategy.Settings.MaxOptionBidAskSpreadPercent;
			base.loadedStrategy.Settings.VerifyOptionLastPrice			= strategy.Settings.VerifyOptionLastPrice;
			base.loadedStrategy.Settings.TickTimeout = strategy.Settings.TickTimeout;
		}

		/// <summary>
		/// Reverse of CopyStrategyToTarget, covering the same eight fields, so that the edited
		/// strategy matches base.loadedStrategy again.
		/// </summary>
		public override void CopyTargetToStrategy()
		{
			if (base.loadedStrategy == null || strategy == null || base.loadedStrategy.Settings == null || strategy.Settings == null)
				return;

			strategy.Settings.HedgeFrequency					= base.loadedStrategy.Settings.HedgeFrequency;
			strategy.Settings.VerifyZeroTick					= base.loadedStrategy.Settings.VerifyZeroTick;
			strategy.Settings.VerifyUnderlyingBidAsk			= base.loadedStrategy.Settings.VerifyUnderlyingBidAsk;
			strategy.Settings.VerifyOptionBidAskSpread			= base.loadedStrategy.Settings.VerifyOptionBidAskSpread;
			strategy.Settings.VerifyTickTimeout					= base.loadedStrategy.Settings.VerifyTickTimeout;
			strategy.Settings.MaxOptionBidAskSpreadPercent		= base.loadedStrategy.Settings.MaxOptionBidAskSpreadPercent;
			strategy.Settings.VerifyOptionLastPrice				= base.loadedStrategy.Settings.VerifyOptionLastPrice;
			strategy.Settings.TickTimeout						= base.loadedStrategy.Settings.TickTimeout;
		}

		/// <summary>
		/// Holds one EventHandler reference in its StateChangedHandler field, which callers can
		/// set.
		/// </summary>
		internal sealed class RefreshHolder
		{
			internal EventHandler<EventArgs> StateChangedHandler;

			internal RefreshHolder()
			{
			}
		}
	}
}
