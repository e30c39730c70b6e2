/*
 * Nested helper types for StrategyPartControl: a closure that forwards refresh requests to its
 * owner, a context that carries the settings for one position import and runs it against a data
 * feed, and holders that group the designer container and the owner's layout controls.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using zalneBex;
using galdaLio;
using galdaLio.Underlyings;
using beeUI;
using DevComponents.Editors.DateTimeAdv;
using IxroLio.Strategy.Controls.Basket;
using IxroLio.Strategy.Controls.Views;
using IxroLio.Strategy.Resources;
using IxroLio.Strategy.Resources.Forms;
using IxroLio.UI;

namespace StrategyPanels
{
    internal sealed partial class StrategyPartControl : AbstractPartControl
    {
        private sealed partial class ImportClosure
        {
            internal void Refresh()
            {
                Owner.RefreshLayoutControls();
            }
        }

        private sealed class LoadContext
        {
            public StrategyPartControl Owner;
            public bool IsEnabled;
            /// <summary>
            /// May be null; this class checks it only on the failure path and otherwise passes it
            /// unchanged to ImportPositions.
            /// </summary>
            public Action<CompletionCallbackArgs> OnComplete;
            public Guid Id;
            public Underlying Underlying;

            /// <summary>
            /// Returns early, without importing or invoking OnComplete, when the check on m and Id
            /// succeeds; otherwise hands the stored flag, underlying and callback to the owner's
            /// ImportPositions.
            /// </summary>
            internal void RunFeed(DataFeed.IDataFeed e, Guid m, ConcurrentDictionary<DataFeed.SymbolSelection, DataFeed.OpenPosition> x)
            {
                if (frmStrategySettings.Ⴐ(m, Id, 40, 94))
                {
                    return;
                }
                try
                {
                    Owner.ImportPositions(IsEnabled, e, Underlying, x, OnComplete);
                }
                catch (Exception ex)
                {
                    // Any exception from the import is logged and shown in a dialog, then
                    // OnComplete receives Failed so a waiting caller still gets a result.
                    ctlPayoff.Ⴐ<Exception, Logger>(ctlBasket.ႰႷ(230, 165), ex, 644, 761);
                    beeDialogs.ShowTaskError(ctlGeneral.ႥႷ(), ctlStrategy.ႰႣ(ex, 942, 976), true, null);
                    if (OnComplete != null)
                    {
                        OnComplete(CompletionCallbackArgs.Failed);
                    }
                }
            }
        }

        internal sealed class DesignerParts
        {
            internal System.ComponentModel.IContainer Components;
        }

        internal sealed class LayoutControls
        {
            internal beeTableLayoutPanel LayoutPanel;
            internal Label TitleLabel;
            internal Label DateLabel;
            internal Label ValueLabel;
            internal DateTimeInput DatePicker;
            internal beeDoubleInput FirstInput;
            internal beeDoubleInput SecondInput;
        }
    }
}
