/*
 * Resolves a portfolio name to a portfolio object for the main ribbon form. It first searches the
 * docked portfolio views of every form in InstanceCounts and returns the first portfolio whose
 * name matches. Otherwise it loads the portfolio file, or creates and saves a new one, and docks a
 * new portfolio view in the main form before repainting it.
 */
using System;
using System.IO;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using IxroLio.Portfolio;
using IxroLio.UI;

using galdaLio;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Returns null when there is no main form, when either of the first two checks on it
        /// succeeds, or when loading yields no portfolio.
        /// </summary>
        internal static object HandleOpenPortfolioByName(object sender, string portfolioName)
        {
            MainRibbonForm mainForm = FindOpenForm() as MainRibbonForm;
            if (mainForm == null)
            {
                return null;
            }
            if (brameDor.Resources.Forms.frmMainImages.Ⴅ<Control>(mainForm, 206, 'ô'))
            {
                return null;
            }
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴈ<Control>(mainForm, 955, 967))
            {
                return null;
            }
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.Ⴃ<Control>(mainForm, 253, 210))
            {
                // When this check succeeds, a delegate to this same method with the original
                // sender and name is handed to the helper, and the helper's return value becomes
                // the result.
                return TextBuilder.ႳႷ<Delegate, Control>(mainForm, new GlobalEvents.OnOpenPortfolioByNameDelegate(HandleOpenPortfolioByName), new object[] { sender, portfolioName }, 31, 104);
            }

            // Forms failing the same two checks are skipped, as are dock items without a portfolio
            // view or whose portfolio has an empty name.
            foreach (MainRibbonForm openForm in InstanceCounts.Keys)
            {
                if (openForm == null)
                {
                    continue;
                }
                if (brameDor.Resources.Forms.frmMainImages.Ⴅ<Control>(openForm, 900, 'ξ'))
                {
                    continue;
                }
                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategy3DAnalysis.Ⴈ<Control>(openForm, 239, 147))
                {
                    continue;
                }

                foreach (DockContainerItem dockItem in openForm.GetDockItems())
                {
                    if (dockItem == null)
                    {
                        continue;
                    }

                    ctlIxroLioPortfolio portfolioControl = GetDockedContent(dockItem) as ctlIxroLioPortfolio;
                    if (portfolioControl == null)
                    {
                        continue;
                    }

                    var openPortfolio = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityIndex.ႣႣ<ctlIxroLioPortfolio>(portfolioControl, 48, 62);
                    if (openPortfolio == null)
                    {
                        continue;
                    }

                    string openName = brameDor.Forms.Subviews.CtlSettingsSpeech.ႰႷ<PortfolioData>(openPortfolio, 'ʹ', 881);
                    if (LanguageSelectorControl.IsNullOrEmptyText<string>(openName, 705, 'ʀ'))
                    {
                        continue;
                    }

                    // A match is accepted on either the raw argument or the value GetStrategyName
                    // derives from it.
                    if (ResourceLookup.ႷႤ<string, string>(openName, portfolioName, 321, 'ž')
                        || ResourceLookup.ႷႤ<string, string>(openName, SettingsPanel.GetStrategyName<string>(portfolioName, 277, 364), 633, 'Ɇ'))
                    {
                        return openPortfolio;
                    }
                }
            }

            string fileName;
            string name;
            // If IsFilePresent accepts the argument, it is the file name and the name is derived
            // from it; otherwise it is the name and GetSuggestedFileName supplies the file.
            if (PowerSavingsPanel.IsFilePresent<string>(portfolioName, 604, 638))
            {
                fileName = portfolioName;
                name = SettingsPanel.GetStrategyName<string>(portfolioName, 509, 388);
            }
            else
            {
                fileName = PortfolioData.GetSuggestedFileName(portfolioName);
                name = portfolioName;
            }

            PortfolioData portfolio;
            if (File.Exists(fileName))
            {
                portfolio = PortfolioData.LoadFromFile(fileName) as PortfolioData;
            }
            else
            {
                // A missing file is created at once by saving a portfolio that carries only the
                // name, so a later call with the same name loads it.
                portfolio = new PortfolioData { Name = name };
                portfolio.SaveToFile(fileName, false);
            }

            // Only the load path can leave this null, when LoadFromFile's result is null or not a
            // PortfolioData.
            if (portfolio == null)
            {
                return null;
            }

            ctlIxroLioPortfolio portfolioView = new ctlIxroLioPortfolio(portfolio) { Dock = DockStyle.Fill };
            string title = portfolioView.Title;
            // A view with an empty title falls back to the RibbonIcebergPortfolio resource text.
            if (string.IsNullOrEmpty(title))
            {
                title = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႼႰ();
            }

            // The dock item always goes to the main form found at the start and is tagged with the
            // portfolio ID.
            mainForm.CreateDockItem(portfolioView, title, ViewMode.Portfolio, portfolio.ID);

            CloseRegisteredWindows();
            // Invalidate followed by Update forces an immediate repaint of the main form.
            mainForm.Invalidate();
            mainForm.Update();
            return portfolio;
        }
    }
}
