#region Using Directives
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using DataFeed;
#endregion

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : RibbonForm
	{
		/// <summary>
		/// Builds the Periodicity tab: three vertical columns of three buttons each, under one
		/// titled container, for nine fixed chart intervals from one minute to one week.
		/// </summary>
		private void BuildRibbon7()
		{
			string tabKey = "ribTabData";

			// The tab is styled and labelled from the resource string that also names the ribbon
			// bar below.
			RibbonTabItem ribbonTabItem_Periodicity = new RibbonTabItem
			{
				Text = brameDor.Resources.Forms.frmRibbonResources.ribTab_Periodicity,
				Style = eDotNetBarStyle.OfficeMobile2014
			};
			// Keeps a reference to the tab in RibbonItemRegistry, beyond this method's local
			// variables.
			RibbonItemRegistry.PeriodicityTab = ribbonTabItem_Periodicity;
			// The panel is attached before the tab is passed to BuildRibbonTab, so that call
			// receives a tab that already has its panel.
			ribbonTabItem_Periodicity.Panel = new RibbonPanel
			{
				Dock = DockStyle.Fill
			};

			BuildRibbonTab(this, ribbonTabItem_Periodicity, tabKey, true, false, false);

			#region ________PeriodicityRibBar

			RibbonBar ribBar_Periodicity = new RibbonBar
			{
				Name = "ribbar_Data",
				Text = brameDor.Resources.Forms.frmRibbonResources.ribTab_Periodicity,
				ItemSpacing = 4
			};

			// This container holds the three column containers and shows a title above them, made
			// by joining two resource strings.
			ItemContainer itemContainer_Periodicity = new ItemContainer
			{
				ItemSpacing = 1,
				TitlePosition = eTitlePosition.Top,
				TitleVisible = true,
				TitleText = brameDor.Resources.Forms.frmRibbonResources.ribGroup_Periodicity + brameDor.Resources.Forms.frmRibbonResources.ribGroup_PeriodicitySuffix
			};
			// TitleStyle is read once and changed in place, so the settings below restyle the
			// container's title.
			ElementStyle titleStyle = itemContainer_Periodicity.TitleStyle;
			titleStyle.BackColor = SystemColors.ControlDark;
			titleStyle.BorderLeft = eStyleBorderType.Solid;
			titleStyle.BorderColor = SystemColors.ControlDark;
			titleStyle.BorderRight = eStyleBorderType.Solid;
			titleStyle.BorderTop = eStyleBorderType.Solid;
			titleStyle.BorderBottom = eStyleBorderType.Solid;
			titleStyle.CornerType = eCornerType.Square;
			titleStyle.TextAlignment = eStyleTextAlignment.Center;
			titleStyle.TextColor = Color.White;

			ribBar_Periodicity.Items.Add(itemContainer_Periodicity);

			// Every periodicity button differs only in its text, which comes from
			// ChartSelection.GetPeriodicityTitle for the pair given; for example, (Minutely, 5)
			// labels the five-minute button, and all of them share one image and hover image.
			ButtonItem CreatePeriodicityButton(Periodicity periodicity, int interval)
			{
				return new ButtonItem
				{
					Text = ChartSelection.GetPeriodicityTitle(periodicity, interval),
					ImagePosition = eImagePosition.Left,
					ButtonStyle = eButtonStyle.ImageAndText,
					Image = brameDor.Resources.Forms.frmMainImages.PeriodicityImage,
					HoverImage = brameDor.Resources.Forms.frmMainImages.PeriodicityHoverImage
				};
			}

			#region Minutes

			ItemContainer itemContainer_Minutes = new ItemContainer
			{
				ItemSpacing = 1,
				LayoutOrientation = eOrientation.Vertical
			};

			// One, five and fifteen minutes are all Periodicity.Minutely, told apart only by the
			// interval argument.
			ButtonItem buttonItem_OneMinute = CreatePeriodicityButton(Periodicity.Minutely, 1);
			ButtonItem buttonItem_FiveMinutes = CreatePeriodicityButton(Periodicity.Minutely, 5);
			ButtonItem buttonItem_FifteenMinutes = CreatePeriodicityButton(Periodicity.Minutely, 15);

			itemContainer_Minutes.SubItems.Add(buttonItem_OneMinute);
			itemContainer_Minutes.SubItems.Add(buttonItem_FiveMinutes);
			itemContainer_Minutes.SubItems.Add(buttonItem_FifteenMinutes);
			// Columns are added to the titled container in build order, so minutes, hours and days
			// appear left to right.
			itemContainer_Periodicity.SubItems.Add(itemContainer_Minutes);

			// Each button is kept in RibbonItemRegistry, and its Click is wired to a handler for
			// that exact interval; adding a button means a new registry slot and a new handler.
			RibbonItemRegistry.OneMinuteButton = buttonItem_OneMinute;
			RibbonItemRegistry.FiveMinutesButton = buttonItem_FiveMinutes;
			RibbonItemRegistry.FifteenMinutesButton = buttonItem_FifteenMinutes;
			buttonItem_OneMinute.Click += new System.EventHandler(SetPeriodicityOneMinute);
			buttonItem_FiveMinutes.Click += new System.EventHandler(SetPeriodicityFiveMinutes);
			buttonItem_FifteenMinutes.Click += new System.EventHandler(SetPeriodicityFifteenMinutes);

			#endregion

			#region Hours

			ItemContainer itemContainer_Hours = new ItemContainer
			{
				ItemSpacing = 1,
				LayoutOrientation = eOrientation.Vertical
			};

			// The column in the Hours region starts with thirty minutes, still
			// Periodicity.Minutely with interval 30, so the columns group buttons by position
			// rather than by unit.
			ButtonItem buttonItem_ThirtyMinutes = CreatePeriodicityButton(Periodicity.Minutely, 30);
			ButtonItem buttonItem_OneHour = CreatePeriodicityButton(Periodicity.Hourly, 1);
			ButtonItem buttonItem_TwoHours = CreatePeriodicityButton(Periodicity.Hourly, 2);

			itemContainer_Hours.SubItems.Add(buttonItem_ThirtyMinutes);
			itemContainer_Hours.SubItems.Add(buttonItem_OneHour);
			itemContainer_Hours.SubItems.Add(buttonItem_TwoHours);
			itemContainer_Periodicity.SubItems.Add(itemContainer_Hours);

			RibbonItemRegistry.ThirtyMinutesButton = buttonItem_ThirtyMinutes;
			RibbonItemRegistry.OneHourButton = buttonItem_OneHour;
			RibbonItemRegistry.TwoHoursButton = buttonItem_TwoHours;
			buttonItem_ThirtyMinutes.Click += new System.EventHandler(SetPeriodicityThirtyMinutes);
			buttonItem_OneHour.Click += new System.EventHandler(SetPeriodicityOneHour);
			buttonItem_TwoHours.Click += new System.EventHandler(SetPeriodicityTwoHours);

			#endregion

			#region Days

			ItemContainer itemContainer_Days = new ItemContainer
			{
				ItemSpacing = 1,
				LayoutOrientation = eOrientation.Vertical
			};

			// Four hours leads the column in the Days region, followed by one day and one week,
			// each with interval 1 except the hourly button.
			ButtonItem buttonItem_FourHours = CreatePeriodicityButton(Periodicity.Hourly, 4);
			ButtonItem buttonItem_OneDay = CreatePeriodicityButton(Periodicity.Daily, 1);
			ButtonItem buttonItem_OneWeek = CreatePeriodicityButton(Periodicity.Weekly, 1);

			itemContainer_Days.SubItems.Add(buttonItem_FourHours);
			itemContainer_Days.SubItems.Add(buttonItem_OneDay);
			itemContainer_Days.SubItems.Add(buttonItem_OneWeek);
			itemContainer_Periodicity.SubItems.Add(itemContainer_Days);

			RibbonItemRegistry.FourHoursButton = buttonItem_FourHours;
			RibbonItemRegistry.OneDayButton = buttonItem_OneDay;
			RibbonItemRegistry.OneWeekButton = buttonItem_OneWeek;
			buttonItem_FourHours.Click += new System.EventHandler(SetPeriodicityFourHours);
			buttonItem_OneDay.Click += new System.EventHandler(SetPeriodicityOneDay);
			buttonItem_OneWeek.Click += new System.EventHandler(SetPeriodicityOneWeek);

			#endregion

			#endregion

			// The bar goes into the tab's panel, then that panel goes into RibbonControl2's
			// controls, and only then is the tab added to its items.
			ribbonTabItem_Periodicity.Panel.Controls.Add(ribBar_Periodicity);
			RibbonHost.RibbonControl2.Controls.Add(ribbonTabItem_Periodicity.Panel);
			RibbonHost.RibbonControl2.Items.Add(ribbonTabItem_Periodicity);
		}
	}
}
