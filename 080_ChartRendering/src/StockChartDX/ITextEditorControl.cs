/*
 * Defines a Windows Forms user control that serves as a base for a text editor, with font name,
 * size and style, result text and dialog result exposed through properties that only subclasses
 * can set. Four events (submit, cancel, move, size) are stored in delegate fields and subscribed
 * through compare-and-swap loops, then raised by protected Fire methods that subclasses call. The
 * size event and the font style share state through one FontSettings instance rather than fields
 * of their own. Several static helpers perform an action only when their two key arguments XOR to
 * a fixed value, and otherwise return a default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Data.Common;
using System.Reflection;
using DataFeed;
using Drawing = System.Drawing;
namespace StockChartDX
{
    /// <summary>
    /// Both constructors only run the base UserControl constructor, so apart from fontSettings and
    /// _resultString every field starts at its default value.
    /// </summary>
    public class ITextEditorControl : System.Windows.Forms.UserControl
    {
        private string _fontName;
        private float _fontSize;
        /// <summary>
        /// Starts as string.Empty so ResultText reads as empty rather than null until a subclass
        /// assigns it.
        /// </summary>
        private string _resultString = string.Empty;
        private DialogResult _result;
        /// <summary>
        /// Backing delegates for the events below; each is null while nobody is subscribed, which
        /// is why the Fire methods test for null.
        /// </summary>
        private EventHandler OnSubmitEvent;
        private EventHandler OnCancelEvent;
        private EventHandler<Point> OnMoveControlEvent;
        internal float scaleFactor;
        internal FontStyle selectedFontStyle;
        internal string fontFamily;
        internal IContainer components;
        internal TableLayoutPanel layoutPanel;
        internal ComboBox comboBox;
        internal Button confirmButton;
        internal TextBox inputTextBox;
        /// <summary>
        /// Shared store: FontStyle reads and writes its fontStyle, and OnSizeControl keeps its
        /// subscriber list in its sizeChangedHandler, so replacing this instance would change both
        /// at once.
        /// </summary>
        private EquiVolumeParameters.FontSettings fontSettings = new EquiVolumeParameters.FontSettings();

        public ITextEditorControl()
            : base()
        { }

        /// <summary>
        /// Accepts optional text and font, each defaulting to null, and runs the same base
        /// constructor as the parameterless overload.
        /// </summary>
        public ITextEditorControl(string text = null, Font font = null)
            : base()
        { }

        /// <summary>
        /// These attributes, repeated on the properties below, hide the value from the Properties
        /// window and keep it out of designer-generated code, so it is only set at run time.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string FontName 
        {
            get => _fontName;
            protected set => _fontName = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual float FontSize 
        {
            get => _fontSize;
            protected set => _fontSize = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual FontStyle FontStyle
        {
            // No field of its own; the value lives in fontSettings.fontStyle.
            get => fontSettings.fontStyle;
            protected set => fontSettings.fontStyle = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string ResultText
        {
            get => _resultString;
            protected set => _resultString = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual DialogResult Result
        {
            get => _result;
            protected set => _result = value;
        }

        public override System.Drawing.Color BackColor
        {
            get => base.BackColor;
            // Setting is routed through SetBackcolor instead of base.BackColor, so what actually
            // changes is decided by that virtual method.
            set => SetBackcolor(value);
        }

        public override System.Drawing.Color ForeColor
        {
            get => base.ForeColor;
            set => SetForecolor(value);
        }
        public event EventHandler OnSubmit
        {
            // Lock-free subscribe: read the current list, build a combined one, and swap it in
            // only if the field still holds what was read. If another thread added handler B in
            // between, CompareExchange returns the list with B, the loop repeats with it, and B is
            // not lost.
            add
            {
                EventHandler onSubmitEvent = OnSubmitEvent;
                EventHandler eventHandler;
                do
                {
                    eventHandler = onSubmitEvent;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler, value);
                    onSubmitEvent = Interlocked.CompareExchange(ref OnSubmitEvent, value2, eventHandler);
                }
                while (onSubmitEvent != eventHandler);
            }
            // Same loop with Delegate.Remove; removing the last handler stores null, and removing
            // one that was never added leaves the list as it was.
            remove
            {
                EventHandler onSubmitEvent = OnSubmitEvent;
                EventHandler eventHandler;
                do
                {
                    eventHandler = onSubmitEvent;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler, value);
                    onSubmitEvent = Interlocked.CompareExchange(ref OnSubmitEvent, value2, eventHandler);
                }
                while (onSubmitEvent != eventHandler);
            }
        }
        /// <summary>
        /// Same compare-and-swap pattern as OnSubmit, over OnCancelEvent.
        /// </summary>
        public event EventHandler OnCancel
        {
            add
            {
                EventHandler onCancelEvent = OnCancelEvent;
                EventHandler eventHandler;
                do
                {
                    eventHandler = onCancelEvent;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler, value);
                    onCancelEvent = Interlocked.CompareExchange(ref OnCancelEvent, value2, eventHandler);
                }
                while (onCancelEvent != eventHandler);
            }
            remove
            {
                EventHandler onCancelEvent = OnCancelEvent;
                EventHandler eventHandler;
                do
                {
                    eventHandler = onCancelEvent;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler, value);
                    onCancelEvent = Interlocked.CompareExchange(ref OnCancelEvent, value2, eventHandler);
                }
                while (onCancelEvent != eventHandler);
            }
        }

        public event EventHandler<Point> OnMoveControl
        {
            add
            {
                EventHandler<Point> onMoveControlEvent = OnMoveControlEvent;
                EventHandler<Point> eventHandler;
                do
                {
                    eventHandler = onMoveControlEvent;
                    EventHandler<Point> value2 = (EventHandler<Point>)Delegate.Combine(eventHandler, value);
                    onMoveControlEvent = Interlocked.CompareExchange(ref OnMoveControlEvent, value2, eventHandler);
                }
                while (onMoveControlEvent != eventHandler);
            }
            remove
            {
                EventHandler<Point> onMoveControlEvent = OnMoveControlEvent;
                EventHandler<Point> eventHandler;
                do
                {
                    eventHandler = onMoveControlEvent;
                    EventHandler<Point> value2 = (EventHandler<Point>)Delegate.Remove(eventHandler, value);
                    onMoveControlEvent = Interlocked.CompareExchange(ref OnMoveControlEvent, value2, eventHandler);
                }
                while (onMoveControlEvent != eventHandler);
            }
        }

        /// <summary>
        /// The subscriber list is kept in fontSettings.sizeChangedHandler, passed by ref, so it is
        /// shared with that object rather than held in this control.
        /// </summary>
        public event EventHandler<Size> OnSizeControl
        {
            add
            {
                EventHandler<Size> onSizeControlEvent = fontSettings.sizeChangedHandler;
                EventHandler<Size> eventHandler;
                do
                {
                    eventHandler = onSizeControlEvent;
                    EventHandler<Size> value2 = (EventHandler<Size>)Delegate.Combine(eventHandler, value);
                    onSizeControlEvent = Interlocked.CompareExchange(ref fontSettings.sizeChangedHandler, value2, eventHandler);
                }
                while (onSizeControlEvent != eventHandler);
            }
            remove
            {
                EventHandler<Size> onSizeControlEvent = fontSettings.sizeChangedHandler;
                EventHandler<Size> eventHandler;
                do
                {
                    eventHandler = onSizeControlEvent;
                    EventHandler<Size> value2 = (EventHandler<Size>)Delegate.Remove(eventHandler, value);
                    onSizeControlEvent = Interlocked.CompareExchange(ref fontSettings.sizeChangedHandler, value2, eventHandler);
                }
                while (onSizeControlEvent != eventHandler);
            }
        }

        protected virtual void FireOnSubmit()
        {
            // Copying to a local first means a concurrent unsubscribe cannot null the field
            // between the null check and the call.
            EventHandler onSubmitEvent = OnSubmitEvent;
            onSubmitEvent?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void FireOnCancel()
        {
            EventHandler onCancelEvent = OnCancelEvent;
            onCancelEvent?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void FireOnMoveControl(Point p)
        {
            // The null-conditional call reads the field once, giving the same protection as the
            // local copy above.
            OnMoveControlEvent?.Invoke(this, p);
        }
        protected virtual void FireOnSizeControl(Size sz)
        {
            fontSettings.sizeChangedHandler?.Invoke(this, sz);
        }

        /// <summary>
        /// Empty hook in this class; a subclass overrides it to decide what the BackColor setter
        /// does.
        /// </summary>
        protected virtual void SetBackcolor(Drawing.Color c)
        {
            
        }
        protected virtual void SetForecolor(Drawing.Color c)
        {
            
        }

        internal static Guid CreateGuid(int key1, int key2)
        {
            // Acts only when key1 XOR key2 equals the constant, e.g. key1 = 0, key2 = 89 gives 89
            // - 89 = 0 and a new Guid; any other pair returns default(Guid).
            if ((key1 ^ key2) - 89 == 0)
                return Guid.NewGuid();
            return default(Guid);
        }

        internal static void SetItemEnabled<T>(T item, bool enabled, int key1, int key2) where T : ToolStripItem
        {
            // When the keys do not XOR to the constant, the item's Enabled state is left
            // untouched.
            if ((key2 ^ key1) - 14 == 0)
                item.Enabled = enabled;
        }

        internal static void CloseConnection<T>(T connection, int key1, short key2) where T : DbConnection
        {
            // The short key2 is promoted to int before the XOR; on a mismatch the connection stays
            // as it was.
            if ((key1 ^ key2) - 39 == 0)
                connection.Close();
        }

        internal static double GetOpenPrice<T>(T bar, char key1, char key2) where T : BarInterface
        {
            // Both char keys are promoted to int for the XOR; on a mismatch a fixed constant is
            // returned instead of bar.Open, so callers cannot tell the two cases apart by type.
            if ((key2 ^ key1) - 85 == 0)
                return bar.Open;
            return 0.20582927692630884;
        }

        internal static string[] GetResourceNames<T>(T assembly, int key1, char key2) where T : Assembly
        {
            if ((key1 ^ key2) - 100 == 0)
                return assembly.GetManifestResourceNames();
            // Callers must handle null when the keys do not match.
            return null;
        }

        /// <summary>
        /// Plain holder of dialog values and controls with no behavior of its own.
        /// </summary>
        internal sealed class DialogControls
        {
            internal int SelectedIndex;
            internal bool IsChecked;
            internal int Position;
            internal string Title;
            internal DialogResult Outcome;
            internal ComboBox Selector;
            internal CheckBox EnableCheckBox;
            internal CheckBox ShowCheckBox;
            internal Button OkButton;
        }

        /// <summary>
        /// Plain holder pairing line segments with their source item, options and an X/Y offset.
        /// </summary>
        internal sealed class LayoutState
        {
            internal List<Charting.LineSegment> Items;
            internal ChartItemBase Source;
            internal Charting.ChartElement Options;
            internal float OffsetX;
            internal float OffsetY;
        }
    }
}
