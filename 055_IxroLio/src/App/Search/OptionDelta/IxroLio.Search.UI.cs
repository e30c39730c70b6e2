/*
 * Wraps single library and framework calls in static helpers that act only when two key arguments
 * XOR to a fixed constant, and holds small nested classes that bind a LegGridPanel to event
 * handlers. Each helper either performs its one call or does nothing, returning null or false
 * where it has a result. The nested handler classes change the owner's strategy.Legs list and then
 * call RefreshResults, so the panel redraws after every edit. One class calls InvokeWithBusy for a
 * target editor, and another detaches a hosted control from designPanel.
 */
using beeScriptEditor;

namespace App.Search.OptionDelta
{
	internal sealed partial class LegGridPanel : System.Windows.Forms.UserControl
	{
		[global::System.Security.SecuritySafeCritical]
		internal static void LogError<T0, T1>(
			T0 logger, 
			T1 exception, 
			short key1, 
			char key2
		) where T0 : global::zalneBex.Logger where T1 : global::System.Exception
		{
			// The logger is called only when key2 XOR key1 equals 82; any other pair returns
			// without logging and without raising an error.
			if (((key2 ^ key1) - 82) == 0)
			{
				logger.Error(exception);
			}
		}

		[global::System.Security.SecuritySafeCritical]
		internal static global::System.Windows.Forms.Form ShowTaskErrorDialog<T0, T1, T2>(
			T1 message, 
			T0 detail, 
			bool flag, 
			T2 owner, 
			short key1, 
			short key2
		) where T0 : class where T1 : class where T2 : global::System.Windows.Forms.IWin32Window
		{
			// The dialog is kept as a ContainerControl so that a key mismatch leaves it null and
			// the `as` below yields null rather than throwing.
			global::System.Windows.Forms.ContainerControl dialog = null;
			
			if (((key1 ^ key2) - 45) == 0)
			{
				// Both generic arguments are cast through object to string, so a non-string
				// argument throws InvalidCastException; a null reference passes through as null.
				dialog = global::beeUI.beeDialogs.ShowTaskError((string)(object)message, (string)(object)detail, flag, (global::System.Windows.Forms.IWin32Window)owner);
			}
			
			// The caller gets a Form only if ShowTaskError returned one; in every other case,
			// including mismatched keys, it gets null.
			return dialog as global::System.Windows.Forms.Form;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static string ReadControlText<T0>(
			T0 control, 
			char key1, 
			short key2
		) where T0 : global::System.Windows.Forms.Control
		{
			if (((key2 ^ key1) - 90) == 0)
			{
				return control.Text;
			}
			
			// Mismatched keys give null, not an empty string, so callers that use the text
			// directly must check for null.
			return null;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetBackColor2Scheme<T0>(
			T0 style, 
			global::DevComponents.DotNetBar.eColorSchemePart part, 
			int key1, 
			short key2
		) where T0 : global::DevComponents.DotNetBar.ElementStyle
		{
			if (((key2 ^ key1) - 85) == 0)
			{
				style.BackColor2SchemePart = part;
			}
		}

		[global::System.Security.SecuritySafeCritical]
		internal static global::DevComponents.DotNetBar.SubItemsCollection GetSuperTabItems<T0>(
			T0 tabControl, 
			short key1, 
			char key2
		) where T0 : global::DevComponents.DotNetBar.SuperTabControl
		{
			// Held as object and converted with `as`, so an unmatched key pair returns null
			// instead of the Tabs collection.
			object items = null;
			
			if (((key2 ^ key1) - 2) == 0)
			{
				items = tabControl.Tabs;
			}
			
			return items as global::DevComponents.DotNetBar.SubItemsCollection;
		}
		
		[global::System.Security.SecuritySafeCritical]
		internal static void SetListMultiSelect<T0>(
			T0 listView, 
			bool multiSelect, 
			char key1, 
			int key2
		) where T0 : global::System.Windows.Forms.ListView
		{
			if (((key1 ^ key2) - 73) == 0)
			{
				listView.MultiSelect = multiSelect;
			}
		}
		
		[global::System.Security.SecuritySafeCritical]
		internal static global::DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable GetBackgroundGradient<T0>(
			T0 colorTable, 
			int key1, 
			short key2
		) where T0 : global::DevComponents.DotNetBar.Rendering.SuperTabColorTable
		{
			object background = null;
			
			if (((key2 ^ key1) - 25) == 0)
			{
				background = colorTable.Background;
			}
			
			// A direct cast is used here, but casting a null object reference yields null, so
			// mismatched keys still return null without an exception.
			return (global::DevComponents.DotNetBar.Rendering.SuperTabLinearGradientColorTable)background;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static global::System.Windows.Forms.DataVisualization.Charting.DataPointCollection GetSeriesPoints<T0>(
			T0 series, 
			short key1, 
			int key2
		) where T0 : global::System.Windows.Forms.DataVisualization.Charting.Series
		{
			object points = null;
			
			if (((key2 ^ key1) - 88) == 0)
			{
				points = series.Points;
			}
			
			// As with the background lookup, a key mismatch casts null and returns null rather
			// than throwing.
			return (global::System.Windows.Forms.DataVisualization.Charting.DataPointCollection)points;
		}
		
		[global::System.Security.SecuritySafeCritical]
		internal static void SetScriptLanguage<T0>(
			T0 editor, 
			global::beeScriptEditor.torleDexScriptEditor.Lingua language, 
			short key1, 
			char key2
		) where T0 : global::beeScriptEditor.torleDexScriptEditor
		{
			if (((key1 ^ key2) - 38) == 0)
			{
				editor.LinguaAutoCompletamento = language;
			}
		}

		[global::System.Security.SecuritySafeCritical]
		internal static global::beeUserFunctionManager.UserFunctionManager GetUserFunctionManager(
			short key1, 
			short key2
		)
		{
			object manager = null;
			
			// The singleton lookup runs only on a matching key pair; otherwise null is returned
			// and GetInstance is never called.
			if (((key2 ^ key1) - 97) == 0)
			{
				manager = global::beeUserFunctionManager.UserFunctionManager.GetInstance();
			}
			
			return manager as global::beeUserFunctionManager.UserFunctionManager;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static void SetAutoSaveBestResults<T0>(
			T0 parameters, 
			bool value, 
			char key1, 
			short key2
		) where T0 : global::IxroLio.Search.Engine.SearchStrategyAdminParameters
		{
			if (((key2 ^ key1) - 108) == 0)
			{
				parameters.AutoSaveBestResults = value;
			}
		}

		[global::System.Security.SecuritySafeCritical]
		internal static bool GuidsEqual(
			global::System.Guid first, 
			global::System.Guid second, 
			int key1, 
			short key2
		)
		{
			if (((key2 ^ key1) - 117) == 0)
			{
				return first != second;
			}
			
			return false;
		}

		[global::System.Security.SecuritySafeCritical]
		internal static global::System.Windows.Forms.DataVisualization.Charting.Axis GetAxisY2<T0>(
			T0 chartArea, 
			int key1, 
			char key2
		) where T0 : global::System.Windows.Forms.DataVisualization.Charting.ChartArea
		{
			object axis = null;
			
			if (((key2 ^ key1) - 2) == 0)
			{
				axis = chartArea.AxisY2;
			}
			
			return axis as global::System.Windows.Forms.DataVisualization.Charting.Axis;
		}

		[global::System.Serializable]
		internal sealed class DelegateCache
		{
			/// <summary>
			/// One shared instance serves as the target for the reader methods below.
			/// </summary>
			public static readonly DelegateCache Instance = new DelegateCache();
			/// <summary>
			/// These static delegate fields start null until something assigns them, so invoking
			/// one before that throws NullReferenceException.
			/// </summary>
			public static global::System.Func<global::IxroLio.Search.Engine.SearchLeg, char> LegReadCodeSelector;
			public static global::System.Func<global::IxroLio.Search.Engine.SearchLeg, char> LegReadKindSelector;
			public static global::System.Func<global::IxroLio.Search.Engine.SearchLeg, char> LegReadTagSelector;

			internal char ReadLegCode(global::IxroLio.Search.Engine.SearchLeg leg)
			{
				// The three readers differ only in the key pair passed to the helper, each taking
				// one char from the same leg.
				return GenericHelpers.ႭႤ<global::IxroLio.Search.Engine.SearchLeg>(leg, 168, 253);
			}

			internal char ReadLegKind(global::IxroLio.Search.Engine.SearchLeg leg)
			{
				return GenericHelpers.ႭႤ<global::IxroLio.Search.Engine.SearchLeg>(leg, 494, 443);
			}

			internal char ReadLegTag(global::IxroLio.Search.Engine.SearchLeg leg)
			{
				return GenericHelpers.ႭႤ<global::IxroLio.Search.Engine.SearchLeg>(leg, 753, 676);
			}
		}

		private sealed class AddLegHandler
		{
			public LegGridPanel Owner;
			public global::IxroLio.Search.Engine.SearchLeg Leg;

			internal void AddLegAndRefresh(object sender, global::System.EventArgs e)
			{
				// The leg is appended first and RefreshResults runs afterwards, so the refreshed
				// view already includes the new leg.
				Owner.strategy.Legs.Add(Leg);
				Owner.RefreshResults();
			}
		}

		private sealed class LegCopyContext
		{
			public LegGridPanel Owner;
			public global::IxroLio.Search.Engine.SearchLeg OldLeg;
			public global::IxroLio.Search.Engine.SearchLeg NewLeg;

			internal void ReplaceLeg(object sender, global::System.EventArgs e)
			{
				// IndexOf gives -1 when OldLeg is no longer in the list, and the check below then
				// skips the replacement.
				int index = Owner.strategy.Legs.IndexOf(OldLeg);
				
				if (index >= 0 && index < Owner.strategy.Legs.Count)
				{
					Owner.strategy.Legs[index] = NewLeg;
				}
				
				// The refresh runs even when no replacement happened, so the view is redrawn after
				// every call.
				Owner.RefreshResults();
			}
		}

		private sealed class LegIndexFilter
		{
			public global::IxroLio.Search.Engine.SearchLeg Leg;
			public global::System.Func<global::IxroLio.Search.Engine.SearchLeg, bool> LegFilter;

			internal bool IsAfterLeg(global::IxroLio.Search.Engine.SearchLeg leg)
			{
				// The comparison is strict, so a leg whose value equals the captured Leg.LegIndex
				// is not counted as after it.
				return GenericHelpers.ႭႤ<global::IxroLio.Search.Engine.SearchLeg>(leg, 51, 102) > Leg.LegIndex;
			}
		}

		private sealed class HandlerContext
		{
			public LegGridPanel Owner;
			public StrategyEditorControl2 Target;

			/// <summary>
			/// Selection changes and leg changes both go to the same InvokeWithBusy call on Target,
			/// so either event triggers the same update.
			/// </summary>
			internal void OnSelectionChanged(object sender, global::System.EventArgs e)
			{
				Owner.InvokeWithBusy(Target);
			}

			internal void OnLegsChanged(object sender, global::System.EventArgs e)
			{
				Owner.InvokeWithBusy(Target);
			}
		}

		private sealed class ControlDisposer
		{
			public global::System.Windows.Forms.UserControl control;
			public LegGridPanel owner;

			internal void DisposeControl()
			{
				// A null control means there is nothing to detach, and this also makes repeated
				// calls harmless.
				if (control == null)
				{
					return;
				}
				
				// The control is first removed from the collection taken from designPanel and then
				// passed to a second helper.
				ControlHelpers.ႥႥ<global::System.Windows.Forms.Control>(owner.designPanel, '\u0153', '\u0170').Remove(control);
				global::ColumnStyleHelper.ႠႨ<global::System.ComponentModel.Component>(control, '\u0383', '\u03D3');
				// Clearing the field makes any later call return at the null check above instead
				// of removing the control a second time.
				control = null;
			}
		}
	}
}
