/*
 * Builds one ribbon tab for picking a chart timeframe, from one minute up to one week, and adds it
 * to ribbonControl. InitializeRibbon5 creates the tab and its fill-docked panel, then a RibbonBar
 * holding one titled ItemContainer, which holds three vertical columns of three buttons each. Each
 * button gets its text from ChartSelection.GetPeriodicityTitle with a Periodicity and a count, the
 * same image and hover-image pair, a Contract property that publishes it to other code, and its
 * own click handler. The panel and tab are handed to ribbonControl only at the end, after every
 * item is in place.
 */
using DataFeed;
using DevComponents.DotNetBar;
using System;
using System.Windows.Forms;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;

namespace App.Ribbon
{
    internal sealed partial class MainRibbonForm : RibbonForm
    {
        private void InitializeRibbon5()
        {
            #region - ribbon menu -
            // barText is computed before any control exists and is used here only as the text
            // passed to CreateRibbonBar below.
            string barText = (string)brameDor.frmAbout.GetAppDomainText(frmDataLogin.GetCurrentAppDomain(309, 268), 846, '̥');

            RibbonTabItem ctlTabLayout = new RibbonTabItem();
            ctlTabLayout.Text = RibbonIcebergStrategyVegaInOut.LookupMessageText();
            // StyleManagerControlled makes the tab take its look from the form's shared style
            // settings instead of a fixed style of its own.
            ctlTabLayout.Style = eDotNetBarStyle.StyleManagerControlled;

            // The tab is published through Contract before its panel and items exist, so anything
            // reading Contract.PeriodicityTab at this point sees an empty tab.
            Contract.PeriodicityTab = ctlTabLayout;
            #endregion
            #region - panel layout -
            // The panel fills the tab's content area, and it is attached to ctlTabLayout before
            // CreateRibbonBar runs, so that call already receives a tab that has a panel.
            RibbonPanel panelLayout = new RibbonPanel();
            panelLayout.Dock = DockStyle.Fill;
            ctlTabLayout.Panel = panelLayout;

            CreateRibbonBar(this, ctlTabLayout, barText, true, false, false);
            #endregion
            #region - bar layouts -
            RibbonBar tabLayouts = new RibbonBar();
            RibbonIcebergStrategySimpleGridAnalysis.SetLicenseKey(tabLayouts, RibbonNew.DecodeString(2, null, 6, 1391152095), '\u0093', 'º');
            tabLayouts.Text = RibbonIcebergStrategyVegaInOut.LookupMessageText();
            // The bar spaces its top-level items by 4, while the nested containers below use 1 to
            // keep the buttons close together.
            tabLayouts.ItemSpacing = 4;
            #endregion
            #region - container 1 -
            // itemContainer1 is the only item added directly to tabLayouts, and the three columns
            // are nested inside it, so its title sits above all nine buttons.
            ItemContainer itemContainer1 = new ItemContainer();
            itemContainer1.ItemSpacing = 1;
            FrmSettings.SetTitlePosition(itemContainer1, eTitlePosition.Top, 'ɿ', 630);
            itemContainer1.TitleVisible = true;
            // The title is two strings joined directly, with no separator added between them here.
            itemContainer1.TitleText = RibbonIcebergStrategyVegaInOut.LookupResourceText() + DataFeedGridForm.DecryptString(11, 470646415, 3, '\u000B');
            itemContainer1.TitleStyle.BackColor = RibbonOverSpreadScanner.ChooseStatusColor(367, 317);
            // All four border sides are set to Solid and the corners to Square, which frames the
            // centered title text in a closed rectangle.
            itemContainer1.TitleStyle.BorderBottom = eStyleBorderType.Solid;
            itemContainer1.TitleStyle.BorderColor = frmConnectDataFeed.ResolveColor('˞', 'ʏ');
            itemContainer1.TitleStyle.BorderLeft = eStyleBorderType.Solid;
            itemContainer1.TitleStyle.BorderRight = eStyleBorderType.Solid;
            itemContainer1.TitleStyle.BorderTop = eStyleBorderType.Solid;
            itemContainer1.TitleStyle.CornerType = eCornerType.Square;
            itemContainer1.TitleStyle.TextAlignment = eStyleTextAlignment.Center;
            itemContainer1.TitleStyle.TextColor = frmOldFileFormatNotification.ResolveStatusColor('Z', 85);
            tabLayouts.Items.Add(itemContainer1);
            #endregion
            #region - container minutes -
            // Vertical orientation stacks this container's buttons top to bottom, and it becomes
            // the first of three such columns.
            ItemContainer itemContainerMinutes = new ItemContainer();
            itemContainerMinutes.ItemSpacing = 1;
            itemContainerMinutes.LayoutOrientation = eOrientation.Vertical;
            #endregion
            #region - btn 1 minutes -
            ButtonItem btn1Minutes = new ButtonItem();
            btn1Minutes.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Minutely, 1);
            // ImageAndText with the image on the left shows the icon before the label, and every
            // button repeats these same three settings.
            btn1Minutes.ImagePosition = eImagePosition.Left;
            btn1Minutes.ButtonStyle = eButtonStyle.ImageAndText;
            #endregion
            #region - btn 5 minutes -
            ButtonItem btn5Minutes = new ButtonItem();
            btn5Minutes.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Minutely, 5);
            btn5Minutes.ImagePosition = eImagePosition.Left;
            btn5Minutes.ButtonStyle = eButtonStyle.ImageAndText;
            #endregion
            #region - btn 15 minutes -
            ButtonItem btn15Minutes = new ButtonItem();
            btn15Minutes.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Minutely, 15);
            btn15Minutes.ImagePosition = eImagePosition.Left;
            btn15Minutes.ButtonStyle = eButtonStyle.ImageAndText;
            #endregion
            #region - minutes images -
            // Every button gets the same image pair, so only the label tells the timeframes apart,
            // and hovering swaps in the second bitmap.
            btn1Minutes.Image = frmMainImages.LoadBitmapResource06();
            btn1Minutes.HoverImage = frmMainImages.LoadBitmapResource05();
            btn5Minutes.Image = frmMainImages.LoadBitmapResource06();
            btn5Minutes.HoverImage = frmMainImages.LoadBitmapResource05();
            btn15Minutes.Image = frmMainImages.LoadBitmapResource06();
            btn15Minutes.HoverImage = frmMainImages.LoadBitmapResource05();
            #endregion
            #region - minutes layout -
            // The order of adds sets the display order: 1, 5 and 15 minutes, from top to bottom.
            itemContainerMinutes.SubItems.Add(btn1Minutes);
            itemContainerMinutes.SubItems.Add(btn5Minutes);
            itemContainerMinutes.SubItems.Add(btn15Minutes);
            itemContainer1.SubItems.Add(itemContainerMinutes);

            // Other code reaches each button through the Contract property assigned here:
            // DailyItem holds the 1-minute button, WeeklyItem the 5-minute button and MonthlyItem
            // the 15-minute button.
            Contract.DailyItem = btn1Minutes;
            Contract.WeeklyItem = btn5Minutes;
            Contract.MonthlyItem = btn15Minutes;
            // Each button has its own handler, so a click runs only the handler wired to that
            // button.
            btn1Minutes.Click += new EventHandler(OnScheduleOneMinute);
            btn5Minutes.Click += new EventHandler(OnScheduleFiveMinute);
            btn15Minutes.Click += new EventHandler(OnScheduleFifteenMinute);
            #endregion
            #region - container hours -
            ItemContainer itemContainerHours = new ItemContainer();
            itemContainerHours.ItemSpacing = 1;
            itemContainerHours.LayoutOrientation = eOrientation.Vertical;
            #endregion
            #region - btn 30 minutes -
            ButtonItem btn30Minutes = new ButtonItem();
            // Thirty minutes is expressed as Minutely with a count of 30, which keeps this button
            // in the minute unit, unlike the Hourly buttons after it.
            btn30Minutes.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Minutely, 30);
            btn30Minutes.ImagePosition = eImagePosition.Left;
            btn30Minutes.ButtonStyle = eButtonStyle.ImageAndText;
            #endregion
            #region - btn 1 hour -
            ButtonItem btn1Hour = new ButtonItem();
            btn1Hour.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Hourly, 1);
            btn1Hour.ImagePosition = eImagePosition.Left;
            btn1Hour.ButtonStyle = eButtonStyle.ImageAndText;
            #endregion
            #region - btn 2 hours -
            ButtonItem btn2Hours = new ButtonItem();
            btn2Hours.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Hourly, 2);
            btn2Hours.ImagePosition = eImagePosition.Left;
            btn2Hours.ButtonStyle = eButtonStyle.ImageAndText;
            #endregion
            #region - hours images -
            btn30Minutes.Image = frmMainImages.LoadBitmapResource06();
            btn30Minutes.HoverImage = frmMainImages.LoadBitmapResource05();
            btn1Hour.Image = frmMainImages.LoadBitmapResource06();
            btn1Hour.HoverImage = frmMainImages.LoadBitmapResource05();
            btn2Hours.Image = frmMainImages.LoadBitmapResource06();
            btn2Hours.HoverImage = frmMainImages.LoadBitmapResource05();
            #endregion
            #region - hours layout -
            // Second column, top to bottom: 30 minutes, 1 hour, 2 hours.
            itemContainerHours.SubItems.Add(btn30Minutes);
            itemContainerHours.SubItems.Add(btn1Hour);
            itemContainerHours.SubItems.Add(btn2Hours);
            itemContainer1.SubItems.Add(itemContainerHours);

            // QuarterlyItem, TickItem and MinuteItem hold the 30-minute, 1-hour and 2-hour
            // buttons, in that order.
            Contract.QuarterlyItem = btn30Minutes;
            Contract.TickItem = btn1Hour;
            Contract.MinuteItem = btn2Hours;
            btn30Minutes.Click += new EventHandler(OnScheduleThirtyMinute);
            btn1Hour.Click += new EventHandler(OnScheduleHourly);
            btn2Hours.Click += new EventHandler(OnScheduleTwoUnits);
            #endregion
            #region - container day -
            ItemContainer itemContainerDay = new ItemContainer();
            itemContainerDay.ItemSpacing = 1;
            itemContainerDay.LayoutOrientation = eOrientation.Vertical;
            #endregion
            #region - btn 4 hours -
            ButtonItem btn4Hours = new ButtonItem();
            // Four hours uses Hourly with a count of 4, the same way the 1-hour and 2-hour buttons
            // are built.
            btn4Hours.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Hourly, 4);
            btn4Hours.ImagePosition = eImagePosition.Left;
            btn4Hours.ButtonStyle = eButtonStyle.ImageAndText;
            #endregion
            #region - btn 1 day -
            ButtonItem btn1day = new ButtonItem();
            btn1day.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Daily, 1);
            btn1day.ImagePosition = eImagePosition.Left;
            btn1day.ButtonStyle = eButtonStyle.ImageAndText;
            #endregion
            #region - btn 1 week -
            ButtonItem btn1Week = new ButtonItem();
            btn1Week.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Weekly, 1);
            btn1Week.ImagePosition = eImagePosition.Left;
            btn1Week.ButtonStyle = eButtonStyle.ImageAndText;
            #endregion
            #region - day images -
            btn4Hours.Image = frmMainImages.LoadBitmapResource06();
            btn4Hours.HoverImage = frmMainImages.LoadBitmapResource05();
            btn1day.Image = frmMainImages.LoadBitmapResource06();
            btn1day.HoverImage = frmMainImages.LoadBitmapResource05();
            btn1Week.Image = frmMainImages.LoadBitmapResource06();
            btn1Week.HoverImage = frmMainImages.LoadBitmapResource05();
            #endregion
            #region - day layout -
            // Third column, top to bottom: 4 hours, 1 day, 1 week.
            itemContainerDay.SubItems.Add(btn4Hours);
            itemContainerDay.SubItems.Add(btn1day);
            itemContainerDay.SubItems.Add(btn1Week);
            itemContainer1.SubItems.Add(itemContainerDay);

            // HourItem, DayItem and OtherPeriodicityItem hold the 4-hour, 1-day and 1-week
            // buttons, in that order.
            Contract.HourItem = btn4Hours;
            Contract.DayItem = btn1day;
            Contract.OtherPeriodicityItem = btn1Week;
            // The 1-day button is wired to OnScheduleWeekly and the 1-week button to
            // OnScheduleMonthly, so changing what either button does means changing those
            // handlers.
            btn4Hours.Click += new EventHandler(OnScheduleFourUnits);
            btn1day.Click += new EventHandler(OnScheduleWeekly);
            btn1Week.Click += new EventHandler(OnScheduleMonthly);
            #endregion

            // The bar joins the panel only after all three columns are nested in itemContainer1,
            // so it is complete when it is added.
            ctlTabLayout.Panel.Controls.Add(tabLayouts);
            // Both registrations are needed: the panel goes into ribbonControl.Controls so it is
            // hosted as a child control, and the tab goes into Items so it shows in the tab strip
            // with that panel as its content.
            ribbonControl.Controls.Add(ctlTabLayout.Panel);
            ribbonControl.Items.Add(ctlTabLayout);
        }
    }
}
