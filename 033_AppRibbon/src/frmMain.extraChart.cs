/*
 * Builds the periodicity ribbon tab: one ribbon bar with a titled container that holds three
 * vertical columns of three buttons each, covering nine chart periodicities from one minute to one
 * week. Each button takes its label from ChartSelection.GetPeriodicityTitle, the same pair of
 * periodicity images, its own click handler on this form, and a slot in RibbonItemRegistry so
 * other code can reach it. The tab, its panel and the bar are wired together first, and the panel
 * and tab are attached to ribbonControl only at the end.
 */
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;

namespace App.Ribbon
{
	/// <summary>
	/// Questa partial class contiene il codice relativo alla scheda dei tastini di periodicità
	/// </summary>
	sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{

		#region Metodi privati

		/// <summary>
		/// Each call creates new tab, panel, bar and button objects and adds them to ribbonControl,
		/// so calling it twice adds a second periodicity tab.
		/// </summary>
		void BuildRibbonLayout2()
		{

			// m1-m5-m15-m30-Hour1-Hour2-Hour4-Daily-Weekly

			string barTitle = brameDor.Resources.Forms.frmMain.ႥႣ;

			RibbonTabItem tabPeriodicity = new RibbonTabItem();
			tabPeriodicity.Text = brameDor.Resources.Forms.frmMain.ႳႥ;
			// StyleManagerControlled makes the tab follow the application-wide StyleManager colour
			// scheme instead of a fixed style of its own.
			tabPeriodicity.Style = eDotNetBarStyle.StyleManagerControlled;
			RibbonItemRegistry.PeriodicityTab = tabPeriodicity;

			// The panel fills the tab's content area. It is assigned to the tab before
			// CreateRibbonBar is called, so that call receives a tab that already has its panel.
			RibbonPanel _scriptPanel = new RibbonPanel();
			_scriptPanel.Dock = DockStyle.Fill;
			tabPeriodicity.Panel = _scriptPanel;

			CreateRibbonBar(this, tabPeriodicity, barTitle, true, false, false);

			// This bar holds the buttons. A spacing of 4 separates its top-level items, while the
			// inner containers use 1 to keep their buttons tight.
			RibbonBar _scriptIntraday = new RibbonBar();
			_scriptIntraday.Text = brameDor.Resources.Forms.frmMain.ႳႥ;
			_scriptIntraday.ItemSpacing = 4;

			// The titled wrapper holds all three columns. Its title box gets solid borders on all
			// four sides, square corners and centred text, with colours fetched from static
			// getters on three other classes.
			ItemContainer containerScript = new ItemContainer();
			containerScript.ItemSpacing = 1;
			containerScript.TitlePosition = DevComponents.DotNetBar.eTitlePosition.Top;
			containerScript.SingleHorizontalSpacing = true;
			containerScript.TitleText = brameDor.Resources.Forms.frmMain.ႥႠ;
			containerScript.TitleStyle.BackColor = brameDor.frmUIPreview.GetTitleBackColor();
			containerScript.TitleStyle.BorderBottom = eStyleBorderType.Solid;
			containerScript.TitleStyle.BorderColor = BacktestGridView.GetTitleBorderColor();
			containerScript.TitleStyle.BorderLeft = eStyleBorderType.Solid;
			containerScript.TitleStyle.BorderRight = eStyleBorderType.Solid;
			containerScript.TitleStyle.BorderTop = eStyleBorderType.Solid;
			containerScript.TitleStyle.CornerType = eCornerType.Square;
			containerScript.TitleStyle.TextAlignment = eStyleTextAlignment.Center;
			containerScript.TitleStyle.TextColor = brameDor.Resources.UserControls.DataManager.GetTitleTextColor();

			_scriptIntraday.ItemsContainer.SubItems.Add(containerScript);

			// Each column container stacks its three buttons vertically. The columns are added one
			// after another to containerScript, which keeps its default orientation.
			ItemContainer containerSubMinute = new ItemContainer();
			containerSubMinute.ItemSpacing = 1;
			containerSubMinute.LayoutOrientation = eOrientation.Vertical;

			ButtonItem m1 = new ButtonItem();
			// The label is built from a periodicity unit plus a count, for example
			// (Periodicity.Minute, 5) for the second button. The columns hold 1, 5 and 15 minutes,
			// then 30 minutes, 1 and 2 hours, then 4 hours, 1 day and 1 week.
			m1.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Minute, 1);
			m1.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
			m1.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;

			ButtonItem m5 = new ButtonItem();
			m5.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Minute, 5);
			m5.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
			m5.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;

			ButtonItem m15 = new ButtonItem();
			m15.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Minute, 15);
			m15.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
			m15.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;

			// Every button uses the same normal and hover image pair, so the buttons are told
			// apart only by their text.
			m1.Image = brameDor.Resources.Forms.frmMainImages.GetPeriodicityImage();
			m1.HoverImage = brameDor.Resources.Forms.frmMainImages.GetPeriodicityHoverImage();
			m5.Image = brameDor.Resources.Forms.frmMainImages.GetPeriodicityImage();
			m5.HoverImage = brameDor.Resources.Forms.frmMainImages.GetPeriodicityHoverImage();
			m15.Image = brameDor.Resources.Forms.frmMainImages.GetPeriodicityImage();
			m15.HoverImage = brameDor.Resources.Forms.frmMainImages.GetPeriodicityHoverImage();

			containerSubMinute.SubItems.Add(m1);
			containerSubMinute.SubItems.Add(m5);
			containerSubMinute.SubItems.Add(m15);

			containerScript.SubItems.Add(containerSubMinute);

			// Keeping these references lets code outside this method reach individual buttons
			// after the builder returns.
			RibbonItemRegistry.Minute1Button = m1;
			RibbonItemRegistry.Minute5Button = m5;
			RibbonItemRegistry.Minute15Button = m15;

			// Handlers are attached after the buttons are placed and registered, and no two
			// buttons share a handler.
			m1.Click += OnChartPeriodicityOneMinute;
			m5.Click += OnChartPeriodicityFiveMinutes;
			m15.Click += OnChartPeriodicityFifteenMinutes;

			// The second column follows the same pattern as the first: create, style, add to
			// containerScript, register, then attach handlers.
			ItemContainer containerSubHour = new ItemContainer();
			containerSubHour.ItemSpacing = 1;
			containerSubHour.LayoutOrientation = eOrientation.Vertical;

			ButtonItem m30 = new ButtonItem();
			m30.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Minute, 30);
			m30.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
			m30.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;

			ButtonItem h1 = new ButtonItem();
			h1.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Hour, 1);
			h1.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
			h1.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;

			ButtonItem h2 = new ButtonItem();
			h2.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Hour, 2);
			h2.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
			h2.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;

			m30.Image = brameDor.Resources.Forms.frmMainImages.GetPeriodicityImage();
			m30.HoverImage = brameDor.Resources.Forms.frmMainImages.GetPeriodicityHoverImage();
			h1.Image = brameDor.Resources.Forms.frmMainImages.GetPeriodicityImage();
			h1.HoverImage = brameDor.Resources.Forms.frmMainImages.GetPeriodicityHoverImage();
			h2.Image = brameDor.Resources.Forms.frmMainImages.GetPeriodicityImage();
			h2.HoverImage = brameDor.Resources.Forms.frmMainImages.GetPeriodicityHoverImage();

			containerSubHour.SubItems.Add(m30);
			containerSubHour.SubItems.Add(h1);
			containerSubHour.SubItems.Add(h2);
			containerScript.SubItems.Add(containerSubHour);

			RibbonItemRegistry.Minute30Button = m30;
			RibbonItemRegistry.Hour1Button = h1;
			RibbonItemRegistry.Hour2Button = h2;

			m30.Click += OnChartPeriodicityThirtyMinutes;
			h1.Click += OnChartPeriodicityOneUnitTypeTwo;
			h2.Click += OnChartPeriodicityTwoUnits;

			// The third column holds the longest periods, ending with the weekly button.
			ItemContainer containerSubDay = new ItemContainer();
			containerSubDay.ItemSpacing = 1;
			containerSubDay.LayoutOrientation = eOrientation.Vertical;

			ButtonItem h4 = new ButtonItem();
			h4.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Hour, 4);
			h4.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
			h4.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;

			ButtonItem d1 = new ButtonItem();
			d1.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Day, 1);
			d1.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
			d1.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;

			ButtonItem w1 = new ButtonItem();
			w1.Text = ChartSelection.GetPeriodicityTitle(Periodicity.Week, 1);
			w1.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
			w1.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;

			h4.Image = brameDor.Resources.Forms.frmMainImages.GetPeriodicityImage();
			h4.HoverImage = brameDor.Resources.Forms.frmMainImages.GetPeriodicityHoverImage();
			d1.Image = brameDor.Resources.Forms.frmMainImages.GetPeriodicityImage();
			d1.HoverImage = brameDor.Resources.Forms.frmMainImages.GetPeriodicityHoverImage();
			w1.Image = brameDor.Resources.Forms.frmMainImages.GetPeriodicityImage();
			w1.HoverImage = brameDor.Resources.Forms.frmMainImages.GetPeriodicityHoverImage();

			containerSubDay.SubItems.Add(h4);
			containerSubDay.SubItems.Add(d1);
			containerSubDay.SubItems.Add(w1);
			containerScript.SubItems.Add(containerSubDay);

			RibbonItemRegistry.Hour4Button = h4;
			RibbonItemRegistry.DailyButton = d1;
			RibbonItemRegistry.WeeklyButton = w1;

			h4.Click += OnChartPeriodicityFourUnits;
			d1.Click += OnChartPeriodicityTypeThree;
			w1.Click += OnChartPeriodicityTypeFour;

			// The bar goes into the tab's panel, the panel becomes a child control of
			// ribbonControl, and the tab is added to its Items. The tab needs both links in place
			// to show the panel's content.
			tabPeriodicity.Panel.Controls.Add(_scriptIntraday);
			ribbonControl.Controls.Add(tabPeriodicity.Panel);

			ribbonControl.Items.Add(tabPeriodicity);

		}

		#endregion
	}

}
