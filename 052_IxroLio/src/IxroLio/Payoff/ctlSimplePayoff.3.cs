/*
 * Tears down the control and dispatches its custom window messages. Dispose sets a shared flag,
 * bumps a counter, drops this instance from three shared collections, then frees its own resources
 * around a bounded wait for another flag. WndProc turns messages WM_USER+1 through WM_USER+10 into
 * calls on this control's drawing and input methods, so that work runs on the thread that owns the
 * window handle. StartAutoRedrawThread starts one shared thread running RedrawThreadLoop.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using zalneBex;
using IxroLio.UI;

namespace IxroLio.Payoff
{
    public partial class ctlSimplePayoff : AbstractPartControl
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The flag and counter change before anything is freed, and the instance is
                // removed from the three shared collections so entries keyed on it no longer reach
                // it.
                ႥႨ.Value = true;
                ႥႳ.Increment();
                ႥႥ.TryRemove(this, out _);
                ႥႷ.TryRemove(this, out _);
                ႥႤ.TryRemove(this, out _);

                if (bc.ႣႠ != null)
                {
                    bc.ႣႠ.Dispose();
                    bc.ႣႠ = null;
                }

                // Polls for up to about 3000 ms until the flag turns true, pumping messages with
                // Application.DoEvents so this window's handlers can still run meanwhile; the info
                // line is logged only on the first pass, and a timeout logs a warning and
                // continues disposal instead of hanging.
                var waitStart = Environment.TickCount;
                var firstWait = true;
                while (!ႥႭ.Value)
                {
                    if (firstWait)
                    {
                        Logger.Instance.Info("");
                        firstWait = false;
                    }

                    Application.DoEvents();
                    Thread.Sleep(1);
                    if (Environment.TickCount - waitStart > 3000)
                    {
                        Logger.Instance.Warn("");
                        break;
                    }
                }

                // Each resource below is disposed only after that wait, and a disposed field is
                // set to null so a second Dispose skips it.
                if (ႠႥ != null)
                {
                    ႠႥ.Dispose();
                    ႠႥ = null;
                }

                if (bc.ႣႷ != null)
                {
                    bc.ႣႷ.Dispose();
                    bc.ႣႷ = null;
                }

                if (ႠႤ != null)
                {
                    ႠႤ.Dispose();
                    ႠႤ = null;
                }

                if (ႭႥ != null)
                {
                    ႭႥ.Dispose();
                    ႭႥ = null;
                }

                if (bc.ႣႨ != null)
                {
                    bc.ႣႨ.Dispose();
                    bc.ႣႨ = null;
                }

                if (ႥႣ is object)
                {
                    ႥႣ.Dispose();
                    ႥႣ = null;
                }

                if (ႨႷ != null)
                {
                    // Null entries are skipped, and the list is emptied rather than set to null.
                    ႨႷ.ForEach(item =>
                    {
                        if (item != null)
                            item.Dispose();
                    });
                    ႨႷ.Clear();
                }

                if (bc.ႣႼ != null)
                {
                    bc.ႣႼ.Dispose();
                    bc.ႣႼ = null;
                }

                // These fields are only dropped, not disposed, leaving their objects to the
                // garbage collector.
                bc.Ⴍ = null;
                bc.Ⴗ = null;
                ႨႨ = null;
                bc.ႥႣ = null;
                ႨႼ = null;
                ႣႰ = null;
                bc.ႥႤ = null;
                bc.ႥႠ = null;
                ႣႳ = null;
                bc.ႥႨ = null;
                bc.ႥႷ = null;
                bc.ႥႳ = null;
                bc.ႣႥ = null;
                ႳႭ = null;
                this.ႳႨ = null;
                ႳႣ = null;
                ႳႳ = null;
                ႳႠ = null;
                bc.ႣႣ = null;
                ႳႷ = null;
                ႠႨ = null;
                ႠႣ = null;
                ႠႼ = null;
            }

            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            // Each handled message returns without calling base.WndProc; any other message falls
            // through to it.
            switch (m.Msg)
            {
                case 1025:
                    {
                        // Set(null) leaves the slot empty and hands back an object, which is
                        // processed only when it is not null.
                        var pendingItem = Ⴐ.Set(null);
                        if (pendingItem is object)
                            ႨႥႭ(pendingItem);
                        return;
                    }

                case 1026:
                    {
                        INT_AtNowRedraw();
                        return;
                    }

                case 1027:
                    {
                        INT_FullRedraw();
                        return;
                    }

                case 1028:
                    {
                        ႨႥႷ();
                        return;
                    }

                case 1029:
                    {
                        var mouseData = Ⴍ.Set(null);
                        if (mouseData is object)
                            ႨႨႥ(mouseData);
                        return;
                    }

                case 1030:
                    {
                        var hasNewData = false;
                        // WaitOne(0) tests the handle without blocking; with no handle the result
                        // stays false, and it is stored in the shared value rather than returned.
                        if (ႠႥ is object)
                            hasNewData = ႠႥ.WaitOne(0);
                        bc.Ⴐ.Value = hasNewData;
                        return;
                    }

                case 1031:
                    {
                        CalculateDrawing();
                        return;
                    }

                case 1032:
                    {
                        CalculateAtNowDrawing();
                        return;
                    }

                case 1033:
                    {
                        CalculateInfoBar();
                        return;
                    }

                case 1034:
                    {
                        ႼႳ(null);
                        return;
                    }
            }

            base.WndProc(ref m);
        }

        private static void StartAutoRedrawThread()
        {
            // The counter is incremented on every call, even when a thread already exists or in
            // the designer; only one thread is ever created, and none under the Windows Forms
            // designer.
            ႥႳ.Increment();
            if (ႥႠ.Value != null)
                return;
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            ႥႠ.Value = new Thread(RedrawThreadLoop) { Name = "" };
            ႥႠ.Value.Start();
        }
    }
}
