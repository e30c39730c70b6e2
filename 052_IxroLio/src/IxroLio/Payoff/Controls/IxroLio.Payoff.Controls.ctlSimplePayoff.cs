/*
 * A background loop polls the wait handles of each control queued in the shared Support map and
 * turns each signaled handle into a window message to that control's handle. Each pass snapshots
 * and clears Support, visits entries by descending value, skips controls flagged by the disposal,
 * usability or updating checks, and bumps per-control counts in activeInstances and calcTokens.
 * The loop runs while instanceCounter is positive, sleeps only after passes where nothing fired,
 * and clears workerThread on exit. Small holder classes capture a value or inclusive key bounds
 * for use over pairs of doubles.
 */
using calneVo;
using zalneBex;
using IxroLio.Payoff.Forms;
using IxroLio.Payoff.Resources;
using IxroLio.UI;
using SymbolManagerConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace IxroLio.Payoff.Controls
{
  public partial class ctlSimplePayoff : AbstractPartControl
  {
    private sealed partial class Callbacks
    {
      internal void ProcessPendingEntries()
      {
        // The loop ends only once instanceCounter is zero or less; an exception inside a pass is
        // logged and the next pass still runs.
        while (ctlSimplePayoff.instanceCounter.Value > 0L)
        {
          try
          {
            // Enumerating a copy and then clearing Support lets other threads queue controls
            // during the pass without changing the collection being walked.
            Dictionary<ctlSimplePayoff, int> concurrentDictionary1 = new Dictionary<ctlSimplePayoff, int>(Support);
            ctlSimplePayoff.Support.Clear();
            bool changesRequired = false;
            // Entries with higher values are handled first; with values 3 and 1, the control
            // holding 3 comes first. The selector delegate is cached in a static field on first
            // use.
            foreach (KeyValuePair<ctlSimplePayoff, int> keyValuePair in concurrentDictionary1.OrderByDescending<KeyValuePair<ctlSimplePayoff, int>, int>(DescendingKeySelector ?? (DescendingKeySelector = new Func<KeyValuePair<ctlSimplePayoff, int>, int>(Instance.SelectEntryValue))))
            {
              ctlSimplePayoff key = keyValuePair.Key;
              if (key == null)
                continue;
              if (ctlPayoffTemplateOpenInterest.IsControlDisposed<Control>(key, 741, '˗'))
                continue;
              if (ctlPortfolioHistoryDataColors.IsControlUsable<Control>(key, 'Ę', 352))
                continue;
              if (ctlChartsCompound.ReadThreadSafeBool<ThreadSafeBool>(key.chartView.IsUpdating, 493, 421))
                continue;
              HandleRef hwnd = key.HWND;
              try
              {
                // anySignaled gathers whether the redraw or update handle fired, so the message on
                // the next send goes out once for both.
                bool anySignaled = false;
                bool flag = false;
                if (key.chartView.RedrawSignal != null)
                {
                  flag = frmPayoffTemplateSettings.WaitForHandle<WaitHandle>(key.chartView.RedrawSignal, 0, 904, 993);
                  anySignaled |= flag;
                  if (flag)
                  {
                    ctlXHistoryRiskReward.PostWindowMessage(hwnd, 1031U, IntPtr.Zero, IntPtr.Zero, 480, 395);
                    // A control not yet in activeInstances starts at 1; an existing count is
                    // raised by one through IncrementTracked.
                    ctlSimplePayoff.activeInstances.AddOrUpdate(key, 1, AddIncrement ?? (AddIncrement = new Func<ctlSimplePayoff, int, int>(Instance.IncrementTracked)));
                  }
                }
                if (key.chartView.UpdateSignal != null)
                {
                  flag = frmPayoffTemplateSettings.WaitForHandle<WaitHandle>(key.chartView.UpdateSignal, 0, 468, 445);
                  anySignaled |= flag;
                  if (flag)
                  {
                    ctlXHistoryRiskReward.PostWindowMessage(hwnd, 1032U, IntPtr.Zero, IntPtr.Zero, 998, 909);
                    ctlSimplePayoff.calcTokens.AddOrUpdate(key, 1, AddOrUpdateIncrement ?? (AddOrUpdateIncrement = new Func<ctlSimplePayoff, int, int>(Instance.IncrementUntracked)));
                  }
                }
                // Sent once after both checks, and only when at least one of them fired.
                if (anySignaled)
                  ctlComparisonPayoff.SendWindowMessage(hwnd, 1034U, IntPtr.Zero, IntPtr.Zero, 414, 'Ƃ');
                if (key.calcSignal != null)
                  flag = frmPayoffTemplateSettings.WaitForHandle<WaitHandle>(key.calcSignal, 0, 439, 478);
                anySignaled |= flag;
                if (flag)
                  ctlXHistoryRiskReward.PostWindowMessage(hwnd, 1033U, IntPtr.Zero, IntPtr.Zero, 233, 130);
                // Any signaled handle in the pass marks it busy, which skips the sleep below.
                changesRequired |= anySignaled;
                // Drops any entry for this control re-added to Support since the snapshot, as the
                // control has just been handled.
                ctlSimplePayoff.Support.TryRemove(key, out int _);
              }
              catch (Exception ex)
              {
                // A failure for one control is logged and the remaining controls in the snapshot
                // are still visited.
                frmPayoffTemplateSettings.LogException<Exception, Logger>(ctlChartsCompound.GetLogger(610, 'ȍ'), ex, 916, 900);
              }
            }
            // A pass with no signaled handle pauses 100 ms; busy passes loop again at once.
            if (!changesRequired)
              Thread.Sleep(100);
          }
          catch (ObjectDisposedException ex)
          {
            // A disposed object during a pass is written to the console and the loop carries on.
            Console.WriteLine(ex.ExtendedMessage(-1));
          }
          catch (Exception ex)
          {
            Logger.Iceberg.Error(ex);
          }
        }
        // Clears the stored worker reference once the loop has ended.
        ctlSimplePayoff.workerThread.Value = null;
      }

      internal int SelectEntryValue(KeyValuePair<ctlSimplePayoff, int> entry) => entry.Value;

      /// <summary>
      /// Each Increment helper serves as the AddOrUpdate update function, returning the existing
      /// count plus one and ignoring the control.
      /// </summary>
      internal int IncrementTracked(ctlSimplePayoff control, int count) => count + 1;

      internal int IncrementUntracked(ctlSimplePayoff control, int count) => count + 1;

      internal int IncrementWithCache(ctlSimplePayoff control, int count) => count + 1;

      /// <summary>
      /// The pair-key helpers return the key of a price pair for use as a selector.
      /// </summary>
      internal double ReadPairKeyChecked(KeyValuePair<double, double> entry) => entry.Key;

      internal double GetPairKey(KeyValuePair<double, double> entry) => entry.Key;

      internal int IncrementMasked(ctlSimplePayoff control, int count) => count + 1;

      internal int IncrementSimple(ctlSimplePayoff control, int count) => count + 1;

      internal double PeekPairKey(KeyValuePair<double, double> entry) => entry.Key;

      internal double TakePairKey(KeyValuePair<double, double> entry) => entry.Key;

      internal int IncrementWithByteCopy(ctlSimplePayoff control, int count) => count + 1;

      internal int IncrementAlternate(ctlSimplePayoff control, int count) => count + 1;

      internal int IncrementFallback(ctlSimplePayoff control, int count) => count + 1;

      internal CurrencyDescription SelectCurrencyDescription(KeyValuePair<int, CurrencyDescription> entry) => entry.Value;

      internal int IncrementWithByteTable(ctlSimplePayoff control, int count) => count + 1;
    }

    /// <summary>
    /// ReadBaseValue returns the captured BaseValue whatever its two arguments are.
    /// </summary>
    private sealed class CurveValueHolder
    {
      public double BaseValue;

      internal double ReadBaseValue(double e, double m) => this.BaseValue;
    }

    private sealed class PriceBase
    {
      public double Threshold;

      internal double ReadThreshold(double e, double m) => this.Threshold;
    }

    /// <summary>
    /// Both range tests are inclusive at each end; with bounds 10 and 20, keys 10, 15 and 20 pass
    /// and 20.5 fails.
    /// </summary>
    private sealed class PriceFilter
    {
      public double LowerBound;
      public double UpperBound;
      public Func<KeyValuePair<double, double>, bool> RangeTest;

      internal bool IsInRange(KeyValuePair<double, double> e)
      {
        return e.Key >= this.LowerBound && e.Key <= this.UpperBound;
      }

      internal bool IsInRangeTracked(KeyValuePair<double, double> e)
      {
        return e.Key >= this.LowerBound && e.Key <= this.UpperBound;
      }
    }

    /// <summary>
    /// IsInBounds accepts keys from MinimumBound to MaximumBound, both ends included.
    /// </summary>
    private sealed class PriceRange
    {
      public double MinimumBound;
      public double MaximumBound;

      internal bool IsInBounds(KeyValuePair<double, double> e)
      {
        return e.Key >= this.MinimumBound && e.Key <= this.MaximumBound;
      }
    }

    /// <summary>
    /// IsInSpan accepts keys from SpanStart to SpanEnd inclusive, so a key equal to either end
    /// passes.
    /// </summary>
    private sealed class PriceLimit
    {
      public double SpanStart;
      public double SpanEnd;

      internal bool IsInSpan(KeyValuePair<double, double> e) => e.Key >= this.SpanStart && e.Key <= this.SpanEnd;
    }
  }
}
