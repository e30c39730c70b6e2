/*
 * Static helpers here each run one UI, database or environment operation only when their two key
 * arguments XOR to a fixed value, and otherwise do nothing or return null or a default. Three
 * nested classes use the owning form. One builds a URL from a request id, starts an asynchronous
 * string download and reports errors or unexpected replies in a dialog. One fetches an option
 * chain from a data feed and passes the result back through RequestOptionChain. The last forwards
 * a chain it already holds to that same method. Every static constructor calls
 * FuturesSymbolForm.EnsureResourceResolver.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using MySql.Data.MySqlClient;
using SymbolManager2.Resources.Forms;

namespace ComboEditing
{
	internal sealed partial class BrokerEntryForm : MetroForm
	{
		static BrokerEntryForm()
		{
			FuturesSymbolForm.EnsureResourceResolver();
		}

		internal static void SetGridSelectionGranularity<T0>(T0 panel, SelectionGranularity granularity, short keyA, short keyB) where T0 : GridPanel
		{
			// For example, keys 2 and 7 give 2^7=5, so the granularity is applied. Any other pair
			// leaves the panel unchanged.
			if ((keyB ^ keyA) - 5 == 0)
			{
				panel.SelectionGranularity = granularity;
			}
		}

		internal static void DisposeConnection<T0>(T0 connection, short keyA, short keyB) where T0 : System.Data.Common.DbConnection
		{
			// Dispose runs only when the keys XOR to 119. Otherwise the connection stays open and
			// the caller still owns it.
			if ((keyB ^ keyA) - 119 == 0)
			{
				connection.Dispose();
			}
		}

		internal static string GetEscapedEnvironmentValue<T0>(T0 value, short keyA, char keyB) where T0 : class
		{
			// The XOR result picks the operation: 122 escapes the text for a MySQL string literal,
			// 123 reads it as an environment variable name, and anything else returns null. The
			// value is cast to string, so passing a non-string object throws InvalidCastException.
			switch ((keyB ^ keyA) - 122)
			{
			case 0:
				return MySqlHelper.EscapeString((string)(object)value);
			case 1:
				return Environment.GetEnvironmentVariable((string)(object)value);
			default:
				return null;
			}
		}

		internal static void SetColumnEditorType<T0, T1>(T1 column, T0 editorType, int keyA, short keyB) where T0 : Type where T1 : GridColumn
		{
			if ((keyB ^ keyA) - 3 == 0)
			{
				column.EditorType = editorType;
			}
		}

		internal static string ConcatenateStrings<T0, T1>(T1 first, T0 second, char keyA, char keyB) where T0 : class where T1 : class
		{
			// A key mismatch returns null instead of a joined string, so callers must handle null.
			// For example, the call in OnDownloadCompleted passes 'ƒ' (402) and 'ǁ' (449), which
			// XOR to 83, so the id is appended.
			if ((keyA ^ keyB) - 83 != 0)
			{
				return null;
			}
			return string.Concat((string)(object)first, (string)(object)second);
		}

		internal static MetroColorGeneratorParameters GetMetroColorParameters(int keyA, char keyB)
		{
			if ((keyA ^ keyB) - 21 == 0)
			{
				return StyleManager.MetroColorGeneratorParameters;
			}
			// A mismatch gives the default value instead of the style manager's current color
			// parameters.
			return default(MetroColorGeneratorParameters);
		}

		internal static void ApplyRibbonLocalization<T0, T1>(T1 localization, T0 text, char keyA, short keyB) where T0 : class where T1 : RibbonLocalization
		{
			// Offsets 0, 1 and 2 choose which ribbon text receives the value. Any other offset is
			// silently ignored.
			switch ((keyB ^ keyA) - 46)
			{
			case 0:
				localization.MaximizeRibbonText = (string)(object)text;
				break;
			case 1:
				localization.QatDialogCategoriesLabel = (string)(object)text;
				break;
			case 2:
				localization.QatRemoveItemText = (string)(object)text;
				break;
			}
		}

		internal static void SetDragDropSupport<T0>(T0 control, bool enabled, char keyA, int keyB) where T0 : ItemControl
		{
			if ((keyA ^ keyB) - 81 == 0)
			{
				control.DragDropSupport = enabled;
			}
		}

		internal static void ApplyRibbonBarStyle<T0>(T0 ribbonBar, eDotNetBarStyle style, short keyA, short keyB) where T0 : RibbonBar
		{
			if ((keyA ^ keyB) - 50 == 0)
			{
				ribbonBar.Style = style;
			}
		}

		internal static void InitializeApplication(short keyA, char keyB)
		{
			// Offset 0 stops all data feeds and offset 1 enables visual styles. A single call does
			// only one of these.
			switch ((keyA ^ keyB) - 76)
			{
			case 0:
				HistoryContextManager.TerminateAllDatafeeds();
				break;
			case 1:
				Application.EnableVisualStyles();
				break;
			}
		}

		internal static FilterColumnHeaderVisualStyle GetFilterHeaderStyle<T0>(T0 panel, char keyA, char keyB) where T0 : FilterPanel
		{
			if ((keyB ^ keyA) - 1 != 0)
			{
				return null;
			}
			// The as-cast also yields null when the panel's style is of another type, so null does
			// not by itself mean the keys were wrong.
			return (object)panel.Style as FilterColumnHeaderVisualStyle;
		}

		internal static void SetSplitterGripColor<T0>(T0 splitter, Color color, short keyA, char keyB) where T0 : ExpandableSplitter
		{
			if ((keyA ^ keyB) - 49 == 0)
			{
				splitter.HotGripLightColor = color;
			}
		}

		private sealed class FeedDownloader
		{
			public int RequestId;

			public DownloadStringCompletedEventHandler completionHandler;

			static FeedDownloader()
			{
				FuturesSymbolForm.EnsureResourceResolver();
			}

			internal void StartDownload()
			{
				// RequestId is the only per-instance part of the URL, so it must be set before
				// this call.
				string url = (string)(object)SymbolEditForm.FormatMessage<object, object, string>(FrmDataLogin.Ⴅ(1857193604, 0, typeof(StyleApplier), 1), BrokerCostForm.DecodeString(8, 14L, 1351608332), RequestId.ToString(), 36, 76);
				// The WebClient is disposed when this block exits, right after the asynchronous
				// download has been started.
				using (WebClient client = new WebClient())
				{
					// The handler is created once and then reused, so repeated calls attach the
					// same delegate instance.
					if (completionHandler == null)
					{
						completionHandler = new DownloadStringCompletedEventHandler(OnDownloadCompleted);
					}
					RecordEditForm.ႰႠ<WebClient, DownloadStringCompletedEventHandler>(client, completionHandler, 'ʷ', '˸');
					FileBrowserForm.DownloadAsync<Uri, WebClient>(client, new Uri(url), 9, 80);
				}
			}

			internal void OnDownloadCompleted(object sender, DownloadStringCompletedEventArgs e)
			{
				// On error the exception is logged and shown with the request id appended. The
				// method returns early because reading the result of a failed download throws.
				if (MarketEditForm.GetAsyncError<AsyncCompletedEventArgs>(e, 'ͮ', 799) != null)
				{
					FormCurrencies.Ⴀ<Exception, Logger>(FormCategories.Ⴅ(525, 589), MarketEditForm.GetAsyncError<AsyncCompletedEventArgs>(e, 'ŗ', 294), 'ˢ', 641);
					Common.Ⴄ<string, IWin32Window, string>(SymbolManager2.Properties.Resources.Ⴍ(2042843503, null, 6), BrokerEntryForm.ConcatenateStrings<string, string>(FormText.ႠႭ(8, 1083013337, 19), RequestId.ToString(), 'ƒ', 'ǁ'), true, null, 'Û', 184);
					return;
				}
				// A successful reply is normalized and compared with an expected value. Any other
				// text is reported as a task error that names the request id.
				if (FormMarkets.ႠႨ<string>(SecurityGridPanel2.NormalizeValue<string>(FormSectors.Ⴓ<DownloadStringCompletedEventArgs>(e, 'ʏ', 699), '¼', '\u009B'), 1008, 923) != EditEventGetter.Ⴗ(8, 376852132, null))
				{
					beeUI.beeDialogs.ShowTaskError(SymbolManager2.Properties.Resources.Ⴍ(2042843489, null, 8), FormText.ႠႭ(3, 1083013330, 12) + RequestId.ToString(), true, (IWin32Window)null);
				}
			}
		}

		private sealed class LoadState
		{
			public Thread WorkerThread;

			public BrokerEntryForm Owner;

			public OptionChain OptionChain;

			public IDataFeed DataFeed;

			public SymbolSelection Selection;

			static LoadState()
			{
				FuturesSymbolForm.EnsureResourceResolver();
			}

			internal void WaitForWorker()
			{
				// Whatever happens to the worker thread, the owner then receives null, which ends
				// the request without a chain.
				if (WorkerThread != null && CommissionEntryForm.ႤႠ<Thread>(WorkerThread, 'Ȳ', 587))
				{
					ControlKeyBinder.Ⴐ<Thread>(WorkerThread, 'ũ', 381);
				}
				Owner.RequestOptionChain(null);
			}

			internal void FetchOptionChain()
			{
				try
				{
					// Both calls and puts are requested, and download progress is reported through
					// Owner.UpdateProgress.
					OptionChain = DataFeed.GetOptionChain(Selection, OptionsChainDownloadFlags.Calls | OptionsChainDownloadFlags.Puts, new ChainDownloadProgressDelegate(Owner.UpdateProgress));
				}
				catch (Exception ex)
				{
					OptionChain = null;
					FormCurrencies.Ⴀ<Exception, Logger>(FormCategories.Ⴅ(773, 837), ex, 'Ħ', 325);
				}
				finally
				{
					// Because this runs in finally, the owner is notified once on every path. On
					// success it gets the chain; after an exception it gets null, which the catch
					// block set.
					Owner.RequestOptionChain(OptionChain);
				}
			}
		}

		/// <summary>
		/// Holds a chain obtained earlier so it can be delivered later through NotifyCompleted.
		/// </summary>
		private sealed class OptionChainCompletion
		{
			public BrokerEntryForm Owner;

			public OptionChain OptionChain;

			static OptionChainCompletion()
			{
				FuturesSymbolForm.EnsureResourceResolver();
			}

			internal void NotifyCompleted()
			{
				Owner.RequestOptionChain(OptionChain);
			}
		}
	}
}
