/*
 * A WinForms rich-text label that turns mouse actions into custom events carrying its own data:
 * hovering raises a help request with the label's help key, and a left click raises a click event
 * with its property name, chart title and aggregate flag. A right click builds a fresh context
 * menu whose one command raises a chart-creation request with that same data, so subscribers get
 * the label's values and don't have to read them back from the control.
 */
using DevComponents.DotNetBar;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing;
using System.Windows.Forms;
using beeUI;
using beeAnalyzer.My;

namespace beeAnalyzer
{
    [DesignerGenerated()]
    public partial class MyNRichTextLabel : DevComponents.DotNetBar.LabelX
    {
        //Methods
        public MyNRichTextLabel()
        {
            // The handlers are wired before InitializeComponent, so the events are hooked even if
            // the designer code changes other settings.
            this.MouseHover += new EventHandler(this.MyNRichTextLabel_MouseHover);
            this.MouseDown += new MouseEventHandler(this.MyNRichTextLabel_MouseDown);
            this.isForAggregateArray = false;
            this.InitializeComponent();
            this.WordWrap = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
        }

        private void MyNRichTextLabel_MouseHover(object sender, EventArgs e)
        {
            MyNRichTextLabel.MyMouseHover handler;

            // The event is copied to a local first, so a subscriber detaching between the null
            // check and the call cannot cause a null invocation.
            handler = MouseHoverDynamycHelpRequested;
            if (handler != null)
            {
                handler.Invoke(sender, e, this.MyDynamicHelpKey);
            }
        }
        private void MyNRichTextLabel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            switch (e.Button)
            {
                // A left click with no subscribers does nothing; both paths leave the switch.
                case System.Windows.Forms.MouseButtons.Left:
                    MyNRichTextLabel.MyMouseClick clickHandler = MouseClickForPropertyDoubleArrayName;
                    if (clickHandler != null)
                    {
                        clickHandler.Invoke(sender, e, this.MyPropertyDoubleArrayName, this.MyTitoloChart, this.MyIsForAggregateArray);
                        break;
                    }

                    break;
                case System.Windows.Forms.MouseButtons.Right:
                    {
                        // Each right click builds a new menu and replaces the control's
                        // ContextMenuStrip, so the title shown always matches the current
                        // MyTitoloChart.
                        this.ContextMenuStrip = this.GetContextMenu();
                        if (!Information.IsNothing(this.ContextMenuStrip))
                        {
                            // Location is in the parent's coordinates, so showing relative to
                            // Parent puts the menu at the label's top-left corner rather than at
                            // the cursor.
                            this.ContextMenuStrip.Show(base.Parent, base.Location);
                        }

                        break;
                    }
            }
        }
        
        //Delegate Declaration
        public delegate void MyMouseHover(object sender, EventArgs e, string dynhelpkey);
        /// <summary>
        /// The click and chart-request delegates carry the same three values; they differ only in
        /// taking MouseEventArgs or plain EventArgs.
        /// </summary>
        public delegate void MyMouseClick(object sender, MouseEventArgs e, string propertysource, string titlechart, bool isMyIsForAggregateArray);
        public delegate void MyCreateChartRequestedClick(object sender, System.EventArgs e, string propertysource, string titlechart, bool isMyIsForAggregateArray);
        
        //Events
        public event MyMouseHover MouseHoverDynamycHelpRequested;
        
        public event MyNRichTextLabel.MyMouseClick MouseClickForPropertyDoubleArrayName;
		
        public event MyNRichTextLabel.MyCreateChartRequestedClick CreateChartRequested;
        
        public System.Windows.Forms.ContextMenuStrip GetContextMenu()
        {
            System.Windows.Forms.ContextMenuStrip contextMenu = new System.Windows.Forms.ContextMenuStrip();
            var createChartItem = new ToolStripMenuItem(BackTestReportBase_Aggregate.Ⴓ(null, 286984529, 1));
            // The title goes in a bold status label, so it reads as a heading above the separator.
            System.Windows.Forms.ToolStripStatusLabel titleLabel = new ToolStripStatusLabel(this.MyTitoloChart);
            titleLabel.Font = new System.Drawing.Font(titleLabel.Font, System.Drawing.FontStyle.Bold);
            titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            ToolStripSeparator separator = new ToolStripSeparator();
            contextMenu.Items.Add(titleLabel);
            contextMenu.Items.Add(separator);
            contextMenu.Items.Add(createChartItem);
            // The Click handler is attached to this menu's own item, so each rebuilt menu has
            // exactly one handler.
            createChartItem.Click += new EventHandler(this.CreateChartItem_Click);
            return contextMenu;
        }

        private void CreateChartItem_Click(object sender, EventArgs e)
        {
            MyNRichTextLabel.MyCreateChartRequestedClick handler = CreateChartRequested;

            // The arguments match the left-click event, so one subscriber method can handle both
            // clicking and menu chart requests.
            if (handler != null)
                handler.Invoke(sender, e, this.MyPropertyDoubleArrayName, this.MyTitoloChart, MyIsForAggregateArray);
        }
    }
}
