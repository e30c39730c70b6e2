namespace beeAnalyzer
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class BackTestReport_Time : BackTestReportBase_Signal
    {

        // Il componente è richiesto da Progettazione Windows Form.
        private System.ComponentModel.IContainer components;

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

        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;

        private DevComponents.DotNetBar.SuperTabItem superTabItem1;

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
    }
}
