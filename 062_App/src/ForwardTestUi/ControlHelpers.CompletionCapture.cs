/*
 * Rewinds the forward test to its curve's initial bar and runs the callback, and moves a
 * background task's completion onto the owner's thread. OnTaskCompleted returns early for a
 * disposed owner; otherwise it calls Invoke with StopTimerAndNotify, which stops the refresh
 * timer, clears IsRunning and runs Callback.
 */
using IxroLio.UI;
using IxroLio.WhatIf.Resources;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ForwardTestUi
{
	internal sealed partial class ControlHelpers : AbstractPartControl
	{
		private sealed partial class CompletionCapture
		{
			internal void RunCompletion()
			{
				Owner.MoveToBar(Owner.forwardTestState.Curve.InitialBarIndex);
				global::System.Action action = Callback;
				if (action != null)
				{
					ChartStyleHelper.InvokeCallback(action, '\u0328', 805);
				}
			}
		}

		private sealed class ThreadMarshalCapture
		{
			public ControlHelpers Owner;

			public Action Callback;

			public MethodInvoker PendingInvoker;

			internal void WaitForSignal()
			{
				// Repeats the check until WaitForHandle returns true for the stop signal.
				while (!ctlForwardTest.WaitForHandle(Owner.forwardTestState.StopSignal, 100, 758, '\u02e0'))
				{
				}
			}

			internal void OnTaskCompleted(Task _)
			{
				if (ChartHelper.IsControlDisposed(Owner, '\u008f', 170))
				{
					return;
				}
				// Builds the delegate once and caches it, so later completions reuse it.
				MethodInvoker invoker = PendingInvoker;
				if (invoker == null)
				{
					invoker = new MethodInvoker(StopTimerAndNotify);
					PendingInvoker = invoker;
				}
				Owner.Invoke(invoker);
			}

			internal void StopTimerAndNotify()
			{
				Owner.refreshTimer.Stop();
				Owner.forwardTestState.IsRunning = false;
				Action action = Callback;
				if (action != null)
				{
					action();
				}
			}
		}
	}
}
