/*
 * Nested helpers for the analysis grid panel: an evaluation-completion handler that releases the
 * strategy context and, unless either of two owner checks returns true, stores the payoff points
 * in the owner's calculation state and posts message 1026 to the owner window; an expiry-date
 * filter; and a header-label and panel pair.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.UI;
using galdaLio.Analysis;
using galdaLio.Strategies;
using beeUI;
using IxroLio.Tools.Resources;

namespace PremiumIntelligenceUi
{
	internal sealed partial class AnalysisGridPanel : AbstractPartControl
	{
		internal sealed partial class EvaluationState
		{
			/// <summary>
			/// The finished task argument is never read.
			/// </summary>
			internal void OnEvaluationCompleted(Task d)
			{
				if (Strategy != null)
				{
					SelectionDialog.DisposeStrategyContext(Strategy, 187, 'ª');
				}
				// The strategy context is released before these checks, so it is released even
				// when the method returns here.
				if (ctlStrategyEvaluator.IsControlActive(Owner, 'Ϗ', 'ϕ') || ctlMontecarlo.IsControlDisposing(Owner, 847, 810))
				{
					return;
				}
				Owner.calcState.Ⴍ.Value = PayoffPoints;
				beeUI.UIExtensions.PostMessage(Owner.HWND, 1026u, IntPtr.Zero, IntPtr.Zero);
			}
		}

		internal sealed class ExpiryFilter
		{
			public DateTime ExpiryDate;

			public ExpiryFilter()
			{
			}

			/// <summary>
			/// Delegates to SelectionDialog.IsAfter with the candidate date and the stored
			/// ExpiryDate.
			/// </summary>
			internal bool MatchesDate(DateTime d)
			{
				return SelectionDialog.IsAfter(d, ExpiryDate, 414, 'Ǆ');
			}
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct LabelPanelPair
		{
			internal Label Header;

			internal PanelEx Panel;
		}
	}
}
