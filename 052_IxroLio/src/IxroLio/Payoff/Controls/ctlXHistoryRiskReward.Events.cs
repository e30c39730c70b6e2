/*
 * Exposes two public events whose add and remove accessors update private backing delegate fields
 * without locks, plus a private method that passes the chart double-click delegate to
 * InvokeHandler. Each accessor derives a new delegate from the field's current value and the
 * handler through ColorSettingsPanel.MergeDelegates, then publishes it with
 * Interlocked.CompareExchange, retrying until no other thread changed the field meanwhile.
 */
using Support;
using System;
using System.Threading;
using IxroLio.UI;


namespace IxroLio.Payoff.Controls;

public partial class ctlXHistoryRiskReward : AbstractPartControl
{
/// <summary>Occurs when the chart is double-clicked.</summary>
public event EventHandler OnChartDoubleClick
{
add
{
EventHandler current = chartDoubleClick;
EventHandler previous;
do
{
previous = current;
EventHandler combined = (EventHandler)ColorSettingsPanel.MergeDelegates<Delegate, Delegate>(previous, value, 1022, 'η');
// CompareExchange stores the new delegate only if the field still holds previous and returns what
// it held, so a mismatch signals a concurrent update and the loop recomputes.
current = Interlocked.CompareExchange(ref chartDoubleClick, combined, previous);
}
while (current != previous);
}
remove
{
EventHandler current = chartDoubleClick;
EventHandler previous;
do
{
previous = current;
EventHandler remaining = (EventHandler)ColorSettingsPanel.MergeDelegates<Delegate, Delegate>(previous, value, 153, 'Ó');
current = Interlocked.CompareExchange(ref chartDoubleClick, remaining, previous);
}
while (current != previous);
}
}

/// <summary>Occurs when the info bar changes.</summary>
public event EventHandler OnInfoBarChanged
{
add
{
EventHandler current = infoBarChanged;
EventHandler previous;
do
{
previous = current;
EventHandler combined = (EventHandler)ColorSettingsPanel.MergeDelegates<Delegate, Delegate>(previous, value, 164, 'í');
current = Interlocked.CompareExchange(ref infoBarChanged, combined, previous);
}
while (current != previous);
}
remove
{
EventHandler current = infoBarChanged;
EventHandler previous;
do
{
previous = current;
EventHandler remaining = (EventHandler)ColorSettingsPanel.MergeDelegates<Delegate, Delegate>(previous, value, 196, '\u008E');
current = Interlocked.CompareExchange(ref infoBarChanged, remaining, previous);
}
while (current != previous);
}
}

/// <summary>Raises the chart double click event. Nothing is executed when no handler is attached.</summary>
private void RaiseChartDoubleClick()
{
// Reading the field once into a local keeps the null check and the invocation on the same delegate
// even if another thread removes a handler in between.
EventHandler x = chartDoubleClick;
if (x == null)
{
return;
}
InvokeHandler<EventHandler, object, EventArgs>(x, this, EventArgs.Empty, 554, 557);
}
}
