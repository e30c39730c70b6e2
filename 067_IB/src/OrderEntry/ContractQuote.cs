/*
 * Wraps single members of WinForms, DotNetBar, MySQL, the IB API and the data feed in static
 * one-line helpers. It also holds instance fields that describe a quoted contract, plus a struct
 * that groups the controls of an entry form. Each helper takes extra key arguments that its body
 * ignores, except GetDefaultLocation, which uses them to choose its return value. Several generic
 * helpers cast their argument to a concrete type through object, so a wrong type argument fails at
 * run time with InvalidCastException rather than at compile time. The static helpers keep no
 * shared state and read none of the instance fields.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using MySql.Data.MySqlClient;

namespace OrderEntry
{
	/// <summary>
	/// Combines per-quote instance data with stateless static helpers, so the helpers can be called
	/// without creating an instance.
	/// </summary>
	internal sealed class ContractQuote
	{
		// Its string table is not in the source, so its decoder returns no text.
		internal static string DecodeCachedString(int key1, int key2, int key3)
		{
			return string.Empty;
		}

		/// <summary>
		/// The numeric fields default to 0 and Instrument defaults to null until a caller assigns
		/// them.
		/// </summary>
		public double Strike;
		public IBApi.Contract Instrument;
		public double RangeX;
		public double RangeY;
		public double RangeZ;
		public double SampleAverage;
		public double Quantity;
		/// <summary>
		/// Because Description starts as the empty string, a new quote's Description is never null.
		/// </summary>
		public string Description = string.Empty;

		internal static bool IsStringEmpty<TValue>(TValue value, short key1, char key2) where TValue : class
		{
			// A null value returns true; a reference that is not a string throws
			// InvalidCastException from the cast through object.
			return string.IsNullOrEmpty((string)(object)value);
		}

		internal static MySqlParameterCollection GetCommandParameters<TCommand>(TCommand command, int key1, short key2)
		{
			// Throws InvalidCastException unless command is a MySqlCommand; the collection
			// returned belongs to that command, so parameters added to it go with the command.
			return ((MySqlCommand)(object)command).Parameters;
		}

		internal static void ForceCreateControl<TControl>(TControl control, char key1, char key2) where TControl : Control
		{
			control.CreateControl();
		}

		internal static void SetGridReadOnly<TGrid>(TGrid grid, bool readOnly, short key1, char key2) where TGrid : GridContainer
		{
			grid.ReadOnly = readOnly;
		}

		internal static object InvokeOnControl<TDelegate, TControl>(TControl control, TDelegate method, short key1, int key2) where TDelegate : Delegate where TControl : Control
		{
			// Control.Invoke runs the delegate on the thread that owns the control's handle and
			// blocks until it returns, so the handle must already exist; ForceCreateControl can
			// create it first.
			return control.Invoke(method);
		}

		internal static Control.ControlCollection GetControlCollection<TControl>(TControl control, char key1, short key2) where TControl : Control
		{
			return control.Controls;
		}

		internal static ColorEx GetBorderColor<TStyle>(TStyle style, short key1, int key2) where TStyle : ItemStyle
		{
			return style.BorderColor;
		}

		internal static void SetPanelBorderStyle<TPanel>(TPanel panel, BorderStyle borderStyle, short key1, int key2) where TPanel : Panel
		{
			panel.BorderStyle = borderStyle;
		}

		internal static Cursor GetHandCursor(int key1, char key2)
		{
			return Cursors.Hand;
		}

		internal static void SetContractId<TContract>(TContract contract, int conId, short key1, int key2) where TContract : IBApi.Contract
		{
			contract.ConId = conId;
		}

		internal static void SetDeltaNeutralContract<TContract, TDeltaNeutral>(TContract contract, TDeltaNeutral deltaNeutral, char key1, short key2) where TContract : IBApi.Contract where TDeltaNeutral : IBApi.DeltaNeutralContract
		{
			contract.DeltaNeutralContract = deltaNeutral;
		}

		internal static void RequestIds<TClient>(TClient client, int numIds, short key1, char key2) where TClient : IBApi.EClient
		{
			client.reqIds(numIds);
		}

		internal static void AddHashtableEntry<TKey, TTable, TValue>(TTable table, TKey key, TValue value, char key1, int key2) where TTable : Hashtable
		{
			// The indexer adds a new key or overwrites an existing one, so a duplicate key
			// replaces the value instead of throwing as Hashtable.Add would; a null key still
			// throws.
			table[key] = value;
		}

		internal static object GetSettingValue<TName, TSettings>(TSettings settings, TName name, short key1, short key2) where TName : class where TSettings : SettingsBase
		{
			return settings[(string)(object)name];
		}

		/// <summary>
		/// date is passed by ref but only read, so the caller's value stays unchanged.
		/// </summary>
		internal static string FormatDateTime<TFormat>(ref DateTime date, TFormat format, int key1, int key2) where TFormat : class
		{
			return date.ToString((string)(object)format);
		}

		internal static DataFeed.OrderStatus GetOrderStatus<TOrder>(TOrder order, int key1, char key2) where TOrder : DataFeed.RealMarketOrder
		{
			return order.Status;
		}

		internal static double GetBarClose<TBar>(TBar bar, char key1, int key2) where TBar : DataFeed.BarInterface
		{
			return bar.Close;
		}

		internal static string FormatText<TArg0, TFormat, TArg1>(TFormat format, TArg0 arg0, TArg1 arg1, int key1, char key2) where TFormat : class
		{
			return string.Format((string)(object)format, arg0, arg1);
		}

		internal static string GetDefaultLocation(short key1, short key2)
		{
			// The two keys are XORed and 17 is subtracted to choose a case: with key1 = 5 and key2
			// = 20, 20 ^ 5 = 17 gives case 0, while key2 = 23 gives 18, case 1; any other pair
			// returns null.
			switch ((key2 ^ key1) - 17)
			{
			case 0:
				return IBApi.AccountSummaryTags.GetAllTags();
			case 1:
				return calneVo.UserFolders.Documents;
			default:
				return null;
			}
		}

		internal static IPGlobalProperties GetIpGlobalProperties(short key1, char key2)
		{
			return IPGlobalProperties.GetIPGlobalProperties();
		}

		internal static string CreateTempFilePath(int key1, int key2)
		{
			// Path.GetTempFileName creates an empty file on disk and returns its path, so each
			// call leaves a file that the caller must use or delete.
			return Path.GetTempFileName();
		}

		internal static bool IsEarlier(DateTime first, DateTime second, int key1, char key2)
		{
			// DateTime comparison uses ticks alone, so values of different Kind are compared
			// without any time zone conversion.
			return first < second;
		}

		internal static bool GetAsyncConnectFlag<TClient>(TClient client, int key1, char key2) where TClient : IBApi.EClient
		{
			return client.AsyncEConnect;
		}

		internal static decimal ConvertToDecimal(double value, short key1, char key2)
		{
			// The explicit double-to-decimal conversion throws OverflowException for NaN,
			// infinities or magnitudes outside the decimal range.
			return (decimal)value;
		}

		internal static bool IsAtLeast(decimal value, decimal minimum, short key1, int key2)
		{
			return value >= minimum;
		}

		internal static decimal RoundDecimal(decimal value, short key1, short key2)
		{
			// Math.Round on a decimal sends halves to the even neighbour: 2.5 becomes 2 and 3.5
			// becomes 4.
			return Math.Round(value);
		}

		internal static decimal GetExecutionShares<TExecution>(TExecution execution, int key1, short key2) where TExecution : IBApi.Execution
		{
			return execution.Shares;
		}

		internal static double GetLowerValue(double first, double second, short key1, char key2)
		{
			// If either argument is NaN, Math.Min returns NaN.
			return Math.Min(first, second);
		}

		internal static bool IsAutoReconnectEnabled(short key1, int key2)
		{
			return beeSettings.IB.AutoReconnect;
		}

		internal static void SetBarVolume<TBar>(TBar bar, double volume, char key1, int key2) where TBar : DataFeed.BarInterface
		{
			bar.Volume = volume;
		}

		internal static DateTime AddYearsToDate(ref DateTime date, int years, int key1, int key2)
		{
			// DateTime is immutable, so the ref date stays as it was and the shifted value is
			// returned; February 29 plus one year gives February 28.
			return date.AddYears(years);
		}

		internal static double GetBarHigh<TBar>(TBar bar, short key1, char key2) where TBar : IBApi.Bar
		{
			return bar.High;
		}

		internal static decimal GetBarVolume<TBar>(TBar bar, short key1, short key2) where TBar : IBApi.Bar
		{
			return bar.Volume;
		}

		internal static int ShowTaskDialogAndGetResult<TTitle, TFooter, TOwner, TExtra, TDetail, TMessage>(TTitle title, TMessage message, string[] buttons, TOwner owner, TDetail detail, TFooter footer, bool option, TExtra extra, short key1, int key2) where TTitle : class where TFooter : class where TOwner : IWin32Window where TExtra : class where TDetail : class where TMessage : class
		{
			// Every text argument is cast to string through object, so each of those type
			// arguments must be string or the call throws; the returned int is whatever the dialog
			// helper returns.
			return beeUI.beeDialogs.ShowTaskDialog((string)(object)title, (string)(object)message, buttons, owner, (string)(object)detail, (string)(object)footer, option, (string)(object)extra);
		}

		internal static bool SaveOptionChain<TPath, TChain>(TChain chain, TPath path, short key1, int key2) where TPath : class where TChain : DataFeed.OptionChain
		{
			// The path argument is cast to string through object, and the bool returned is passed
			// straight through from the chain's SaveToFile.
			return chain.SaveToFile((string)(object)path);
		}

		internal static void WriteToStream<TStream, TWriter>(TWriter writer, TStream stream, char key1, char key2) where TStream : MemoryStream where TWriter : BinaryWriter
		{
			calneVo.LoadSave.Write(writer, stream);
		}

		internal static void SetGradientColors<TTable>(TTable table, Color[] colors, char key1, int key2) where TTable : SuperTabLinearGradientColorTable
		{
			table.Colors = colors;
		}

		internal static void SetRowDeletingCancel<TArgs>(TArgs args, bool cancel, short key1, short key2) where TArgs : GridRowDeletingEventArgs
		{
			// Setting Cancel to true in a row-deleting handler stops the grid from removing the
			// row.
			args.Cancel = cancel;
		}

		internal static void SetTabIndex<TControl>(TControl control, int tabIndex, int key1, int key2) where TControl : Control
		{
			control.TabIndex = tabIndex;
		}

		internal static void SetBorderRight<TBorder>(TBorder border, LinePattern pattern, short key1, short key2) where TBorder : BorderPattern
		{
			border.Right = pattern;
		}

		internal static SuperTabItem CreateSuperTab<TText, TTabControl>(TTabControl tabControl, TText text, char key1, char key2) where TText : class where TTabControl : SuperTabControl
		{
			// The tab text is cast to string through object, and the new tab comes back to the
			// caller.
			return tabControl.CreateTab((string)(object)text);
		}

		internal static double GetBracketTakeProfitAmount<TParameters>(TParameters parameters, int key1, char key2) where TParameters : DataFeed.ChartOrderParameters
		{
			return parameters.BracketTakeProfitPriceAmount;
		}

		/// <summary>
		/// Groups references to the controls of one entry form; because this is a struct, a copy
		/// copies the references, so both copies point at the same controls.
		/// </summary>
		internal struct FormControls
		{
			internal EventHandler ClickHandler;
			internal IContainer Components;
			internal PanelEx MainPanel;
			internal Label TitleLabel;
			internal ButtonX OkButton;
			internal Label DescriptionLabel;
			internal Label NameLabel;
			internal Label ValueLabel;
			internal Label UnitLabel;
			internal TextBoxX InputTextBox;
			internal ComboBoxEx TypeComboBox;
			internal ComboItem FirstItem;
			internal ComboItem SecondItem;
			internal ComboItem ThirdItem;
			internal beeUI.beeDoubleInput AmountInput;
			internal TextBoxX PriceTextBox;
			internal TextBoxX QuantityTextBox;
			internal TextBoxX StopTextBox;
			internal ComboBoxEx SideComboBox;
			internal Label SideLabel;
			internal TextBoxX NotesTextBox;
		}
	}
}
