/*
 * Sets up the double-value panel. The static constructor registers a resource resolver once for
 * the type. Each constructor builds the child controls, and one overload also loads a starting
 * value into the numeric editor.
 */
namespace App.Charting
{
    using miraFen.Resources;
    using beeUI;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using System.Drawing.Drawing2D;
    using System.ComponentModel.Design;
    using miraFen;

    internal sealed partial class DoubleInputPanel : System.Windows.Forms.UserControl
    {

        private beeUI.beeTableLayoutPanel layoutPanel;
        private DevComponents.DotNetBar.PanelEx panel;

        private beeUI.beeDoubleInput valueInput;
        
        /// <summary>
        /// Created by the field initializer, so it already exists when InitializeComponent assigns
        /// its TitleLabel.
        /// </summary>
        private miraFen.beeAnalyzerDialogManager.LabelHolder labels = new miraFen.beeAnalyzerDialogManager.LabelHolder();

        [System.Security.SecuritySafeCritical]
        static DoubleInputPanel()
        {
            miraFen.Resources.beeOptimizationDialogManager.RegisterResourceResolve();
        }

        public DoubleInputPanel()
        {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// A call to new DoubleInputPanel() binds to the parameterless constructor, because C#
        /// prefers the overload that needs no default arguments; with a null initialValue the panel
        /// keeps the 0 set below.
        /// </summary>
        public DoubleInputPanel(double? initialValue = null)
        {
            this.InitializeComponent();
            this.Value = 0;

            if (!initialValue.HasValue) return;


            IntrabarsVolumeEditor.SetDoubleInputValue<DevComponents.Editors.DoubleInput>(this.valueInput, initialValue.Value, '\u0380', 'Κ');

        }


    }
}
