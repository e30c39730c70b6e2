/*
 * Builds one ribbon tab with two bars and attaches it to RibbonHost.ႷႥ. The first bar holds a
 * refresh and a close button whose clicks go to handlers on this form. The second bar holds a
 * drop-down filter button with five items, a comparison button and a legend button; a new
 * OrderStatusHandler owns the six status and legend items and receives their clicks. Every button
 * image is read from disk under a base path fetched once at the start. The tab, its buttons and
 * the status items are also stored in static members of OrderManagerTabHelper.
 */
namespace App.Ribbon
{
  using System;
  using System.IO;
  using System.Windows.Forms;
  using DevComponents.DotNetBar;

  internal sealed partial class MainRibbonForm : RibbonForm
  {

    /// <summary>
    /// Runs straight through with no checks. If any image load throws, the method exits partway and
    /// the tab is never attached to the host, because attaching happens in the last two statements.
    /// </summary>
    private void InitializeRibbon3()
    {
      // The path is fetched once and reused by every Path.Combine call below. The cast throws if
      // the result is not a string, and a null result makes Path.Combine throw on first use.
      string basePath = (string)WatchlistSettingsPanel.ႰႼ<AppDomain>(TextBuilder.ႠႤ('\u0084', 136), '\u0081', 235);
      RibbonTabItem orderManagerTab = new RibbonTabItem()
      {
        Text = brameDor.Resources.Forms.Ribbon.RibbonOrderManager.ႼႤ(),
        Style = eDotNetBarStyle.OfficeMobile2014
      };
      // This stores a reference to the same tab object, so the Panel assigned next can also be
      // reached through OrderManagerTabHelper.Ⴃ.
      OrderManagerTabHelper.Ⴃ = orderManagerTab;
      // The panel fills the tab area. Both bars are added to its Controls, and the panel itself
      // joins the host's Controls at the end.
      orderManagerTab.Panel = new RibbonPanel()
      {
        Dock = DockStyle.Fill
      };

      RibbonBar ordersBar = new RibbonBar()
      {
        LicenseKey = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(4, 8, 182111310, null),
        Text = brameDor.Resources.Forms.Ribbon.RibbonOrderManager.ႼႠ()
      };
      brameDor.Resources.Forms.Common.ႨႤ<RibbonBar>(ordersBar, 4, 92, 92);
      ItemContainer ordersContainer = new ItemContainer();
      brameDor.Resources.Forms.Aphorisms.ႠႳ<ItemContainer>(ordersContainer, 4, '\u0002', 39);
      ButtonItem refreshButton = new ButtonItem()
      {
        Text = brameDor.Resources.Forms.Ribbon.RibbonOrderManager.ႭႰ(),
        ImagePosition = eImagePosition.Top
      };
      ButtonItem closeButton = new ButtonItem()
      {
        Text = brameDor.Resources.Forms.Ribbon.RibbonOrderManager.ႭႭ(),
        ImagePosition = eImagePosition.Top
      };
      // These two handlers belong to the form. The filter items below are instead wired to
      // statusHandler.
      refreshButton.Click += new EventHandler(this.OnOrderManagerRefresh);
      closeButton.Click += new EventHandler(this.OnOrderManagerClose);
      brameDor.Resources.Forms.frmUIPreview.ႭႳ<BaseItem>(refreshButton, false, 905, 'Η');
      brameDor.Resources.Forms.frmUIPreview.ႭႳ<BaseItem>(closeButton, false, 505, 'ǧ');
      // The order of the Add calls sets the display order, with refresh before close.
      ordersContainer.SubItems.Add(refreshButton);
      ordersContainer.SubItems.Add(closeButton);
      ordersBar.Items.Add(ordersContainer);
      // Each image is loaded from basePath combined with two segments, and the true argument
      // enables embedded color management. Image.FromFile throws if the file is missing or not a
      // valid image, and it keeps the file locked while the Image is alive.
      refreshButton.Image = System.Drawing.Image.FromFile(
          Path.Combine(basePath,
              brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(2, null, 826341457, 3L),
              brameDor.Resources.Forms.frmUIPreview.Ⴍ(6, null, 1354106524)),
          true);
      refreshButton.HoverImage = System.Drawing.Image.FromFile(
          Path.Combine(basePath,
              brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(8, null, 826341467, 14L),
              brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(7, null, 826342906, 12L)),
          true);
      closeButton.Image = System.Drawing.Image.FromFile(
          Path.Combine(basePath,
              brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(7, null, 826341460, 8L),
              ResourceLookup.ႷႥ('·', 144713968, null, 7)),
          true);
      closeButton.HoverImage = System.Drawing.Image.FromFile(
          Path.Combine(basePath,
              brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(3, null, 826341456, 4L),
              brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(6, 0, 2046529000, 1)),
          true);
      // The buttons are stored only after their images are set, so the stored objects are fully
      // configured.
      OrderManagerTabHelper.Ⴓ = refreshButton;
      OrderManagerTabHelper.Ⴐ = closeButton;
      orderManagerTab.Panel.Controls.Add(ordersBar);

      RibbonBar filterBar = new RibbonBar()
      {
        LicenseKey = brameDor.Resources.UserControls.Sidebar.frmStrategySettings.Ⴃ(11, 8, 182111310, null),
        Text = brameDor.Resources.Forms.Ribbon.RibbonOrderManager.ႼႰ()
      };
      brameDor.Resources.Forms.Common.ႨႤ<RibbonBar>(filterBar, 4, 329, 329);
      // A new handler is created on every call to this method, with this form as its Owner. It
      // holds the five status items and the legend item, so their Click handlers share that one
      // instance.
      OrderStatusHandler statusHandler = new OrderStatusHandler();
      statusHandler.Owner = this;
      ItemContainer filterContainer = new ItemContainer();
      brameDor.Resources.Forms.Aphorisms.ႠႳ<ItemContainer>(filterContainer, 4, 'Ǹ', 477);
      ButtonItem filterButton = new ButtonItem()
      {
        Text = brameDor.Resources.Forms.Ribbon.RibbonOrderManager.ႭႼ(),
        ImagePosition = eImagePosition.Top
      };
      brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyGeneral.Ⴅ<ButtonItem>(filterButton, true, 831, 793);
      ButtonItem comparisonButton = new ButtonItem()
      {
        Text = brameDor.Resources.Forms.Ribbon.RibbonOrderManager.ႭႳ(),
        ImagePosition = eImagePosition.Top
      };
      // The legend item goes straight into filterContainer as a top-level button. The five items
      // that follow become drop-down entries of filterButton.
      statusHandler.LegendItem = new ButtonItem()
      {
        Text = brameDor.Resources.Forms.Ribbon.RibbonOrderManager.ႼႷ(),
        ImagePosition = eImagePosition.Top
      };
      statusHandler.WaitingItem = new ButtonItem()
      {
        Text = brameDor.Resources.Forms.Ribbon.RibbonOrderManager.ႣႼ()
      };
      statusHandler.ActiveItem = new ButtonItem()
      {
        Text = brameDor.Resources.Forms.Ribbon.RibbonOrderManager.ႰႼ()
      };
      statusHandler.ClosedItem = new ButtonItem()
      {
        Text = brameDor.Resources.Forms.Ribbon.RibbonOrderManager.ႰႭ()
      };
      statusHandler.CancelledItem2 = new ButtonItem()
      {
        Text = brameDor.Resources.Forms.Ribbon.RibbonOrderManager.ႰႷ()
      };
      statusHandler.CancelledItem = new ButtonItem()
      {
        Text = brameDor.Resources.Forms.Ribbon.RibbonOrderManager.ႣႭ()
      };
      // The order of these adds sets the order of the entries in the drop-down.
      filterButton.SubItems.Add(statusHandler.WaitingItem);
      filterButton.SubItems.Add(statusHandler.ActiveItem);
      filterButton.SubItems.Add(statusHandler.ClosedItem);
      filterButton.SubItems.Add(statusHandler.CancelledItem2);
      filterButton.SubItems.Add(statusHandler.CancelledItem);
      // Each status item is bound to its own method on statusHandler, matched one to one as listed
      // here. The comparison button is the exception: its handler is on the form.
      statusHandler.WaitingItem.Click += new EventHandler(statusHandler.OnOrderStatusClick);
      statusHandler.ActiveItem.Click += new EventHandler(statusHandler.OnPartiallyFilledChanged);
      statusHandler.ClosedItem.Click += new EventHandler(statusHandler.OnFilledChanged);
      statusHandler.CancelledItem2.Click += new EventHandler(statusHandler.OnCancelledChanged);
      statusHandler.CancelledItem.Click += new EventHandler(statusHandler.OnRejectedChanged);
      comparisonButton.Click += new EventHandler(this.OnStrategyComparisonClick2);
      statusHandler.LegendItem.Click += new EventHandler(statusHandler.OnLegendVisibleChanged);
      // The container's left-to-right order is filter drop-down, comparison, then legend.
      filterContainer.SubItems.Add(filterButton);
      filterContainer.SubItems.Add(comparisonButton);
      filterContainer.SubItems.Add(statusHandler.LegendItem);
      filterBar.Items.Add(filterContainer);
      // The helper receives the same item instances that statusHandler holds, so changes made
      // through either one affect the same buttons.
      OrderManagerTabHelper.Ⴗ = statusHandler.WaitingItem;
      OrderManagerTabHelper.Ⴀ = statusHandler.ActiveItem;
      OrderManagerTabHelper.ie = statusHandler.ClosedItem;
      OrderManagerTabHelper.Ⴈ = statusHandler.CancelledItem2;
      OrderManagerTabHelper.Ⴅ = statusHandler.CancelledItem;
      OrderManagerTabHelper.Ⴍ = statusHandler.LegendItem;
      // These images load the same way as those of the first bar. Any failure here happens after
      // OrderManagerTabHelper has been filled but before the tab is attached.
      filterButton.Image = System.Drawing.Image.FromFile(
          Path.Combine(basePath,
              brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(5, null, 826341462, 15L),
              ResourceLookup.ႷႥ('\t', 144713936, null, 3)),
          true);
      filterButton.HoverImage = System.Drawing.Image.FromFile(
          Path.Combine(basePath,
              brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(5, null, 826341462, 10L),
              brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.Ⴀ(7, 14, 2046528974, 3)),
          true);
      comparisonButton.Image = System.Drawing.Image.FromFile(
          Path.Combine(basePath,
              brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(5, null, 826341462, 7L),
              brameDor.Resources.Forms.frmUIPreview.Ⴍ(2, null, 1354106017)),
          true);
      comparisonButton.HoverImage = System.Drawing.Image.FromFile(
          Path.Combine(basePath,
              brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(0, null, 826341459, 8L),
              brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(0, null, 826342456, 15L)),
          true);
      statusHandler.LegendItem.Image = System.Drawing.Image.FromFile(
          Path.Combine(basePath,
              brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(8, null, 826341467, 7L),
              brameDor.Resources.Forms.Ribbon.RibbonIcebergPortfolio.Ⴐ(45598251, null, 0)),
          true);
      statusHandler.LegendItem.HoverImage = System.Drawing.Image.FromFile(
          Path.Combine(basePath,
              brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.Ⴃ(6, null, 826341461, 11L),
              ResourceLookup.ႷႥ('è', 144713769, null, 6)),
          true);
      orderManagerTab.Panel.Controls.Add(filterBar);
      // The panel goes into the host's Controls and the tab into its Items only after both bars
      // are fully built.
      RibbonHost.ႷႥ.Controls.Add(orderManagerTab.Panel);
      RibbonHost.ႷႥ.Items.Add(orderManagerTab);
    }
  }
}
