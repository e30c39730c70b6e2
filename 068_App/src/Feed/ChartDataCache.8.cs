/*
 * Nested helpers for a chart data cache. BarBuffer holds thin generic wrappers that each read or
 * set a single property on a grid panel, list or combo control, panel or button, plus FeedState,
 * which groups a feed connection's objects. Callbacks is a singleton whose methods return either
 * their input unchanged or a fixed CacheKind, and two capture classes return a stored value
 * instead of the one passed in. ConnectContext downloads an archive into a folder, runs the
 * archive and data-file steps and imports the result, logging failures and elapsed time.
 * DispatchState creates and shows a MainForm, and four nested static constructors call
 * MessageHub.RegisterResourceResolver before their type is first used.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace App.Feed
{
    using SymbolSelection = DataFeed.SymbolSelection;
	internal sealed partial class ChartDataCache : IDisposable
	{
		internal sealed partial class BarBuffer
		{
			[System.Security.SecuritySafeCritical]
			internal static void SetVirtualRowCount<T0>(T0 panel, int count, short key, char salt) where T0 : GridPanel
			{
				panel.VirtualRowCount = count;
			}

			[System.Security.SecuritySafeCritical]
			internal static void ApplyGridSelection<T0>(T0 panel, bool enabled, char salt, short key) where T0 : GridPanel
			{
				// One flag drives both properties, so multi-selection and row-header resizing are
				// always switched on or off together.
				panel.MultiSelect = enabled;
				panel.AllowRowHeaderResize = enabled;
			}

			[System.Security.SecuritySafeCritical]
			internal static int GetSelectedIndex<T0>(T0 control, char key, char salt) where T0 : ListControl
			{
				return control.SelectedIndex;
			}

			[System.Security.SecuritySafeCritical]
			internal static object GetSelectedItem<T0>(T0 comboBox, char key, short salt) where T0 : ComboBox
			{
				return comboBox.SelectedItem;
			}

			[System.Security.SecuritySafeCritical]
			internal static IEnumerable GetSelectedRows<T0>(T0 panel, char key, short salt) where T0 : GridPanel
			{
				// SelectedRows is read as object and converted with as, so a value that is not
				// IEnumerable yields null instead of throwing.
				object selectedRows = panel.SelectedRows;
				return selectedRows as IEnumerable;
			}

			[System.Security.SecuritySafeCritical]
			internal static DevComponents.DotNetBar.SuperGrid.SortDirection GetSortDirection<T0>(T0 column, char key, char salt) where T0 : GridColumn
			{
				return column.SortDirection;
			}

			[System.Security.SecuritySafeCritical]
			internal static void SetCanvasColor<T0>(T0 panel, Color color, int key, short salt) where T0 : PanelEx
			{
				panel.CanvasColor = color;
			}

			[System.Security.SecuritySafeCritical]
			internal static ItemStyle GetPanelStyle<T0>(T0 panel, short key, short salt) where T0 : PanelEx
			{
				return panel.Style;
			}

			[System.Security.SecuritySafeCritical]
			internal static void SetDisplayMember<T0, T1>(T1 control, T0 member, char salt, int key) where T0 : class where T1 : ListControl
			{
				// Because T0 is only constrained to class, the value is cast through object; a
				// non-null argument that is not a string throws InvalidCastException, while null
				// clears DisplayMember.
				control.DisplayMember = (string)(object)member;
			}

			[System.Security.SecuritySafeCritical]
			internal static void SetDialogResult<T0>(T0 button, DialogResult result, short key, int salt) where T0 : ButtonX
			{
				button.DialogResult = result;
			}

			/// <summary>
			/// Groups a feed client, the owning cache, the last update time, string-keyed option
			/// chains, two auto-reset wait handles, a worker thread and the event delegates, so
			/// they can be passed around as one object.
			/// </summary>
			internal sealed class FeedState
			{
				internal FeedClient CharData;
				internal ChartDataCache Session;
				internal DateTime LastUpdate;
				/// <summary>
				/// A concurrent dictionary lets the worker thread and other threads read and write
				/// chains without extra locking.
				/// </summary>
				internal ConcurrentDictionary<string, OptionChain> OptionChains;
				internal AutoResetEvent DataReady;
				internal AutoResetEvent StopSignal;
				internal Thread WorkerThread;
				internal NewQuoteHandler QuoteHandler;
				internal UpdateMarketDepthHandler DepthHandler;
				internal PortfolioChangedDelegate PortfolioHandler;
				internal EventHandler ConnectionChanged;
				internal EventHandler ErrorRaised;
				internal OnUpdateHistoricalDataDelegate HistoricalHandler;
				internal NewMultiLegQuoteHandler MultiLegHandler;

				internal FeedState()
				{
				}
			}
		}

		[Serializable]
		private sealed class Callbacks
		{
			/// <summary>
			/// Created in the static constructor. The mapper delegate fields below are not assigned
			/// anywhere in this class, so they stay null until set from outside.
			/// </summary>
			public static readonly ChartDataCache.Callbacks Instance;
			public static Func<string, CacheKind, CacheKind> StateMapperOne;
			public static Func<string, BarBuffer, BarBuffer> ControlMapperOne;
			public static Func<string, CacheKind, CacheKind> StateMapperTwo;
			public static Func<string, BarBuffer, BarBuffer> ControlMapperTwo;
			public static Func<string, CacheKind, CacheKind> StateMapperThree;
			public static Func<string, BarBuffer, BarBuffer> ControlMapperThree;
			public static Func<string, CacheKind, CacheKind> StateMapperFour;
			public static Func<string, BarBuffer, BarBuffer> ControlMapperFour;
			public static Func<string, CacheKind, CacheKind> StateMapperFive;
			public static Func<string, BarBuffer, BarBuffer> ControlMapperFive;
			public static Func<string, List<SymbolSelection>, List<SymbolSelection>> SymbolSelectionsMapper;
			public static Func<string, OptionChain, OptionChain> OptionChainMapper;
			public static Func<string, Tuple<SymbolSelection, bool>, Tuple<SymbolSelection, bool>> SelectionTupleMapper;
			public static Func<string, OptionChain, OptionChain> OptionChainMapperTwo;

			[System.Security.SecuritySafeCritical]
			static Callbacks()
			{
				// The resolver is registered before Instance is constructed, so it is already in
				// place when the singleton first exists.
				MessageHub.RegisterResourceResolver();
				Callbacks.Instance = new ChartDataCache.Callbacks();
			}

			public Callbacks()
			{
			}

			/// <summary>
			/// Each MapToState method ignores both arguments and returns a fixed CacheKind. The
			/// (key, existing value) shape matches the update delegate of
			/// ConcurrentDictionary.AddOrUpdate, where such a method would overwrite any stored
			/// kind.
			/// </summary>
			internal CacheKind MapToState4(string symbol, CacheKind kind)
			{
				return CacheKind.FundamentalMessageUpdate;
			}

			/// <summary>
			/// Returns the same buffer instance, so used as an update function it leaves the stored
			/// value as it was.
			/// </summary>
			internal BarBuffer PassThroughControlB(string symbol, BarBuffer buffer)
			{
				return buffer;
			}

			internal CacheKind MapToState3(string symbol, CacheKind kind)
			{
				return CacheKind.TimestampMessage;
			}

			internal BarBuffer PassThroughControlC(string symbol, BarBuffer buffer)
			{
				return buffer;
			}

			internal CacheKind MapToState2(string symbol, CacheKind kind)
			{
				return CacheKind.UpdateSummaryMessage;
			}

			internal BarBuffer PassThroughControlD(string symbol, BarBuffer buffer)
			{
				return buffer;
			}

			internal CacheKind MapToState1(string symbol, CacheKind kind)
			{
				return CacheKind.UpdateMessage;
			}

			internal BarBuffer PassThroughControlE(string symbol, BarBuffer buffer)
			{
				return buffer;
			}

			internal CacheKind MapToState0(string symbol, CacheKind kind)
			{
				return CacheKind.RegionalMessageUpdate;
			}

			internal BarBuffer PassThroughControlF(string symbol, BarBuffer buffer)
			{
				return buffer;
			}

			/// <summary>
			/// Returns the same list instance, not a copy, so later changes through either
			/// reference are seen by both.
			/// </summary>
			internal List<SymbolSelection> TransformSymbolSelections(string symbol, List<SymbolSelection> selections)
			{
				return selections;
			}

			internal OptionChain PassThroughOptionChain(string symbol, OptionChain optionChain)
			{
				return optionChain;
			}

			internal Tuple<SymbolSelection, bool> PassThroughSelectionTuple(string symbol, Tuple<SymbolSelection, bool> selection)
			{
				return selection;
			}

			internal OptionChain PassThroughOptionChainTwo(string symbol, OptionChain optionChain)
			{
				return optionChain;
			}
		}

		private sealed class TupleCapture
		{
			public Tuple<SymbolSelection, bool> Value;

			public TupleCapture()
			{
			}

			/// <summary>
			/// Ignores existing and returns the captured Value, so as an update function it
			/// replaces whatever tuple was stored with the captured one.
			/// </summary>
			internal Tuple<SymbolSelection, bool> GetValue(string symbol, Tuple<SymbolSelection, bool> existing)
			{
				return this.Value;
			}

			[System.Security.SecuritySafeCritical]
			static TupleCapture()
			{
				MessageHub.RegisterResourceResolver();
			}
		}

		private sealed class ItemCapture
		{
			public QuoteRecord Record;

			public ItemCapture()
			{
			}

			/// <summary>
			/// Like TupleCapture.GetValue, this discards existing and always hands back the
			/// captured Record.
			/// </summary>
			internal QuoteRecord GetRecord(string symbol, QuoteRecord existing)
			{
				return this.Record;
			}

			[System.Security.SecuritySafeCritical]
			static ItemCapture()
			{
				MessageHub.RegisterResourceResolver();
			}
		}

		private sealed class ConnectContext
		{
			public ChartDataCache Owner;

			public string Folder;

			public ConnectContext()
			{
			}

			/// <summary>
			/// Paths are built before the download, and the later steps depend on ႳႨ checks against
			/// those paths; nothing is imported unless the archive check passes.
			/// </summary>
			internal void DownloadAndImport()
			{
				// The finally block subtracts num from Environment.TickCount and logs the
				// difference.
				int num = GridSymbolWindow.ComputeSeed(561, 'ȱ');
				try
				{
					WebClient webClient = new WebClient();
					try
					{
						// Both paths are combined from Folder: archivePath is the download target,
						// and dataPath is the file that is checked and imported.
						string archivePath = QuoteRecord.CombinePaths<string, string>(this.Folder, IQFeed.Resources.IQFeed.Ⴈ(557961499, 1, null, 2), 931, 940);
						string dataPath = QuoteRecord.CombinePaths<string, string>(this.Folder, GridSymbolWindow.DecodeString(747020331, 1, 4), 476, 467);
						MainForm.DownloadFileTo<string, string, WebClient>(webClient, GridSymbolWindow.DecodeString(747020381, 3, 0), archivePath, 'ǆ', 403);
						// Everything after the download runs only when ႳႨ returns true for
						// archivePath.
						if (IQFeed.Resources.IQFeed.ႳႨ<string>(archivePath, '\u008F', 245))
						{
							// When the ႳႨ check on dataPath passes, Ⴜ is called on it before ႭႥ
							// runs on the archive and folder.
							if (IQFeed.Resources.IQFeed.ႳႨ<string>(dataPath, 'π', 954))
							{
								ChartDataCache.Ⴜ<string>(dataPath, 623, 571);
							}
							ChartDataCache.ႭႥ<string, string>(archivePath, this.Folder, 843, 'ͤ');
							// dataPath is checked again after ႭႥ, and ImportFile runs only if that
							// check passes.
							if (IQFeed.Resources.IQFeed.ႳႨ<string>(dataPath, 'X', 34))
							{
								this.Owner.ImportFile(dataPath);
							}
						}
					}
					finally
					{
						// Disposal sits in a finally block, so the WebClient is released even when
						// the download or import throws.
						if (webClient != null)
						{
							webClient.Dispose();
						}
					}
				}
				catch (Exception exception)
				{
					// Exceptions from the download, archive steps or import are logged and not
					// rethrown, so the caller continues normally.
					Logger.DFIQFeed.Error(exception);
				}
				finally
				{
					// Runs on both the success and failure paths, so the timing line is always
					// logged.
					int num2 = Environment.TickCount - num;
					Logger.DFIQFeed.DebugFormat(IQFeed.Resources.IQFeed.Ⴈ(557961579, 5, null, 1), num2.ToString());
				}
			}

			[System.Security.SecuritySafeCritical]
			static ConnectContext()
			{
				MessageHub.RegisterResourceResolver();
			}
		}

		private sealed partial class DispatchState
		{
			public MainForm Host;

			public MethodInvoker Invoker;

			public DispatchState()
			{
			}

			/// <summary>
			/// Each call builds a new MainForm and overwrites Host, so any earlier reference held
			/// in Host is lost.
			/// </summary>
			internal void InvokeOnForm()
			{
				this.Host = new MainForm();
				QuoteRecord.ShowControl<Control>(this.Host, '˓', '˰');
			}
		}
	}
}
