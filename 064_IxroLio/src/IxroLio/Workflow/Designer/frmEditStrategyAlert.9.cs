/*
 * Adds a private flag to the form that code outside it reads through Changed.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace IxroLio.Workflow.Designer
{
    public partial class frmEditStrategyAlert : DevComponents.DotNetBar.Metro.MetroForm
    {
        bool isInitialized = false;
        /// <summary>
        /// Returns isInitialized, which stays false until it is set.
        /// </summary>
        public bool Changed { get { return isInitialized; } }
    }
}
