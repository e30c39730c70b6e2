/*
 * Static helpers forward single property reads, writes and calls to DotNetBar grid, tab and label
 * objects, Nevron chart objects, WinForms controls and a DataFeed symbol selection, each with two
 * extra trailing arguments. The static constructor registers one resource-resolve handler on the
 * current app domain before any member of the class is first used. ApplyGridContainerFlags uses
 * its trailing pair to choose which container property to set. The helpers keep no state of their
 * own apart from the registration flag.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Windows.Forms;

namespace velroLio
{
	public class Dimensions
	{
		public double Range;
		public int Height;
		public int Width;
		/// <summary>
		/// Set once registration starts, so later calls return early and the handler is attached
		/// only once.
		/// </summary>
		private static bool resolverRegistered;

		[SecuritySafeCritical]
		static Dimensions()
		{
			// Runs once per app domain, before the first instance is made or the first static
			// member is used.
			RegisterResourceResolver();
		}

		[SecuritySafeCritical]
		internal static void RegisterResourceResolver()
		{
			// A check without the lock for the common case; it is repeated inside the lock so two
			// threads racing here cannot both subscribe.
			if( resolverRegistered )
			{
				return;
			}

			lock( typeof( Dimensions ) )
			{
				if( !resolverRegistered )
				{
					resolverRegistered = true;
					// ResourceResolve is raised when the runtime cannot find a requested manifest
					// resource, and the handler is then asked for an assembly to search.
					AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler( SerializationSupport.ResolveAssembly );
				}
			}
		}

		[SecuritySafeCritical]
		internal static void ApplyGridContainerFlags<T0>( T0 container , bool value , short keyA , short keyB ) where T0 : DevComponents.DotNetBar.SuperGrid.GridContainer
		{
			// The XOR of the two keys, minus 64, picks the property: keyA 70 and keyB 6 give 70^6
			// = 64, so selector 0 sets ReadOnly. keyA 65 and keyB 0 give selector 1 and set
			// ShowTreeButton. Any other pair changes nothing.
			int selector = ( keyA ^ keyB ) - 64;
			if( selector == 0 )
			{
				container.ReadOnly = value;
			}
			else if( selector == 1 )
			{
				container.ShowTreeButton = value;
			}
		}

		[SecuritySafeCritical]
		internal static DevComponents.DotNetBar.SuperGrid.GridColumn GetGridColumn<T0>( T0 cell , int keyA , short keyB ) where T0 : DevComponents.DotNetBar.SuperGrid.GridCell
		{
			return cell.GridColumn;
		}

		[SecuritySafeCritical]
		internal static DevComponents.DotNetBar.SuperGrid.IGridCellEditControl GetEditControl<T0>( T0 args , char keyA , char keyB ) where T0 : DevComponents.DotNetBar.SuperGrid.GridEditEventArgs
		{
			return args.EditControl;
		}

		[SecuritySafeCritical]
		internal static void SetDropDownStyle<T0>( T0 comboBox , ComboBoxStyle style , int keyA , char keyB ) where T0 : ComboBox
		{
			comboBox.DropDownStyle = style;
		}

		[SecuritySafeCritical]
		internal static void SetBorderBottom<T0>( T0 style , DevComponents.DotNetBar.eStyleBorderType border , char keyA , int keyB ) where T0 : DevComponents.DotNetBar.ElementStyle
		{
			style.BorderBottom = border;
		}

		[SecuritySafeCritical]
		internal static int ComputeMaxValue( int first , int second , char keyA , int keyB )
		{
			// Example: first 3 and second 7 return 7.
			return Math.Max( first , second );
		}

		[SecuritySafeCritical]
		internal static Nevron.Chart.NAxisPagingView GetPagingView<T0>( T0 axis , short keyA , char keyB ) where T0 : Nevron.Chart.NAxis
		{
			// The `as` cast gives null when PagingView is not an NAxisPagingView.
			return axis.PagingView as Nevron.Chart.NAxisPagingView;
		}

		[SecuritySafeCritical]
		internal static double GetMinTickValue<T0>( T0 selection , double value , short keyA , int keyB ) where T0 : DataFeed.SymbolSelection
		{
			return selection.GetMinTick( value );
		}

		[SecuritySafeCritical]
		internal static bool ContainsElement<T0, T1>( T1 collection , T0 element , int keyA , int keyB ) where T1 : Nevron.Chart.NChartElementCollection
		{
			return collection.Contains( ( object )element );
		}

		[SecuritySafeCritical]
		internal static int GetArgb( ref Color color , short keyA , char keyB )
		{
			// Packs alpha, red, green and blue into one int, so opaque red becomes 0xFFFF0000,
			// which is -65536 as a signed value.
			return color.ToArgb();
		}

		[SecuritySafeCritical]
		internal static bool AreEqual<T0, T1>( T1 left , T0 right , int keyA , short keyB ) where T0 : class where T1 : class
		{
			// Both arguments are cast to string, so the comparison is by string value. Two nulls
			// count as equal, and a non-null argument that is not a string throws
			// InvalidCastException.
			return ( string )( object )left == ( string )( object )right;
		}

		[SecuritySafeCritical]
		internal static Nevron.Chart.NRangeSelectionCollection GetRangeSelections<T0>( T0 chart , char keyA , short keyB ) where T0 : Nevron.Chart.NCartesianChart
		{
			return chart.RangeSelections as Nevron.Chart.NRangeSelectionCollection;
		}

		[SecuritySafeCritical]
		internal static void SetCustomStep<T0>( T0 configurator , Nevron.NDateTimeSpan step , char keyA , short keyB ) where T0 : Nevron.Chart.NDateTimeScaleConfigurator
		{
			configurator.CustomStep = step;
		}

		[SecuritySafeCritical]
		internal static void SetInputKeys<T0>( T0 chartControl , Keys[] keys , short keyA , int keyB ) where T0 : Nevron.Chart.WinForm.NChartControl
		{
			chartControl.InputKeys = keys;
		}

		[SecuritySafeCritical]
		internal static void SetPaddingBottom<T0>( T0 label , int padding , int keyA , short keyB ) where T0 : DevComponents.DotNetBar.LabelX
		{
			label.PaddingBottom = padding;
		}

		[SecuritySafeCritical]
		internal static void SetColumnName<T0, T1>( T1 column , T0 name , int keyA , int keyB ) where T0 : class where T1 : DataGridViewColumn
		{
			// The cast throws InvalidCastException when name is not null and not a string.
			column.Name = ( string )( object )name;
		}

		[SecuritySafeCritical]
		internal static bool AreAssembliesDifferent<T0, T1>( T0 first , T1 second , int keyA , short keyB ) where T0 : Assembly where T1 : Assembly
		{
			// Uses Assembly's inequality operator, so two nulls count as equal.
			return first != second;
		}

		[SecuritySafeCritical]
		internal static void SetImage<T0>( T0 colorTable , Color color , int keyA , short keyB ) where T0 : DevComponents.DotNetBar.Rendering.SuperTabControlBoxStateColorTable
		{
			colorTable.Image = color;
		}

		[SecuritySafeCritical]
		internal static DevComponents.DotNetBar.SuperTabControlBox GetControlBox<T0>( T0 tabControl , char keyA , char keyB ) where T0 : DevComponents.DotNetBar.SuperTabControl
		{
			return tabControl.ControlBox;
		}

		[SecuritySafeCritical]
		internal static void SetAttachedControl<T0, T1>( T0 tabItem , T1 control , int keyA , short keyB ) where T0 : DevComponents.DotNetBar.SuperTabItem where T1 : Control
		{
			// A control that is not a SuperTabControlPanel is assigned as null.
			tabItem.AttachedControl = control as DevComponents.DotNetBar.SuperTabControlPanel;
		}
	}
}
