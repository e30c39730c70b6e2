/*
 * A Windows Forms control that edits the script text and alert script of a condition object,
 * colours nested square brackets in its script box, and writes the edits back to the condition.
 * Setting Condition stores the data and queues LoadCondition through BeginInvoke, which fills the
 * script box, the rich-text store and the embedded alert editor and sets which tabs are shown.
 * TryLoadScript later reads those back into the condition and saves settings. Listeners share one
 * delegate field on the control set; they are added and removed with compare-and-swap loops and
 * raised by a modified S key and by the alert editor. Text changes re-run bracket highlighting,
 * and tab switches copy text between the script box and the rich-text store and record the edit
 * mode.
 */
using System;
using AlertEditor;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using beeExpertGenerator;
using DevComponents.DotNetBar;

namespace RichTextEditing
{
    internal sealed partial class AlertScriptEditor : UserControl
    {
        internal sealed class DelegateCache { }

        /// <summary>
        /// Marks one boundary of a highlight span: Line and Char give the position in the script
        /// box, Level the bracket depth, and IsStart whether a span opens or closes there.
        /// HighlightBrackets pairs each start with a later end of the same level.
        /// </summary>
        internal struct BraceToken
        {
            public int Line;
            public int Char;
            public int Level;
            public bool IsStart;
        }

        private GeneratorPanel generatorPanel;
        /// <summary>
        /// Starts at 1 and takes any nonzero tab index in OnTabChanged; when it is 2, TryLoadScript
        /// reads the text from the rich-text store instead of the script box.
        /// </summary>
        private int editMode;
        /// <summary>
        /// Both tables hold seven styles and are filled once by the static constructor. Depths 1,
        /// 3, 5 use oddLevelStyles and depths 2, 4 use evenLevelStyles, chosen by (level - 1) % 2.
        /// </summary>
        private static FastColoredTextBoxNS.Style[] evenLevelStyles;
        private static FastColoredTextBoxNS.Style[] oddLevelStyles;
        private Label label1;
        private SuperTabControl tabControl;
        private SuperTabControlPanel tabPanel1;
        private SuperTabControlPanel tabPanel2;
        private beeUI.beeTableLayoutPanel tableLayoutPanel;
        private Label label2;
        private PanelEx panelEditor;
        private PanelEx panel1;
        private PanelEx panel2;
        /// <summary>
        /// Holds the state every method shares: the condition, the change delegate, the script box,
        /// the zoom slider, the tabs, the rich-text store and the owner that saves settings.
        /// </summary>
        private ChartSettingsControl.ChartControlSet controls;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ConditionData Condition
        {
            get
            {
                return controls.ViewBarsInput;
            }
            // Storing null leaves the editor contents as they are, because RefreshEditor returns
            // at once when there is no condition.
            set
            {
                AlertScriptEditor _ = this;
                object item = value;
                _.controls.ViewBarsInput = (item as ConditionData);
                RefreshEditor();
            }
        }

        /// <summary>
        /// Adds a listener without a lock: builds a new delegate from the value just read and
        /// publishes it only if the field still holds that value. If another thread changed the
        /// field in between, the loop retries with the newer value.
        /// </summary>
        public void AddAlertChanged(EventHandler eventHandler)
        {
            EventHandler eventHandler2 = controls.ChangeHandler;
            while (true)
            {
                EventHandler eventHandler3 = eventHandler2;
                EventHandler value = (EventHandler)ConditionData.ModifyDelegate<Delegate, Delegate>(eventHandler3, eventHandler, 'Ǽ', 'Ɲ');
                eventHandler2 = System.Threading.Interlocked.CompareExchange(ref controls.ChangeHandler, value, eventHandler3);
                // A reference comparison: CompareExchange returns the prior field value, which
                // equals the value read only when this thread's swap took effect.
                if (eventHandler2 == (object)eventHandler3)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Same retry loop as AddAlertChanged, so a concurrent add or remove is never lost.
        /// </summary>
        public void RemoveAlertChanged(EventHandler eventHandler)
        {
            EventHandler obj = controls.ChangeHandler;
            while (true)
            {
                EventHandler eventHandler2 = obj;
                var arg = ConditionData.ModifyDelegate<Delegate, Delegate>(eventHandler2, eventHandler, '˓', 'ʱ');
                obj = System.Threading.Interlocked.CompareExchange(ref controls.ChangeHandler, (EventHandler)arg, eventHandler2);
                if (obj == (object)eventHandler2)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// The control set must exist before InitializeComponent, and the window handle is forced
        /// into being here because RefreshEditor relies on BeginInvoke, which needs a handle.
        /// </summary>
        public AlertScriptEditor(GeneratorPanel panel)
        {
            controls = new ChartSettingsControl.ChartControlSet();
            editMode = 1;
            InitializeComponent();
            UnconditionedData.PrepareControl<Control>(this, 259, 'ĭ');
            if (!CountInputForm.IsControlReady<Control>(this, 283, 'ĺ'))
            {
                base.CreateHandle();
            }
            // Reading Handle also creates the handle if it does not yet exist.
            var _ = base.Handle;
            generatorPanel = panel;
            // The alert editor fills its panel. It is kept in the control set, and its change
            // event goes to OnAlertEditorChanged so edits there reach the same listeners.
            var ctlEdit = new jallaLix.ctlEditorAlert();
            ConditionData.DockControl<Control>(ctlEdit, DockStyle.Fill, 'ϙ', 990);
            UserControl c = ctlEdit;
            controls.ChartCheckBox = (c as jallaLix.ctlEditorAlert);
            CountInputForm.ႷႣ<jallaLix.ctlEditorAlert, EventHandler>(controls.ChartCheckBox, new EventHandler(OnAlertEditorChanged), 872, 878);
            var superGridControlPanel = ConditionData.GetControls<Control>(panelEditor, 661, 669);
            superGridControlPanel.Add(controls.ChartCheckBox);
            controls.ScriptTextBox.DelayedTextChangedInterval = 500; // 更新までの遅延（.5s）
            // A slider value of 10 gives OnZoomChanged an exponent of 10 / 10 + 1 = 2.
            controls.Slider.Value = 10;
            tabControl.SelectedTabIndex = 0;
        }

        private void OnScriptKeyUp(object sender, KeyEventArgs e)
        {
            // With the modifier held, S raises the change event and A selects all script text; the
            // handler is copied to a local first so a concurrent removal cannot null it between
            // the check and the call.
            if (ChartIndicator.IsModifierPressed<KeyEventArgs>(e, 394, 'ǥ'))
            {
                if (ChartIndicator.GetKeyCode<KeyEventArgs>(e, 65, 10) == Keys.S)
                {
                    EventHandler eventHandler = controls.ChangeHandler;
                    if (eventHandler != null)
                    {
                        ChartSettingsControl.InvokeHandler<EventArgs, object, EventHandler>(eventHandler, this, EventArgs.Empty, 440, 462);
                    }
                }
                if (e.KeyCode == Keys.A)
                {
                    controls.ScriptTextBox.SelectAll();
                }
            }
        }

        /// <summary>
        /// Returns without action when there is no condition or either control-state check reports
        /// true. Otherwise LoadCondition is queued to run on the UI thread after the current
        /// message, which is why LoadCondition repeats the same two checks.
        /// </summary>
        private void RefreshEditor()
        {
            if (controls.ViewBarsInput == null)
            {
                return;
            }
            if (CountInputForm.IsControlAlive<Control>(this, 'ß', 220))
            {
                return;
            }
            if (CountInputForm.IsControlReady<Control>(this, 36, '\u0006'))
            {
                return;
            }
            base.BeginInvoke(new MethodInvoker(LoadCondition));
        }

        /// <summary>
        /// Writes the editor contents into the condition and saves settings, returning true only
        /// when that save happens. AdvisorText is written before the alert editor is checked, so a
        /// false return for a missing editor still leaves the new text in the condition.
        /// </summary>
        public bool TryLoadScript()
        {
            if (controls.ViewBarsInput == null)
            {
                return false;
            }
            if (editMode == 2)
            {
                controls.ViewBarsInput.AdvisorText = controls.ResourceStore.RichText;
            }
            else
            {
                controls.ViewBarsInput.AdvisorText = CountInputForm.GetControlText<Control>(controls.ScriptTextBox, 435, 415);
            }
            if (controls.ChartCheckBox == null)
            {
                return false;
            }

            var alertText = RichTextEditor.GetAlertText<jallaLix.ctlEditorAlert>(controls.ChartCheckBox, 120, '$');
            // Empty alert text stores an empty AlertScript rather than leaving the previous script
            // in place.
            if (EmbeddedAssemblyLoader.IsNullOrEmptyString<string>(alertText, '¦', 244))
            {
                controls.ViewBarsInput.Script = new beeScripts.AlertScript(string.Empty);
            }
            else
            {
                beeScripts.ScriptBase scriptBase = null;
                string scriptName = null;
                List<string> messages = null;
                // When export fails, the method returns false without saving anything.
                if (!PlanningRunner.TryGetExportData<jallaLix.ctlEditorAlert>(controls.ChartCheckBox, ref scriptBase, ref scriptName, ref messages, 469, 'ƾ'))
                {
                    return false;
                }
                // An exported script of another type leaves the condition's Script unchanged, but
                // settings are still saved and true is returned.
                if (scriptBase is beeScripts.AlertScript)
                {
                    controls.ViewBarsInput.Script = (scriptBase as beeScripts.AlertScript);
                }
            }
            controls.Owner.SaveSettings();
            return true;
        }

        private void OnScriptDragEnter(object sender, DragEventArgs e)
        {
            // Only file drops get an effect set; other data gets no effect from this handler.
            if (PlanningRunner.GetDragData<DragEventArgs>(e, 882, 867).GetDataPresent(DataFormats.FileDrop, false))
            {
                e.Effect = DragDropEffects.All;
            }
        }

        /// <summary>
        /// Takes only the first dropped path and loads a cut-down part of its text into the script
        /// box. Each missing file or missing marker returns with the script box unchanged.
        /// </summary>
        private void OnScriptDragDrop(object sender, DragEventArgs e)
        {
            var data = PlanningRunner.GetDragData<DragEventArgs>(e, 240, 225).GetData(DataFormats.FileDrop);
            var td = (string[])data;

            if (td == null)
            {
                return;
            }

            if (td.Length == 0)
            {
                return;
            }

            object path = td[0];
            if (!UnconditionedData.FileExists<string>(path as string, 124, '-'))
            {
                return;
            }

            string content;
            try
            {
                // FileShare.ReadWrite lets the file open even while another process has it open
                // for writing.
                using (Stream stream = new FileStream((string)path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (var textReader = new StreamReader(stream))
                    {
                        content = ChartSettingsControl.ReadAllText<TextReader>(textReader, 'Â', 187);
                    }
                }
            }
            catch
            {
                // Any read failure shows an error dialog naming the path and abandons the drop.
                ConditionData.ShowErrorDialog<IWin32Window, string, string>(ExpertDialog.ResolveString(1776586692, 8, 10), ConditionTreeForm.FormatString<object, string>(GeneratorData.ResolveText(737002547, typeof(beeExpertGenerator.Forms.CreateChartImageEventArgs), typeof(ExpertDialog), 3), path as string, 894, 812), false, null, 682, 720);
                return;
            }

            // Marker positions are looked up in searchText, derived from content, and then applied
            // to content itself.
            string searchText = GeneratorData.FormatText<string>(content, 566, 629);
            int num = ConditionData.IndexOfText<string, string>(searchText, GeneratorData.ResolveText(737003473, typeof(GeneratorPanel.ႰႤႷႷ), typeof(NameTable), 0), 338, 352);
            if (num < 0)
            {
                return;
            }
            // First keeps only the text before the first marker, then finds the second marker and
            // the next '>' after it, and keeps the text from one past that '>'.
            content = ExpertDialog.SubstringOf<string>(content, 0, num, 'Ɵ', 463);
            num = ConditionData.IndexOfText<string, string>(searchText, ExpertDialog.ResolveString(1776585101, 1, 9), 60, 14);
            if (num < 0)
            {
                return;
            }
            num = UnconditionedData.FindStringIndex<string>(searchText, '>', num, 123, 109);
            if (num < 0)
            {
                return;
            }
            content = PlanningRunner.Slice<string>(content, num + 1, 389, 495);
            // Line breaks and two more strings are removed from the result before it replaces the
            // script box text.
            content = content.Replace(Environment.NewLine, string.Empty).Replace(ExpertDialog.ResolveString(1776585088, 4, 9), string.Empty).Replace(GeneratorData.ResolveText(737003487, typeof(GeneratorPanel), typeof(ConditionData), 0), string.Empty);
            controls.ScriptTextBox.Text = content;
        }

        private void OnScriptTextChanged(object sender, FastColoredTextBoxNS.TextChangedEventArgs e)
        {
            HighlightBrackets();
        }

        /// <summary>
        /// Runs in two passes. The first scans every character and records span boundaries so that
        /// each depth covers only text not inside a deeper bracket; the second pairs starts with
        /// ends per depth and colours each pair. For "a[b[c]d]" the tokens are start1@1, end1@2,
        /// start2@3, end2@6, start1@6, end1@8.
        /// </summary>
        private void HighlightBrackets()
        {
            if (controls.ScriptTextBox.Lines == null)
            {
                return;
            }
            if (UnconditionedData.GetLinesCount<FastColoredTextBoxNS.FastColoredTextBox>(controls.ScriptTextBox, 37, 'd') < 1)
            {
                return;
            }

            var level = 0;
            var tokens = new List<BraceToken>();
            for (var line = 0; line < UnconditionedData.GetLinesCount<FastColoredTextBoxNS.FastColoredTextBox>(controls.ScriptTextBox, 947, 'ϲ'); line++)
            {
                var text = controls.ScriptTextBox.Lines[line];
                if (EmbeddedAssemblyLoader.IsNullOrEmptyString<string>(text, 'o', 61))
                {
                    continue;
                }
                for (var ch = 0; ch < ExpertSerializer.GetStringLength<string>(text, 849, 893); ch++)
                {
                    if (UnconditionedData.GetCharAt<string>(text, ch, 52, 24) == '[')
                    {
                        // An inner '[' closes the enclosing span just before itself: at the
                        // previous character, or at the last character of the previous line when
                        // it sits at column 0.
                        if (level > 0)
                        {
                            var endLine = line;
                            var endChar = ch;
                            if (endChar > 0)
                            {
                                endChar--;
                            }
                            else if (endLine > 0)
                            {
                                endLine--;
                                endChar = ExpertSerializer.GetStringLength<string>(controls.ScriptTextBox.Lines[endLine], 617, 581) - 1;
                            }
                            tokens.Add(new BraceToken { Line = endLine, Char = endChar, Level = level, IsStart = false });
                        }
                        level++;
                        tokens.Add(new BraceToken { Line = line, Char = ch, Level = level, IsStart = true });
                    }
                    if (UnconditionedData.GetCharAt<string>(text, ch, 114, 94) == ']')
                    {
                        // A ']' closes the current span just after itself and, if still nested,
                        // reopens the outer depth at the same spot, so the outer colour resumes
                        // after the inner block.
                        tokens.Add(new BraceToken { Line = line, Char = ch + 1, Level = level, IsStart = false });
                        level--;
                        if (level > 0)
                        {
                            tokens.Add(new BraceToken { Line = line, Char = ch + 1, Level = level, IsStart = true });
                        }
                    }
                }
            }

            // All styles are cleared first so that colours from the previous text never remain,
            // even when no brackets are left.
            EmbeddedAssemblyLoader.ClearTextStyle<FastColoredTextBoxNS.FastColoredTextBox>(controls.ScriptTextBox, FastColoredTextBoxNS.StyleIndex.All, 'ñ', 209);
            if (tokens.Count < 1)
            {
                return;
            }

            var maxLevel = Enumerable.Max(tokens.Select(t => t.Level));
            level = 1;
            var styleCounter = 0;
            // Works depth by depth from 1 upward. Each match removes its two tokens and restarts
            // the scan, and a depth with no match left moves to the next one and resets the style
            // counter. Tokens at depth 0 or below, from an extra ']', are never paired, and
            // unmatched starts are left out.
            while (tokens.Count >= 2 && level <= maxLevel)
            {
                var found = false;
                for (var first = 0; first < tokens.Count - 1; first++)
                {
                    if (tokens[first].Level != level || !tokens[first].IsStart)
                    {
                        continue;
                    }
                    for (var second = first + 1; second < tokens.Count; second++)
                    {
                        if (tokens[second].Level != level || tokens[second].IsStart)
                        {
                            continue;
                        }
                        var range = new FastColoredTextBoxNS.Range(controls.ScriptTextBox, tokens[first].Char, tokens[first].Line, tokens[second].Char, tokens[second].Line);
                        // In the example, depth 1 pairs start1@1 with end1@2, then start1@6 with
                        // end1@8, taking styles 0 and 1 of oddLevelStyles. The counter steps once
                        // per pair, so pieces of the same depth cycle through the seven styles.
                        var styles = ((level - 1) % 2 == 0) ? oddLevelStyles : evenLevelStyles;
                        var styleIndex = styleCounter % styles.Length;
                        styleCounter++;
                        ConditionTreeForm.ApplyStyle<FastColoredTextBoxNS.Range, FastColoredTextBoxNS.Style>(range, styles[styleIndex], 'ͨ', 775);
                        // The later index is removed first so that removing it does not shift the
                        // earlier index.
                        tokens.RemoveAt(second);
                        tokens.RemoveAt(first);
                        found = true;
                        break;
                    }
                    if (found)
                    {
                        break;
                    }
                }
                if (!found)
                {
                    level++;
                    styleCounter = 0;
                }
            }
        }

        private void OnTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            // Leaving TabIndicators for TabGeneral copies the script box text into the rich-text
            // store. If that assignment throws, the text goes into DisplayName instead.
            if ((BaseItem)e.OldValue == controls.TabIndicators)
            {
                if ((BaseItem)e.NewValue == controls.TabGeneral)
                {
                    try
                    {
                        controls.ResourceStore.RichText = CountInputForm.GetControlText<Control>(controls.ScriptTextBox, 557, 513);
                    }
                    catch
                    {
                        controls.ResourceStore.DisplayName = CountInputForm.GetControlText<Control>(controls.ScriptTextBox, 727, 763);
                    }
                }
            }

            if ((BaseItem)e.OldValue == controls.TabGeneral)
            {
                // The reverse switch copies the stored rich text back into the script box.
                if ((BaseItem)e.NewValue == controls.TabIndicators)
                {
                    beeExpertGenerator.Properties.Resources.SetControlText<Control, string>(controls.ScriptTextBox, controls.ResourceStore.RichText, 'ķ', 362);
                }
            }
            // Selecting tab 0 keeps the previous edit mode, and any other tab index becomes the
            // mode.
            if (tabControl.SelectedTabIndex != 0)
            {
                editMode = tabControl.SelectedTabIndex;
            }
        }

        /// <summary>
        /// Maps the slider to a font size: the exponent is value / 10 + 1 (0 gives 1, 10 gives 2).
        /// The result is capped through GetMinimumFloat with 64, and Math.Max keeps it at least
        /// 0.016.
        /// </summary>
        private void OnZoomChanged(object sender, EventArgs e)
        {
            float num = UnconditionedData.GetTrackBarValue<TrackBar>(controls.Slider, 'ǅ', 508) / 10f + 1f;

            float num2 = (float)ExpertDialog.PowerOf(10d, num, 685, 'ʤ') / 100f;
            num2 = UnconditionedData.GetMinimumFloat(num2, 64f, 'ɧ', 581);
            num2 = Math.Max(num2, 0.016f);

            controls.ResourceStore.FontSize = num2;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (controls.Components != null)
                {
                    controls.Components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two seven-entry style tables. Each style has its own foreground colour on the
        /// same 30, 30, 30 background, in regular weight.
        /// </summary>
        static AlertScriptEditor()
        {
            evenLevelStyles = new FastColoredTextBoxNS.Style[]
            {
                new FastColoredTextBoxNS.TextStyle(new SolidBrush(EmbeddedAssemblyLoader.CreateColor(206, 105, 77, 348, 'İ')), new SolidBrush(EmbeddedAssemblyLoader.CreateColor(30, 30, 30, 607, 'ȳ')), System.Drawing.FontStyle.Regular),
                new FastColoredTextBoxNS.TextStyle(new SolidBrush(EmbeddedAssemblyLoader.CreateColor(31, 198, 243, 423, 'ǋ')), new SolidBrush(EmbeddedAssemblyLoader.CreateColor(30, 30, 30, 464, 'Ƽ')), System.Drawing.FontStyle.Regular),
                new FastColoredTextBoxNS.TextStyle(new SolidBrush(EmbeddedAssemblyLoader.CreateColor(185, 99, 171, 628, 'Ș')), new SolidBrush(EmbeddedAssemblyLoader.CreateColor(30, 30, 30, 968, 'Τ')), System.Drawing.FontStyle.Regular),
                new FastColoredTextBoxNS.TextStyle(new SolidBrush(EmbeddedAssemblyLoader.CreateColor(32, 168, 182, 556, 'ɀ')), new SolidBrush(EmbeddedAssemblyLoader.CreateColor(30, 30, 30, 145, 'ý')), System.Drawing.FontStyle.Regular),
                new FastColoredTextBoxNS.TextStyle(new SolidBrush(EmbeddedAssemblyLoader.CreateColor(78, 146, 82, 985, 'ε')), new SolidBrush(EmbeddedAssemblyLoader.CreateColor(30, 30, 30, 634, 'Ȗ')), System.Drawing.FontStyle.Regular),
                new FastColoredTextBoxNS.TextStyle(new SolidBrush(EmbeddedAssemblyLoader.CreateColor(29, 129, 219, 103, '\u000B')), new SolidBrush(EmbeddedAssemblyLoader.CreateColor(30, 30, 30, 747, 'ʇ')), System.Drawing.FontStyle.Regular),
                new FastColoredTextBoxNS.TextStyle(new SolidBrush(EmbeddedAssemblyLoader.CreateColor(49, 154, 96, 769, 'ͭ')), new SolidBrush(EmbeddedAssemblyLoader.CreateColor(30, 30, 30, 980, 'θ')), System.Drawing.FontStyle.Regular)
            };
            oddLevelStyles = new FastColoredTextBoxNS.Style[]
            {
                new FastColoredTextBoxNS.TextStyle(new SolidBrush(EmbeddedAssemblyLoader.CreateColor(49, 150, 178, 79, '#')), new SolidBrush(EmbeddedAssemblyLoader.CreateColor(30, 30, 30, 675, 'ˏ')), System.Drawing.FontStyle.Regular),
                new FastColoredTextBoxNS.TextStyle(new SolidBrush(EmbeddedAssemblyLoader.CreateColor(224, 157, 12, 1010, 'Ξ')), new SolidBrush(EmbeddedAssemblyLoader.CreateColor(30, 30, 30, 644, '˨')), System.Drawing.FontStyle.Regular),
                new FastColoredTextBoxNS.TextStyle(new SolidBrush(EmbeddedAssemblyLoader.CreateColor(70, 156, 84, 16, '|')), new SolidBrush(EmbeddedAssemblyLoader.CreateColor(30, 30, 30, 93, '1')), System.Drawing.FontStyle.Regular),
                new FastColoredTextBoxNS.TextStyle(new SolidBrush(Color.FromArgb(223, 87, 73)), new SolidBrush(Color.FromArgb(30, 30, 30)), System.Drawing.FontStyle.Regular),
                new FastColoredTextBoxNS.TextStyle(new SolidBrush(Color.FromArgb(177, 109, 173)), new SolidBrush(Color.FromArgb(30, 30, 30)), System.Drawing.FontStyle.Regular),
                new FastColoredTextBoxNS.TextStyle(new SolidBrush(Color.FromArgb(226, 126, 36)), new SolidBrush(Color.FromArgb(30, 30, 30)), System.Drawing.FontStyle.Regular),
                new FastColoredTextBoxNS.TextStyle(new SolidBrush(Color.FromArgb(206, 101, 159)), new SolidBrush(Color.FromArgb(30, 30, 30)), System.Drawing.FontStyle.Regular)
            };
        }

        /// <summary>
        /// Forwards a change in the alert editor to the listeners with this control as sender; the
        /// handler is copied to a local before the null check, as in OnScriptKeyUp.
        /// </summary>
        private void OnAlertEditorChanged(object sender, EventArgs e)
        {
            EventHandler eventHandler = controls.ChangeHandler;
            if (eventHandler == null)
            {
                return;
            }
            ChartSettingsControl.InvokeHandler<EventArgs, object, EventHandler>(eventHandler, this, EventArgs.Empty, 84, 34);
        }

        /// <summary>
        /// Runs through BeginInvoke from RefreshEditor and rechecks control state because it may
        /// have changed since queuing. It loads AdvisorText into the script box and mirrors it into
        /// the rich-text store, using the same DisplayName fallback as OnTabChanged, then pushes
        /// the condition's script into the alert editor.
        /// </summary>
        private void LoadCondition()
        {
            if (CountInputForm.IsControlAlive<Control>(this, 'ͭ', 878))
            {
                return;
            }
            if (CountInputForm.IsControlReady<Control>(this, 661, 'ʷ'))
            {
                return;
            }
            beeExpertGenerator.Properties.Resources.SetControlText<Control, string>(controls.ScriptTextBox, controls.ViewBarsInput.AdvisorText, '̊', 855);
            try
            {
                controls.ResourceStore.RichText = CountInputForm.GetControlText<Control>(controls.ScriptTextBox, 232, 196);
            }
            catch
            {
                controls.ResourceStore.DisplayName = CountInputForm.GetControlText<Control>(controls.ScriptTextBox, 176, 156);
            }

            if (controls.ChartCheckBox != null)
            {
                ExpertDialog.SetAlertScript<beeScripts.ScriptBase, jallaLix.ctlEditorAlert>(controls.ChartCheckBox, controls.ViewBarsInput.Script, 195, 180);
            }

            // TabGeneral is hidden only when a generator panel exists and its Mode is 0; a null
            // panel shows the tab.
            if (generatorPanel != null && generatorPanel.Mode == 0)
            {
                PlanningRunner.SetItemVisibility<BaseItem>(controls.TabGeneral, false, 285, 'Ž');
            }
            else
            {
                PlanningRunner.SetItemVisibility<BaseItem>(controls.TabGeneral, true, 982, 'ζ');
            }

            // The template tab is shown, and the condition handed to the owner, only when there
            // are more than one sub-items; none or one hides it.
            if (controls.ViewBarsInput.SubItems != null && controls.ViewBarsInput.SubItems.Count > 1)
            {
                controls.Owner.Condition = controls.ViewBarsInput;
                controls.TabTemplate.Visible = true;
                return;
            }
            controls.TabTemplate.Visible = false;
        }
    }
}
