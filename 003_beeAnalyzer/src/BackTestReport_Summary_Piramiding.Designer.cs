namespace beeAnalyzer
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class BackTestReport_Summary_Piramiding : BackTestReportBase_Signal
    {
        private MyNRichTextLabel richTextLabel1;
        private MyNRichTextLabel richTextLabel2;
        private MyNRichTextLabel richTextLabel3;
        private MyNRichTextLabel richTextLabel4;
        private MyNRichTextLabel richTextLabel5;
        private MyNRichTextLabel richTextLabel6;
        private MyNRichTextLabel richTextLabel7;
        private System.Windows.Forms.BindingSource bindingSource;
        private MyNRichTextLabel richTextLabel8;
        private MyNRichTextLabel richTextLabel9;
        private MyNRichTextLabel richTextLabel10;
        private MyNRichTextLabel richTextLabel11;
        private MyNRichTextLabel richTextLabel12;
        private MyNRichTextLabel richTextLabel13;
        private DevComponents.DotNetBar.SuperTabControl superTabControl;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel;
        private DevComponents.DotNetBar.SuperTabItem superTabItem;
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion
    }
}
