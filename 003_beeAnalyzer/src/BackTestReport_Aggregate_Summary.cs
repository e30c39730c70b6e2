/*
 * Designer-side half of a partial report form built on BackTestReport_Aggregate_Summary's base,
 * BackTestReportBase_Aggregate. It declares the form's controls: forty rich text labels, a binding
 * source, and a tab control with three tab items. It also overrides Dispose so the object reached
 * through designerContainer is released before the base class disposes.
 */
using System.Diagnostics;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.VisualBasic.CompilerServices;
namespace beeAnalyzer
{
    [DesignerGenerated()]
    public partial class BackTestReport_Aggregate_Summary : BackTestReportBase_Aggregate
    {
        /// <summary>
        /// Disposal is layered: the designerContainer member is released only on an explicit
        /// dispose, and the finally block makes base.Dispose run even if that release throws.
        /// </summary>
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                // The "is object" pattern is a null test, so a form whose Ⴐ member was never set
                // skips straight to the base call, and a finalizer pass (disposing false) skips it
                // too.
                if (disposing && designerContainer.Ⴐ is object)
                {
                    designerContainer.Ⴐ.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Numbered label fields are referenced only by their numbers here, so their on-screen
        /// roles are not visible in this half of the class.
        /// </summary>
        private MyNRichTextLabel richTextLabel1;
        private MyNRichTextLabel richTextLabel2;
        private MyNRichTextLabel richTextLabel3;
        private MyNRichTextLabel richTextLabel4;
        private MyNRichTextLabel richTextLabel5;
        private MyNRichTextLabel richTextLabel6;
        private MyNRichTextLabel richTextLabel7;
        private MyNRichTextLabel richTextLabel8;
        private MyNRichTextLabel richTextLabel9;
        private MyNRichTextLabel richTextLabel10;
        private MyNRichTextLabel richTextLabel11;
        private MyNRichTextLabel richTextLabel12;
        private MyNRichTextLabel richTextLabel13;
        private MyNRichTextLabel richTextLabel14;
        private MyNRichTextLabel richTextLabel15;
        private MyNRichTextLabel richTextLabel16;
        private MyNRichTextLabel richTextLabel17;
        private MyNRichTextLabel richTextLabel18;
        private MyNRichTextLabel richTextLabel19;
        private MyNRichTextLabel richTextLabel20;
        private MyNRichTextLabel richTextLabel21;
        private MyNRichTextLabel richTextLabel22;
        private MyNRichTextLabel richTextLabel23;
        private MyNRichTextLabel richTextLabel24;
        private MyNRichTextLabel richTextLabel25;
        private MyNRichTextLabel richTextLabel26;
        private MyNRichTextLabel richTextLabel27;
        private MyNRichTextLabel richTextLabel28;
        private MyNRichTextLabel richTextLabel29;
        private MyNRichTextLabel richTextLabel30;
        private MyNRichTextLabel richTextLabel31;
        private MyNRichTextLabel richTextLabel32;
        private MyNRichTextLabel richTextLabel33;
        /// <summary>
        /// Binding source field, named summaryBindingSource.
        /// </summary>
        private System.Windows.Forms.BindingSource summaryBindingSource;
        private MyNRichTextLabel richTextLabel34;
        private MyNRichTextLabel richTextLabel35;
        private MyNRichTextLabel richTextLabel36;
        private MyNRichTextLabel richTextLabel37;
        private MyNRichTextLabel richTextLabel38;
        private MyNRichTextLabel richTextLabel39;
        private DevComponents.DotNetBar.SuperTabControl summaryTabControl;
        private DevComponents.DotNetBar.SuperTabItem summaryTabItem1;
        private DevComponents.DotNetBar.SuperTabItem summaryTabItem2;
        private DevComponents.DotNetBar.SuperTabItem summaryTabItem3;
        private MyNRichTextLabel richTextLabel40;
        /// <summary>
        /// Holds the Ⴐ member that Dispose releases.
        /// </summary>
        private BackTestReport_Time.j designerContainer;
    }
}
