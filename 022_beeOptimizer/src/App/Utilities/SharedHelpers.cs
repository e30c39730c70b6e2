/*
 * Thin static wrappers around library calls for reading files, styling charts, reading bar dates,
 * enumerating Nevron chart elements, setting DotNetBar panel and tab properties, loading resources
 * and parsing numbers. Each wrapper first checks that the XOR of its two key arguments equals its
 * own fixed constant. On a mismatch it skips the action and returns a default: null, false,
 * default DateTime or nothing. The helpers keep no state and can be called in any order.
 */
using beeOptimizer.My;
using DataFeed;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.MyServices;
using Nevron.Chart;
using Nevron.GraphicsCore;
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing;
using System.Resources;
using System.Security;
using System.Windows.Forms.DataVisualization.Charting;

namespace App.Utilities
{
	[HideModuleName]
	[StandardModule]
	internal sealed class SharedHelpers
	{
		/// <summary>
		/// Exposes the shared settings instance, so callers need not reach MySettings.Default
		/// themselves.
		/// </summary>
		[HelpKeyword("My.Settings")]
		internal static MySettings AppSettings => MySettings.Default;

		[SecuritySafeCritical]
		internal static byte[] ReadFileBytes<TFileSystem, TPath>(TFileSystem fileSystem, TPath path, char key1, char key2) where TFileSystem : FileSystemProxy where TPath : class
		{
			// Example: key1 'A' (65) and key2 '}' (125) give 65 XOR 125 = 60, so the read goes
			// ahead; any other result returns null without touching the file system.
			if (((key2 ^ key1) - 60) != 0)
			{
				return null;
			}
			// The cast through object needs TPath to be a string at run time; any other type
			// throws InvalidCastException.
			return fileSystem.ReadAllBytes((string)(object)path);
		}

		[SecuritySafeCritical]
		internal static void SetChartBackColor<TChart>(TChart chart, Color color, int key1, short key2) where TChart : Chart
		{
			if (((key2 ^ key1) - 21) != 0)
			{
				return;
			}
			// Giving both back colors the same value makes any gradient fill look flat.
			chart.BackColor = color;
			chart.BackSecondaryColor = color;
		}

		[SecuritySafeCritical]
		internal static Axis GetAxisX<TChartArea>(TChartArea chartArea, int key1, int key2) where TChartArea : ChartArea
		{
			if (((key2 ^ key1) - 39) != 0)
			{
				return null;
			}
			return chartArea.AxisX;
		}

		[SecuritySafeCritical]
		internal static DateTime GetBarDate<TBar>(TBar bar, short key1, char key2) where TBar : BarInterface
		{
			if (((key1 ^ key2) - 9) != 0)
			{
				// Callers cannot tell a failed key check from a bar whose date is
				// DateTime.MinValue.
				return default(DateTime);
			}
			return bar.Date;
		}

		[SecuritySafeCritical]
		internal static IEnumerator GetChildEnumerator<TComposite>(TComposite composite, char key1, char key2) where TComposite : NChartElementComposite
		{
			if (((key2 ^ key1) - 52) != 0)
			{
				return null;
			}
			return composite.GetEnumerator() as IEnumerator;
		}

		[SecuritySafeCritical]
		internal static void SetPanelDisabledBackColor<TPanel>(TPanel panel, Color color, short key1, char key2) where TPanel : PanelEx
		{
			if (((key2 ^ key1) - 82) != 0)
			{
				return;
			}
			panel.DisabledBackColor = color;
		}

		[SecuritySafeCritical]
		internal static void SetSplitterTabStop<TSplitter>(TSplitter splitter, bool tabStop, int key1, short key2) where TSplitter : System.Windows.Forms.Splitter
		{
			if (((key2 ^ key1) - 5) != 0)
			{
				return;
			}
			splitter.TabStop = tabStop;
		}

		[SecuritySafeCritical]
		internal static void SetSuperTabAttachedControl<TTabItem, TControl>(TTabItem tabItem, TControl control, int key1, int key2) where TTabItem : SuperTabItem where TControl : System.Windows.Forms.Control
		{
			if (((key1 ^ key2) - 4) != 0)
			{
				return;
			}
			tabItem.AttachedControl = control;
		}

		[SecuritySafeCritical]
		internal static object GetResourceObject<TName, TManager>(TManager resourceManager, TName name, int key1, int key2) where TName : class where TManager : ResourceManager
		{
			if (((key1 ^ key2) - 124) != 0)
			{
				return null;
			}
			// Uses the same string cast as ReadFileBytes, so TName must also be a string at run
			// time.
			return resourceManager.GetObject((string)(object)name);
		}

		[SecuritySafeCritical]
		internal static void SetCalloutArrowLength<TCallout>(TCallout callout, NLength arrowLength, short key1, int key2) where TCallout : NCallout
		{
			if (((key1 ^ key2) - 6) != 0)
			{
				return;
			}
			callout.ArrowLength = arrowLength;
		}

		[SecuritySafeCritical]
		internal static NFontStyle GetTextFontStyle<TTextStyle>(TTextStyle textStyle, int key1, int key2) where TTextStyle : NTextStyle
		{
			if (((key1 ^ key2) - 103) != 0)
			{
				return null;
			}
			return textStyle.FontStyle;
		}

		[SecuritySafeCritical]
		internal static bool TryParseDouble<TText>(TText text, ref double value, short key1, char key2) where TText : class
		{
			if (((key1 ^ key2) - 112) != 0)
			{
				return false;
			}
			// On a key mismatch, value keeps whatever the caller passed in; on a parse failure,
			// TryParse sets it to 0.
			return double.TryParse((string)(object)text, out value);
		}
	}
}
