using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PrinoTec.EasyScript;

namespace jallaLix
{
    public partial class ctlDebugEasyScriptWindows : UserControl
    {
        List<string> debugLines;
        float FontSize;
        bool MustUpdate;
        int mainThreadId;
    
        IContainer components;
        DevComponents.DotNetBar.Controls.TextBoxX txbLog;
        DevComponents.DotNetBar.PanelEx panelEx1;
        DevComponents.DotNetBar.ButtonX buttonClear;
        DevComponents.DotNetBar.ButtonX buttonDebugEnabled;
        System.Windows.Forms.Timer timerCheckEvents;


#region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Script.OnDebugLine -= new Script.OnDebugLineDelegate(OnDebugLine);
                Script.OnDebugMultipleLines -= new Script.OnDebugMultipleLinesDelegate(OnDebugMultipleLines);
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlDebugEasyScriptWindows));
            this.txbLog = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.buttonClear = new DevComponents.DotNetBar.ButtonX();
            this.buttonDebugEnabled = new DevComponents.DotNetBar.ButtonX();
            this.timerCheckEvents = new System.Windows.Forms.Timer(components);
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txbLog
            // 
            this.txbLog.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.txbLog, "txbLog");
            this.txbLog.Name = "txbLog";
            this.txbLog.ReadOnly = true;
            this.txbLog.TabStop = false;
            // 
            // panelEx1
            // 
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.buttonDebugEnabled);
            this.panelEx1.Controls.Add(this.buttonClear);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            // 
            // buttonClear
            // 
            this.buttonClear.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(this.buttonClear, "buttonClear");
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonDebugEnabled
            // 
            this.buttonDebugEnabled.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonDebugEnabled.AutoCheckOnClick = true;
            this.buttonDebugEnabled.Name = "buttonDebugEnabled";
            this.buttonDebugEnabled.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(this.buttonDebugEnabled, "buttonDebugEnabled");
            this.buttonDebugEnabled.Click += new System.EventHandler(this.buttonDebugEnabled_Click);
            // 
            // timerCheckEvents
            // 
            this.timerCheckEvents.Enabled = true;
            this.timerCheckEvents.Interval = 250;
            this.timerCheckEvents.Tick += new EventHandler(this.timerCheckEvents_Tick);
            // 
            // ctlDebugEasyScriptWindows
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.txbLog);
            this.Controls.Add(this.panelEx1);
            this.Name = "ctlDebugEasyScriptWindows";
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
#endregion
    }
}
