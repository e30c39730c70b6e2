/*
 * Shows a contributor's margin details as a grid of name, value and summary rows, and collects
 * static helpers that each do one property read, property write or call on UI controls, WebSocket
 * messages, REST requests, JSON converters, streams, SQLite or DbDataReader objects, or orders.
 * The constructor sets up the columns first, then builds one GridItem for each contributor field
 * that is present, and passes the list to GridItem.PopulateGrid. Row labels, summaries, the asset
 * type separator and the margin number format come from lookup calls with numeric arguments. The
 * helpers share no state, and the nested SerializationContext only holds a serializer and three
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using RestSharp;

namespace SymbolSelection
{
	internal sealed class MarginOverviewPanel : GridPanel
	{
		/// <summary>
		/// Columns are configured before the null check, so a null contributor still gives a grid
		/// with its columns but no rows.
		/// </summary>
		public MarginOverviewPanel( MarginOverviewContributor contributor, string title )
		{
			AccountGridBuilder.ConfigureColumns( this );
			if ( contributor == null )
				return;

			var items = new List<GridItem>();
			// A null AssetTypes skips the row. An empty collection still adds a row, because
			// string.Join over zero names returns an empty string.
			if ( contributor.AssetTypes != null )
			{
				var assetTypeNames = new List<string>();
				foreach ( AssetType assetType in contributor.AssetTypes )
				{
					assetTypeNames.Add( assetType.ToString() );
				}
				// The names are joined with a looked-up separator, so two asset types give
				// "First<sep>Second" in enumeration order.
				string assetTypes = string.Join( ColumnHelpers.GetText( null, 5, typeof( PriceSubscriptionRequest ), 56603747 ), assetTypeNames );
				items.Add( new GridItem
				{
					Name = ResourceLookup.GetText( 7, 370977822, 16, null ),
					Value = assetTypes,
					Summary = AccountDetailsControl.LookupString( null, 8, 29, 20550067 )
				} );
			}
			// Null and empty descriptions are both skipped, so no row ever has a blank
			// description.
			if ( !string.IsNullOrEmpty( contributor.InstrumentDescription ) )
			{
				items.Add( new GridItem
				{
					Name = AccountSettingsControl.LookupText( 2, 11, 9L, 1524628984 ),
					Value = contributor.InstrumentDescription,
					Summary = MarketOrderPanel.GetCachedText( typeof( DurationType ), 350955642, 1 )
				} );
			}
			if ( !string.IsNullOrEmpty( contributor.InstrumentSpecifier ) )
			{
				items.Add( new GridItem
				{
					Name = ColumnHelpers.GetText( null, 3, typeof( TradeMessageResponsePriceAlert.k ), 56604056 ),
					Value = contributor.InstrumentSpecifier,
					Summary = MarketOrderPanel.GetCachedTextAlt( 8, '¼', null, 410855681 )
				} );
			}
			// Margin is nullable. When it is present, it is formatted with a looked-up format
			// string and the culture from AccountSettingsControl.GetCulture, not the thread
			// culture.
			if ( contributor.Margin.HasValue )
			{
				items.Add( new GridItem
				{
					Name = AccountSettingsControl.LookupText( 4, 14, 9L, 1524628945 ),
					Value = contributor.Margin.Value.ToString( AccountDetailsControl.LookupString( null, 7, 15, 20550111 ), (IFormatProvider)AccountSettingsControl.GetCulture( 'Ο', 'α' ) ),
					Summary = MarketOrderPanel.GetCachedTextAlt( 7, '\u0088', null, 410855770 )
				} );
			}
			// UIC uses the parameterless ToString, so unlike Margin it follows the current
			// culture.
			if ( contributor.UIC.HasValue )
			{
				items.Add( new GridItem
				{
					Name = AccountSettingsControl.LookupText( 8, 4, 1L, 1524628948 ),
					Value = contributor.UIC.Value.ToString(),
					Summary = MarketOrderPanel.GetCachedTextAlt( 5, '\u008D', null, 410855605 )
				} );
			}
			// Rows keep a fixed order: asset types, description, specifier, margin, UIC. Absent
			// fields drop out without changing the order of the rest.
			GridItem.PopulateGrid( items, this );
		}

		/// <summary>
		/// The header text is cast through object to string, so passing a non-string T1 throws
		/// InvalidCastException at runtime.
		/// </summary>
		internal static void SetColumnHeader<T0, T1>( T0 column, T1 headerText, int check, short seed ) where T0 : GridColumn where T1 : class
		{
			column.HeaderText = (string)(object)headerText;
		}

		internal static void DockControl<T0>( T0 control, DockStyle dock, char check, int seed ) where T0 : Control
		{
			control.Dock = dock;
		}

		/// <summary>
		/// The as cast returns null when TabStripColor is not a SuperTabColorTable, so callers must
		/// handle null.
		/// </summary>
		internal static SuperTabColorTable GetTabStripColor<T0>( T0 tabControl, int check, short seed ) where T0 : SuperTabControl
		{
			return tabControl.TabStripColor as SuperTabColorTable;
		}

		/// <summary>
		/// Both arguments are compared as strings with the != operator, so the comparison is by
		/// value and ordinal. Two nulls count as unchanged, and null against "" counts as changed.
		/// </summary>
		internal static bool IsTextChanged<T0, T1>( T1 newText, T0 oldText, char check, char seed ) where T0 : class where T1 : class
		{
			return (string)(object)newText != (string)(object)oldText;
		}

		/// <summary>
		/// Returns null when CloseBox is not a SuperTabCloseBox.
		/// </summary>
		internal static SuperTabCloseBox GetCloseBox<T0>( T0 controlBox, char check, char seed ) where T0 : SuperTabControlBox
		{
			return controlBox.CloseBox as SuperTabCloseBox;
		}

		internal static Font GetControlFont<T0>( T0 control, int check, short seed ) where T0 : Control
		{
			return control.Font;
		}

		internal static ItemStyle GetPanelStyle<T0>( T0 panel, int check, short seed ) where T0 : PanelEx
		{
			// This is a direct cast, so it throws if Style is not an ItemStyle.
			return (ItemStyle)panel.Style;
		}

		internal static void SetBorderType<T0>( T0 style, eBorderType border, int check, int seed ) where T0 : ItemStyle
		{
			style.Border = border;
		}

		/// <summary>
		/// File.Exists returns false for a null, empty or invalid path instead of throwing.
		/// </summary>
		internal static bool CheckFileExists<T0>( T0 path, char check, int seed ) where T0 : class
		{
			return File.Exists( (string)(object)path );
		}

		internal static int GetIntegerValue<T0>( T0 input, char check, char seed ) where T0 : IntegerInput
		{
			return input.Value;
		}

		internal static bool IsExpanded<T0>( T0 panel, char check, short seed ) where T0 : ExpandablePanel
		{
			return panel.Expanded;
		}

		internal static void SetButtonColorTable<T0>( T0 button, eButtonColor colorTable, int check, short seed ) where T0 : ButtonX
		{
			button.ColorTable = colorTable;
		}

		/// <summary>
		/// The case is chosen from (seed XOR selector) minus 18. For example, selector 4 with seed
		/// 22 gives 22 ^ 4 = 18, and 18 - 18 = 0, which returns Black. A result of 21 gives 3,
		/// which returns LightSkyBlue.
		/// </summary>
		internal static Color SelectColor( short selector, short seed )
		{
			switch ( ( seed ^ selector ) - 18 )
			{
				case 0:
					return Color.Black;
				case 1:
					return Color.Transparent;
				case 2:
					return Color.Coral;
				case 3:
					return Color.LightSkyBlue;
				default:
					// Results outside 0 to 3 return default(Color), which equals Color.Empty.
					return default( Color );
			}
		}

		internal static int GetControlHeight<T0>( T0 control, char check, int seed ) where T0 : Control
		{
			return control.Height;
		}

		internal static void ClearContainerRows<T0>( T0 container, char check, short seed ) where T0 : GridContainer
		{
			beeUI.beeSuperGrid.ClearRowsForContainer( container );
		}

		internal static string GetControlText<T0>( T0 control, char check, short seed ) where T0 : Control
		{
			return control.Text;
		}

		internal static void ApplyNodeStyle<T0, T1>( T1 tree, T0 style, char check, int seed ) where T0 : ElementStyle where T1 : DevComponents.AdvTree.AdvTree
		{
			tree.NodeStyle = style;
		}

		/// <summary>
		/// This sets the level on the logger passed in, so it only affects that WebSocket logger
		/// instance.
		/// </summary>
		internal static void ApplyLogLevel<T0>( T0 logger, WebSocketSharp.LogLevel level, short check, short seed ) where T0 : WebSocketSharp.Logger
		{
			logger.Level = level;
		}

		internal static bool IsPingMessage<T0>( T0 message, short check, int seed ) where T0 : WebSocketSharp.MessageEventArgs
		{
			return message.IsPing;
		}

		internal static byte[] GetRawData<T0>( T0 message, int check, int seed ) where T0 : WebSocketSharp.MessageEventArgs
		{
			return message.RawData;
		}

		internal static void LogError<T0, T1, T2, T3>( T2 logger, T0 format, T1 firstArgument, T3 secondArgument, char check, short seed ) where T0 : class where T2 : zalneBex.Logger
		{
			// The format string gets exactly two arguments, {0} and {1}; a format with higher
			// placeholders fails when it is formatted.
			logger.ErrorFormat( (string)(object)format, (object)firstArgument, (object)secondArgument );
		}

		internal static IRestRequest AddRequestParameter<T0, T1, T2>( T1 request, T0 name, T2 value, char check, char seed ) where T0 : class where T1 : RestRequest where T2 : class
		{
			// The value is added as a query-string parameter, and the returned request is the same
			// one, which allows chaining.
			return request.AddQueryParameter( (string)(object)name, (string)(object)value );
		}

		internal static double GetFilledQuantity<T0>( T0 order, char check, short seed ) where T0 : RealMarketOrder
		{
			return order.FilledQuantity;
		}

		internal static OrderStatus GetOrderStatus<T0>( T0 order, char check, int seed ) where T0 : RealMarketOrder
		{
			return order.Status;
		}

		internal static void SetOrderStatus<T0>( T0 order, OrderStatus status, int check, short seed ) where T0 : RealMarketOrder
		{
			// This overwrites the order status with no check that the transition is valid.
			order.Status = status;
		}

		internal static void SetDateTimeFormat<T0, T1>( T1 converter, T0 format, int check, char seed ) where T0 : class where T1 : IsoDateTimeConverter
		{
			converter.DateTimeFormat = (string)(object)format;
		}

		/// <summary>
		/// Returns the new stream position, which is offset measured from origin.
		/// </summary>
		internal static long SeekStream<T0>( T0 stream, long offset, SeekOrigin origin, char check, int seed ) where T0 : Stream
		{
			return stream.Seek( offset, origin );
		}

		internal static ConnectionState GetConnectionState<T0>( T0 connection, short check, char seed ) where T0 : DbConnection
		{
			return connection.State;
		}

		internal static MultiLegTick ProcessMultiLegTick<T0>( T0 tick, int check, int seed ) where T0 : MultiLegTick
		{
			// The cache result is cast back to MultiLegTick, so the call throws if the cache
			// returns any other type.
			return (MultiLegTick)MultiLegTickCache.ProcessTick( tick );
		}

		internal static double GetMinimumTick<T0>( T0 selection, double price, short check, char seed ) where T0 : global::DataFeed.SymbolSelection
		{
			// The minimum tick is asked for at a given price, so the answer can differ between
			// price levels.
			return selection.GetMinTick( price );
		}

		internal static double MinimumOf( double first, double second, short check, short seed )
		{
			return Math.Min( first, second );
		}

		/// <summary>
		/// The caller owns the returned transaction and must commit or roll it back and dispose it.
		/// </summary>
		internal static SQLiteTransaction BeginSqliteTransaction<T0>( T0 connection, int check, short seed ) where T0 : SQLiteConnection
		{
			return (SQLiteTransaction)connection.BeginTransaction();
		}

		internal static SQLiteParameterCollection GetCommandParameters<T0>( T0 command, short check, char seed ) where T0 : SQLiteCommand
		{
			return command.Parameters;
		}

		/// <summary>
		/// The ordinal is the zero-based column index in the current row of the reader.
		/// </summary>
		internal static double ReadDouble<T0>( T0 reader, int ordinal, short check, char seed ) where T0 : DbDataReader
		{
			return reader.GetDouble( ordinal );
		}

		/// <summary>
		/// Carries a JSON serializer together with caption, text and key strings. All fields start
		/// out null until a caller assigns them.
		/// </summary>
		internal sealed class SerializationContext
		{
			internal JsonSerializer Serializer;
			internal string Caption;
			internal string Text;
			internal string Key;

			internal SerializationContext()
			{
			}
		}
	}
}
