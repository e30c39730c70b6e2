/*
 * Exposes the dialog's buttons, labels, layout panels, inputs and symbol tree through paired get_
 * and set_ methods, so other code can read or swap any of these controls. Some pairs keep the
 * control in a field of this class, others read and write a member of controlStore, and a few go
 * through members such as StatusLabel, PeriodLabel, valueInput or EndValueInput. Setters for
 * controls that raise events first unhook this dialog's handlers from the control being replaced,
 * then store the new control and hook the same handlers onto it. Every setter is marked
 * Synchronized and every getter takes no lock.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace MetaStockDataFeed
{
    public partial class MetastockImporter_ : global::DataFeed.SymbolSelectionWindow
    {
        /// <summary>
        /// Getters take no lock and simply return the current backing member, so a read can run
        /// while another thread is inside a setter.
        /// </summary>
        [DebuggerNonUserCode()]
        internal virtual ButtonX get_OkButton()
        {
            return okButton;
        }

        /// <summary>
        /// For an instance method, Synchronized locks on this object for the whole call, so the
        /// detach, assign and attach steps cannot interleave with another synchronized setter on
        /// the same dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_OkButton(ButtonX value)
        {
            // The null check covers the first assignment, when there is no earlier button yet;
            // without it the -= lines would throw a NullReferenceException.
            if (okButton != null)
            {
                // Handlers are removed before replacement so a discarded button no longer calls
                // into this dialog or keeps it reachable through its event lists.
                okButton.Click -= ConfirmSelection;
                okButton.MouseEnter -= OnAfterLoad;
                okButton.MouseLeave -= OnBeforeClose;
            }

            // Null is accepted: the field is cleared and the guarded block below attaches nothing.
            okButton = value;
            if (okButton != null)
            {
                // These three subscriptions mirror exactly the three removed above, so setting the
                // same button twice still leaves one subscription per handler.
                okButton.Click += ConfirmSelection;
                okButton.MouseEnter += OnAfterLoad;
                okButton.MouseLeave += OnBeforeClose;
            }
        }

        [DebuggerNonUserCode()]
        internal virtual ButtonX get_ApplyButton()
        {
            // The backing storage is controlStore.ActionButton, so controlStore must already be
            // assigned before this pair or any other controlStore-backed accessor runs.
            return controlStore.ActionButton;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_ApplyButton(ButtonX value)
        {
            if (controlStore.ActionButton != null)
            {
                // Only the Click handler is wired for this button, so only that one is removed and
                // re-added.
                controlStore.ActionButton.Click -= HandleNoOp;
            }

            controlStore.ActionButton = value;
            if (controlStore.ActionButton != null)
            {
                // Click on the new button runs HandleNoOp.
                controlStore.ActionButton.Click += HandleNoOp;
            }
        }

        [DebuggerNonUserCode()]
        internal virtual ButtonX get_CancelButton()
        {
            // Backed by the cancelButton field of this class rather than by controlStore.
            return cancelButton;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_CancelButton(ButtonX value)
        {
            if (cancelButton != null)
            {
                // Click on this button is routed to OnSearchButtonClick, and that same handler is
                // re-attached below.
                cancelButton.Click -= OnSearchButtonClick;
            }

            cancelButton = value;
            if (cancelButton != null)
            {
                cancelButton.Click += OnSearchButtonClick;
            }
        }

        [DebuggerNonUserCode()]
        internal virtual ButtonX get_HelpButton()
        {
            // The getter and setter both go through controlStore.SecondActionButton.
            return controlStore.SecondActionButton;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_HelpButton(ButtonX value)
        {
            if (controlStore.SecondActionButton != null)
            {
                // Click on this button runs OnPreviewChanged, and the same handler is re-attached
                // below.
                controlStore.SecondActionButton.Click -= OnPreviewChanged;
            }

            controlStore.SecondActionButton = value;
            if (controlStore.SecondActionButton != null)
            {
                controlStore.SecondActionButton.Click += OnPreviewChanged;
            }
        }

        [DebuggerNonUserCode()]
        internal virtual Label get_InfoLabel()
        {
            // Reads StatusLabel, a different member from the statusLabel field that
            // get_StatusLabel returns.
            return StatusLabel;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_InfoLabel(Label value)
        {
            // This is a plain assignment with no event wiring, because no handlers are attached to
            // labels in these accessors.
            StatusLabel = value;
        }

        [DebuggerNonUserCode()]
        internal virtual Label get_DescriptionLabel()
        {
            // The three label pairs map onto controlStore.LabelFirst, LabelSecond and LabelThird
            // in order: Description, Value, Units.
            return controlStore.LabelFirst;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_DescriptionLabel(Label value)
        {
            controlStore.LabelFirst = value;
        }

        [DebuggerNonUserCode()]
        internal virtual Label get_ValueLabel()
        {
            return controlStore.LabelSecond;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_ValueLabel(Label value)
        {
            controlStore.LabelSecond = value;
        }

        [DebuggerNonUserCode()]
        internal virtual Label get_UnitsLabel()
        {
            return controlStore.LabelThird;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_UnitsLabel(Label value)
        {
            controlStore.LabelThird = value;
        }

        [DebuggerNonUserCode()]
        internal virtual Label get_StatusLabel()
        {
            // Backed by the lowercase statusLabel field, which set_InfoLabel does not touch.
            return statusLabel;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_StatusLabel(Label value)
        {
            statusLabel = value;
        }

        [DebuggerNonUserCode()]
        internal virtual Label get_HeaderLabel()
        {
            // The header label is stored through PeriodLabel.
            return PeriodLabel;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_HeaderLabel(Label value)
        {
            PeriodLabel = value;
        }

        [DebuggerNonUserCode()]
        internal virtual beeUI.beeTableLayoutPanel get_MainLayout()
        {
            // Layout accessor names do not match the controlStore member names: Main maps to
            // TableLayoutMain, Footer to TableLayoutDetail, Button to TableLayoutFooter, and
            // Content to TableLayoutHeader.
            return controlStore.TableLayoutMain;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_MainLayout(beeUI.beeTableLayoutPanel value)
        {
            controlStore.TableLayoutMain = value;
        }

        [DebuggerNonUserCode()]
        internal virtual beeUI.beeTableLayoutPanel get_FooterLayout()
        {
            // This returns controlStore.TableLayoutDetail, not a member named after footers.
            return controlStore.TableLayoutDetail;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_FooterLayout(beeUI.beeTableLayoutPanel value)
        {
            controlStore.TableLayoutDetail = value;
        }

        [DebuggerNonUserCode()]
        internal virtual beeUI.beeTableLayoutPanel get_ButtonLayout()
        {
            // This returns controlStore.TableLayoutFooter.
            return controlStore.TableLayoutFooter;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_ButtonLayout(beeUI.beeTableLayoutPanel value)
        {
            controlStore.TableLayoutFooter = value;
        }

        [DebuggerNonUserCode()]
        internal virtual beeUI.beeTableLayoutPanel get_ContentLayout()
        {
            // This returns controlStore.TableLayoutHeader.
            return controlStore.TableLayoutHeader;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_ContentLayout(beeUI.beeTableLayoutPanel value)
        {
            controlStore.TableLayoutHeader = value;
        }

        [DebuggerNonUserCode()]
        internal virtual ButtonX get_SearchButton()
        {
            // The search button is stored as controlStore.ExtraButtonOne.
            return controlStore.ExtraButtonOne;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_SearchButton(ButtonX value)
        {
            if (controlStore.ExtraButtonOne != null)
            {
                // Click on this button runs OnCollapseAllClick, and the same handler is moved to
                // the new button below.
                controlStore.ExtraButtonOne.Click -= OnCollapseAllClick;
            }

            controlStore.ExtraButtonOne = value;
            if (controlStore.ExtraButtonOne != null)
            {
                controlStore.ExtraButtonOne.Click += OnCollapseAllClick;
            }
        }

        [DebuggerNonUserCode()]
        internal virtual ButtonX get_ClearButton()
        {
            // The clear button is stored as controlStore.ExtraButtonTwo.
            return controlStore.ExtraButtonTwo;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_ClearButton(ButtonX value)
        {
            if (controlStore.ExtraButtonTwo != null)
            {
                // Click on this button runs OnExpandAllClick, so swapping the button moves that
                // handler to the new control.
                controlStore.ExtraButtonTwo.Click -= OnExpandAllClick;
            }

            controlStore.ExtraButtonTwo = value;
            if (controlStore.ExtraButtonTwo != null)
            {
                controlStore.ExtraButtonTwo.Click += OnExpandAllClick;
            }
        }

        [DebuggerNonUserCode()]
        internal virtual PanelEx get_FilterPanel()
        {
            // The filter panel is stored as controlStore.MainPanel, with no events wired.
            return controlStore.MainPanel;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_FilterPanel(PanelEx value)
        {
            controlStore.MainPanel = value;
        }

        [DebuggerNonUserCode()]
        internal virtual TextBoxX get_PathTextBox()
        {
            // Backed by the pathTextBox field of this class.
            return pathTextBox;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_PathTextBox(TextBoxX value)
        {
            if (pathTextBox != null)
            {
                // TextChanged fires on every edit, including programmatic Text assignments, so
                // OnSearchTextChanged runs for each change made on the attached box.
                pathTextBox.TextChanged -= OnSearchTextChanged;
            }

            pathTextBox = value;
            if (pathTextBox != null)
            {
                // Attaching this handler to a box that already holds text does not raise
                // TextChanged, so the handler first runs on the next change.
                pathTextBox.TextChanged += OnSearchTextChanged;
            }
        }

        [DebuggerNonUserCode()]
        internal virtual GroupPanel get_OptionsPanel()
        {
            // Backed by the optionsPanel field, with a plain assignment in the setter.
            return optionsPanel;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_OptionsPanel(GroupPanel value)
        {
            optionsPanel = value;
        }

        [DebuggerNonUserCode()]
        internal virtual beeUI.beeDoubleInput get_PriceInput()
        {
            // The price input is stored in valueInput.
            return valueInput;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_PriceInput(beeUI.beeDoubleInput value)
        {
            valueInput = value;
        }

        [DebuggerNonUserCode()]
        internal virtual beeUI.beeDoubleInput get_VolumeInput()
        {
            // The volume input is stored in EndValueInput.
            return EndValueInput;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_VolumeInput(beeUI.beeDoubleInput value)
        {
            EndValueInput = value;
        }

        [DebuggerNonUserCode()]
        internal virtual ComboBoxEx get_IntervalComboBox()
        {
            // The interval and type combo boxes map to controlStore.ComboBoxPrimary and
            // ComboBoxSecondary; these setters attach no selection handlers.
            return controlStore.ComboBoxPrimary;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_IntervalComboBox(ComboBoxEx value)
        {
            controlStore.ComboBoxPrimary = value;
        }

        [DebuggerNonUserCode()]
        internal virtual ComboBoxEx get_TypeComboBox()
        {
            return controlStore.ComboBoxSecondary;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_TypeComboBox(ComboBoxEx value)
        {
            controlStore.ComboBoxSecondary = value;
        }

        [DebuggerNonUserCode()]
        internal virtual DevComponents.Editors.DateTimeAdv.DateTimeInput get_StartDateInput()
        {
            // Both date inputs live in controlStore under the same names, and their setters only
            // assign the value.
            return controlStore.StartDateInput;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_StartDateInput(DevComponents.Editors.DateTimeAdv.DateTimeInput value)
        {
            controlStore.StartDateInput = value;
        }

        [DebuggerNonUserCode()]
        internal virtual DevComponents.Editors.DateTimeAdv.DateTimeInput get_EndDateInput()
        {
            return controlStore.EndDateInput;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_EndDateInput(DevComponents.Editors.DateTimeAdv.DateTimeInput value)
        {
            controlStore.EndDateInput = value;
        }

        [DebuggerNonUserCode()]
        internal virtual DevComponents.AdvTree.AdvTree get_SymbolTree()
        {
            // Backed by the symbolTree field of this class.
            return symbolTree;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [DebuggerNonUserCode()]
        internal virtual void set_SymbolTree(DevComponents.AdvTree.AdvTree value)
        {
            // Two handlers follow the tree: NodeDoubleClick runs OnTreeNodeClick and
            // SelectionChanged runs OnRefreshTree, and both are removed from the old tree before
            // the swap.
            if (symbolTree != null)
            {
                symbolTree.NodeDoubleClick -= OnTreeNodeClick;
                symbolTree.SelectionChanged -= OnRefreshTree;
            }

            // Assigning null detaches both handlers and leaves no tree attached.
            symbolTree = value;
            if (symbolTree != null)
            {
                symbolTree.NodeDoubleClick += OnTreeNodeClick;
                // SelectionChanged can fire repeatedly as nodes are selected, so OnRefreshTree
                // runs on each selection change of the attached tree.
                symbolTree.SelectionChanged += OnRefreshTree;
            }
        }

        [DebuggerNonUserCode()]
        internal virtual DevComponents.AdvTree.NodeConnector get_TreeConnector()
        {
            // The getter reads controlStore.TreeNodeConnector directly, so controlStore must be
            // assigned before it is called.
            return controlStore.TreeNodeConnector;
        }
    }
}
