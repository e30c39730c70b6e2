// Stand-in for the FastColoredTextBox editor control (namespace FastColoredTextBoxNS), a library no
// registry serves. Written from its callers: a RichTextBox that keeps the text, the selection as a
// Range of Places, styles laid on ranges (drawn as colours and font styles of the text), a highlighter
// for the script language, bookmarks, lines with unique ids, and an autocomplete menu.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace FastColoredTextBoxNS
{
    public enum Language { Custom, CSharp, VB, HTML, XML, SQL, PHP, JS, Lua, JSON, TradeScript_Formule }

    public enum FCTBAction { None, CustomAction1, CustomAction2, CustomAction3 }

    [Flags]
    public enum StyleIndex : ushort
    {
        None = 0, Style0 = 1, Style1 = 2, Style2 = 4, Style3 = 8, Style4 = 16, Style5 = 32, Style6 = 64, Style7 = 128,
        All = 0xffff
    }

    /// <summary>A position in the text: char iChar of line iLine.</summary>
    public struct Place : IEquatable<Place>
    {
        public int iChar;
        public int iLine;

        public Place(int iChar, int iLine)
        {
            this.iChar = iChar;
            this.iLine = iLine;
        }

        public bool Equals(Place other) { return iChar == other.iChar && iLine == other.iLine; }
        public override bool Equals(object obj) { return obj is Place && Equals((Place)obj); }
        public override int GetHashCode() { return iChar ^ (iLine << 16); }
        public static bool operator ==(Place a, Place b) { return a.Equals(b); }
        public static bool operator !=(Place a, Place b) { return !a.Equals(b); }
        public static bool operator <(Place a, Place b) { return a.iLine < b.iLine || (a.iLine == b.iLine && a.iChar < b.iChar); }
        public static bool operator >(Place a, Place b) { return b < a; }
        public static bool operator <=(Place a, Place b) { return !(b < a); }
        public static bool operator >=(Place a, Place b) { return !(a < b); }
        public override string ToString() { return "(" + iChar + "," + iLine + ")"; }
    }

    /// <summary>How a range of text is drawn.</summary>
    public abstract class Style
    {
        internal abstract void Apply(RichTextBox box);
    }

    public class TextStyle : Style
    {
        public Brush ForeBrush;
        public Brush BackgroundBrush;
        public FontStyle FontStyle;

        public TextStyle(Brush foreBrush, Brush backgroundBrush, FontStyle fontStyle)
        {
            ForeBrush = foreBrush;
            BackgroundBrush = backgroundBrush;
            FontStyle = fontStyle;
        }

        internal override void Apply(RichTextBox box)
        {
            var fore = ForeBrush as SolidBrush;
            if (fore != null) box.SelectionColor = fore.Color;
            var back = BackgroundBrush as SolidBrush;
            if (back != null) box.SelectionBackColor = back.Color;
            if (FontStyle != FontStyle.Regular) box.SelectionFont = new Font(box.Font, FontStyle);
        }
    }

    public class Line
    {
        public int UniqueId { get; internal set; }
        public string Text { get; internal set; }
        public int Count { get { return Text.Length; } }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(Range changedRange) { ChangedRange = changedRange; }
        public Range ChangedRange { get; set; }
    }

    public class LineRemovedEventArgs : EventArgs
    {
        public LineRemovedEventArgs(int index, int count, List<int> removedLineIds)
        {
            Index = index;
            Count = count;
            RemovedLineUniqueIds = removedLineIds;
        }
        public int Index { get; private set; }
        public int Count { get; private set; }
        public List<int> RemovedLineUniqueIds { get; private set; }
    }

    public class PaintLineEventArgs : PaintEventArgs
    {
        public PaintLineEventArgs(int iLine, Rectangle rect, Graphics gr, Rectangle clipRect) : base(gr, clipRect)
        {
            LineIndex = iLine;
            LineRect = rect;
        }
        public int LineIndex { get; private set; }
        public Rectangle LineRect { get; private set; }
    }

    public class CustomActionEventArgs : EventArgs
    {
        public CustomActionEventArgs(FCTBAction action) { Action = action; }
        public FCTBAction Action { get; set; }
    }

    public class PrintDialogSettings
    {
        public PrintDialogSettings() { ShowPrintDialog = true; Title = ""; Header = ""; Footer = ""; }
        public bool ShowPrintDialog { get; set; }
        public string Title { get; set; }
        public string Header { get; set; }
        public string Footer { get; set; }
    }

    /// <summary>Bookmarked line numbers of one text box.</summary>
    public class Bookmarks : IEnumerable<int>
    {
        private readonly FastColoredTextBox tb;
        private readonly List<int> lines = new List<int>();

        public Bookmarks(FastColoredTextBox tb) { this.tb = tb; }

        public int Count { get { return lines.Count; } }
        public bool Contains(int iLine) { return lines.Contains(iLine); }
        public void Add(int iLine) { if (!lines.Contains(iLine)) lines.Add(iLine); tb.Invalidate(); }
        public bool Remove(int iLine) { var r = lines.Remove(iLine); tb.Invalidate(); return r; }
        public void Clear() { lines.Clear(); }
        public IEnumerator<int> GetEnumerator() { return lines.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A stretch of text from Start to End in a text box.</summary>
    public class Range : IEnumerable<Place>
    {
        public readonly FastColoredTextBox tb;
        private Place start;
        private Place end;
        internal bool isSelection;

        public Range(FastColoredTextBox tb) { this.tb = tb; }

        public Range(FastColoredTextBox tb, Place start, Place end) : this(tb)
        {
            this.start = start;
            this.end = end;
        }

        public Range(FastColoredTextBox tb, int iStartChar, int iStartLine, int iEndChar, int iEndLine)
            : this(tb, new Place(iStartChar, iStartLine), new Place(iEndChar, iEndLine)) { }

        public Place Start
        {
            get { return isSelection ? tb.PositionToPlace(tb.SelectionStart) : start; }
            set { if (isSelection) tb.SelectPlaces(value, value); else start = value; }
        }

        public Place End
        {
            get { return isSelection ? tb.PositionToPlace(tb.SelectionStart + tb.SelectionLength) : end; }
            set { if (isSelection) tb.SelectPlaces(Start, value); else end = value; }
        }

        internal int FromPosition { get { return Math.Min(tb.PlaceToPosition(Start), tb.PlaceToPosition(End)); } }
        internal int ToPosition { get { return Math.Max(tb.PlaceToPosition(Start), tb.PlaceToPosition(End)); } }

        public string Text
        {
            get
            {
                var text = tb.Text;
                int from = FromPosition, to = ToPosition;
                return text.Substring(from, to - from).Replace("\r", "");
            }
        }

        public bool IsEmpty { get { return Start == End; } }

        public Range Clone() { return new Range(tb, Start, End); }

        /// <summary>Swaps Start and End.</summary>
        public void Inverse()
        {
            var s = Start;
            var e = End;
            if (isSelection) { tb.SelectPlaces(e, s); return; }
            start = e;
            end = s;
        }

        /// <summary>Widens the range to whole lines: from the first char of the Start line to the last of the End line.</summary>
        public void Expand()
        {
            Place s = Start, e = End;
            if (e < s) { var t = s; s = e; e = t; }
            s = new Place(0, s.iLine);
            e = new Place(tb.GetLineText(e.iLine).Length, e.iLine);
            if (isSelection) tb.SelectPlaces(s, e);
            else { start = s; end = e; }
        }

        /// <summary>The word around Start made of chars matching allowedSymbolsPattern.</summary>
        public Range GetFragment(string allowedSymbolsPattern)
        {
            var regex = new Regex(allowedSymbolsPattern);
            var place = Start;
            var line = tb.GetLineText(place.iLine);
            int from = Math.Min(place.iChar, line.Length), to = from;
            while (from > 0 && regex.IsMatch(line[from - 1].ToString())) from--;
            while (to < line.Length && regex.IsMatch(line[to].ToString())) to++;
            return new Range(tb, new Place(from, place.iLine), new Place(to, place.iLine));
        }

        public IEnumerable<Range> GetRanges(string regexPattern)
        {
            return GetRanges(regexPattern, RegexOptions.None);
        }

        public IEnumerable<Range> GetRanges(string regexPattern, RegexOptions options)
        {
            return GetRanges(new Regex(regexPattern, options));
        }

        /// <summary>Every match of regex inside the range, each as its own range.</summary>
        public IEnumerable<Range> GetRanges(Regex regex)
        {
            var text = tb.Text;
            int from = FromPosition, to = ToPosition;
            var result = new List<Range>();
            foreach (Match m in regex.Matches(text.Substring(from, to - from)))
            {
                var g = m.Groups["range"].Success ? m.Groups["range"] : (Group)m;
                result.Add(new Range(tb, tb.PositionToPlace(from + g.Index), tb.PositionToPlace(from + g.Index + g.Length)));
            }
            return result;
        }

        public void SetStyle(Style style)
        {
            tb.AddStyle(style, FromPosition, ToPosition - FromPosition);
        }

        public void SetStyle(Style style, string regexPattern)
        {
            foreach (var r in GetRanges(regexPattern)) r.SetStyle(style);
        }

        public void SetStyle(Style style, Regex regex)
        {
            foreach (var r in GetRanges(regex)) r.SetStyle(style);
        }

        /// <summary>Takes the given styles (all when none given) off this range.</summary>
        public void ClearStyle(params Style[] styles)
        {
            tb.RemoveStyles(styles, FromPosition, ToPosition - FromPosition);
        }

        public IEnumerator<Place> GetEnumerator()
        {
            int from = FromPosition, to = ToPosition;
            for (var i = from; i < to; i++) yield return tb.PositionToPlace(i);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public override string ToString() { return "Start: " + Start + " End: " + End; }
    }

    /// <summary>Colours the script languages the program uses.</summary>
    public class SyntaxHighlighter : IDisposable
    {
        public static readonly RegexOptions RegexCompiledOption = RegexOptions.Compiled;

        public readonly Style CommentStyle = new TextStyle(Brushes.Gray, null, FontStyle.Italic);
        public readonly Style StringStyle = new TextStyle(Brushes.Orange, null, FontStyle.Regular);
        public readonly Style NumberStyle = new TextStyle(Brushes.LightGreen, null, FontStyle.Regular);
        public readonly Style KeywordStyle = new TextStyle(Brushes.DeepSkyBlue, null, FontStyle.Bold);
        public readonly Style UfnStyle = new TextStyle(Brushes.Gold, null, FontStyle.Regular);
        public readonly Style ParameterStyle = new TextStyle(Brushes.Violet, null, FontStyle.Regular);
        public Style MyBackGrounStyle = new TextStyle(null, new SolidBrush(Color.FromArgb(60, 90, 140)), FontStyle.Regular);

        public Regex TradeScript_Comment_Regex = new Regex(@"#.*$", RegexOptions.Multiline);
        public Regex TradeScript_String_Regex = new Regex("\"[^\"\\n]*\"");
        public Regex TradeScript_Number_Regex = new Regex(@"\b\d+[\.]?\d*\b");
        public Regex TradeScript_Keyword_Regex = new Regex(@"\b(if|then|else|end|and|or|not|for|next|to|while|wend|set|true|false)\b", RegexOptions.IgnoreCase);
        public Regex TradeScript_Ufn_Regex = new Regex(@"\b()\b", RegexOptions.IgnoreCase);
        public Regex TradeScript_Parameters_Regex = new Regex(@"@[a-zA-Z_][a-zA-Z_0-9]*");

        protected readonly FastColoredTextBox currentTb;

        public SyntaxHighlighter(FastColoredTextBox currentTb) { this.currentTb = currentTb; }

        public virtual void HighlightSyntax(Language language, Range range)
        {
            if (language == Language.Custom) return;
            range.SetStyle(NumberStyle, TradeScript_Number_Regex);
            range.SetStyle(KeywordStyle, TradeScript_Keyword_Regex);
            if (TradeScript_Ufn_Regex.ToString() != @"\b()\b") range.SetStyle(UfnStyle, TradeScript_Ufn_Regex);
            range.SetStyle(ParameterStyle, TradeScript_Parameters_Regex);
            range.SetStyle(StringStyle, TradeScript_String_Regex);
            range.SetStyle(CommentStyle, TradeScript_Comment_Regex);
        }

        public void Dispose() { }
    }

    public class AutocompleteItem
    {
        public AutocompleteItem() { }
        public AutocompleteItem(string text) { Text = text; }
        public AutocompleteItem(string text, int imageIndex) : this(text) { ImageIndex = imageIndex; }
        public AutocompleteItem(string text, int imageIndex, string menuText) : this(text, imageIndex) { this.menuText = menuText; }
        public AutocompleteItem(string text, int imageIndex, string menuText, string toolTipTitle, string toolTipText)
            : this(text, imageIndex, menuText)
        {
            ToolTipTitle = toolTipTitle;
            ToolTipText = toolTipText;
        }

        /// <summary>As above, with the text that is put in when the item is chosen with its parameters.</summary>
        public AutocompleteItem(string text, int imageIndex, string menuText, string toolTipTitle, string toolTipText,
            string textWithParameters, bool insertWithParameters)
            : this(text, imageIndex, menuText, toolTipTitle, toolTipText)
        {
            TextWithParameters = textWithParameters;
            InsertWithParameters = insertWithParameters;
        }

        private string menuText;
        public string Text;
        public int ImageIndex = -1;
        public object Tag;
        public string ToolTipTitle { get; set; }
        public string ToolTipText { get; set; }
        public string TextWithParameters { get; set; }
        public bool InsertWithParameters { get; set; }
        public AutocompleteMenu Parent { get; internal set; }

        public string MenuText { get { return menuText ?? Text; } set { menuText = value; } }

        /// <summary>The text put in place of the fragment typed.</summary>
        public virtual string GetTextForReplace()
        {
            return InsertWithParameters && !string.IsNullOrEmpty(TextWithParameters) ? TextWithParameters : Text;
        }

        /// <summary>Whether the item is offered for the typed fragment: its text starts with it.</summary>
        public virtual bool Matches(string fragmentText)
        {
            return !string.IsNullOrEmpty(Text) && Text.StartsWith(fragmentText, StringComparison.InvariantCultureIgnoreCase) && Text != fragmentText;
        }

        public override string ToString() { return MenuText; }
    }

    /// <summary>The list of an autocomplete menu.</summary>
    public class AutocompleteListView : ListBox
    {
        private List<AutocompleteItem> items = new List<AutocompleteItem>();

        public AutocompleteListView()
        {
            IntegralHeight = false;
        }

        public ImageList ImageList { get; set; }

        public void SetAutocompleteItems(IEnumerable<AutocompleteItem> items) { this.items = items.ToList(); }
        public void SetAutocompleteItems(ICollection<string> items) { this.items = items.Select(s => new AutocompleteItem(s)).ToList(); }
        public List<AutocompleteItem> GetAutocompleteItems() { return items; }

        internal List<AutocompleteItem> Filter(string fragment)
        {
            var visible = items.Where(i => i.Matches(fragment)).ToList();
            BeginUpdate();
            Items.Clear();
            foreach (var i in visible) Items.Add(i);
            if (Items.Count > 0) SelectedIndex = 0;
            EndUpdate();
            return visible;
        }

    }

    /// <summary>
    /// Shows under the caret, over the editor's parent, the items whose text starts with the word
    /// being typed; Enter or Tab (when allowed) or a double click puts the chosen item in place of
    /// the word.
    /// </summary>
    public class AutocompleteMenu : System.ComponentModel.Component
    {
        private readonly FastColoredTextBox tb;

        public AutocompleteMenu(FastColoredTextBox tb)
        {
            this.tb = tb;
            Items = new AutocompleteListView { Visible = false, Width = 250 };
            MinFragmentLength = 2;
            AppearInterval = 500;
            SearchPattern = @"[\w\.]";
            Items.DoubleClick += (s, e) => DoAutocomplete();
            tb.AttachAutocompleteMenu(this);
        }

        public AutocompleteListView Items { get; private set; }
        public int MinFragmentLength { get; set; }
        public int AppearInterval { get; set; }
        public bool AllowTabKey { get; set; }
        public string SearchPattern { get; set; }
        public Range Fragment { get; private set; }
        public bool Visible { get { return Items.Visible; } }

        /// <summary>Shows the matching items for the fragment before the caret, or closes when none match.</summary>
        public void ShowForFragment(bool forced)
        {
            Fragment = new Range(tb, tb.Selection.Start, tb.Selection.Start).GetFragment(SearchPattern);
            Fragment.End = tb.Selection.Start;
            var text = Fragment.Text;
            if (!forced && text.Length < MinFragmentLength) { Close(); return; }
            if (Items.Filter(text).Count == 0 || tb.Parent == null) { Close(); return; }
            var height = Math.Min(Items.MaximumSize.Height > 0 ? Items.MaximumSize.Height : 300, Items.ItemHeight * Items.Items.Count + 6);
            var p = tb.PlaceToPoint(tb.Selection.Start);
            if (Items.Parent != tb.Parent) tb.Parent.Controls.Add(Items);
            Items.Bounds = new Rectangle(tb.Left + p.X, tb.Top + p.Y + tb.CharHeight, Math.Max(Items.Width, 150), height);
            Items.Visible = true;
            Items.BringToFront();
        }

        public void Close()
        {
            Items.Visible = false;
        }

        /// <summary>Puts the selected item in place of the fragment.</summary>
        public void DoAutocomplete()
        {
            var item = Items.SelectedItem as AutocompleteItem;
            if (item != null && Fragment != null)
            {
                tb.SelectPlaces(Fragment.Start, Fragment.End);
                tb.InsertText(item.GetTextForReplace());
            }
            Close();
            tb.Focus();
        }

        internal bool ProcessKey(Keys keyData)
        {
            if (!Visible) return false;
            switch (keyData)
            {
                case Keys.Down: if (Items.SelectedIndex < Items.Items.Count - 1) Items.SelectedIndex++; return true;
                case Keys.Up: if (Items.SelectedIndex > 0) Items.SelectedIndex--; return true;
                case Keys.Enter: DoAutocomplete(); return true;
                case Keys.Tab: if (!AllowTabKey) return false; DoAutocomplete(); return true;
                case Keys.Escape: Close(); return true;
            }
            return false;
        }
    }

    /// <summary>The editor control.</summary>
    public class FastColoredTextBox : RichTextBox, System.ComponentModel.ISupportInitialize
    {
        private class StyleSpan
        {
            public Style Style;
            public int Start;
            public int Length;
        }

        private readonly List<StyleSpan> spans = new List<StyleSpan>();
        private List<Line> lineInfos = new List<Line>();
        private int nextLineId;
        private bool painting;
        private Range selection;
        private AutocompleteMenu autocompleteMenu;
        private Language language;
        private int zoom = 100;

        public FastColoredTextBox()
        {
            AcceptsTab = true;
            WordWrap = false;
            DetectUrls = false;
            HideSelection = false;
            Font = new Font(FontFamily.GenericMonospace, 9.75f);
            SyntaxHighlighter = new SyntaxHighlighter(this);
            Bookmarks = new Bookmarks(this);
            CommentPrefix = "//";
            LeftBracket = '\0';
            RightBracket = '\0';
            SyncLines();
        }

        public new event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<LineRemovedEventArgs> LineRemoved;
        public event EventHandler<PaintLineEventArgs> PaintLine;
        public event EventHandler<CustomActionEventArgs> CustomAction;

        public SyntaxHighlighter SyntaxHighlighter { get; set; }
        public Bookmarks Bookmarks { get; private set; }
        public string DBConnection { get; set; }
        public string CommentPrefix { get; set; }
        public char LeftBracket { get; set; }
        public char RightBracket { get; set; }
        public char LeftBracket2 { get; set; }
        public char RightBracket2 { get; set; }
        public string Hotkeys { get; set; }
        public bool IsChanged { get; set; }
        public bool IsReplaceMode { get; set; }
        public bool AllowSeveralTextStyleDrawing { get; set; }
        public bool ShowLineNumbers { get; set; }
        public int DelayedEventsInterval { get; set; }
        public int DelayedTextChangedInterval { get; set; }
        public int LeftPadding { get; set; }
        public int LeftIndent { get { return LeftPadding; } }
        public Padding Paddings { get; set; }
        public Size AutoScrollMinSize { get; set; }
        public Brush BackBrush { get; set; }
        public Color CaretColor { get; set; }
        public Color ChangedLineColor { get; set; }
        public Color DisabledColor { get; set; }
        public Color FoldingIndicatorColor { get; set; }
        public Color IndentBackColor { get; set; }
        public Color LineNumberColor { get; set; }
        public Color ServiceLinesColor { get; set; }
        public new Color SelectionColor { get; set; }
        public int CharHeight { get { return Font.Height; } set { } }
        public int CharWidth { get { return TextRenderer.MeasureText("M", Font).Width; } set { } }
        public bool UndoEnabled { get { return CanUndo; } }
        public bool RedoEnabled { get { return CanRedo; } }

        public Language Language
        {
            get { return language; }
            set { language = value; Recolor(); }
        }

        /// <summary>Zoom in percent.</summary>
        public int Zoom
        {
            get { return zoom; }
            set { zoom = value; if (IsHandleCreated) ZoomFactor = value / 100f; }
        }

        public int LinesCount { get { return lineInfos.Count; } }

        public Line this[int iLine] { get { return lineInfos[iLine]; } }

        /// <summary>The whole text.</summary>
        public Range Range { get { return new Range(this, new Place(0, 0), PositionToPlace(Text.Length)); } }

        /// <summary>The selection: reading or moving Start and End reads or moves the caret.</summary>
        public Range Selection
        {
            get { return selection ?? (selection = new Range(this) { isSelection = true }); }
            set { SelectPlaces(value.Start, value.End); }
        }

        internal string GetLineText(int iLine)
        {
            return iLine >= 0 && iLine < lineInfos.Count ? lineInfos[iLine].Text : "";
        }

        /// <summary>Index in Text of a place (clamped to the text).</summary>
        public int PlaceToPosition(Place place)
        {
            var text = Text;
            int pos = 0, line = 0;
            while (line < place.iLine)
            {
                var nl = text.IndexOf('\n', pos);
                if (nl < 0) return text.Length;
                pos = nl + 1;
                line++;
            }
            var lineEnd = text.IndexOf('\n', pos);
            if (lineEnd < 0) lineEnd = text.Length;
            if (lineEnd > pos && text[lineEnd - 1] == '\r') lineEnd--;
            return pos + Math.Min(Math.Max(place.iChar, 0), lineEnd - pos);
        }

        public Place PositionToPlace(int pos)
        {
            var text = Text;
            pos = Math.Max(0, Math.Min(pos, text.Length));
            int line = 0, lineStart = 0;
            for (var i = 0; i < pos; i++)
                if (text[i] == '\n') { line++; lineStart = i + 1; }
            var ch = pos - lineStart;
            if (ch > 0 && text[pos - 1] == '\r') ch--;
            return new Place(ch, line);
        }

        internal void SelectPlaces(Place start, Place end)
        {
            int s = PlaceToPosition(start), e = PlaceToPosition(end);
            Select(Math.Min(s, e), Math.Abs(e - s));
        }

        public Place PointToPlace(Point point) { return PositionToPlace(GetCharIndexFromPosition(point)); }

        public Point PlaceToPoint(Place place) { return GetPositionFromCharIndex(PlaceToPosition(place)); }

        public IEnumerable<Range> GetRanges(string regexPattern) { return Range.GetRanges(regexPattern); }

        public IEnumerable<Range> GetRanges(string regexPattern, RegexOptions options) { return Range.GetRanges(regexPattern, options); }

        /// <summary>Puts text in place of the selection.</summary>
        public void InsertText(string text)
        {
            SelectedText = text ?? "";
        }

        /// <summary>Puts text in place of the selection; the caret shows when jumpToCaret.</summary>
        public void InsertText(string text, bool jumpToCaret)
        {
            InsertText(text);
            if (jumpToCaret) ScrollToCaret();
        }

        /// <summary>Deletes the selected text.</summary>
        public void ClearSelected()
        {
            SelectedText = "";
        }

        public void DoSelectionVisible() { ScrollToCaret(); }

        public void BeginInit() { }

        public void EndInit() { }

        public void BeginAutoUndo() { }

        public void EndAutoUndo() { }

        /// <summary>Puts prefix at the start of every line of the selection (used to comment lines out).</summary>
        public void InsertLinePrefix(string prefix)
        {
            ChangeSelectedLines(l => prefix + l);
        }

        /// <summary>Takes prefix off the start (after indentation) of every selected line that has it.</summary>
        public void RemoveLinePrefix(string prefix)
        {
            ChangeSelectedLines(l =>
            {
                var trimmed = l.TrimStart();
                return trimmed.StartsWith(prefix) ? l.Substring(0, l.Length - trimmed.Length) + trimmed.Substring(prefix.Length) : l;
            });
        }

        private void ChangeSelectedLines(Func<string, string> change)
        {
            Place s = Selection.Start, e = Selection.End;
            if (e < s) { var t = s; s = e; e = t; }
            var from = PlaceToPosition(new Place(0, s.iLine));
            var to = PlaceToPosition(new Place(int.MaxValue, e.iLine));
            var lines = Enumerable.Range(s.iLine, e.iLine - s.iLine + 1).Select(i => change(GetLineText(i)));
            Select(from, to - from);
            SelectedText = string.Join("\n", lines);
            Select(PlaceToPosition(new Place(0, s.iLine)), 0);
        }

        /// <summary>Lays a style on a stretch of the text.</summary>
        internal void AddStyle(Style style, int start, int length)
        {
            if (style == null || length <= 0) return;
            spans.Add(new StyleSpan { Style = style, Start = start, Length = length });
            Paint(spans.Count - 1);
        }

        /// <summary>Takes styles off a stretch of the text (all styles when none given).</summary>
        internal void RemoveStyles(Style[] styles, int start, int length)
        {
            var end = start + length;
            var removed = spans.RemoveAll(s => (styles == null || styles.Length == 0 || styles.Contains(s.Style))
                                               && s.Start < end && s.Start + s.Length > start);
            if (removed > 0) Paint(0);
        }

        /// <summary>Takes every style off the text.</summary>
        public void ClearStyle(StyleIndex styleIndex)
        {
            spans.Clear();
            Paint(0);
        }

        /// <summary>Draws the styles from the index-th on, after resetting the text when drawing all.</summary>
        private void Paint(int fromIndex)
        {
            if (painting) return;
            painting = true;
            int selStart = SelectionStart, selLength = SelectionLength;
            try
            {
                if (fromIndex == 0)
                {
                    SelectAll();
                    base.SelectionColor = ForeColor;
                    SelectionBackColor = BackColor;
                    SelectionFont = Font;
                }
                for (var i = fromIndex; i < spans.Count; i++)
                {
                    var span = spans[i];
                    if (span.Start + span.Length > TextLength) continue;
                    Select(span.Start, span.Length);
                    span.Style.Apply(this);
                }
            }
            finally
            {
                Select(selStart, selLength);
                painting = false;
            }
        }

        private void Recolor()
        {
            spans.Clear();
            Paint(0);
            if (SyntaxHighlighter != null) SyntaxHighlighter.HighlightSyntax(language, Range);
        }

        /// <summary>Keeps one Line (with a unique id) per line of text; ids of lines that went away are reported.</summary>
        private void SyncLines()
        {
            var texts = Text.Split('\n').Select(t => t.TrimEnd('\r')).ToList();
            var old = lineInfos;
            int head = 0;
            while (head < old.Count && head < texts.Count && old[head].Text == texts[head]) head++;
            int tail = 0;
            while (tail < old.Count - head && tail < texts.Count - head && old[old.Count - 1 - tail].Text == texts[texts.Count - 1 - tail]) tail++;
            var removed = old.Skip(head).Take(old.Count - head - tail).ToList();
            var added = texts.Skip(head).Take(texts.Count - head - tail).ToList();
            var reused = Math.Min(removed.Count, added.Count);
            var lines = old.Take(head).ToList();
            for (var i = 0; i < added.Count; i++)
                lines.Add(new Line { UniqueId = i < reused ? removed[i].UniqueId : nextLineId++, Text = added[i] });
            lines.AddRange(old.Skip(old.Count - tail));
            lineInfos = lines;
            if (removed.Count > reused && LineRemoved != null)
                LineRemoved(this, new LineRemovedEventArgs(head + reused, removed.Count - reused,
                    removed.Skip(reused).Select(l => l.UniqueId).ToList()));
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (painting) return;
            base.OnTextChanged(e);
            SyncLines();
            IsChanged = true;
            Recolor();
            if (TextChanged != null) TextChanged(this, new TextChangedEventArgs(Range));
            if (autocompleteMenu != null && Focused) autocompleteMenu.ShowForFragment(false);
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            if (!painting) base.OnSelectionChanged(e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (zoom != 100) ZoomFactor = zoom / 100f;
        }

        internal void AttachAutocompleteMenu(AutocompleteMenu menu) { autocompleteMenu = menu; }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (autocompleteMenu != null && autocompleteMenu.ProcessKey(keyData)) return true;
            if (keyData == (Keys.Control | Keys.Space) && autocompleteMenu != null)
            {
                autocompleteMenu.ShowForFragment(true);
                return true;
            }
            if (keyData == (Keys.Control | Keys.M) && CustomAction != null)
            {
                CustomAction(this, new CustomActionEventArgs(FCTBAction.CustomAction1));
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>Raises PaintLine for each line shown, so callers can draw on it (bookmarks).</summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == 0x000F && PaintLine != null && LinesCount > 0)
            {
                using (var g = CreateGraphics())
                {
                    var first = PositionToPlace(GetCharIndexFromPosition(Point.Empty)).iLine;
                    for (var i = first; i < LinesCount; i++)
                    {
                        var p = PlaceToPoint(new Place(0, i));
                        if (p.Y > ClientSize.Height) break;
                        PaintLine(this, new PaintLineEventArgs(i, new Rectangle(0, p.Y, ClientSize.Width, CharHeight), g, ClientRectangle));
                    }
                }
            }
        }

        public void ShowFindDialog() { ShowFindDialog(SelectedText); }

        /// <summary>Asks for a text and selects its next occurrence after the caret.</summary>
        public void ShowFindDialog(string findText)
        {
            var what = Microsoft.VisualBasic.Interaction.InputBox("Find", "Find", findText ?? "");
            if (string.IsNullOrEmpty(what)) return;
            var pos = Find(what, Math.Min(SelectionStart + SelectionLength, TextLength), RichTextBoxFinds.None);
            if (pos < 0) pos = Find(what, 0, RichTextBoxFinds.None);
            if (pos >= 0) ScrollToCaret();
        }

        /// <summary>Asks for a text and its replacement and replaces every occurrence.</summary>
        public void ShowReplaceDialog()
        {
            var what = Microsoft.VisualBasic.Interaction.InputBox("Find", "Replace", SelectedText);
            if (string.IsNullOrEmpty(what)) return;
            var with = Microsoft.VisualBasic.Interaction.InputBox("Replace with", "Replace", "");
            Text = Text.Replace(what, with);
        }

        public void Print() { Print(new PrintDialogSettings()); }

        /// <summary>Prints the text, with the title as a header, through the print dialog when asked.</summary>
        public void Print(PrintDialogSettings settings)
        {
            var lines = lineInfos.Select(l => l.Text).ToList();
            var next = 0;
            using (var doc = new PrintDocument { DocumentName = settings.Title })
            {
                doc.PrintPage += (s, e) =>
                {
                    float y = e.MarginBounds.Top;
                    if (next == 0 && !string.IsNullOrEmpty(settings.Title))
                    {
                        e.Graphics.DrawString(settings.Title, Font, Brushes.Black, e.MarginBounds.Left, y);
                        y += Font.GetHeight(e.Graphics) * 2;
                    }
                    while (next < lines.Count && y + Font.GetHeight(e.Graphics) < e.MarginBounds.Bottom)
                    {
                        e.Graphics.DrawString(lines[next++], Font, Brushes.Black, e.MarginBounds.Left, y);
                        y += Font.GetHeight(e.Graphics);
                    }
                    e.HasMorePages = next < lines.Count;
                };
                if (settings.ShowPrintDialog)
                {
                    using (var dialog = new PrintDialog { Document = doc })
                        if (dialog.ShowDialog() != DialogResult.OK) return;
                }
                doc.Print();
            }
        }
    }
}
