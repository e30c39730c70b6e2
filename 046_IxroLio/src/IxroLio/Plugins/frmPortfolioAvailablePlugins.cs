using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace IxroLio.Plugins
{
	/// <summary>
	/// Not in the source: the window the ribbon's portfolio plug-in button opens, one per
	/// portfolio (a second click brings it to the front; closing the portfolio closes it). It lists the
	/// extensions of the portfolio's strategies one ctlStrategyExtensionControlPanel row each.
	/// </summary>
	public class frmPortfolioAvailablePlugins : MetroForm
	{
		private static readonly Dictionary<PortfolioData, frmPortfolioAvailablePlugins> openForms = new Dictionary<PortfolioData, frmPortfolioAvailablePlugins>();

		private FlowLayoutPanel cntExtensions;

		private frmPortfolioAvailablePlugins(PortfolioData portfolio)
		{
			cntExtensions = new FlowLayoutPanel();
			cntExtensions.Dock = DockStyle.Fill;
			cntExtensions.FlowDirection = FlowDirection.TopDown;
			cntExtensions.WrapContents = false;
			cntExtensions.AutoScroll = true;
			Controls.Add(cntExtensions);
			ClientSize = new System.Drawing.Size(630, 300);
			foreach (StrategyContext strategy in portfolio.Strategies.Values)
			{
				foreach (StrategyExtension extension in strategy.Extensions)
				{
					ctlStrategyExtensionControlPanel row = new ctlStrategyExtensionControlPanel();
					row.Extension = extension;
					cntExtensions.Controls.Add(row);
				}
			}
			FormClosed += (sender, e) => openForms.Remove(portfolio);
		}

		public static void CreateForPortfolio(PortfolioData portfolio)
		{
			frmPortfolioAvailablePlugins form;
			if (!openForms.TryGetValue(portfolio, out form))
			{
				form = new frmPortfolioAvailablePlugins(portfolio);
				openForms.Add(portfolio, form);
			}
			form.Show();
			form.BringToFront();
		}

		public static void CloseByPortfolio(PortfolioData portfolio)
		{
			frmPortfolioAvailablePlugins form;
			// The ribbon closes every portfolio through here, most with no plug-in window open.
			if (portfolio != null && openForms.TryGetValue(portfolio, out form))
				form.Close();
		}
	}
}
