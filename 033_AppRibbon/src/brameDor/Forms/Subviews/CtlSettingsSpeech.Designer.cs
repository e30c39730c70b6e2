using beeUI;

namespace brameDor.Forms.Subviews
{
    partial class CtlSettingsSpeech
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlSettingsSpeech));
            this.beeTableLayoutPanel1 = new beeTableLayoutPanel();
            this.SpeechEnabled = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX2 = new System.Windows.Forms.Label();
            this.beeTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // beeTableLayoutPanel1
            // 
            resources.ApplyResources(this.beeTableLayoutPanel1, "beeTableLayoutPanel1");
            this.beeTableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.beeTableLayoutPanel1.Controls.Add(this.SpeechEnabled, 1, 1);
            this.beeTableLayoutPanel1.Controls.Add(this.labelX2, 0, 1);
            this.beeTableLayoutPanel1.Name = "beeTableLayoutPanel1";
            // 
            // SpeechEnabled
            // 
            this.SpeechEnabled.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.SpeechEnabled, "SpeechEnabled");
            this.SpeechEnabled.Name = "SpeechEnabled";
            this.SpeechEnabled.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // CtlSettingsSpeech
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.beeTableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "CtlSettingsSpeech";
            this.beeTableLayoutPanel1.ResumeLayout(false);
            this.beeTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        private beeTableLayoutPanel beeTableLayoutPanel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX SpeechEnabled;
        private System.Windows.Forms.Label labelX2;

        /// <summary>
        /// String decoders and resource texts callers name in this class; their table is not in
        /// the source, so they return no text.
        /// </summary>
        internal static string DecodeString(int id, long salt, int length)
        {
            return string.Empty;
        }

        internal static string GetText(int id, long salt, int length)
        {
            return string.Empty;
        }

        internal static string GetResourceString(int id, long salt, int length)
        {
            return string.Empty;
        }
    }
}
