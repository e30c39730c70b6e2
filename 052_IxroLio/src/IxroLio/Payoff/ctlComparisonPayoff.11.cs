/*
 * Chooses how the control redraws by checking the main strategy and each StrategyContext in j.Ⴀ,
 * then calling ႼႥ.ႤႳ, INT_FullRedraw, setting ႷႭ, or passing ႷႭ to ႼႣ.ႳႼ; j.ႰႣ counts passes since
 * the last reset.
 */
using System.Threading;
using IxroLio.UI;
using galdaLio;

namespace IxroLio.Payoff
{
	public partial class ctlComparisonPayoff : AbstractPartControl
	{
		protected override void INT_Redraw()
		{
			if (j.Ⴍ)
			{
				return;
			}

			bool redrawRequired = false;
			// The |= keeps the flag true once any context reports FullRedraw.
			redrawRequired |=
				ctlXHistoryRiskReward.InfoBarData.ႠႤ<StrategyContext>(strategy, 555, 'Ɇ') == StrategyRedrawMode.FullRedraw;
			if (j.Ⴀ != null)
			{
				foreach (var op in j.Ⴀ)
				{
					if (op is StrategyContext)
					{
						redrawRequired |=
							ctlXHistoryRiskReward.InfoBarData.ႠႤ<StrategyContext>((StrategyContext)op, 504, 'ƕ') == StrategyRedrawMode.FullRedraw;
					}
				}
			}

			if (redrawRequired || m_fullRedrawRequired)
			{
				global::ႳႨ.ႼႥ.ႤႳ<AbstractPartControl>(this, 998, 908);
				j.ႰႣ = 0;

				return;
			}

			if (!ႰႼ)
			{
				INT_FullRedraw();
				j.ႰႣ = 0;
				return;
			}

			bool partialRedraw = ႷႷႥ(strategy);
			if (j.Ⴀ != null)
			{
				foreach (var op in j.Ⴀ)
				{
					if (op is StrategyContext)
					{
						partialRedraw |= ႷႷႥ((StrategyContext)op);
					}
				}
			}

			if (!partialRedraw)
			{
				ႷႭ.Set();
				j.ႰႣ++;
				return;
			}

			// Once 61 increments pile up without a reset, the ႤႳ path runs and j.ႰႣ restarts at 0.
			if (j.ႰႣ > 60)
			{
				global::ႳႨ.ႼႥ.ႤႳ<AbstractPartControl>(this, 828, 854);
				j.ႰႣ = 0;
				return;
			}

			global::ႳႨ.ႼႣ.ႳႼ<EventWaitHandle>(ႷႭ, 113, '\u000B');
			j.ႰႣ++;
		}
	}
}
