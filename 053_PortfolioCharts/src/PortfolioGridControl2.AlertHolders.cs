/*
 * Clears and rebuilds the alert grid panel's quick alerts, and sets up a read-only column panel
 * that can sit inside a grid container. RefreshAlerts looks up the workflow extension and its
 * manager for the strategy context, disposes each non-null quick-alert item, empties the
 * collection, then runs six refresh steps in a fixed order with the caller's sender and args.
 * Every nested holder class stores one public WorkflowItem and returns it from its getter,
 * ignoring both arguments. ColumnCacheEntry picks its header font and column layout in the
 * constructor and releases that font on disposal only if it created the font itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using galdaLio;
using IxroLio.Workflow;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioGridControl2 : IxroLio.UI.AbstractPartControl
    {
        internal sealed partial class AlertGridPanel : GridPanel
        {
            /// <summary>
            /// If the extension, its manager or the QuickAlerts collection is missing, the method
            /// returns silently before anything is disposed. In that case none of the six refresh
            /// steps below run either.
            /// </summary>
            public void RefreshAlerts(object sender, EventArgs e)
            {
                // The `as` cast gives null when the lookup returns nothing or returns another
                // type, so the type test below handles both cases the same way.
                WorkflowExtension extension = RenameDialog2.FindStrategyExtension(strategyContext, typeof(WorkflowExtension), 307, 'ċ') as WorkflowExtension;
                if (!(extension is WorkflowExtension))
                {
                    return;
                }

                // The manager is fetched again for each guard and for the loop rather than kept in
                // a local. These null checks only protect the later calls if each
                // GetWorkflowManager call yields the same manager.
                if (HedgeSettingsForm.GetWorkflowManager(extension, 'é', 220) == null)
                {
                    return;
                }

                if (HedgeSettingsForm.GetWorkflowManager(extension, '͑', 868).QuickAlerts == null)
                {
                    return;
                }

                foreach (KeyValuePair<Guid, WorkflowItem> pair in HedgeSettingsForm.GetWorkflowManager(extension, 'ȟ', 554).QuickAlerts)
                {
                    // Null entries are skipped here but stay in the dictionary until the Clear
                    // below removes them.
                    if (pair.Value != null)
                    {
                        JsonRestSerializer.DisposeWorkflowItem(pair.Value, 860, 775);
                    }
                }

                // Clearing after the loop rather than inside it avoids changing the dictionary
                // while it is being enumerated, which would throw InvalidOperationException.
                HedgeSettingsForm.GetWorkflowManager(extension, 'ϊ', 1023).QuickAlerts.Clear();
                // These steps start only after the collection has been emptied, so the first of
                // them sees no quick alerts. All six receive the same sender and event args that
                // reached RefreshAlerts.
                SaveAlertEdits(sender, e);
                RunContextWorkflowAction(sender, e);
                RunExtensionWorkflowAction(sender, e);
                ApplyOptionWorkflows(sender, e);
                RefreshAlertRules(sender, e);
                AddUnderlyingAlerts(sender, e);
            }

            /// <summary>
            /// A static constructor runs once, before the type is first used. Every nested holder
            /// class below has the same static constructor, so first use of any of these types also
            /// calls AttachResourceResolver.
            /// </summary>
            [System.Security.SecuritySafeCritical]
            static AlertGridPanel()
            {
                ChartPartControl.AttachResourceResolver();
            }

            /// <summary>
            /// Callers set Item directly, and GetItem hands that same reference back. Its (Guid,
            /// WorkflowItem) parameters are accepted but never read, so any key or item gives the
            /// same result.
            /// </summary>
            internal sealed class ItemHolderAlpha
            {
                public WorkflowItem Item;

                public ItemHolderAlpha()
                {
                }

                internal WorkflowItem GetItem(Guid key, WorkflowItem item)
                {
                    return Item;
                }

                [System.Security.SecuritySafeCritical]
                static ItemHolderAlpha()
                {
                    ChartPartControl.AttachResourceResolver();
                }
            }

            /// <summary>
            /// Same shape as the other holders, but private, so only code inside AlertGridPanel can
            /// create or use it.
            /// </summary>
            private sealed class AlertState
            {
                public WorkflowItem Item;

                public AlertState()
                {
                }

                internal WorkflowItem GetItem(Guid key, WorkflowItem item)
                {
                    return Item;
                }

                [System.Security.SecuritySafeCritical]
                static AlertState()
                {
                    ChartPartControl.AttachResourceResolver();
                }
            }

            internal sealed class ItemHolderGamma
            {
                public WorkflowItem Item;

                public ItemHolderGamma()
                {
                }

                internal WorkflowItem GetItem(Guid key, WorkflowItem item)
                {
                    return Item;
                }

                [System.Security.SecuritySafeCritical]
                static ItemHolderGamma()
                {
                    ChartPartControl.AttachResourceResolver();
                }
            }

            internal sealed class ItemHolderDelta
            {
                public WorkflowItem Item;

                public ItemHolderDelta()
                {
                }

                internal WorkflowItem GetItem(Guid key, WorkflowItem item)
                {
                    return Item;
                }

                [System.Security.SecuritySafeCritical]
                static ItemHolderDelta()
                {
                    ChartPartControl.AttachResourceResolver();
                }
            }

            internal sealed class ItemHolderEpsilon
            {
                public WorkflowItem Item;

                public ItemHolderEpsilon()
                {
                }

                internal WorkflowItem GetItem(Guid key, WorkflowItem item)
                {
                    return Item;
                }

                [System.Security.SecuritySafeCritical]
                static ItemHolderEpsilon()
                {
                    ChartPartControl.AttachResourceResolver();
                }
            }

            private sealed class AlertItemState
            {
                public WorkflowItem Item;

                public AlertItemState()
                {
                }

                /// <summary>
                /// Despite its different name, this returns Item exactly as the GetItem of the
                /// sibling holders does, using neither argument.
                /// </summary>
                internal WorkflowItem GetItemAndMask(Guid key, WorkflowItem item)
                {
                    return Item;
                }

                [System.Security.SecuritySafeCritical]
                static AlertItemState()
                {
                    ChartPartControl.AttachResourceResolver();
                }
            }

            private sealed class EmailAlertState
            {
                public WorkflowItem Item;

                public EmailAlertState()
                {
                }

                internal WorkflowItem GetItem(Guid key, WorkflowItem item)
                {
                    return Item;
                }

                [System.Security.SecuritySafeCritical]
                static EmailAlertState()
                {
                    ChartPartControl.AttachResourceResolver();
                }
            }

            private sealed class ItemHolderTheta
            {
                public WorkflowItem Item;

                public ItemHolderTheta()
                {
                }

                internal WorkflowItem GetItem(Guid key, WorkflowItem item)
                {
                    return Item;
                }

                [System.Security.SecuritySafeCritical]
                static ItemHolderTheta()
                {
                    ChartPartControl.AttachResourceResolver();
                }
            }

            private sealed class ItemHolderIota
            {
                public WorkflowItem Item;

                public ItemHolderIota()
                {
                }

                internal WorkflowItem GetItem(Guid key, WorkflowItem item)
                {
                    return Item;
                }

                [System.Security.SecuritySafeCritical]
                static ItemHolderIota()
                {
                    ChartPartControl.AttachResourceResolver();
                }
            }

            internal sealed class ItemHolderKappa
            {
                public WorkflowItem Item;

                public ItemHolderKappa()
                {
                }

                internal WorkflowItem GetItem(Guid key, WorkflowItem item)
                {
                    return Item;
                }

                [System.Security.SecuritySafeCritical]
                static ItemHolderKappa()
                {
                    ChartPartControl.AttachResourceResolver();
                }
            }

            private sealed class ConditionHolder
            {
                public WorkflowItem Item;

                public ConditionHolder()
                {
                }

                internal WorkflowItem GetItem(Guid key, WorkflowItem item)
                {
                    return Item;
                }

                [System.Security.SecuritySafeCritical]
                static ConditionHolder()
                {
                    ChartPartControl.AttachResourceResolver();
                }
            }

            internal sealed class ActionHolder
            {
                public WorkflowItem Item;

                public ActionHolder()
                {
                }

                internal WorkflowItem GetItem(Guid key, WorkflowItem item)
                {
                    return Item;
                }

                [System.Security.SecuritySafeCritical]
                static ActionHolder()
                {
                    ChartPartControl.AttachResourceResolver();
                }
            }

            internal sealed class ItemHolderNu
            {
                public WorkflowItem Item;

                public ItemHolderNu()
                {
                }

                internal WorkflowItem GetItem(Guid key, WorkflowItem item)
                {
                    return Item;
                }

                [System.Security.SecuritySafeCritical]
                static ItemHolderNu()
                {
                    ChartPartControl.AttachResourceResolver();
                }
            }

            internal sealed class ItemHolderXi
            {
                public WorkflowItem Item;

                public ItemHolderXi()
                {
                }

                internal WorkflowItem GetItem(Guid key, WorkflowItem item)
                {
                    return Item;
                }

                [System.Security.SecuritySafeCritical]
                static ItemHolderXi()
                {
                    ChartPartControl.AttachResourceResolver();
                }
            }

            internal sealed class ItemHolderOmicron
            {
                public WorkflowItem Item;

                public ItemHolderOmicron()
                {
                }

                internal WorkflowItem GetItem(Guid key, WorkflowItem item)
                {
                    return Item;
                }

                [System.Security.SecuritySafeCritical]
                static ItemHolderOmicron()
                {
                    ChartPartControl.AttachResourceResolver();
                }
            }

            private sealed class ItemHolderPi
            {
                public WorkflowItem Item;

                public ItemHolderPi()
                {
                }

                /// <summary>
                /// Same behaviour as AlertItemState.GetItemAndMask: the stored Item comes back
                /// unchanged.
                /// </summary>
                internal WorkflowItem GetItemAndMask(Guid key, WorkflowItem item)
                {
                    return Item;
                }

                [System.Security.SecuritySafeCritical]
                static ItemHolderPi()
                {
                    ChartPartControl.AttachResourceResolver();
                }
            }
        }

        private sealed partial class ColumnCacheEntry : GridPanel
        {
            /// <summary>
            /// The parent passed to the constructor. It is used only during construction and is set
            /// to null on disposal.
            /// </summary>
            private GridContainer container;

            /// <summary>
            /// Holds the owner context and the header font. IsActive is set only when this panel
            /// creates its own font, and Dispose checks it to decide whether that font should be
            /// released.
            /// </summary>
            private PayoffChartStyleEditor.DisplayState chooserPresenter;

            public ColumnCacheEntry(StrategyContext context, GridContainer parent)
            {
                chooserPresenter = new PayoffChartStyleEditor.DisplayState();
                chooserPresenter.OwnerContext = context;
                container = parent;
                // With a parent that has a grid, the header font is taken from that grid and the
                // panel adds itself to the parent's rows. IsActive is not set on this path, so
                // Dispose leaves the borrowed font alone.
                if (container != null && HedgeSettingsForm2.GetSuperGrid(container, 823, '͍') != null)
                {
                    chooserPresenter.HeaderFont = PortfolioAnalysisControl2.GetControlFont(HedgeSettingsForm2.GetSuperGrid(container, 291, 'ř'), 598, 'ɖ');
                    PortfolioMarginsSettingsControl.GetRows(parent, 724, 677).Add(this);
                }
                else
                {
                    // Without a parent grid, a 9-point regular font is created and marked as owned
                    // through IsActive. On this path the panel is not added to any row collection.
                    chooserPresenter.HeaderFont = new Font(FontFactory.GetFontName(26, 141280520, 8), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
                    chooserPresenter.IsActive = true;
                }

                // The empty catch swallows any exception from creating columns or applying the
                // font, so the read-only and title settings below are still applied.
                try
                {
                    ResetPanelState();
                    IxroLio.Portfolio.Resources.Controls.ctlStrategiesQuickAlerts.ႨႤ<Font, GridPanel>(this, chooserPresenter.HeaderFont, 763, '˧');
                }
                catch
                {
                }

                // The panel is made read-only, editing is turned off and selection works by whole
                // row. The title is shown at a height of 22 with its text and a 10.25-point bold
                // font.
                GridAccessor.SetReadOnly(this, true, 565, 'Ʌ');
                BloombergRatesRow.SetAllowEdit(this, false, 934, 948);
                ContextResolver.SetPanelFlag(this, false, '˽', '˻');
                PortfolioAnalysisControl2.SetGridRowOptions(this, false, 317, 357);
                IxroLio.Portfolio.Views.ctlViewHistoryMesh.SetPanelOption(this, false, 27, 44);
                PayoffSettingsPanel.SetSelectionGranularity(this, SelectionGranularity.Row, 'Ŀ', 278);
                ChartPartControl2.ApplyVisibility(PortfolioAnalysisControl.GetGridTitle(this, 856, '͈'), true, 642, 706);
                CashFlowSettingsControl.SetGridRowHeight(PortfolioAnalysisControl.GetGridTitle(this, 887, 'ͧ'), 22, 726, 671);
                PortfolioAnalysisControl.GetGridTitle(this, 283, 'ċ').Text = AxisScaleHelper.GetText(424913753, 5L, 4);
                base.DefaultVisualStyles.TitleStyles.Default.Font = new Font(FontFactory.GetFontName(13, 141280517, 5), 10.25f, FontStyle.Bold);
                // The context's MixedViewColumns are used only when the context exists and the
                // list has at least one entry. For example, three mixed-view columns are applied
                // and the constructor returns. A null context, a null list or a count of 0 falls
                // through to the default layout.
                if (chooserPresenter.OwnerContext != null && chooserPresenter.OwnerContext.MixedViewColumns != null && chooserPresenter.OwnerContext.MixedViewColumns.Count > 0)
                {
                    ApplyColumnProperties(chooserPresenter.OwnerContext.MixedViewColumns, false);
                    return;
                }

                ApplyColumnProperties(Security.GetDefaultLayout(), false);
            }

            /// <summary>
            /// Only a font this panel created (IsActive true and not null) is disposed, and the
            /// reference is cleared so it is not released twice. The container and context
            /// references are dropped, and base.Dispose runs whether disposing is true or false.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (chooserPresenter.IsActive && chooserPresenter.HeaderFont != null)
                    {
                        IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.DisposeObject(chooserPresenter.HeaderFont, 'Ǹ', 430);
                        chooserPresenter.HeaderFont = null;
                    }

                    container = null;
                    chooserPresenter.OwnerContext = null;
                }

                base.Dispose(disposing);
            }

            /// <summary>
            /// Passes null to CreateColumns. It is called only from the constructor, inside the try
            /// block that swallows exceptions.
            /// </summary>
            private void ResetPanelState()
            {
                PortfolioAnalysisControl2.CreateColumns(this, null, 924, 'τ');
            }

            /// <summary>
            /// BeginGridUpdate is inside the try block, so EndDataUpdate runs in the finally block
            /// even if starting the update or reloading the rows throws. This keeps the update
            /// calls paired.
            /// </summary>
            public void RefreshData()
            {
                try
                {
                    HedgeColorSettingsControl.BeginGridUpdate(this, 6, '\u0010');
                    ReloadSecurityRows();
                }
                finally
                {
                    base.EndDataUpdate();
                }
            }
        }
    }
}
