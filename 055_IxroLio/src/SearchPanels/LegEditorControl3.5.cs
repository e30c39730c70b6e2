/*
 * Nested helpers for a leg-editing user control, each capturing the owning control and the legs or
 * panel it needs. The add and replace handlers change the owner's strategy leg list, then call
 * RefreshView so the display matches the list. The host forwards selection and value change events
 * to the owner's RunLockedAction with a fixed target. The invoker removes a captured panel from
 * the results grid's controls and disposes it.
 */
#pragma warning disable 1591
#pragma warning disable 465

namespace SearchPanels {
    using System;
    using System.Windows.Forms;
    internal sealed partial class LegEditorControl3 : System.Windows.Forms.UserControl {

    [System.Security.SecuritySafeCritical]
    internal static int FindLegRow<TPanel, TControl>(TPanel panel, TControl control, int reserved, short reservedKey) where TPanel : System.Windows.Forms.TableLayoutPanel
    where TControl : System.Windows.Forms.Control{
        // Returns the row the table layout assigns to the control.
        return panel.GetRow(control);
    }

        [System.Serializable]
        internal sealed class LegSelectors {

            public static readonly LegSelectors Instance;

            public static Func<IxroLio.Search.Engine.SearchLeg, char> KeySelector;

            public static Func<IxroLio.Search.Engine.SearchLeg, char> CodeSelector;

            public static Func<IxroLio.Search.Engine.SearchLeg, char> SymbolSelector;

            [System.Security.SecuritySafeCritical]
            static LegSelectors() {
                // The static constructor builds the shared Instance once, before the class is
                // first used; the three selector fields are not assigned here and stay null until
                // set.
                Instance = new LegSelectors();
            }

            public LegSelectors() {
            }

            /// <summary>
            /// These three methods share the signature of the selector fields above, so they can be
            /// bound to them as delegates; each passes a different constant pair to GetLegIndex.
            /// </summary>
            internal char GetLegKey(IxroLio.Search.Engine.SearchLeg leg) { return SymbolGridPanel.GetLegIndex<IxroLio.Search.Engine.SearchLeg>(leg, 829, 768); }

            internal char GetLegCode(IxroLio.Search.Engine.SearchLeg leg) { return SymbolGridPanel.GetLegIndex<IxroLio.Search.Engine.SearchLeg>(leg, 320, 381); }

            internal char GetLegSymbol(IxroLio.Search.Engine.SearchLeg leg) { return SymbolGridPanel.GetLegIndex<IxroLio.Search.Engine.SearchLeg>(leg, 533, 552); }
        }

        private sealed class AddLegHandler {

            public LegEditorControl3 Owner;

            public IxroLio.Search.Engine.SearchLeg Leg;

            public AddLegHandler() {
            }

            internal void OnAddLeg(object sender, EventArgs e) {
                // Appends the captured leg first, so that the refresh that follows shows it.
                Owner.Strategy.Legs.Add(Leg);
                Owner.RefreshView();
            }
        }

        private sealed class NewLegState {

            public LegEditorControl3 Owner;

            public IxroLio.Search.Engine.SearchLeg OldLeg;

            public IxroLio.Search.Engine.SearchLeg NewLeg;

            public NewLegState() {
            }

            internal void OnReplaceLeg(object sender, EventArgs e) {
                // IndexOf gives -1 when OldLeg is absent, and the range check then skips the
                // replacement; for example, with three legs and OldLeg at index 1, slot 1 is
                // overwritten with NewLeg.
                int index = Owner.Strategy.Legs.IndexOf(OldLeg);
                if (index >= 0 && index < Owner.Strategy.Legs.Count) {
                    Owner.Strategy.Legs[index] = NewLeg;
                }
                // Refreshes even when nothing was replaced.
                Owner.RefreshView();
            }
        }

        private sealed class LegIndexFilter {

            public IxroLio.Search.Engine.SearchLeg Leg;

            public Func<IxroLio.Search.Engine.SearchLeg, bool> Predicate;

            public LegIndexFilter() {
            }

            /// <summary>
            /// True only when the value computed for the given leg is greater than the captured
            /// leg's LegIndex.
            /// </summary>
            internal bool Matches(IxroLio.Search.Engine.SearchLeg leg) { return SymbolGridPanel.GetLegIndex<IxroLio.Search.Engine.SearchLeg>(leg, 514, 575) > Leg.LegIndex; }
        }

        private sealed class LegEditorHost {

            public LegEditorControl3 Owner;

            public SearchSettingsPanel Target;

            public LegEditorHost() {
            }

            internal void OnSelectionChanged(object sender, EventArgs e) {
                // Both handlers make the same call with the same target, so a selection change and
                // a value change have the same effect.
                Owner.RunLockedAction(Target);
            }

            internal void OnValueChanged(object sender, EventArgs e) {
                Owner.RunLockedAction(Target);
            }
        }

        private sealed class ActionInvoker {

            public System.Windows.Forms.UserControl Panel;

            public LegEditorControl3 Owner;

            public ActionInvoker() {
            }

            internal void DetachAndDispose() {
                // This guard and the null assignment below let DetachAndDispose run more than
                // once; every later call returns here.
                if ((object)Panel == null) {
                    return;
                }
                // Removes the panel from the control collection obtained for the results grid
                // before the panel is disposed.
                IxroLio.Search.UI.DesignControls.CtlDesigner.GetControls<System.Windows.Forms.Control>(Owner.bindings.resultsGrid, 'c', 51).Remove((System.Windows.Forms.Control)Panel);
                IxroLio.Search.UI.DesignControls.CtlPayoffResultPreview.DisposeComponent<System.ComponentModel.Component>(Panel, 771, 773);
                Panel = null;
            }
        }
    }
}
