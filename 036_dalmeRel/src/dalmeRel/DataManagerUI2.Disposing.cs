/*
 * Tears down the watchlist control and runs work that is posted to its window thread. Dispose
 * raises the closing flag and clears orders and the grid. It then detaches each timer field, stops
 * it, and disposes it with the other owned resources before calling the base dispose. WndProc
 * handles private messages 1025–1041, which sit just above WM_USER. Most handlers read a value
 * through Set(default) and act only when that value is non-null or of the expected type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DataFeed;
using lorreRia;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

namespace dalmeRel
{
public partial class DataManagerUI2:ctlWatchlist,IDisposable
{
protected override void Dispose (bool disposing)
{
// Managed cleanup runs only on explicit disposal. The closing flag is raised first, before orders
// and the grid are cleared.
if(disposing)
{
isClosing.Value=true;

ConfirmClearOrders(this, false);
ClearGrid();

// The tooltip's body image is disposed and then cleared, so the tooltip no longer holds a disposed
// image.
SuperTooltipInfo tooltipInfo=dataManagerState.HoverTooltip.GetSuperTooltip(symbolGrid);
if(tooltipInfo!=null && tooltipInfo.BodyImage!=null)
{
tooltipInfo.BodyImage.Dispose();
tooltipInfo.BodyImage=null;
}
}

// Timer fields are copied to locals and set to null before stopping, so later reads of the fields
// see null rather than a timer being torn down.
System.Threading.Timer timer3=refreshTimer3;
System.Threading.Timer timer2=refreshTimer2;
object timer=refreshTimer;
object reload=reloadTimer;

refreshTimer3=null;
refreshTimer2=null;
refreshTimer=null;
reloadTimer=null;

// Change(-1,-1) gives an infinite due time and period, which halts further callbacks. All timers
// are stopped before any of them is disposed.
if(timer3!=null)
{
timer3.Change(-1,-1);
}
if(timer2!=null)
{
timer2.Change(-1,-1);
}
// refreshTimer and reloadTimer are handled as object here, so each is stopped and disposed only
// when it holds a Threading.Timer.
if(timer is System.Threading.Timer)
{
((System.Threading.Timer)timer).Change(-1,-1);
}
if(reload is System.Threading.Timer)
{
(reload as System.Threading.Timer).Change(-1,-1);
}

if(disposing)
{
ClearGrid();
}

if(graphics!=null)
{
graphics.Dispose();
graphics=null;
}
if(components2!=null)
{
components2.Dispose();
components2=null;
}
if(timer3!=null)
{
timer3.Dispose();
}
if(timer2!=null)
{
timer2.Dispose();
}
if(timer is System.Threading.Timer)
{
((System.Threading.Timer)timer).Dispose();
}
if(reload is System.Threading.Timer)
{
(reload as System.Threading.Timer).Dispose();
}
selectedRow=null;

base.Dispose(disposing);
}

protected override void WndProc (ref Message m)
{
switch (m.Msg)
{
case 1025:
{
CollapsePanel();
return;
}
case 1026:
{
Tuple<GridRow,bool,double> update;
// Drains every queued row update within this one message and skips null entries.
while(PendingRowUpdates.TryDequeue(out update))
{
if(update!=null)
{
UpdateRowCells(update.Item1, update.Item2, update.Item3);
}
}
return;
}
case 1027:
{
object rowTag=currentRowTag.Set(default(RowTag));
if(rowTag is RowTag)
{
NotifyChartSelection(rowTag as RowTag);
}
return;
}
case 1028:
{
Support.ControlHelpers.DoEvents(351, 323);
return;
}
case 1029:
{
DataManagerUIData data=uiData.Set(default(DataManagerUIData));
if(data!=null)
{
filterSessionTimes=data.FilterSessionTimes;
Support.ProgressForm.BeginGridUpdate(symbolGrid.PrimaryGrid, '̅', 793);
}
return;
}
case 1030:
{
frmDataManagerIndicatorParameters2.EndGridUpdate(symbolGrid.PrimaryGrid, 'Ξ', '϶');
return;
}
case 1031:
{
DataManagerUIData data=dataManagerState.SafeUiData.Set(default(DataManagerUIData));
if(data!=null)
{
ApplyChartGroupAndColumns(data);
}
return;
}
case 1032:
{
string title=dataManagerState.SafeTitle.Set(default(string));
if(!dalmeRel.Resources.frmWatchlistLoadFromPortfolio.CheckPathValid(title, '˟', 653))
{
frmDataManagerIndicatorParameters2.SetGridPanelFont<Font,GridPanel>(symbolGrid.PrimaryGrid, Font, '\u008D', 241);
Title=title;
FireOnChangeWatchlistTitle(title);
}
return;
}
case 1033:
{
object selection=pendingSelection.Set(default(Tuple<ChartSelectionList,bool>));
if(selection is Tuple<ChartSelectionList,bool>)
{
LoadSymbolList(((Tuple<ChartSelectionList,bool>)selection).Item1, ((Tuple<ChartSelectionList,bool>)selection).Item2);
}
return;
}
case 1034:
{
object indicators=dataManagerState.SafeScriptedIndicators.Set(default(List<DataManagerScriptedIndicator>));
if(indicators is List<DataManagerScriptedIndicator>)
{
ApplyIndicators(indicators as List<DataManagerScriptedIndicator>);
}
return;
}
case 1035:
{
object alerts=dataManagerState.SafeAlerts.Set(default(List<DataManagerAlert>));
if(alerts is List<DataManagerAlert>)
{
RefreshAlertGrid(alerts as List<DataManagerAlert>);
}
return;
}
case 1036:
{
List<Support.PortfolioLoadForm.PortfolioItem> items=pendingItems.Set(default(List<Support.PortfolioLoadForm.PortfolioItem>));
if(items!=null)
{
AddSymbolEntries(items);
}
return;
}
case 1037:
{
ReloadGrid();
return;
}
case 1038:
{
RefreshRangeBarCells();
return;
}
case 1039:
{
// The finally block clears the busy flag even if RefreshGrid throws.
try
{
RefreshGrid(null, EventArgs.Empty);
}
finally
{
isBusy2.Value=false;
}
return;
}
case 1040:
{
// The finally block resets IsExpanded even if RebuildRowCache throws.
try
{
RebuildRowCache(null, EventArgs.Empty);
}
finally
{
dataManagerState.IsExpanded.Value=false;
}
return;
}
case 1041:
{
Point location=dataManagerState.SafeLocation.Set(Point.Empty);
ShowTooltipAt(location);
return;
}
// Any other message goes to the base control's normal handling.
default:
{
base.WndProc(ref m);
return;
}
}
}
}
}
