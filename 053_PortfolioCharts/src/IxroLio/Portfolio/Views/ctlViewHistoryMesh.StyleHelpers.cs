/*
 * Static generic helpers for the history-mesh view, each forwarding to one member of its first
 * argument: reading or writing a property of a settings object, control, portfolio or security,
 * applying a payoff template, running a REST request or parsing text. The generic constraint fixes
 * which type each helper accepts, and none keeps state, so they can be called in any order.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.Editors;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Nevron.Chart;
using Nevron.Chart.WinForm;

using galdaLio;
using galdaLio.Portfolio;
using galdaLio.BloombergImport;
using IxroLio.Payoff.Controls;
using galdaLio.Strategies;
using RestSharp;

namespace IxroLio.Portfolio.Views
{
	public partial class ctlViewHistoryMesh : UI.AbstractPartControl
	{
		/// <summary>
		/// Uses the settings' positive-value font colour as the cash-flow colour.
		/// </summary>
		internal static Color ResolveCashFlowColor<T0>(T0 settings, short key1, int key2) where T0 : PortfolioViewCashFlowSettings
		{
			return settings.PositiveValueFontColor;
		}

		internal static string ReadPortfolioNotes<T0>(T0 portfolio, char key1, int key2) where T0 : PortfolioData
		{
			return portfolio.Notes;
		}

		/// <summary>
		/// Returns the immediate parent, which is null for a control not yet placed in a container.
		/// </summary>
		internal static Control GetParentControl<T0>(T0 control, int key1, short key2) where T0 : Control
		{
			return control.Parent;
		}

		internal static void ApplyPayoffTemplate<T0>(T0 payoff, int key1, int key2) where T0 : ctlCombinedPayoff
		{
			payoff.ApplyTemplate();
		}

		internal static ElementStyle GetBackgroundStyle<T0>(T0 control, short key1, int key2) where T0 : BaseItemControl
		{
			return control.BackgroundStyle;
		}

		internal static void SetComboStyle<T0>(T0 combo, eDotNetBarStyle style, short key1, char key2) where T0 : ComboBoxEx
		{
			combo.Style = style;
		}

		internal static string GetInverseCurrency<T0>(T0 currencies, char key1, int key2) where T0 : DbBloombergCurrencies
		{
			return currencies.InverseCurrency;
		}

		/// <summary>
		/// Sends the request synchronously on the given client and returns its response as is.
		/// </summary>
		internal static IRestResponse ExecuteRequest<T0, T1>(T1 client, T0 request, int key1, int key2) where T0 : IRestRequest where T1 : RestClient
		{
			return client.Execute(request);
		}

		internal static void SetBid<T0>(T0 security, double bid, char key1, int key2) where T0 : Security
		{
			security.Bid = bid;
		}

		internal static void SetAllowEmptyState<T0>(T0 input, bool allowEmptyState, short key1, int key2) where T0 : NumericInputBase
		{
			input.AllowEmptyState = allowEmptyState;
		}

		internal static VARConfidenceLevel GetVarConfidenceLevel<T0>(T0 portfolio, int key1, char key2) where T0 : PortfolioData
		{
			return portfolio.ValueAtRiskConfidenceLevel;
		}

		internal static Color GetSelectedColor<T0>(T0 picker, int key1, char key2) where T0 : ColorPickerButton
		{
			return picker.SelectedColor;
		}

		internal static void SetForegroundColor<T0>(T0 settings, Color color, short key1, int key2) where T0 : PortfolioViewBreakDownSettings
		{
			settings.ForegroundColor = color;
		}

		internal static void SetUnderlyingsIncomeColor<T0>(T0 settings, Color color, int key1, char key2) where T0 : PortfolioViewBreakDownSettings
		{
			settings.UnderlyingsIncomeColor = color;
		}

		/// <summary>
		/// Only a string argument is parsed; any other type becomes null through the as-cast, so
		/// TryParse returns false and sets value to 0. For example "42" gives true and 42, while
		/// "4x2" gives false and 0.
		/// </summary>
		internal static bool TryParseValue<T0>(T0 text, ref int value, int key1, int key2) where T0 : class
		{
			return int.TryParse(text as string, out value);
		}

		/// <summary>
		/// Switches the grid panel's tree-line drawing on or off as given.
		/// </summary>
		internal static void SetShowTreeLines<T0>(T0 panel, bool showTreeLines, char key1, short key2) where T0 : GridPanel
		{
			panel.ShowTreeLines = showTreeLines;
		}
	}
}
