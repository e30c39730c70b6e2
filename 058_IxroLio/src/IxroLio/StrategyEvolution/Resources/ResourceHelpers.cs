using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using galdaLio.Strategies;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using IxroLio.UI;
using Charting = System.Windows.Forms.DataVisualization.Charting;
using Bar = DevComponents.DotNetBar.Bar;

namespace IxroLio.StrategyEvolution.Resources
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	internal sealed partial class ResourceHelpers
	{
		private static ResourceManager resourceManager;

		private static CultureInfo resourceCulture;

		internal ResourceHelpers()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (ResourceHelpers.resourceManager == null)
				{
					ResourceHelpers.resourceManager = new ResourceManager("IxroLio.StrategyEvolution.Resources.UI", typeof(ResourceHelpers).Assembly);
				}
				return ResourceHelpers.resourceManager;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return ResourceHelpers.resourceCulture;
			}
			set
			{
				ResourceHelpers.resourceCulture = value;
			}
		}

		internal static void ApplyControlText<T0, T1>(T0 control, T1 text, char keyA, char keyB) where T0 : Control where T1 : class
		{
			switch ((keyA ^ keyB) - 68)
			{
				case 0:
					control.Text = (string)(object)text;
					break;
				case 1:
					control.Name = (string)(object)text;
					break;
				case 2:
					control.AccessibleDescription = (string)(object)text;
					break;
				case 3:
					control.AccessibleName = (string)(object)text;
					break;
			}
		}

		internal static Image LoadImageFromFile<T0>(T0 path, bool useEmbeddedColorManagement, int keyA, short keyB) where T0 : class
		{
			if ((keyA ^ keyB) - 27 == 0)
			{
				return Image.FromFile((string)(object)path, useEmbeddedColorManagement);
			}
			return null;
		}

		internal static void ApplyPeriodicity<T0>(T0 pair, Periodicity periodicity, char keyA, short keyB) where T0 : PeriodicityPair
		{
			if ((keyA ^ keyB) - 36 == 0)
			{
				pair.Periodicity = periodicity;
			}
		}

		internal static void SuspendRibbonLayout<T0>(T0 ribbon, char keyA, int keyB) where T0 : RibbonControl
		{
			if ((keyB ^ keyA) - 81 == 0)
			{
				ribbon.SuspendLayout();
			}
		}

		internal static void ApplyResourcesToComponent<T0, T1, T2>(T0 resources, T1 component, T2 objectName, char keyA, char keyB) where T0 : ComponentResourceManager where T2 : class
		{
			if ((keyB ^ keyA) - 29 == 0)
			{
				resources.ApplyResources(component, (string)(object)objectName);
			}
		}

		internal static void ApplyRibbonLocalization<T0, T1>(T0 localization, T1 text, int keyA, int keyB) where T0 : RibbonLocalization where T1 : class
		{
			string value = (string)(object)text;
			switch ((keyA ^ keyB) - 18)
			{
				case 0:
					localization.MaximizeRibbonText = value;
					break;
				case 1:
					localization.MinimizeRibbonText = value;
					break;
				case 2:
					localization.QatAddItemText = value;
					break;
				case 3:
					localization.QatCustomizeMenuLabel = value;
					break;
				case 4:
					localization.QatCustomizeText = value;
					break;
				case 5:
					localization.QatDialogAddButton = value;
					break;
				case 6:
					localization.QatDialogCancelButton = value;
					break;
				case 7:
					localization.QatDialogCaption = value;
					break;
				case 8:
					localization.QatDialogCategoriesLabel = value;
					break;
				case 9:
					localization.QatDialogOkButton = value;
					break;
				case 10:
					localization.QatDialogPlacementCheckbox = value;
					break;
				case 11:
					localization.QatDialogRemoveButton = value;
					break;
				case 12:
					localization.QatPlaceAboveRibbonText = value;
					break;
				case 13:
					localization.QatPlaceBelowRibbonText = value;
					break;
				case 14:
					localization.QatRemoveItemText = value;
					break;
			}
		}

		internal static void ApplyPanelColorScheme<T0>(T0 panel, eDotNetBarStyle style, short keyA, short keyB) where T0 : PanelControl
		{
			if ((keyA ^ keyB) - 66 == 0)
			{
				panel.ColorSchemeStyle = style;
			}
		}

		internal static void ApplyItemSpacing<T0>(T0 container, int spacing, int keyA, short keyB) where T0 : ItemContainer
		{
			if ((keyA ^ keyB) - 107 == 0)
			{
				container.ItemSpacing = spacing;
			}
		}

		internal static void ApplyBaseItemText<T0, T1>(T1 item, T0 text, char keyA, int keyB) where T0 : class where T1 : BaseItem
		{
			switch ((keyA ^ keyB) - 43)
			{
				case 0:
					item.Name = (string)(object)text;
					break;
				case 1:
					item.Text = (string)(object)text;
					break;
			}
		}

		internal static void ApplyButtonImagePosition<T0>(T0 button, eImagePosition position, char keyA, short keyB) where T0 : ButtonItem
		{
			if ((keyA ^ keyB) - 120 == 0)
			{
				button.ImagePosition = position;
			}
		}

		internal static void ApplyRibbonBarSpacing<T0>(T0 ribbonBar, int spacing, short keyA, char keyB) where T0 : RibbonBar
		{
			if ((keyA ^ keyB) - 39 == 0)
			{
				ribbonBar.ItemSpacing = spacing;
			}
		}

		internal static InputButtonSettings GetInputButtonSettings<T0>(T0 input, short keyA, short keyB) where T0 : NumericInputBase
		{
			if ((keyB ^ keyA) - 43 == 0)
			{
				return input.ButtonFreeText;
			}
			return null;
		}

		internal static void ApplyShowUpDown<T0>(T0 input, bool showUpDown, int keyA, short keyB) where T0 : NumericInputBase
		{
			if ((keyA ^ keyB) - 7 == 0)
			{
				input.ShowUpDown = showUpDown;
			}
		}

		internal static void ApplyTextAlignment<T0>(T0 style, eStyleTextAlignment alignment, char keyA, char keyB) where T0 : ElementStyle
		{
			if ((keyB ^ keyA) - 67 == 0)
			{
				style.TextAlignment = alignment;
			}
		}

		internal static void ApplyLayoutOrientation<T0>(T0 container, eOrientation orientation, short keyA, short keyB) where T0 : ItemContainer
		{
			if ((keyB ^ keyA) - 59 == 0)
			{
				container.LayoutOrientation = orientation;
			}
		}

		internal static void ResetVisualControlInput<T0>(T0 control, char keyA, int keyB) where T0 : VisualControlBase
		{
			if ((keyB ^ keyA) - 125 == 0)
			{
				control.ResetInputPosition();
			}
		}

		internal static Charting.Axis GetChartAxis<T0>(T0 area, short keyA, char keyB) where T0 : Charting.ChartArea
		{
			switch ((keyA ^ keyB) - 52)
			{
				case 0:
					return area.AxisX;
				case 1:
					return area.AxisY2;
				default:
					return null;
			}
		}

		internal static double ApplyRounding(double value, int keyA, int keyB)
		{
			switch ((keyB ^ keyA) - 100)
			{
				case 0:
					return Math.Round(value);
				case 1:
					return Math.Abs(value);
				case 2:
					return Math.Ceiling(value);
				default:
					return 0.05132681537712136;
			}
		}

		internal static PayoffChartTemplate GetPayoffTemplate<T0>(T0 context, int keyA, int keyB) where T0 : StrategyContext
		{
			if ((keyA ^ keyB) - 40 == 0)
			{
				return context.PayoffTemplate;
			}
			return null;
		}

		internal static void ApplyPayoffTemplate<T0, T1>(T1 template, T0 chart, short keyA, int keyB) where T0 : Charting.Chart where T1 : PayoffChartTemplate
		{
			if ((keyB ^ keyA) - 66 == 0)
			{
				template.ApplyToChart(chart);
			}
		}

		internal static Color MakeColor(int alpha, Color baseColor, short keyA, int keyB)
		{
			if ((keyB ^ keyA) - 115 == 0)
			{
				return Color.FromArgb(alpha, baseColor);
			}
			return default(Color);
		}

		internal static void ApplyPointColors<T0>(T0 properties, Color color, int keyA, short keyB) where T0 : Charting.DataPointCustomProperties
		{
			switch ((keyA ^ keyB) - 73)
			{
				case 0:
					properties.MarkerBorderColor = color;
					break;
				case 1:
					properties.BorderColor = color;
					break;
				case 2:
					properties.Color = color;
					break;
				case 3:
					properties.MarkerColor = color;
					break;
			}
		}

		internal static double GetSnapshotValue<T0>(T0 snapshot, char keyA, short keyB) where T0 : StrategyContextSnapshot
		{
			switch ((keyA ^ keyB) - 114)
			{
				case 0:
					return snapshot.MainUnderlyingLastPrice;
				case 1:
					return snapshot.MainUnderlyingMinTick;
				default:
					return 0.5460409643038308;
			}
		}

		internal static void ApplyDock<T0>(T0 control, DockStyle dock, short keyA, int keyB) where T0 : Control
		{
			if ((keyA ^ keyB) - 54 == 0)
			{
				control.Dock = dock;
			}
		}

		internal static void ApplyBackGradientStyle<T0>(T0 chart, Charting.GradientStyle style, char keyA, char keyB) where T0 : Charting.Chart
		{
			if ((keyB ^ keyA) - 126 == 0)
			{
				chart.BackGradientStyle = style;
			}
		}

		internal static void ApplyBackSecondaryColor<T0>(T0 chart, Color color, int keyA, char keyB) where T0 : Charting.Chart
		{
			if ((keyB ^ keyA) - 57 == 0)
			{
				chart.BackSecondaryColor = color;
			}
		}

		internal static Charting.Grid GetMajorGrid<T0>(T0 axis, int keyA, short keyB) where T0 : Charting.Axis
		{
			if ((keyA ^ keyB) - 27 == 0)
			{
				return axis.MajorGrid;
			}
			return null;
		}

		internal static void ApplyLegendDocking<T0>(T0 legend, Charting.Docking docking, int keyA, int keyB) where T0 : Charting.Legend
		{
			if ((keyB ^ keyA) - 57 == 0)
			{
				legend.Docking = docking;
			}
		}

		internal static Charting.LegendCollection GetLegends<T0>(T0 chart, short keyA, char keyB) where T0 : Charting.Chart
		{
			if ((keyB ^ keyA) - 5 == 0)
			{
				return chart.Legends;
			}
			return null;
		}

		internal static void ApplyMarkerStyle<T0>(T0 properties, Charting.MarkerStyle style, short keyA, short keyB) where T0 : Charting.DataPointCustomProperties
		{
			if ((keyB ^ keyA) - 68 == 0)
			{
				properties.MarkerStyle = style;
			}
		}

		internal static void ApplyTableLayoutCounts<T0>(T0 panel, int count, int keyA, char keyB) where T0 : TableLayoutPanel
		{
			switch ((keyB ^ keyA) - 40)
			{
				case 0:
					panel.ColumnCount = count;
					break;
				case 1:
					panel.RowCount = count;
					break;
			}
		}

		internal static TableLayoutRowStyleCollection GetRowStyles<T0>(T0 panel, short keyA, char keyB) where T0 : TableLayoutPanel
		{
			if ((keyB ^ keyA) - 74 == 0)
			{
				return panel.RowStyles;
			}
			return null;
		}

		internal static void ApplyTimerInterval<T0>(T0 timer, int interval, char keyA, char keyB) where T0 : Timer
		{
			if ((keyA ^ keyB) - 32 == 0)
			{
				timer.Interval = interval;
			}
		}

		internal static void ApplyAutoSizeAfterRedraw<T0>(T0 part, bool autoSize, int keyA, char keyB) where T0 : AbstractPartControl
		{
			if ((keyB ^ keyA) - 124 == 0)
			{
				part.AutoSizeAfterFullRedraw = autoSize;
			}
		}

		internal static IEnumerator GetItemEnumerator<T0>(T0 collection, int keyA, int keyB) where T0 : CollectionBase
		{
			if ((keyB ^ keyA) - 63 == 0)
			{
				return collection.GetEnumerator();
			}
			return null;
		}

		internal static SubItemsCollection GetBarItems<T0>(T0 bar, short keyA, char keyB) where T0 : Bar
		{
			if ((keyA ^ keyB) - 109 == 0)
			{
				return bar.Items;
			}
			return null;
		}

		internal static void CloseBarDockTab<T0, T1>(T0 bar, T1 dockItem, char keyA, short keyB) where T0 : Bar where T1 : DockContainerItem
		{
			if ((keyA ^ keyB) - 12 == 0)
			{
				bar.CloseDockTab(dockItem);
			}
		}

		internal static Bar FindBarForItem<T0, T1>(T0 manager, T1 item, int keyA, short keyB) where T0 : DotNetBarManager where T1 : BaseItem
		{
			if ((keyA ^ keyB) - 51 == 0)
			{
				return manager.GetItemBar(item) as Bar;
			}
			return null;
		}

		internal static int GetItemIndex<T0, T1>(T1 items, T0 item, char keyA, char keyB) where T0 : BaseItem where T1 : SubItemsCollection
		{
			if ((keyA ^ keyB) - 31 == 0)
			{
				return items.IndexOf(item);
			}
			return 1;
		}

		internal static void ApplyBarFlags<T0>(T0 bar, bool value, char keyA, int keyB) where T0 : Bar
		{
			switch ((keyB ^ keyA) - 127)
			{
				case 0:
					bar.AlwaysDisplayDockTab = value;
					break;
				case 1:
					bar.CanCustomize = value;
					break;
				case 2:
					bar.CanHide = value;
					break;
				case 3:
					bar.CanUndock = value;
					break;
				case 4:
					bar.CloseSingleTab = value;
					break;
				case 5:
					bar.DisplayMoreItemsOnMenu = value;
					break;
				case 6:
					bar.DockTabCloseButtonVisible = value;
					break;
				case 7:
					bar.CanDockBottom = value;
					break;
				case 8:
					bar.CanDockDocument = value;
					break;
				case 9:
					bar.CanDockLeft = value;
					break;
				case 10:
					bar.CanDockRight = value;
					break;
				case 11:
					bar.CanDockTop = value;
					break;
				case 12:
					bar.IsMaximized = value;
					break;
			}
		}

		internal static void ApplyDoubleClickBehavior<T0>(T0 bar, eDoubleClickBarBehavior behavior, short keyA, char keyB) where T0 : Bar
		{
			if ((keyB ^ keyA) - 21 == 0)
			{
				bar.DoubleClickBehavior = behavior;
			}
		}

		internal static void ApplySelectedDockTab<T0>(T0 bar, int index, char keyA, short keyB) where T0 : Bar
		{
			if ((keyB ^ keyA) - 25 == 0)
			{
				bar.SelectedDockTab = index;
			}
		}

		internal static void SuspendDockSiteLayout<T0>(T0 dockSite, int keyA, int keyB) where T0 : DockSite
		{
			if ((keyB ^ keyA) - 76 == 0)
			{
				dockSite.SuspendLayout();
			}
		}

		internal static void ApplyAccessibleRole<T0>(T0 control, AccessibleRole role, int keyA, char keyB) where T0 : Control
		{
			if ((keyB ^ keyA) - 75 == 0)
			{
				control.AccessibleRole = role;
			}
		}

		internal static void ApplyLayoutType<T0>(T0 bar, eLayoutType layoutType, short keyA, char keyB) where T0 : Bar
		{
			if ((keyA ^ keyB) - 43 == 0)
			{
				bar.LayoutType = layoutType;
			}
		}

		internal static void ApplyBarLocation<T0>(T0 bar, Point location, char keyA, char keyB) where T0 : Bar
		{
			if ((keyA ^ keyB) - 11 == 0)
			{
				bar.Location = location;
			}
		}
	}
}
