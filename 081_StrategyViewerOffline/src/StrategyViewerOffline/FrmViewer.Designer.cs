using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IxroLio.StrategyEvolution;
using App.Viewer;

namespace StrategyViewerOffline
{
    // The viewer's constructor and designer part (not in the source), in its plainest working form: a ribbon
    // whose application button holds the open button, and the evolution chart filling the window.
    public partial class FrmViewer
    {
        public FrmViewer()
        {
            InitializeComponent();
            OpenViewers.Add(this);
        }

        private void InitializeComponent()
        {
            this.ribbonComponents = new GeneralHelpers.RibbonComponents();
            this.ribbonComponents.Components = new Container();
            this.ribbonComponents.Ribbon = new RibbonControl();
            this.applicationButton = new ApplicationButton();
            this.ribbonComponents.FirstButton = new ButtonItem();
            this.strategySegment = new ctlStrategyEvolutionSegment();
            this.SuspendLayout();
            this.ribbonComponents.Ribbon.Dock = DockStyle.Top;
            this.ribbonComponents.Ribbon.Items.Add(this.applicationButton);
            this.applicationButton.SubItems.Add(this.ribbonComponents.FirstButton);
            this.ribbonComponents.FirstButton.Click += new System.EventHandler(this.btnOpen_Click);
            this.strategySegment.Dock = DockStyle.Fill;
            this.Controls.Add(this.strategySegment);
            this.Controls.Add(this.ribbonComponents.Ribbon);
            this.ClientSize = new System.Drawing.Size(900, 640);
            this.FormClosing += new FormClosingEventHandler(this.FrmViewer_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.FrmViewer_FormClosed);
            this.Shown += new System.EventHandler(this.FrmViewer_Shown);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Asks for a strategy file and opens it, in a new viewer when the flag is true.
        /// </summary>
        private void BrowseStrategyFile(bool newViewer)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    OpenStrategyFile(dialog.FileName, newViewer);
            }
        }
    }
}
