/*
 * Opens a portfolio by name or file path and returns either an existing match or the newly opened
 * portfolio data. It first checks the active ribbon form, and may re-run itself through a delegate
 * with the same arguments. It then scans every docked portfolio control in each form listed in
 * FormRefCounts for a name match. If there is no match, it loads the portfolio file, or creates
 * and saves a new one, and docks a new portfolio control on the active form.
 */
namespace App.Ribbon {
	using System;
	using System.IO;
	using System.Windows.Forms;
	using DevComponents.DotNetBar;
	using galdaLio;
	using IxroLio.Portfolio;

	internal sealed partial class MainRibbonForm : RibbonForm {

		internal static object OpenPortfolioByName(object p, string name) {
			MainRibbonForm form = GetActiveInstance() as MainRibbonForm;
			// With no active MainRibbonForm there is nowhere to dock a window, so nothing is
			// opened.
			if(form == null) return null;
			if(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴃ<Control>(form, 371, 'Ŏ')) return null;
			if(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴀ<Control>(form, 'Κ', 'Ϣ')) return null;
			if(brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.Ⴗ<Control>(form, 579, 634)) {
				IxroLio.UI.GlobalEvents.OnOpenPortfolioByNameDelegate handler = new IxroLio.UI.GlobalEvents.OnOpenPortfolioByNameDelegate(OpenPortfolioByName);
				// The handler wraps this same method, so the call passes p and name back into it
				// and returns whatever that call yields.
				return brameDor.frmAbout.ႣႳ<Delegate, Control>(form, handler, new object[] { p, name }, 983, 932);
			}

			// look for a portfolio window that already shows this portfolio
			foreach(MainRibbonForm other in FormRefCounts.Keys) {
				if(other == null) continue;
				if(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinder.Ⴃ<Control>(other, 948, 'Ή')) continue;
				if(brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.Ⴀ<Control>(other, '[', '#')) continue;

				foreach(DockContainerItem item in other.LoadDockContainers()) {
					if(item == null) continue;
					ctlIxroLioPortfolio control = GetDockedControl(item) as ctlIxroLioPortfolio;
					if(control == null) continue;
					if(brameDor.Resources.Forms.frmDatafeedConnectionLost.Ⴓ<ctlIxroLioPortfolio>(control, 995, 952) == null) continue;
					if(brameDor.Properties.Resources.Ⴀ<string>(PowerSavingsSidebar.GetPortfolioName<PortfolioData>(brameDor.Resources.Forms.frmDatafeedConnectionLost.Ⴓ<ctlIxroLioPortfolio>(control, 167, 252), 756, 640), 'ǀ', 477)) continue;

					// A portfolio matches if its stored name equals the requested name exactly, or
					// equals the part of the name extracted by ResolvePathPart.
					bool found = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.Ⴗ<string, string>(PowerSavingsSidebar.GetPortfolioName<PortfolioData>(brameDor.Resources.Forms.frmDatafeedConnectionLost.Ⴓ<ctlIxroLioPortfolio>(control, 4, 95), 63, 75), name, 'ʔ', '˟');
					if(!found) found = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGridAnalysis.Ⴗ<string, string>(PowerSavingsSidebar.GetPortfolioName<PortfolioData>(brameDor.Resources.Forms.frmDatafeedConnectionLost.Ⴓ<ctlIxroLioPortfolio>(control, 420, 511), 394, 510), WelcomeControl.ResolvePathPart<string>(name, 566, 'ɏ'), 'Υ', 'Ϯ');
					if(found) return brameDor.Resources.Forms.frmDatafeedConnectionLost.Ⴓ<ctlIxroLioPortfolio>(control, 219, 128);
				}
			}

			PortfolioData psPortfolio = null; string PortfolioName = string.Empty; string PortfolioTitle = string.Empty;
			// When name is an existing path it becomes the file to open, with a title derived from
			// it; otherwise name is the title and the file name is suggested from it.
			if(LanguageSelectorControl.PathExists<string>(name, 139, 159)) { PortfolioName = name; PortfolioTitle = WelcomeControl.ResolvePathPart<string>(name, 626, 'ȋ'); }
							else { PortfolioName = PortfolioData.GetSuggestedFileName(name); PortfolioTitle = name; }
			// A missing file gets a new, empty portfolio saved under that name, so later opens
			// load it instead of creating it again.
			if(File.Exists(PortfolioName as string) == false) {
				psPortfolio = new PortfolioData { Name = (string)PortfolioTitle };
				(psPortfolio as PortfolioData).SaveToFile((string)PortfolioName);
			} else psPortfolio = PortfolioData.LoadFromFile((string)PortfolioName);
			if(psPortfolio == null) return null;

			DockSide side = DockSide.Ⴓ;	// we will always create a new portfolio window here
			ctlIxroLioPortfolio PF = new ctlIxroLioPortfolio(psPortfolio as PortfolioData) { Dock = DockStyle.Fill };
			object title = (PF as ctlIxroLioPortfolio).Title;
			// An empty control title falls back to a default, so the dock item never gets a blank
			// caption.
			if(string.IsNullOrEmpty((string)title)) title = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.ႰႰႰ();

			form.CreateDockItem(PF as ctlIxroLioPortfolio, (string)title, side, (psPortfolio as PortfolioData).ID);
			CloseAllWindows();
			// Invalidate followed by Update makes the form repaint at once rather than on a later
			// paint message.
			form.Invalidate();
			form.Update();

			return psPortfolio;
		}
	}
}
