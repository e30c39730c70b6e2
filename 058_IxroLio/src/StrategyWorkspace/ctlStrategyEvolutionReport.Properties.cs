/*
 * Exposes the report's periodicity, workspace mode and strategy, all hidden from the designer.
 * Changing the mode or the strategy reloads the snapshots.
 */
using System;
using System.ComponentModel;
using DataFeed;
using galdaLio.Strategies;

namespace StrategyWorkspace {
	partial class StrategyWorkspaceControl {
		#region Properties

		/// <summary>
		/// The current Periodicity of the report.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public PeriodicityPair Periodicity {
			get => periodicity;
			// Every assignment posts message 11025 to HWND, even when the value is unchanged.
			set {
				periodicity = value;
				ChartHelper.PostMessage(HWND, 11025u, IntPtr.Zero, IntPtr.Zero, 'G', 53);
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WorkspaceMode Mode {
			get => mode;
			set {
				// An equal value returns early, so no reload happens.
				if(mode == value) return;
				mode = value;
				ReloadSnapshots();
			}
		}

		/// <inheritdoc />
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public override StrategyContext Strategy {
			get => strategy;
			set {
				if(value == strategy) return;
				strategy = value;
				ReloadSnapshots();
			}
		}
		#endregion
	}
}
