/*
 * Nested ribbon helpers copy model state onto DotNetBar ribbon controls. Each binding method
 * checks every control for null before writing to it, so it can run on a ribbon that is only
 * partly built. CointegrationRibbonBinder mirrors warning flags of a cointegration result.
 * CommandBar2 shows or enables its connection buttons from the data feeds currently registered as
 * connected. AlertSet copies a TPO chart's flags, colors and choice groups, then hands its
 * template controls back to the chart; AccountPanel and AccountMenuGroup only hold control
 * references assigned outside these classes.
 */
using DevComponents.DotNetBar;
using beeUI;

namespace App.Ribbon;

internal sealed partial class MainRibbonForm : RibbonForm
{
	internal sealed partial class CointegrationRibbonBinder
	{
		/// <summary>
		/// A null result leaves both buttons untouched, and each call overwrites their Checked
		/// state.
		/// </summary>
		public void BindWarningState(lorriTix.ctlCointegrationResult p)
		{
			if (p == null)
			{
				return;
			}
			if (GroupFirstButton != null)
			{
				GroupFirstButton.Checked = brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilitySkew.ႳႳ(p, 578, 631);
			}
			if (GroupSecondButton != null)
			{
				GroupSecondButton.Checked = p.FilterHistoricalDataWarning;
			}
		}
	}

	internal sealed class AccountPanel
	{
		public RibbonTabItem RibbonTab;
	}

	internal sealed class CommandBar2
	{
		public RibbonTabItem ConnectionTab;

		public RibbonBar ConnectionBar;

		public ItemContainer ConnectionContainer;

		public ButtonItem ConnectButton;

		public ButtonItem DisconnectButton;

		/// <summary>
		/// Reads DataManager.ConnectedDataFeeds on every call, so it must be called again after a
		/// feed connects or disconnects for the buttons to catch up.
		/// </summary>
		public void UpdateButtonStates()
		{
			if (ConnectButton != null)
			{
				// Visible only if an entry exists under this key and is an IB.IBDataFeed; a
				// missing key or a feed of another type hides the button.
				ConnectButton.Visible = DataFeed.DataManager.ConnectedDataFeeds.TryGetValue("ABCapital", out var ibFeed) && ibFeed is IB.IBDataFeed;
			}
			if (DisconnectButton != null)
			{
				// Enabled only when the entry under this other key is a SaxoBank.SaxoBank
				// instance; otherwise the button is disabled.
				DisconnectButton.Enabled = DataFeed.DataManager.ConnectedDataFeeds.TryGetValue("SaxoBank", out var saxoFeed) && saxoFeed is SaxoBank.SaxoBank;
			}
		}
	}

	internal sealed class AlertSet
	{
		public RibbonTabItem TpoTab;

		public ButtonItem ProfileButton;

		public ButtonItem SessionButton;

		public ButtonItem RangeButton;

		public ComboBoxItem TemplateCombo;

		public beeDoubleInput ValueInput;

		public ButtonItem TemplateButton;

		public ButtonItem ResetButton;

		public CheckBoxItem LettersCheck;

		public CheckBoxItem PrintCheck;

		public CheckBoxItem OpeningRangeCheck;

		public CheckBoxItem MarketProfileCheck;

		public CheckBoxItem InitialBalanceCheck;

		public CheckBoxItem SplitPocCheck;

		public ColorPickerButton ValueAreaColorPicker;

		public ColorPickerButton PocColorPicker;

		public ColorPickerButton HighlightColorPicker;

		public ColorPickerButton ProfileColorPicker;

		public ColorPickerButton InitialBalanceColorPicker;

		public ColorPickerButton OpenRangeColorPicker;

		public ButtonItem RacePositionNoneItem;

		public ButtonItem RacePositionFirstItem;

		public ButtonItem RacePositionSecondItem;

		public ButtonItem VolumeOffItem;

		public ButtonItem VolumeOverlayItem;

		public ButtonItem VolumeItem;

		/// <summary>
		/// Returns early if the chart or its Options is null, because several color pickers read
		/// from Options.
		/// </summary>
		public void BindTpoOptions(velroLio.TPOChart p)
		{
			if (p == null || p.Options == null)
			{
				return;
			}
			if (ProfileButton != null)
			{
				ProfileButton.Checked = p.AutoVAL;
			}
			if (SessionButton != null)
			{
				// Inverted: the button is checked when the value area is shown.
				SessionButton.Checked = !p.HideValueArea;
			}
			if (RangeButton != null)
			{
				RangeButton.Checked = p.HideControlPointLine;
			}
			if (TemplateCombo != null)
			{
				// Index 0 when the helper call returns true, 1 when it returns false.
				TemplateCombo.SelectedIndex = !brameDor.MethodExtensions.Ⴍ(p.Options, 212, 'ì') ? 1 : 0;
			}
			if (LettersCheck != null)
			{
				LettersCheck.Checked = p.AutoFit;
			}
			if (PrintCheck != null)
			{
				PrintCheck.Checked = p.AutoAxisYScaling;
			}
			if (OpeningRangeCheck != null)
			{
				OpeningRangeCheck.Checked = brameDor.Resources.Forms.Ribbon.RibbonIcebergIVCompare.ႷႼ(p, 213, '©');
			}
			if (MarketProfileCheck != null)
			{
				MarketProfileCheck.Checked = p.LockXScale;
			}
			if (InitialBalanceCheck != null)
			{
				InitialBalanceCheck.Checked = p.Ungroup;
			}
			if (SplitPocCheck != null)
			{
				SplitPocCheck.Checked = p.ReOpened;
			}
			if (ValueAreaColorPicker != null)
			{
				ValueAreaColorPicker.SelectedColor = p.Options.ValueAreaColor;
			}
			if (PocColorPicker != null)
			{
				PocColorPicker.SelectedColor = StringResources.GetPocLineColor(p.Options, '\u03F3', '\u039D');
			}
			if (HighlightColorPicker != null)
			{
				HighlightColorPicker.SelectedColor = brameDor.Resources.Forms.frmDatafeedConnectionLost.ႰႥ(p.Options, 1006, 984);
			}
			if (ProfileColorPicker != null)
			{
				ProfileColorPicker.SelectedColor = ComboHelper.ႳႨ(p.Options, '\u0182', 431);
			}
			if (InitialBalanceColorPicker != null)
			{
				InitialBalanceColorPicker.SelectedColor = p.Options.InitialBalanceColor;
			}
			if (OpenRangeColorPicker != null)
			{
				OpenRangeColorPicker.SelectedColor = p.Options.OpenRangeColor;
			}
			// These three items behave as one choice group: None maps to Previous, Second to
			// Center and First to Next, so at most one is checked. A value outside these three
			// leaves all unchecked.
			if (RacePositionNoneItem != null)
			{
				RacePositionNoneItem.Checked = p.RaceOpeningRangePositions == velroLio.RaceAndORPositionEnum.Previous;
			}
			if (RacePositionSecondItem != null)
			{
				RacePositionSecondItem.Checked = p.RaceOpeningRangePositions == velroLio.RaceAndORPositionEnum.Center;
			}
			if (RacePositionFirstItem != null)
			{
				RacePositionFirstItem.Checked = p.RaceOpeningRangePositions == velroLio.RaceAndORPositionEnum.Next;
			}
			// Two flags give three exclusive states. Volume off checks only VolumeOffItem,
			// whatever VolumeOverlay holds. Volume on with overlay checks VolumeOverlayItem, and
			// Volume on without overlay checks VolumeItem.
			if (VolumeOffItem != null)
			{
				VolumeOffItem.Checked = !p.Volume;
			}
			if (VolumeOverlayItem != null)
			{
				VolumeOverlayItem.Checked = p.Volume && p.VolumeOverlay;
			}
			if (VolumeItem != null)
			{
				VolumeItem.Checked = p.Volume && !p.VolumeOverlay;
			}
			// Runs after every other control is set and passes the template controls even when
			// they are null.
			p.OnAfterTemplateApplied(TemplateCombo, ValueInput, TemplateButton, ResetButton);
		}
	}

	internal sealed partial class AccountMenuGroup
	{
		/// <summary>
		/// Control references only; no logic reads them in this class.
		/// </summary>
		public RibbonTabItem SummaryTab;

		public ButtonItem SummaryButton;

		public ButtonItem ExportButton;

		public ButtonItem ImportButton;

		public RibbonBar SummaryBar;

		public ButtonItem ChartGroupButton;

		public ButtonItem OrderManagerButton;

		public ButtonItem ApplyAllButton;

		public ButtonItem FilterCancelledButton;

		public ButtonItem FilterRejectedButton;

		public ButtonItem CloseButton;
	}
}
