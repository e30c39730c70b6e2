/*
 * Shows a list of condition objects as tabs in a SuperTabControl, with one AlertScriptEditor per
 * condition, or a nested ConditionTabsControl when a condition has sub-items. Setting Conditions
 * rebuilds every tab under a wait cursor, and an optional leading tab edits the condition held in
 * formControls.Conditions. Editors created here forward their change events to the single handler
 * kept in formControls.ClickHandler, which callers add to or remove from through lock-free
 * compare-and-swap loops. HasPendingChanges walks the leading editor, the nested children and the
 * per-condition editors, while the add, delete, edit and rename actions change the shared list and
 * then append a tab or rebuild.
 */
using System;
using AlertEditor;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using beeExpertGenerator;
using beeExpertGenerator.Forms;

namespace RichTextEditing
{
	internal sealed partial class ConditionTabsControl : UserControl
	{
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ConditionData Condition
		{
			get
			{
				// Goes straight to formControls, so setting it does not rebuild the tabs;
				// BuildTabs reads it to decide whether a leading tab is made.
				return formControls.Conditions;
			}
			set
			{
			    formControls.Conditions = value;
			}
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<ConditionData> Conditions
		{
			get
			{
				return conditions;
			}
			set
			{
				// Stores the caller's list reference itself, so later adds, removals and in-place
				// refills act on the caller's list.
				conditions = value;
				ReloadTabs();
			}
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int TabLevel
		{
			get
			{
				return tabLevel;
			}
			set
			{
				// Zero and negative values are ignored and the previous level stays.
				if (value > 0)
				{
					tabLevel = value;
					// Even levels put the strip on top and odd levels on the left, so with the
					// default of 1 the outer control is left-aligned, a child at level 2 is
					// top-aligned, a grandchild left again.
					RichTextEditor.SetTabAlignment<SuperTabControl>(formControls.TabControl, (value % 2 == 0) ? eTabStripAlignment.Top : eTabStripAlignment.Left, 105, 11);
				}
			}
		}
		
		public void AddChangedHandler(EventHandler e)
		{
			EventHandler eventHandler = formControls.ClickHandler;
			// Compare-and-swap loop: build a new handler from the current one, publish it only if
			// the field still holds what was read, and otherwise retry with the value another
			// thread wrote.
			while (true)
			{
				EventHandler eventHandler2 = eventHandler;
				EventHandler eventHandler3 = (EventHandler)ConditionData.ModifyDelegate<Delegate, Delegate>(eventHandler2, e, 'ʎ', '˯');
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref formControls.ClickHandler, eventHandler3, eventHandler2);
				if (eventHandler == (object)eventHandler2)
				{
					return;
				}
			}
		}
		
		public void RemoveChangedHandler(EventHandler e)
		{
			EventHandler eventHandler = formControls.ClickHandler;
			while (true)
			{
				EventHandler eventHandler2 = eventHandler;
				EventHandler eventHandler3 = (EventHandler)ConditionData.ModifyDelegate<Delegate, Delegate>(eventHandler2, e, 'θ', 'Ϛ');
				// Same retry loop as AddChangedHandler, so a removal racing with an add cannot
				// lose either change.
				eventHandler = Interlocked.CompareExchange<EventHandler>(ref formControls.ClickHandler, eventHandler3, eventHandler2);
				if (eventHandler == (object)eventHandler2)
				{
					break;
				}
			}
		}
		
		public ConditionTabsControl(GeneratorPanel panel)
		{
			formControls = new CountInputForm.FormControls();
			// Keyed by condition, holding the editor of each leaf condition so HasPendingChanges
			// can check them.
			editors = new ConcurrentDictionary<ConditionData, AlertScriptEditor>();
			formControls.PendingItems = new ConcurrentBag<ConditionTabsControl>();
			tabLevel = 1;
			InitializeComponent();
			generatorPanel = panel;
		}
		
		private void BuildTabs()
		{
			// With a null list the method returns before anything is cleared, so the tabs
			// already shown stay as they are.
			if (conditions == null)
			{
				return;
			}
			// The finally block below sets the tab control visible and selects the first tab even
			// if building throws partway.
			PlanningRunner.SetControlState<Control>(formControls.TabControl, false, 697, 'ʐ');
			try
			{
				editors.Clear();
				// A fresh bag drops the children of the previous build, so HasPendingChanges no
				// longer visits controls that were just removed.
				formControls.PendingItems = new ConcurrentBag<ConditionTabsControl>();
				CountInputForm.ClearCollection<CollectionBase>(ChartSettingsControl.GetTabCollection<SuperTabControl>(formControls.TabControl, '¥', 242), 472, 503);
				if (formControls.Conditions != null)
				{
					// Leading tab for the parent condition; its item and panel tags are null,
					// which is how DeleteCondition and renaming skip it.
					object e = CreateChartImageEventArgs.CreateSuperTab<string, SuperTabControl>(formControls.TabControl, GeneratorData.ResolveText(737002787, typeof(AlertScriptEditor.DelegateCache), typeof(FrmExpertGenerator.OnCreateChartImageDelegate), 1), 695, 740);
					if (e is SuperTabItem)
					{
						CountInputForm.SetTabItemColor<SuperTabItem>((SuperTabItem)e, TabColors.GetTabColor(0), 955, 'ϖ');
						GeneratorData.SetItemTag<BaseItem, object>((SuperTabItem)e, null, 299, 318);
						GeneratorPanel.SetSelectedTab<SuperTabControl, SuperTabItem>(formControls.TabControl, e as SuperTabItem, 'ɘ', 'Ȭ');
						object control = ChartSettingsControl.GetSelectedPanel<SuperTabControl>(formControls.TabControl, 512, 579);
						if (control is SuperTabControlPanel)
						{
							ConditionData.SetControlTag<Control, object>(control as SuperTabControlPanel, null, 'Ǘ', 'Ƿ');
						}
						AlertScriptEditor editor = new AlertScriptEditor(generatorPanel);
						ConditionData.DockControl<Control>(editor, DockStyle.Fill, '͔', 851);
						editor.Condition = formControls.Conditions;
						conditionEditor = editor;
						ConditionData.GetControls<Control>(control as SuperTabControlPanel, 450, 458).Add(conditionEditor);
					}
				}
				else
				{
					// With no parent condition there is no leading editor, and HasPendingChanges
					// skips that check.
					conditionEditor = null;
				}
				for (int i = 0; i < conditions.Count; i++)
				{
					ConditionData obj = conditions[i];
					if (obj != null)
					{
						string value;
						if (EmbeddedAssemblyLoader.IsNullOrEmptyString<string>(obj.Name, 'δ', 998))
						{
							// Unnamed conditions get a label built from their 1-based position,
							// e.g. the third item in the list gets 3.
							value = ConditionTreeForm.FormatString<object, string>(GeneratorData.ResolveText(737002706, typeof(TextGenerator.DelegateCache), typeof(LibraryRichTextBox), 1), i + 1, 886, 804);
						}
						else
						{
							value = obj.Name;
						}
						object obj2 = CreateChartImageEventArgs.CreateSuperTab<string, SuperTabControl>(formControls.TabControl, value, 106, 57);
						if (obj2 is SuperTabItem)
						{
							// The color index shifts by one when a leading tab exists, so colors
							// continue after it; e.g. item 0 then uses palette entry 1.
							CountInputForm.SetTabItemColor<SuperTabItem>((SuperTabItem)obj2, TabColors.GetTabColor((formControls.Conditions == null) ? i : (i + 1)), 60, 'Q');
							GeneratorData.SetItemTag<BaseItem, object>((SuperTabItem)obj2, obj, 84, 65);
							GeneratorPanel.SetSelectedTab<SuperTabControl, SuperTabItem>(formControls.TabControl, obj2 as SuperTabItem, '¥', 'Ñ');
							object obj3 = ChartSettingsControl.GetSelectedPanel<SuperTabControl>(formControls.TabControl, 622, 557);
							if (obj3 is SuperTabControlPanel)
							{
								ConditionData.SetControlTag<Control, object>(obj3 as SuperTabControlPanel, obj, '͌', 'ͬ');
								if (obj.SubItems != null && obj.SubItems.Count > 0)
								{
									// The child must get Condition before Conditions, because the
									// Conditions setter rebuilds at once and reads the parent
									// condition to make its own leading tab.
									int level = tabLevel + 1;
									ConditionTabsControl child = new ConditionTabsControl(generatorPanel);
									ConditionData.DockControl<Control>(child, DockStyle.Fill, '\u0382', 901);
									child.TabLevel = level;
									child.Condition = obj;
									child.Conditions = obj.SubItems;
									ConditionData.GetControls<Control>((SuperTabControlPanel)obj3, 531, 539).Add(child);
									formControls.PendingItems.Add(child);
								}
								else
								{
									// A new factory per item, so each update callback returns the
									// editor made in this pass and not one from a later item.
									TabFactory factory = new TabFactory();
									factory.Tab = new AlertScriptEditor(generatorPanel)
									{
										Dock = DockStyle.Fill,
										Condition = obj
									};
									factory.Tab.AddAlertChanged(new EventHandler(OnAlertChanged));
									(obj3 as SuperTabControlPanel).Controls.Add(factory.Tab);
									// If the same condition occurs twice, the callback returns the
									// new editor, so the map keeps only the later tab's editor.
									editors.AddOrUpdate(obj, factory.Tab, new Func<ConditionData, AlertScriptEditor, AlertScriptEditor>(factory.ReuseTab));
								}
							}
						}
					}
				}
			}
			finally
			{
				if (formControls.TabControl.Tabs.Count > 0)
				{
					formControls.TabControl.SelectedTabIndex = 0;
				}
				formControls.TabControl.Visible = true;
			}
		}
		
		private void ReloadTabs()
		{
			try
			{
				// The cursor is reset in finally, so a failing build does not leave the wait
				// cursor showing.
				RichTextEditor.SetControlCursor<Control, Cursor>(this, PlanningRunner.GetWaitCursor('̾', 829), 612, 586);
				BuildTabs();
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}
		
		/// <summary>
		/// Returns false at the first editor whose TryLoadScript fails, checking the leading
		/// editor, then nested children recursively, then leaf editors; with none of them present
		/// it returns true.
		/// </summary>
		public bool HasPendingChanges()
		{
			if (conditionEditor != null)
			{
				if (!conditionEditor.TryLoadScript())
				{
					return false;
				}
			}
			foreach (ConditionTabsControl child in formControls.PendingItems)
			{
				if (child == null)
				{
					continue;
				}
				if (!child.HasPendingChanges())
				{
					return false;
				}
			}
			foreach (KeyValuePair<ConditionData, AlertScriptEditor> pair in editors)
			{
				if (pair.Value == null)
				{
					continue;
				}
				if (!pair.Value.TryLoadScript())
				{
					return false;
				}
			}
			return true;
		}
		
        public void AddCondition()
        {
            // Without a list there is nothing to append to, and no tab is made.
            if (conditions == null)
                return;

            ConditionData conditionData = new ConditionData();
            // Appends a tab instead of rebuilding, so existing tabs and their editors keep their
            // state.
            conditions.Add(conditionData);

            string text = (EmbeddedAssemblyLoader.IsNullOrEmptyString<string>(conditionData.Name, 'ɞ', 524)
                ? ConditionTreeForm.FormatString<object, string>(GeneratorData.ResolveText(737002707, typeof(GeneratorData.SymbolNameSelector), typeof(EmbeddedAssemblyLoader.ExplicitSizeMarker), 0), conditions.Count, 678, 756)
                : conditionData.Name);

            object obj = CreateChartImageEventArgs.CreateSuperTab<string, SuperTabControl>(formControls.TabControl, text, 46, 125);
            if (obj is SuperTabItem)
            {
                CountInputForm.SetTabItemColor<SuperTabItem>((SuperTabItem)obj, TabColors.GetTabColor(conditions.Count - 1), 823, '͚');
                GeneratorData.SetItemTag<BaseItem, object>((SuperTabItem)obj, conditionData, 946, 935);
                GeneratorPanel.SetSelectedTab<SuperTabControl, SuperTabItem>(formControls.TabControl, obj as SuperTabItem, '̧', '͓');
                object obj2 = ChartSettingsControl.GetSelectedPanel<SuperTabControl>(formControls.TabControl, 56, 123);
                if (obj2 is SuperTabControlPanel)
                {
                    ConditionData.SetControlTag<Control, object>(obj2 as SuperTabControlPanel, conditionData, 'Į', 'Ď');

                    // The bridge holds this control and the new editor so the editor's change
                    // events reach this control's handler with this control as sender.
                    TabItemBridge bridge = new TabItemBridge();
                    bridge.host = this;
                    AlertScriptEditor editor = new AlertScriptEditor(generatorPanel);

                    ConditionData.DockControl<Control>(editor, DockStyle.Fill, '\u0080', 135);

                    editor.Condition = conditionData;
                    bridge.tab = editor;

                    bridge.tab.AddAlertChanged(new EventHandler(bridge.RaiseHostChanged));
                    (obj2 as SuperTabControlPanel).Controls.Add(bridge.tab);

                    editors.AddOrUpdate(
                        conditionData,
                        bridge.tab,
                        new Func<ConditionData, AlertScriptEditor, AlertScriptEditor>(bridge.ReturnTab)
                    );
                }
            }
        }
		
        public void DeleteCondition()
        {
            if (conditions == null)
                return;

            object obj = PlanningRunner.GetSelectedTab<SuperTabControl>(formControls.TabControl, 897, 973);
            if (obj == null)
                return;

            // The selected tab is read again here; a leading tab has a null tag, so it is never
            // deleted.
            ConditionData conditionData =
                PlanningRunner.GetItemTag<BaseItem>(
                    PlanningRunner.GetSelectedTab<SuperTabControl>(formControls.TabControl, 580, 520),
                    'Ǿ',
                    'Ɠ'
                ) as ConditionData;

            if (conditionData == null)
                return;

            // Proceeds only when the dialog returns 100; any other result leaves the list and tabs
            // as they are.
            if (RichTextEditor.ShowTaskDialog<string, string, string, IWin32Window, string, string>(
                    ExpertDialog.ResolveString(1776584747, 0, 15),
                    GeneratorData.ResolveText(737002716, typeof(LibraryRichTextBox), typeof(ConditionData), 0),
                    new string[]
                    {
                        ExpertDialog.ResolveString(1776584730, 2, 4),
                        ExpertDialog.ResolveString(1776585189, 3, 23)
                    },
                    null,
                    ExpertDialog.ResolveString(1776586715, 7, 7),
                    ExpertDialog.ResolveString(1776586716, 0, 18),
                    false,
                    ExpertDialog.ResolveString(1776586708, 8, 17),
                    'Ȕ',
                    'ȷ') != 100)
                return;

            conditions.Remove(conditionData);

            // Rebuilding recreates every tab and editor, so the remaining tabs are renumbered and
            // recolored by their new positions.
            ReloadTabs();
        }
		
        public void EditConditions()
        {
            using (var form = new ConditionTreeForm())
            {
                form.Conditions = Conditions;

                var result = GeneratorPanel.ShowFormDialog<Form>(form, 79, 118);
                if (result != DialogResult.OK)
                    return;

                // The type test also excludes null, so a null result leaves the list untouched.
                var selected = form.GetConditions();
                if (selected is List<ConditionData>)
                {
                    // Refills the shared list in place rather than replacing it, so holders of the
                    // same reference see the edited items.
                    conditions.Clear();
                    conditions.AddRange(selected);
                    ReloadTabs();
                }
            }
        }
		
		private void addMenuItem_Click(object sender, EventArgs e)
		{
			AddCondition();
		}
		
		private void deleteMenuItem_Click(object sender, EventArgs e)
		{
			DeleteCondition();
		}
		
		private void editMenuItem_Click(object sender, EventArgs e)
		{
			EditConditions();
		}
		
        private void TabControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Uses the tab under the mouse rather than the selected tab, so any tab can be renamed
            // by double-clicking it.
            object obj = RichTextEditor.GetTabFromPoint2<SuperTabControl>(formControls.TabControl, ChartIndicator.GetMouseLocation<MouseEventArgs>(e, 501, 'ƌ'), 778, 892);
            if (!(obj is SuperTabItem))
                return;

            ConditionData condition = PlanningRunner.GetItemTag<BaseItem>(obj as SuperTabItem, 'ˌ', 'ʡ') as ConditionData;
            if (condition == null)
                return;

            using (var dialog = new ExpertDialog(condition.Name))
            {
                if (GeneratorPanel.ShowFormDialog<Form>(dialog, 25, 32) != DialogResult.OK)
                    return;

                condition.Name = dialog.InputText;
                // An empty name gets a numbered label again, using the tab's position in the
                // strip; a leading tab counts, so the first condition then shows 2.
                if (EmbeddedAssemblyLoader.IsNullOrEmptyString<string>(condition.Name, 'n', 60))
                {
                    int idx = ConditionTreeForm.IndexOfItem<BaseItem, SubItemsCollection>(ChartSettingsControl.GetTabCollection<SuperTabControl>(formControls.TabControl, 'Ė', 321), (SuperTabItem)obj, 565, 576);
                    ((BaseItem)(obj as SuperTabItem)).Text = string.Format(
                        GeneratorData.ResolveText(737002704, typeof(FrmExpertGenerator.OnCreateChartImageDelegate), typeof(RichTextEditor.ClipboardSnapshot), 3),
                        idx + 1
                    );
                }
                else
                {
                    ((BaseItem)(obj as SuperTabItem)).Text = condition.Name;
                }
            }
        }
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void OnAlertChanged(object sender, EventArgs e)
		{
			// Reads the field once into a local so a concurrent removal cannot null it between the
			// check and the call.
			EventHandler eventHandler = formControls.ClickHandler;
			if (eventHandler != null)
			{
				// The editor's sender is replaced by this control, so listeners see the tabs
				// control and not the single editor.
				ChartSettingsControl.InvokeHandler<EventArgs, object, EventHandler>(eventHandler, this, EventArgs.Empty, 414, 488);
			}
		}
		
		private GeneratorPanel generatorPanel;
		
		private List<ConditionData> conditions;
		
		private ConcurrentDictionary<ConditionData, AlertScriptEditor> editors;
		
		/// <summary>
		/// Editor for the leading tab, or null when there is no parent condition.
		/// </summary>
		private AlertScriptEditor conditionEditor;
		
		private int tabLevel;
		
		private IContainer components;
		
		private ContextMenuStrip contextMenuStrip;
		
		private ToolStripSeparator toolStripSeparator;
		
		private ToolStripMenuItem toolStripMenuItem;
		
		/// <summary>
		/// Holds the tab control, parent condition, change handler and nested children that the
		/// members above share.
		/// </summary>
		private CountInputForm.FormControls formControls;
		
		/// <summary>
		/// Cycles through eight tab colors by index.
		/// </summary>
		internal static class TabColors
		{
			private static eTabItemColor[] colors;
			
			static TabColors()
			{
				colors = new eTabItemColor[]
				{
					(eTabItemColor)16,
					(eTabItemColor)17,
					(eTabItemColor)18,
					(eTabItemColor)19,
					(eTabItemColor)20,
					(eTabItemColor)21,
					(eTabItemColor)22,
					(eTabItemColor)23
				};
			}
			
			public static eTabItemColor GetTabColor(int e)
			{
				// Wraps around past the end, e.g. index 9 gives 9 % 8 = 1, the second color; the
				// callers here pass zero or positive indexes.
				int num = e % colors.Length;
				return colors[num];
			}
		}
		
		internal sealed class TabFactory
		{
			/// <summary>
			/// Ignores the existing editor, so an update always stores the newly made one.
			/// </summary>
			internal AlertScriptEditor ReuseTab(ConditionData condition, AlertScriptEditor existing)
			{
				return Tab;
			}
			
			public AlertScriptEditor Tab;
		}
		
		internal sealed class TabItemBridge
		{
			/// <summary>
			/// Same forwarding as OnAlertChanged, done through the stored host because the bridge
			/// is not the control itself.
			/// </summary>
			internal void RaiseHostChanged(object sender, EventArgs e)
			{
				EventHandler eventHandler = host.formControls.ClickHandler;
				if (eventHandler != null)
				{
					ChartSettingsControl.InvokeHandler<EventArgs, object, EventHandler>(eventHandler, host, EventArgs.Empty, 870, 784);
				}
			}
			
			/// <summary>
			/// Like TabFactory.ReuseTab, always returns the new editor in place of the one already
			/// stored.
			/// </summary>
			internal AlertScriptEditor ReturnTab(ConditionData condition, AlertScriptEditor existing)
			{
				return tab;
			}
			
			public ConditionTabsControl host;
			
			public AlertScriptEditor tab;
		}
	}
}
