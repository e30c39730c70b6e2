using System.Collections.Generic;
using DevComponents.DotNetBar.Metro;
using galdaLio.Portfolio;

namespace IxroLio.Portfolio.Forms.HedgeSettings
{
    // The portfolio's hedge settings window, which 033's ribbon
    // opens over a portfolio (Create) and ctlIxroLioPortfolio closes when its portfolio goes (CloseByPortfolio),
    // as FrmPortfolioSettings does; no file holds it or its designer, so it holds no controls. The nested
    // types are the keys the decoders of 053 take from it.
    public class FrmHedgeSettings : MetroForm
    {
        // The windows open now; each leaves the list when it closes.
        private static List<FrmHedgeSettings> arrOpens = new List<FrmHedgeSettings>();

        private PortfolioData portfolio;

        public FrmHedgeSettings(PortfolioData portfolio)
        {
            this.portfolio = portfolio;
            arrOpens.Add(this);
            FormClosed += (sender, e) => arrOpens.Remove(this);
        }

        public static FrmHedgeSettings Create(PortfolioData portfolio)
        {
            return new FrmHedgeSettings(portfolio);
        }

        public static void CloseByPortfolio(PortfolioData portfolio)
        {
            if (portfolio is null) return;
            // Collected first: Close removes the window from arrOpens.
            List<FrmHedgeSettings> matches = arrOpens.FindAll(item => item.portfolio == portfolio);
            foreach (FrmHedgeSettings item in matches)
                item.Close();
        }

        internal sealed class HedgeItem
        {
        }

        internal sealed class HedgeSettingsType
        {
        }

        internal sealed class FormUpdateContext
        {
        }

        internal sealed class HedgeOptionRow
        {
        }

        internal sealed class ResourceHolder
        {
        }
    }
}
