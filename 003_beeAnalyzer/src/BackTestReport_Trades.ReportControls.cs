/*
 * Small generic helpers each read or write one property of a chart paint event, trade, color
 * picker, grid container or dock bar, or join two paths, and each result depends only on the first
 * one or two arguments. ReportControls holds the report's labels, table layout panel and main
 * panel together as one value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms.DataVisualization.Charting;
using fenviLin.TradingObjects;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace beeAnalyzer
{
	public partial class BackTestReport_Trades : BackTestReportBase_Signal
	{
		public partial class TagPerCell
		{
			[SecuritySafeCritical]
			internal static object GetChartElement<T0>(T0 args, char keyA, char keyB) where T0 : ChartPaintEventArgs
			{
				return args.ChartElement;
			}

			[SecuritySafeCritical]
			internal static string CombinePath<T0, T1>(T1 first, T0 second, char keyA, int keyB) where T0 : class where T1 : class
			{
				// Both arguments are cast through object to string, so a non-string argument
				// throws InvalidCastException and a null one makes Path.Combine throw
				// ArgumentNullException; if second is rooted it replaces first, otherwise "a" and
				// "b" give "a\b" on Windows.
				IEquatable<string> equatable = Path.Combine((string)(object)first, (string)(object)second);
				return (object)equatable as string;
			}

			[SecuritySafeCritical]
			internal static void SetSelectedColor<T0>(T0 button, Color color, short keyA, short keyB) where T0 : ColorPickerButton
			{
				button.SelectedColor = color;
			}

			[SecuritySafeCritical]
			internal static double GetProfit<T0>(T0 trade, int keyA, short keyB) where T0 : Trade
			{
				return trade.Profit;
			}

			[SecuritySafeCritical]
			internal static void SetExpanded<T0>(T0 container, bool expanded, int keyA, short keyB) where T0 : GridContainer
			{
				container.Expanded = expanded;
			}

			[SecuritySafeCritical]
			internal static void SetDockTabCloseButtonVisible<T0>(T0 bar, bool visible, short keyA, char keyB) where T0 : Bar
			{
				bar.DockTabCloseButtonVisible = visible;
			}

			/// <summary>
			/// Auto layout lets the runtime choose the field order, so this struct cannot be
			/// marshalled to native code.
			/// </summary>
			[StructLayout(LayoutKind.Auto)]
			internal struct ReportControls
			{
				internal IContainer Components;

				internal MyNRichTextLabel Label1;

				internal MyNRichTextLabel Label2;

				internal MyNRichTextLabel Label3;

				internal MyNRichTextLabel Label4;

				internal MyNRichTextLabel Label5;

				internal MyNRichTextLabel Label6;

				internal MyNRichTextLabel Label7;

				internal beeTableLayoutPanel TablePanel;

				internal MyNRichTextLabel Label8;

				internal MyNRichTextLabel Label9;

				internal MyNRichTextLabel Label10;

				internal MyNRichTextLabel Label11;

				internal MyNRichTextLabel Label12;

				internal MyNRichTextLabel Label13;

				internal PanelEx MainPanel;
			}
		}
	}
}
