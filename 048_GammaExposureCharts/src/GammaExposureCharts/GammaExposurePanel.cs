/*
 * A Windows Forms chart panel that keeps its chart colors, view flags and header, label and menu
 * controls, and takes a new strategy context through ApplyStrategy. That method returns at once
 * when a control flag reads true, and re-invokes itself on the UI thread when called from another
 * thread. It also returns when handed the strategy it already holds. Otherwise it stores the
 * context in the base Strategy. A null context, or one with no user-defined underlying, goes
 * straight to the parameterless ApplyStrategy overload. A usable one first updates the export item
 * and chart titles.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using DevComponents.DotNetBar;
using beeUI;
using galdaLio;
using galdaLio.Strategies;
using beeSettings;
using IxroLio.GammaExposure.Classes;
using IxroLio.UI;
using Chart = System.Windows.Forms.DataVisualization.Charting.Chart;

namespace GammaExposureCharts{internal sealed partial class GammaExposurePanel:AbstractPartControl{private Color
 GammaPositiveColor=Color.Lime,FillColor=Color.Red,DownColor=Color.Cyan;private bool isInitialized=true,ChartsVisible=true,isDragging=
true;private StripLine stripLine;private int cursorIndex=0;private bool isUpdating=false;private
 System.Windows.Forms.Timer refreshTimer;private readonly LastValueMarker lastValueMarker;private
 PanelState displayMode;private bool isSubscribed=false;private bool IsLegendVisible=false;private bool IsAxisVisible=false
;private readonly bool isReadOnly=false;private IContainer components=null;private PanelEx
 headerPanel=null;private ContextMenuStrip contextMenu=null;private ToolStripMenuItem chartMenuItem=
null;private ToolStripSeparator menuSeparator=null;private beeTableLayoutPanel layoutPanel=null
;private Label titleLabel=null;private Label callLabel=null;private Label dateLabel=null;private
 ToolStripMenuItem printMenuItem=null;private ToolStripMenuItem contextMenuItem=null;private Label leftLabel
=null;private Label strikeLabel=null;private Label expiryLabel=null;private Label footerLabel=null;
/// <summary>
/// data supplies the exposure chart and export menu item that ApplyStrategy updates; GetFocus is
/// the Win32 call returning the handle of the window with keyboard focus on the calling thread.
/// </summary>
private GammaExposureData.FormControls data;[DllImport("user32.dll",EntryPoint="GetFocus")]
private static extern IntPtr GetFocus();private void ApplyStrategy(StrategyContext m){if
(IxroLio.GammaExposure.Resources.CtlViewGammaExposure.ReadControlFlag<Control>(this,'ɠ',547))return;if((this).InvokeRequired){IxroLio.GammaExposure.Resources.CtlStrikes.InvokeOnControl(this,new
MethodInvoker(delegate(){ApplyStrategy(m);}),376,'ģ');return;}if(ReferenceEquals(m,strategy))return;base.Strategy=m
;if(m==null||IxroLio.GammaExposure.Resources.CtlStrikes.GetUserDefinedUnderlying<StrategyContext>(m,'è',225)==null){ApplyStrategy();return;}ChartsVisible=true;
// Title 2 shows only with ShowLast and title 3 only with ShowDateTime, both gated on
// ChartsVisible; title 0 takes the underlying's name. The full-redraw flag is set before the final
// overload call.
IxroLio.GammaExposure.Views.CtlViewGammaExposure.ApplyToolStripItemState<ToolStripItem>(data.ExportMenuItem,ChartsVisible,950,984);IxroLio.GammaExposure.Resources.CtlViewGammaExposure.SetTitleVisible<Title>(IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles<Chart>(data.ExposureChart,466,410)[2],ChartsVisible&&Iceberg.Charts.ShowLast,567,562);IxroLio.GammaExposure.Resources.CtlViewGammaExposure.GetTitles<Chart>(data.ExposureChart,565,637)
[3].Visible=ChartsVisible&&Iceberg.Charts.ShowDateTime;data.ExposureChart.Titles[0].Text=m.UserDefinedMainUnderlying.Name;m_fullRedrawRequired=true;ApplyStrategy();}}}
