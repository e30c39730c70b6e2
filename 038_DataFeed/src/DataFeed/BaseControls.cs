using System.Windows.Forms;

namespace DataFeed
{
    /// <summary>
    /// The history request parameters a data feed shows in the chart selection (null where it has none).
    /// </summary>
    public partial class CtlHistoryParameters : UserControl
    {
        /// <summary>Raised by a feed's panel when the user changes one of its parameters.</summary>
        public event System.EventHandler OnSettingsChanged;

        /// <summary>Whether the chart keeps loading new bars after the history.</summary>
        public virtual bool KeepUpToDate => false;

        /// <summary>Shows the parameters a selection holds.</summary>
        public virtual void DisplayParameters(ChartSelection selection) { }

        /// <summary>Writes the shown parameters into a selection.</summary>
        public virtual void ApplyParameters(ChartSelection selection) { }

        /// <summary>Lets the panel follow a new timeframe.</summary>
        public virtual void OnTimeframeChanged(Periodicity periodicity, int interval) { }

        protected void RaiseSettingsChanged() => OnSettingsChanged?.Invoke(this, System.EventArgs.Empty);
    }

    /// <summary>
    /// The future's details block a data feed fills (IDataFeed.FillInfoFutureBlock).
    /// </summary>
    public partial class ctlInfoFutureBlock : UserControl
    {
        /// <summary>The future the block shows (set by its owner before the feed fills it).</summary>
        public FuturesSymbol Symbol;

        /// <summary>The selection the future belongs to (set by its owner with the future; the OblaRel feed (079) reads its symbol).</summary>
        public SymbolSelection Selection;

        /// <summary>The block's title and the height its content needs; each feed adds the rows it fills.</summary>
        public string Title = string.Empty;
        public int IdealHeight;

        public TextBox txtSymbol = new TextBox(), txt6 = new TextBox(), txt7 = new TextBox(), txt8 = new TextBox(), txt9 = new TextBox(), txt10 = new TextBox();
        public Label label6 = new Label(), label7 = new Label(), label8 = new Label(), label9 = new Label(), label10 = new Label();

        public ctlInfoFutureBlock()
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            table.Controls.AddRange(new Control[] { new Label(), txtSymbol, label6, txt6, label7, txt7, label8, txt8, label9, txt9, label10, txt10 });
            foreach (Control c in new Control[] { label6, label7, label8, label9, label10, txt6, txt7, txt8, txt9, txt10 })
                c.Visible = false;
            Controls.Add(table);
        }
    }

    /// <summary>
    /// The base of the data feeds' portfolio views (IDataFeed.GetPortfolioControl).
    /// </summary>
    public class ctlBasePortfolio : UserControl
    {
        public delegate void OnOpenDOMDelegate(object sender, SymbolSelection symbol);

        /// <summary>The dock item's id the workspace stores the panel under.</summary>
        public virtual System.Guid ID { get; set; } = System.Guid.NewGuid();

        public virtual string Title
        {
            get { return m_title; }
            set { m_title = value; OnTitleChanged?.Invoke(this, System.EventArgs.Empty); }
        }

        public event OnOpenDOMDelegate OnOpenDOM;

        public event System.EventHandler OnTitleChanged;

        protected void FireOnOpenDOM(SymbolSelection symbol) => OnOpenDOM?.Invoke(this, symbol);

        /// <summary>The base panel saves no workspace state (as ctlBaseOrderManager).</summary>
        public virtual System.Collections.Generic.List<byte> GetWorkspaceData() => new System.Collections.Generic.List<byte>();

        public virtual void SetWorkspaceData(System.Collections.Generic.List<byte> data) { }

        protected string m_title = string.Empty;
        protected int m_guiThreadID;
        protected static System.Collections.Generic.List<ctlBasePortfolio> instances = new System.Collections.Generic.List<ctlBasePortfolio>();
    }
}
