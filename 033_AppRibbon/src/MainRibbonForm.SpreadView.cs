/*
 * Swaps the spread control hosted in a dock container for a freshly built control of the requested
 * view kind, fed by the same cointegration pair. LoadSpreadView first checks the old control, its
 * dock item and its pair, and leaves everything untouched if any check fails. It then recalculates
 * the pair, builds and sizes the new control, and carries over the ribbon's current chart options.
 * Finally it places the new control in the same dock item with a composed title and disposes the
 * old one. The gallery check marks are synced to the view last.
 */
using System.Text;
using System.Windows.Forms;
using calneVo;
using lorriTix;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Does nothing when the old control is null, when it already shows the requested view,
        /// when it has no dock item, or when its pair is missing, has no results or fails
        /// validation; only after all of these checks does it change the layout.
        /// </summary>
        private void LoadSpreadView(ctlSpreadViewControl spreadControl, TCointergationView view)
        {
            if (spreadControl == null)
            {
                return;
            }
            // Compares the view reported for the current control with the requested one, so asking
            // again for the view already shown keeps the existing control and its state.
            if (MainForm2.GetViewType<ctlSpreadViewControl>(spreadControl, 928, 999) == view)
            {
                return;
            }
            // The dock item is looked up before anything is built because the new control must
            // take the old one's place; without a beeDockContainerItem there is nowhere to put it.
            object obj = FindDockContainerItem(spreadControl) as beeDockContainerItem;
            if (!(obj is beeDockContainerItem))
            {
                return;
            }
            // The pair is taken from the old control and handed to the new one, so switching views
            // keeps the same data rather than loading it again.
            CointegrationPair cointergationPair = brameDor.Resources.UserControls.Sidebar.chartBacktest.GetSpreadPair<ctlSpreadViewControl>(spreadControl, 652, 729) as CointegrationPair;
            if (cointergationPair == null)
            {
                return;
            }
            if (cointergationPair.Results == null)
            {
                return;
            }
            if (!ComponentHelpers.IsPairValid<CointegrationPair>(cointergationPair, 332, 305))
            {
                return;
            }
            // Recalculation runs once, before the switch, so every view kind below receives the
            // pair in the same updated state.
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyFinderResults.RecalculateCointegration<CointegrationPair>(cointergationPair, 712, '\u02D0');
            UserControl userControl = null;
            string text = string.Empty;
            // Each case builds a different control type, docks it to fill, copies the old
            // control's size and picks the view's label resource; the label later becomes part of
            // the title.
            switch (view)
            {
                case TCointergationView.VIEW_TECHNICAL:
                    {
                        ctlSpreadViewTechnical ctlSpreadViewTechnical = new ctlSpreadViewTechnical();
                        ThemeSelectorControl.SetDock<ctlSpreadViewTechnical>(ctlSpreadViewTechnical, DockStyle.Fill, 799, '\u0364');
                        brameDor.Resources.Forms.Ribbon.RibbonTools.ApplySize<ctlSpreadViewTechnical>(ctlSpreadViewTechnical, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.GetControlSize<ctlSpreadViewControl>(spreadControl, 292, '\u015C'), '0', ']');
                        userControl = ctlSpreadViewTechnical;
                        text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.GetResourceText31();
                        break;
                    }
                case TCointergationView.VIEW_STATISTICAL:
                    {
                        ctlSpreadViewStatistical ctlSpreadViewStatistical = new ctlSpreadViewStatistical();
                        ThemeSelectorControl.SetDock<ctlSpreadViewStatistical>(ctlSpreadViewStatistical, DockStyle.Fill, 811, '\u0350');
                        brameDor.Resources.Forms.Ribbon.RibbonTools.ApplySize<ctlSpreadViewStatistical>(ctlSpreadViewStatistical, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.GetControlSize<ctlSpreadViewControl>(spreadControl, 376, '\u0100'), '\u01E1', '\u018C');
                        userControl = ctlSpreadViewStatistical;
                        text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.GetResourceText30();
                        break;
                    }
                case TCointergationView.VIEW_ASSETS_ZSCORE:
                    {
                        ctlSpreadViewAssetsZScore ctlSpreadViewAssetsZScore = new ctlSpreadViewAssetsZScore();
                        ThemeSelectorControl.SetDock<ctlSpreadViewAssetsZScore>(ctlSpreadViewAssetsZScore, DockStyle.Fill, 266, '\u0171');
                        brameDor.Resources.Forms.Ribbon.RibbonTools.ApplySize<ctlSpreadViewAssetsZScore>(ctlSpreadViewAssetsZScore, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.GetControlSize<ctlSpreadViewControl>(spreadControl, 927, '\u03E7'), '\u0017', 'z');
                        userControl = ctlSpreadViewAssetsZScore;
                        text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.GetResourceText28();
                        break;
                    }
                case TCointergationView.VIEW_ZSCORE:
                    {
                        ctlSpreadViewStategy ctlSpreadViewStategy = new ctlSpreadViewStategy();
                        ThemeSelectorControl.SetDock<ctlSpreadViewStategy>(ctlSpreadViewStategy, DockStyle.Fill, 552, '\u0253');
                        brameDor.Resources.Forms.Ribbon.RibbonTools.ApplySize<ctlSpreadViewStategy>(ctlSpreadViewStategy, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.GetControlSize<ctlSpreadViewControl>(spreadControl, 356, '\u011C'), '5', 'X');
                        userControl = ctlSpreadViewStategy;
                        text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.GetResourceText32();
                        break;
                    }
                case TCointergationView.VIEW_COMPLETE:
                    {
                        ctlSpreadViewComplete ctlSpreadViewComplete = new ctlSpreadViewComplete();
                        ThemeSelectorControl.SetDock<ctlSpreadViewComplete>(ctlSpreadViewComplete, DockStyle.Fill, 1005, '\u0396');
                        brameDor.Resources.Forms.Ribbon.RibbonTools.ApplySize<ctlSpreadViewComplete>(ctlSpreadViewComplete, brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.GetControlSize<ctlSpreadViewControl>(spreadControl, 263, '\u017F'), '\u01CD', '\u01A0');
                        userControl = ctlSpreadViewComplete;
                        text = brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.GetResourceText29();
                        break;
                    }
                default:
                    break;
            }
            // Everything after the switch treats the new control as a ctlSpreadViewControl, so
            // every view kind above has to be usable through that type.
            brameDor.frmAbout.InitializeSpreadView<CointegrationPair, ctlSpreadViewControl>((ctlSpreadViewControl)userControl, cointergationPair, 331, 338);
            brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityRealTimeImplied.SetExportFolder<string, ctlSpreadViewControl>(userControl as ctlSpreadViewControl, brameDorFolders.exportedFolder, 413, '\u01CF');
            // The title stays empty unless the pair has a chart selection.
            StringBuilder stringBuilder = new StringBuilder();
            object obj2 = brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.GetChartSelection<CointegrationPair>(cointergationPair, 633, 559);
            if (brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.IsNotEqual<ChartSelection, ChartSelection>(obj2 as ChartSelection, null, 791, 843))
            {
                // Fills the resource format string with a value derived from the pair, a
                // periodicity title made from the selection's Periodicity and Interval, and the
                // view label chosen in the switch.
                ProgressPanel.AppendFormat<object, StringBuilder, string, object, object>(stringBuilder, brameDor.Resources.Forms.Ribbon.RibbonOverSpreadView.GetResourceText27(), brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.Encodings<object>(cointergationPair, '\u021E', 529), MainForm2.GetPeriodicityTitle((obj2 as ChartSelection).Periodicity, (obj2 as ChartSelection).Interval, 'A', '\u0013'), text, '\u0399', '\u03A5');
            }
            // The following steps copy the ribbon's current toggles onto the new control, so a
            // view switch keeps the options the user has already set.
            if (IcebergStrategyPanel.IsButtonChecked<ButtonItem>(this.ChartGallery.ControlsItemI, 14, 51))
            {
                brameDor.Resources.UserControls.Sidebar.ctlSidebarExpert.ProcessSpreadView<ctlSpreadViewControl>(userControl as ctlSpreadViewControl, 192, 245);
            }
            if (IcebergStrategyPanel.IsButtonChecked<ButtonItem>(this.ChartGallery.ConfirmItem, 724, 745))
            {
                (userControl as ctlSpreadViewControl).SetZScoreOptimizedLevels();
            }
            // Manual levels are read from PriceInput and QuantityInput only while ControlsItemK is
            // checked; otherwise the new control keeps whatever levels it had after
            // initialization.
            if (this.ChartGallery.ControlsItemK.Checked)
            {
                (userControl as ctlSpreadViewControl).SetZScoreManualLevels(this.ChartGallery.PriceInput.Value, this.ChartGallery.QuantityInput.Value);
            }
            (userControl as ctlSpreadViewControl).SetCrosshair(this.ChartGallery.ControlsItemG.Checked);
            (userControl as ctlSpreadViewControl).Title = stringBuilder.ToString();
            // Copies the old control's LinkedZoom flag, so a linked chart stays linked after the
            // view changes.
            if (spreadControl.LinkedZoom)
            {
                (userControl as ctlSpreadViewControl).LinkedZoom = true;
            }
            else
            {
                ((ctlSpreadViewControl)userControl).LinkedZoom = false;
            }
            // Ribbon settings are applied before the control is assigned to the dock item, so it
            // appears already configured.
            ApplyControlRibbon(userControl as ctlSpreadViewControl, false);
            // The same composed string serves as both the control's Title and the dock item's
            // caption, so the two always match.
            AssignControlToDock(userControl as ctlSpreadViewControl, (beeDockContainerItem)obj);
            ((beeDockContainerItem)obj).Text = stringBuilder.ToString();
            // The old control is disposed only after its dock item has been given the new control;
            // disposing earlier would leave the item empty while its LinkedZoom and size are still
            // being read.
            spreadControl.Dispose();
            // For a static pair, SetAsStaticPair is called again once the swap has finished.
            if (cointergationPair.IsStatic)
            {
                cointergationPair.SetAsStaticPair();
            }
            // Sets exactly one of the five gallery items as checked, the one whose view was
            // requested; for example, requesting VIEW_ZSCORE leaves only ControlsItemD checked.
            this.ChartGallery.ControlsItemA.Checked = view == TCointergationView.VIEW_TECHNICAL;
            this.ChartGallery.ControlsItemB.Checked = view == TCointergationView.VIEW_STATISTICAL;
            this.ChartGallery.ControlsItemC.Checked = view == TCointergationView.VIEW_ASSETS_ZSCORE;
            this.ChartGallery.ControlsItemD.Checked = view == TCointergationView.VIEW_ZSCORE;
            this.ChartGallery.ControlsItemE.Checked = view == TCointergationView.VIEW_COMPLETE;
        }
    }
}
