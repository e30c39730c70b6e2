/*
 * Builds one strategy ribbon bar for a tab and attaches it to the tab's panel. A single
 * ActionState carries the owning form and supplies most click handlers, while a
 * CrosshairClickClosure holds the optional payoff button. Buttons go into two ItemContainers: the
 * first holds the optional template menu button, the edit button and the optional payoff button,
 * and the second holds the command button and the optional properties button. Each button's image
 * paths are built by combining basePath with a folder and a file name. The bar is returned, and
 * the payoff and properties buttons are also handed back through out parameters.
 */
#region

using System;
using System.Drawing;
using System.IO;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using brameDor.Resources.UserControls;
using DevComponents.DotNetBar;

#endregion

namespace App.Ribbon
{
  /// <summary>
  ///   UI principale
  /// </summary>
  sealed partial class MainRibbonForm : RibbonForm
  {
    /// <summary>
    /// Crea la barra ribbon della strategia e la aggiunge al pannello della tab
    /// </summary>
    /// <param name="p"></param>
    /// <param name="tab"></param>
    /// <param name="basePath"></param>
    /// <param name="showTemplateMenu"></param>
    /// <param name="subscribePayoffClick"></param>
    /// <param name="showPayoffButton"></param>
    /// <param name="payoffButton"></param>
    /// <param name="showPropertiesButton"></param>
    /// <param name="propertiesButton"></param>
    /// <returns></returns>
    private static RibbonBar CreateRibbonBar(MainRibbonForm p, RibbonTabItem tab, string basePath, bool showTemplateMenu, bool subscribePayoffClick,
      bool showPayoffButton, out ButtonItem payoffButton, bool showPropertiesButton, out ButtonItem propertiesButton)
    {
      // ActionState serves every click here except the placeholder item and the payoff button, so
      // all those buttons act on the same form p.
      var actions = new ActionState();
      actions.MainForm = p;
      // Out parameters must be assigned on every return path, so both are cleared before the early
      // exit, and a caller that gets a null bar also gets null buttons.
      propertiesButton = null;
      payoffButton = null;

      // Without a form or a tab there is nothing to attach to, so no bar is built; at this point
      // actions.MainForm is simply p.
      if (actions.MainForm == null || tab == null)
      {
        return null;
      }

      //Crea
      var ribbonBar = new RibbonBar();
      ribbonBar.LicenseKey = RibbonNew.DecodeString(2, null, 4, 1391152093);
      ribbonBar.Text = RibbonIcebergStrategyGeneral.ResourceText16();
      ribbonBar.ItemSpacing = 4;

      // The closure owns the payoff button and reaches the same actions through PayoffHandlers, so
      // its crosshair handler shares state with the other buttons.
      var payoff = new CrosshairClickClosure();
      payoff.PayoffHandlers = actions;

      var container1 = new ItemContainer
      {
        ItemSpacing = 4
      };

      // templateButton stays null when showTemplateMenu is false, and every later use of it sits
      // under the same flag.
      ButtonItem templateButton = null;
      if (showTemplateMenu)
      {
        templateButton = new ButtonItem();
        templateButton.Text = RibbonIcebergStrategyGeneral.ResourceText86();
        templateButton.ImagePosition = eImagePosition.Top;
        frmCalcoliRapidi.SetAutoExpandOnClick<ButtonItem>(templateButton, true, 'ɫ', 'ɛ');
      }

      var editButton = new ButtonItem();
      editButton.Text = RibbonIcebergStrategyGeneral.ResourceText55();
      editButton.ImagePosition = eImagePosition.Top;

      // Cleared explicitly so that, with showPayoffButton false, later code sees no payoff button
      // and the payoffButton out value stays null.
      payoff.PayoffButton = null;
      if (showPayoffButton)
      {
        var button = new ButtonItem();
        button.Text = RibbonIcebergStrategyGeneral.ResourceText21();
        button.ImagePosition = eImagePosition.Top;
        payoff.PayoffButton = button;
        payoffButton = payoff.PayoffButton;
      }

      // Buttons are added only after all of them exist, which keeps the order template, edit,
      // payoff. For example, with showTemplateMenu false and showPayoffButton true, the first
      // container holds edit then payoff.
      if (showTemplateMenu)
      {
        container1.SubItems.Add(templateButton);
      }

      container1.SubItems.Add(editButton);

      if (showPayoffButton)
      {
        container1.SubItems.Add(payoff.PayoffButton);
      }

      // The container joins the bar before images and handlers are set, and those later
      // assignments change the same ButtonItem objects already in the bar.
      ribbonBar.Items.Add(container1);

      if (showTemplateMenu)
      {
        var templateMenuItem = new ButtonItem();
        templateMenuItem.Text = RibbonIcebergStrategyGeneral.ResourceText87();
        templateMenuItem.ImagePosition = eImagePosition.Top;

        var saveTemplateItem = new ButtonItem();
        saveTemplateItem.Text = RibbonIcebergStrategyGeneral.ResourceText88();
        saveTemplateItem.ImagePosition = eImagePosition.Top;

        var placeholderItem = new ButtonItem();
        placeholderItem.Text = RibbonIcebergStrategyGeneral.ResourceText89();
        placeholderItem.ImagePosition = eImagePosition.Top;
        // BeginGroup starts a new group, separating this third menu entry from the two template
        // entries above it.
        placeholderItem.BeginGroup = true;
        RibbonChart.ConfigureBaseItem<BaseItem>(placeholderItem, false, 436, 'Ɣ');

        templateButton.SubItems.Add(templateMenuItem);
        templateButton.SubItems.Add(saveTemplateItem);
        templateButton.SubItems.Add(placeholderItem);

        // A different basePath changes where every icon of this bar is read from, since all image
        // paths are rooted there.
        templateButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013309, 6, null),
          RibbonIcebergStrategyHedgingSettings.DecodeString(1214041007, '\u0018', typeof(frmAccountsDetails.FeedKeyCache), 1)), true, 'g', 0);
        templateButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null),
          frmUIPreview.DecodeString(3, 1, 0, 1081818757)), true, 'g', 0);

        templateMenuItem.Click += new EventHandler(actions.OnPayoffTemplateMenuClick);
        saveTemplateItem.Click += new EventHandler(actions.OnSavePayoffTemplateClick);
        // The placeholder handler is created once and cached in EventHandlers.OnHelpHandler, so
        // every bar built here subscribes the same delegate instance.
        placeholderItem.Click += EventHandlers.OnHelpHandler ?? (EventHandlers.OnHelpHandler = new EventHandler(EventHandlers.Shared.OnPlaceholderClick));
      }

      editButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null),
        ctlWelcome.DecodeString(604961047, null, 'ø', 5)), true, 'g', 0);
      editButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013310, 5, null),
        RibbonNew.DecodeString(4, null, 8, 1391152933)), true, 'g', 0);
      editButton.Click += new EventHandler(actions.OnEditStrategyClick);

      if (showPayoffButton)
      {
        payoff.PayoffButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013311, 4, null),
          ctlWelcome.DecodeString(604961063, null, 'u', 5)), true, 'g', 0);
        payoff.PayoffButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null),
          DataFeedGridForm.DecryptString(2, 470645698, 5, '\u0003')), true, 'g', 0);

        // The payoff button can be shown without a click handler; when subscribePayoffClick is
        // false, the caller still receives the button through payoffButton.
        if (subscribePayoffClick)
        {
          payoff.PayoffButton.Click += new EventHandler(payoff.OnCrosshairChecked);
        }
      }

      // The second container places the command button and the optional properties button as a
      // separate group after the first container in the same bar.
      var container2 = new ItemContainer
      {
        ItemSpacing = 4
      };

      var commandButton = new ButtonItem();
      commandButton.Text = RibbonIcebergStrategyGeneral.ResourceText56();
      commandButton.ImagePosition = eImagePosition.Top;

      container2.SubItems.Add(commandButton);
      ribbonBar.Items.Add(container2);

      commandButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null),
        frmUIPreview.DecodeString(15, 13, 0, 1081818792)), true, 'g', 0);
      commandButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013306, 1, null),
        SplashForm.DecodeString(11L, '=', 2, 727892309)), true, 'g', 0);
      commandButton.Click += new EventHandler(actions.OnStrategyCommandClick);

      if (showPropertiesButton)
      {
        propertiesButton = new ButtonItem();
        propertiesButton.Text = RibbonIcebergStrategyGeneral.ResourceText92();
        propertiesButton.ImagePosition = eImagePosition.Top;
        container2.SubItems.Add(propertiesButton);

        // Unlike the other buttons, both properties images pass false as the second argument to
        // LoadImageFromFile.
        propertiesButton.Image = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013308, 7, null),
          RibbonIcebergStrategyGeneral.DecodeResourceKey(11, 7, 1925662310, 4)), false, 'g', 0);
        propertiesButton.HoverImage = global::App.Ribbon.BinaryStreamExtensions.LoadImageFromFile<string>(Path.Combine(basePath, RibbonOverSpreadWatchlist.DecodeString(96013299, 8, null),
          frmCalcoliRapidi.ႣႰ(0, 1569611770, 15)), false, 'g', 0);
        propertiesButton.Click += new EventHandler(actions.OnStrategyPropertiesClick);
      }

      // The bar becomes a child control of the tab's panel here, so the caller does not need to
      // add the returned bar again.
      tab.Panel.Controls.Add(ribbonBar);
      return ribbonBar;
    }
  }
}
