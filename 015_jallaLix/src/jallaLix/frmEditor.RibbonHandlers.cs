/*
 * Holds the editor form's ribbon and dock event handlers. Closing a dock tab disposes its hosted
 * control, removes the item from its bar, selects a neighbouring tab, and drops the bar if it is
 * left empty and is not the ribbon host. Other handlers restyle every bar, switch the editor
 * commands on or off together, and show or hide ribbon tabs for the active control. They also
 * start help and about targets, open one dictionary panel whose insert requests go to
 * secondaryEditor, and push the tooltip toggle to all open editors.
 */
namespace jallaLix
{
    using calneVo;
    using beeDictionary;
    using DevComponents.DotNetBar;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Windows.Forms;

    public partial class frmEditor : RibbonForm
    {
        /// <summary>
        /// Tears down in a fixed order: the hosted tab control first, then the item's place in its
        /// bar, then the panel and finally the item itself.
        /// </summary>
        private void OnDockTabClosing2(object a, DockTabClosingEventArgs e)
        {
            if (e == null)
                return;
            if (e.DockContainerItem == null)
                return;

            Control tabControl = GetTabControl(e.DockContainerItem);
            if (tabControl != null)
            {
                if (tabControl.Parent != null)
                {
                    // Detaches the control from its parent before disposing it, so the parent no
                    // longer lists a disposed child.
                    tabControl.Parent.Controls.Remove(tabControl);
                }
                tabControl.Dispose();
            }

            Bar emptyBar = null;
            foreach (Bar bar in context.styleManager.Bars)
            {
                if (bar == null)
                    continue;
                if (bar.Items == null)
                    continue;
                if (!bar.Items.Contains(e.DockContainerItem))
                    continue;

                int index = bar.Items.IndexOf(e.DockContainerItem);
                // Chooses the tab to select after removal. With three tabs, closing index 2 gives
                // index 1, the new last tab. Closing index 0 keeps index 0, which now points at
                // the tab that followed. Closing a bar's only tab gives -1, so nothing is
                // selected.
                if (index == bar.Items.Count - 1)
                {
                    index--;
                }
                bar.Items.Remove(e.DockContainerItem);

                // An emptied bar other than context.ribbonBarHost is only remembered here. It is
                // removed after the foreach ends, so the Bars collection is not changed while it
                // is being enumerated.
                if (bar.Items.Count == 0 && !ReferenceEquals(bar, context.ribbonBarHost))
                {
                    emptyBar = bar;
                    break;
                }
                if (index >= 0)
                {
                    bar.SelectedDockTab = index;
                }
                // Only the first bar containing the item is handled.
                break;
            }

            if (emptyBar != null)
            {
                context.styleManager.RemoveBar(emptyBar);
            }

            PanelDockContainer panel = e.DockContainerItem.Control as PanelDockContainer;
            if (panel != null)
            {
                panel.Dispose();
            }
            // Clears the item's reference to the panel disposed above before the item is disposed.
            e.DockContainerItem.Control = null;
            e.DockContainerItem.Dispose();
        }

        private void ApplyBarSettings(object a, EventArgs e)
        {
            // Applies the same settings to every non-null bar. The helper calls and the direct
            // property sets run interleaved in this order. The three image properties all share
            // context.imageList.
            foreach (Bar bar in context.styleManager.Bars)
            {
                if (bar == null)
                    continue;

                Resources.Forms.frmSignalNotification.ConfigureBar<Bar>(bar, true, 191, 197);
                brameDor.FrmIndicatorParameters2.ApplyBarOptions<Bar>(bar, false, 1003, 998);
                Resources.Forms.frmSignalNotification.ConfigureBar<Bar>(bar, true, 950, 973);
                Resources.Forms.frmSignalNotification.ConfigureBar<Bar>(bar, false, 879, 787);
                brameDor.FrmIndicatorParameters2.ApplyBarOptions<Bar>(bar, true, 28, 18);
                bar.DockTabAlignment = eTabStripAlignment.Left;
                Resources.Forms.frmSignalNotification.ConfigureBar<Bar>(bar, true, 957, 960);
                bar.DoubleClickBehavior = eDoubleClickBarBehavior.Always;
                ctlDebugEasyScriptWindows.SetBarMaximized<Bar>(bar, false, 'τ', 928);
                bar.LayoutType = eLayoutType.DockContainer;
                brameDor.FrmIndicatorParameters2.ApplyBarOptions<Bar>(bar, true, 473, 470);
                bar.Style = eDotNetBarStyle.OfficeMobile2014;
                bar.TabNavigation = true;
                bar.TabStop = false;
                bar.Images = context.imageList;
                bar.ImagesLarge = context.imageList;
                bar.ImagesMedium = context.imageList;
            }
        }

        /// <summary>
        /// One flag drives every command. Five items go through SetItemState, and the rest get
        /// Enabled set directly.
        /// </summary>
        private void SetEditorsEnabled(bool a)
        {
            IndicatorSerialization.ScriptArgumentParser.SetItemState<BaseItem>(context.pasteButton, a, 875, 846);
            IndicatorSerialization.ScriptArgumentParser.SetItemState<BaseItem>(context.settingsButton, a, 518, 547);
            IndicatorSerialization.ScriptArgumentParser.SetItemState<BaseItem>(context.undoButton, a, 845, 872);
            IndicatorSerialization.ScriptArgumentParser.SetItemState<BaseItem>(context.redoButton, a, 710, 739);
            IndicatorSerialization.ScriptArgumentParser.SetItemState<BaseItem>(runButton, a, 928, 901);
            context.editRibbonBar.Enabled = a;
            viewBar.Enabled = a;
            runItem.Enabled = a;
            context.helpButton.Enabled = a;
            aboutButton.Enabled = a;
        }

        /// <summary>
        /// Handles three cases. Null shows the view tab and selects the editor tab. The debug
        /// window shows and selects the help tab instead. Any other control shows the view tab and
        /// records the control as activeEditor.
        /// </summary>
        private void UpdateRibbonForControl(Control a)
        {
            if (a == null)
            {
                viewRibbonTab.Visible = true;
                helpTab.Visible = false;
                mainRibbon.SelectedRibbonTabItem = editorTab;
                return;
            }

            if (a is ctlDebugEasyScriptWindows)
            {
                helpTab.Visible = true;
                viewRibbonTab.Visible = false;
                mainRibbon.SelectedRibbonTabItem = helpTab;
                return;
            }

            viewRibbonTab.Visible = true;
            helpTab.Visible = false;
            activeEditor = a as IEditor;
            // Switches to the editor tab only when the control is not an IEditor or help was
            // selected; otherwise the user's current tab is kept.
            if (activeEditor == null || mainRibbon.SelectedRibbonTabItem == helpTab)
            {
                mainRibbon.SelectedRibbonTabItem = editorTab;
            }
        }

        private void OnHelpClicked(object a, EventArgs e)
        {
            // Any language other than English opens one resolved target, and English opens the
            // other. Both go to Process.Start.
            if (ctlIndicatorOutput.GetCurrentLanguage(154, 227) != LanguageSettings.Language.English)
            {
                Process.Start(Resources.Editors.ctlEditorIndicator.ResolveCachedString(11, 5, 1659749704));
                return;
            }
            Process.Start(Resources.Editors.ctlEditorIndicator.ResolveCachedString(8, 7, 1659749763));
        }

        private void OnDictionaryClicked(object a, EventArgs e)
        {
            // Allows only one dictionary panel: returns if a beeDictionaryUI client already
            // exists.
            if (GetClientControlByType(typeof(beeDictionaryUI)) != null)
            {
                return;
            }
            var obj = new beeDictionaryUI();
            obj.Dock = DockStyle.Fill;
            IndicatorSerialization.IndicatorSnapshot.SetDoubleClickMode<beeDictionaryUI>(obj, ObjDoubleClickMODE.InsertText, 725, 'ʚ');
            Resources.Indicators.ScriptedIndicator.SetUserFunctionManager<beeUserFunctionManager.UserFunctionManager, beeDictionaryUI>(obj, ctlEditorAlert.GetUserFunctionManager('ȃ', 579), 262, 308);
            brameDor.SerializationSupport.SubscribeSnippetRequested<beeDictionaryUI.beeSnippetRequestedEventHandler, beeDictionaryUI>(obj, new beeDictionaryUI.beeSnippetRequestedEventHandler(OnSnippetRequested), 'ʇ', 'ˇ');
            IndicatorSerialization.LookupException.AddTextInsertionHandler<beeDictionaryUI.TextInsertionRequestedEventHandler, beeDictionaryUI>(obj, new beeDictionaryUI.TextInsertionRequestedEventHandler(OnTextInsertionRequested), 'ſ', 'ć');
            // Italiano maps to IT, and every other language falls back to EN.
            obj.myLingua = (LanguageSettings.CurrentLanguageID == LanguageSettings.Language.Italiano) ? Lingua.IT : Lingua.EN;
            CreateEditorTab(obj, Resources.Editors.frmEditor.GetErrorMessage(), 8, Guid.Empty);
        }

        /// <summary>
        /// Inserts the requested text into secondaryEditor. The request is dropped when no
        /// secondary editor is set.
        /// </summary>
        private void OnTextInsertionRequested(object a, beeDictionaryUI.ObjTextInsertionRequestedEventArg e)
        {
            if (secondaryEditor != null)
            {
                secondaryEditor.InsertText(e.TextRequested);
            }
        }

        /// <summary>
        /// Same as text insertion, but inserts the snippet's code text.
        /// </summary>
        private void OnSnippetRequested(object a, beeDictionaryUI.beeSnippetRequestedEventArg e)
        {
            if (secondaryEditor != null)
            {
                secondaryEditor.InsertText(e.mybeesnippet.codesnippettext);
            }
        }

        private void OnAboutClicked(object a, EventArgs e)
        {
            Process.Start(IndicatorSerialization.LookupException.LookupString(1351681710, 5, null));
        }

        private void RefreshEditorTooltips(object a, EventArgs e)
        {
            // Flips the button first, so the loop pushes the new checked state. Dock items whose
            // control is not an IEditor are skipped.
            tooltipButton.Checked = !tooltipButton.Checked;
            foreach (DockContainerItem item in GetDockItems())
            {
                IEditor editor = GetTabControl(item) as IEditor;
                if (editor != null)
                {
                    editor.SetTooltipFlag(tooltipButton.Checked);
                }
            }
        }
    }
}
