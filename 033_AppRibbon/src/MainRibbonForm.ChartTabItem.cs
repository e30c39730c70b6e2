/*
 * Holds public references to the controls of one ribbon tab, grouped by kind into combo boxes,
 * numeric inputs, date pickers, container items and buttons, with no logic of its own.
 */
using DevComponents.DotNetBar;
using beeUI;

namespace App.Ribbon
{
	internal sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
	{
		internal sealed partial class ChartTabItem
		{
			/// <summary>
			/// None of these fields has an initializer, so each one is null until some code assigns
			/// it, and any code that reads a field first must allow for that.
			/// </summary>
			public DevComponents.DotNetBar.RibbonTabItem RibbonTab;
			public ComboBoxItem ChartTypeItem;
			public ComboBoxItem ChartStyleItem;
			public ComboBoxItem ChartMeasureItem;
			/// <summary>
			/// Every numeric input shares the beeDoubleInput type from beeUI, so code can treat
			/// them alike.
			/// </summary>
			public beeDoubleInput StrikeInput;
			public beeDoubleInput VolatilityInput;
			public beeDoubleInput RateInput;
			public beeDoubleInput DividendInput;
			public beeDoubleInput TimeToExpiryInput;
			public beeDoubleInput SpotInput;
			/// <summary>
			/// Every date field uses the same DotNetBar DateTimeInput editor type.
			/// </summary>
			public DevComponents.Editors.DateTimeAdv.DateTimeInput StartDateInput;
			public DevComponents.Editors.DateTimeAdv.DateTimeInput EndDateInput;
			public DevComponents.Editors.DateTimeAdv.DateTimeInput ExpiryDateInput;
			public DevComponents.Editors.DateTimeAdv.DateTimeInput ValuationDateInput;
			public DevComponents.Editors.DateTimeAdv.DateTimeInput SettlementDateInput;
			public DevComponents.Editors.DateTimeAdv.DateTimeInput OptionDateInput;
			/// <summary>
			/// These ControlContainerItem fields are ribbon items that each host a control.
			/// </summary>
			public ControlContainerItem BuyLegItem;
			public ControlContainerItem SellLegItem;
			public ControlContainerItem CallItem;
			public ControlContainerItem DividendPanel;
			public ControlContainerItem RangeItem;
			public ControlContainerItem DetailItem;
			public ControlContainerItem DatePanel;
			public ControlContainerItem ExpiryPanel;
			public ControlContainerItem ScenarioPanel;
			public ControlContainerItem ExpiryItem;
			public ControlContainerItem ChartPanel;
			public ControlContainerItem ApplyItem;
			/// <summary>
			/// These three are plain ribbon ButtonItem fields, kept apart from the containers
			/// above.
			/// </summary>
			public DevComponents.DotNetBar.ButtonItem SurfaceButton;
			public DevComponents.DotNetBar.ButtonItem WireframeButton;
			public DevComponents.DotNetBar.ButtonItem ContourButton;
		}
	}
}
