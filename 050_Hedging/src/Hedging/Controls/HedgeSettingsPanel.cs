/*
 * Lets the user pick a hedge mode from a two-item combo and stores the choice in the strategy's
 * AutoHedgeMode. INT_FullRedraw selects the item matching strategy.Settings.HedgeMode, and the
 * selection handler raises Changed and, outside a redraw, RaiseCompleted. Start copies the
 * strategy's mode into the context, while Stop copies the context's settings mode back into the
 * strategy's settings.
 */
using System;
using galdaLio.Strategies;
using beeUI;

namespace Hedging.Controls
{
	internal sealed partial class HedgeSettingsPanel : ControlHelpers
	{
		public event EventHandler<EventArgs> Changed;

		public HedgeSettingsPanel()
		{
			InitializeComponent();

			// Clear the combo
			cboAutohedgeModes.Items.Clear();

			// Fill the combo
			cboAutohedgeModes.Items.Add( new ComboItem( "None", HedgeMode.None ) );
			cboAutohedgeModes.Items.Add( new ComboItem( "Fair Rate", HedgeMode.FairRate ) );
		}

		protected override void INT_FullRedraw()
		{
			if ( strategy == null )
				return;

			var settings = strategy.Settings;
			if ( settings == null )
				return;

			// Clearing isRunning while selecting means a selection change caused by the redraw
			// raises Changed but skips RaiseCompleted.
			isRunning = false;

			// Select it
			foreach ( var obj in cboAutohedgeModes.Items )
			{
				var comboItem = obj as ComboItem;
				if ( comboItem == null )
					continue;

				// If no item matches, the current selection is left unchanged.
				if ( (HedgeMode)comboItem.Value != strategy.Settings.HedgeMode )
					continue;

				cboAutohedgeModes.SelectedItem = comboItem;
				break;
			}

			isRunning = true;
		}

		void CboAutohedgeModesSelectedIndexChanged( object sender, EventArgs e )
		{
			if ( strategy == null )
				return;

			if ( strategy.Settings == null )
				return;

			var selectedItem = cboAutohedgeModes.SelectedItem as ComboItem;
			if ( selectedItem == null )
				return;

			var autohedgeMode = (HedgeMode)selectedItem.Value;
			strategy.AutoHedgeMode = autohedgeMode;

			var handler = Changed;
			if ( handler != null )
				handler( this, EventArgs.Empty );

			if ( isRunning )
				RaiseCompleted( this, EventArgs.Empty );
		}

		public override void Start()
		{
			if ( strategyContext == null )
				return;

			if ( strategy == null )
				return;

			if ( strategyContext.Settings == null )
				return;

			if ( strategy.Settings == null )
				return;

			strategyContext.AutoHedgeMode = strategy.AutoHedgeMode;
		}

		public override void Stop()
		{
			if ( strategyContext == null )
				return;

			if ( strategy == null )
				return;

			if ( strategyContext.Settings == null )
				return;

			if ( strategy.Settings == null )
				return;

			// This reads the context's Settings.HedgeMode, not the AutoHedgeMode that Start
			// writes.
			strategy.Settings.HedgeMode = strategyContext.Settings.HedgeMode;
		}
	}
}
