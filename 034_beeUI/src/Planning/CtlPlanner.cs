/*
 * Edits a PlanningSettings object with an enable check box, a frequency combo filled from the
 * PlanningFrequency enum, and a panel that hosts one per-frequency editor at a time. Assigning
 * Settings loads the object into the controls and rebuilds the editor. Changing the combo disposes
 * the old editor and builds a new one bound to the matching nested settings object. SetData writes
 * the check box and combo back, keeps only the chosen frequency's nested settings, and lets the
 * editor write its own values. Unchecking the enable box greys out the frequency combo, the labels
 * and the editor panel.
 */
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace beeUI.Planning
{
    public partial class CtlPlanner : UserControl
    {
        private PlanningSettings m_Settings;
        /// <summary>
        /// The current frequency editor, owned by this control: it is removed and disposed each
        /// time the frequency changes.
        /// </summary>
        private UserControl m_Ctl;
        private System.Windows.Forms.Label m_lblFrequency;
        /// <summary>
        /// Hosts the current editor; it spans two columns and the last two table rows, so the
        /// editor gets all the remaining space.
        /// </summary>
        private System.Windows.Forms.Panel m_Panel;
        private PanelEx m_Panel2;

        /// <summary>
        /// Hidden from the designer so it is never serialized; the setter at once pushes the new
        /// object into the controls.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PlanningSettings Settings { get { return m_Settings; } set { m_Settings = value; m_OnSetData(); } }

        private readonly PlannerControls m_Controls = new PlannerControls();

        public CtlPlanner()
        {
            // Must run first, since it creates every control held in m_Controls.
            InitializeComponent();
            m_Controls.cbFrequency.BeginUpdate();
            var items = m_Controls.cbFrequency.Items;
            items.Clear();
            foreach (var f in Enum.GetValues(typeof(PlanningFrequency)).Cast<PlanningFrequency>())
                ComboItem.AddComboItem(m_Controls.cbFrequency, f.ToString(), (int)f);
            m_Controls.cbFrequency.SelectedIndex = 0;
            m_Controls.cbFrequency.EndUpdate();
            // No settings are assigned yet, so this only leaves m_Panel empty; a real editor
            // appears once Settings is set.
            m_Controls_SelectedIndexChanged(null, EventArgs.Empty);
        }

        private void m_Controls_CheckedChanged(object sender, EventArgs e)
        {
            m_lblFrequency.Enabled = m_Controls.cbEnable.Checked;
            m_Controls.cbFrequency.Enabled = m_Controls.cbEnable.Checked;
            m_Controls.lblSettings.Enabled = m_Controls.cbEnable.Checked;
            m_Panel.Enabled = m_Controls.cbEnable.Checked;
        }
        private void m_Controls_SelectedIndexChanged(object sender, EventArgs e)
        {
            var freq = (PlanningFrequency)ComboItem.GetComboValue(m_Controls.cbFrequency, 0);
            if (m_Ctl != null) m_Panel.Controls.Remove(m_Ctl);
            m_Ctl?.Dispose();
            // Cleared so that, when no settings exist or no case matches, the panel stays empty
            // and SetData stops at its m_Ctl check.
            m_Ctl = null;
            if (m_Settings != null)
                switch (freq)
                {
                    case PlanningFrequency.Daily:
                        // The ?? assignment stores a new object in m_Settings when none exists, so
                        // the editor and m_Settings share one instance.
                        m_Ctl = new CtlPlannerDaily() { Dock = DockStyle.Fill, Settings = m_Settings.DailySettings ?? (m_Settings.DailySettings = new PlanningDailySettings()) };
                        m_Panel.Controls.Add(m_Ctl);
                        break;
                    case PlanningFrequency.Weekly:
                        m_Ctl = new CtlPlannerWeekly() { Dock = DockStyle.Fill, Settings = m_Settings.WeeklySettings ?? (m_Settings.WeeklySettings = new PlanningWeeklySettings()) };
                        m_Panel.Controls.Add(m_Ctl);
                        break;
                    case PlanningFrequency.Monthly:
                        m_Ctl = new CtlPlannerMonthly() { Dock = DockStyle.Fill, Settings = m_Settings.MonthlySettings };
                        m_Panel.Controls.Add(m_Ctl);
                        break;
                }
        }

        private void m_OnSetData()
        {
            if (m_Settings == null) return;
            m_Controls.cbEnable.Checked = m_Settings.AutoRun;
            ComboItem.SetComboItem(m_Controls.cbFrequency, (int)m_Settings.Frequency);
            // Called directly because an unchanged selection raises no SelectedIndexChanged, and
            // the editor would stay bound to the previous settings object.
            m_Controls_SelectedIndexChanged(m_Controls.cbFrequency, EventArgs.Empty);
            // Applies the enabled state even when Checked already held the loaded value and raised
            // no event.
            m_Controls_CheckedChanged(m_Controls.cbEnable, EventArgs.Empty);
        }

        public void SetData()
        {
            if (m_Settings == null) return;
            m_Settings.AutoRun = m_Controls.cbEnable.Checked;
            m_Settings.Frequency = (PlanningFrequency)ComboItem.GetComboValue(m_Controls.cbFrequency, 0);
            // With no editor, the nested settings are left exactly as they were.
            if (m_Ctl == null) return;
            // Only the chosen frequency keeps data: with Weekly chosen, DailySettings ends null,
            // MonthlySettings ends empty, and WeeklySettings is the object the weekly editor was
            // built on.
            var daily = m_Settings.DailySettings;
            var weekly = m_Settings.WeeklySettings;
            m_Settings.DailySettings = null;
            m_Settings.WeeklySettings = null;
            m_Settings.MonthlySettings.Clear();
            switch (m_Settings.Frequency)
            {
                case PlanningFrequency.Daily:
                    // The daily editor was given this object when it was created, so it is
                    // assigned back before the editor writes into it.
                    m_Settings.DailySettings = daily ?? new PlanningDailySettings();
                    (m_Ctl as CtlPlannerDaily)?.SetData();
                    break;
                case PlanningFrequency.Weekly:
                    m_Settings.WeeklySettings = weekly ?? new PlanningWeeklySettings();
                    (m_Ctl as CtlPlannerWeekly)?.SetData();
                    break;
                // MonthlySettings was cleared, not replaced, so it is still the instance handed to
                // the monthly editor when it was created.
                case PlanningFrequency.Monthly:
                    (m_Ctl as CtlPlannerMonthly)?.SetData();
                    break;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && m_Controls.components != null)
            {
                m_Controls.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            m_Controls.tblCommon = new beeTableLayoutPanel();
            m_Controls.lblEnable = new System.Windows.Forms.Label();
            this.m_lblFrequency = new System.Windows.Forms.Label();
            m_Controls.lblSettings = new System.Windows.Forms.Label();
            this.m_Panel = new System.Windows.Forms.Panel();
            this.m_Panel2 = new PanelEx();
            m_Controls.cbEnable = new DevComponents.DotNetBar.Controls.CheckBoxX();
            m_Controls.cbFrequency = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            m_Controls.tblCommon.SuspendLayout();
            this.m_Panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblCommon
            // 
            m_Controls.tblCommon.BackColor = Color.Transparent;
            m_Controls.tblCommon.ColumnCount = 3;
            m_Controls.tblCommon.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            m_Controls.tblCommon.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            m_Controls.tblCommon.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_Controls.tblCommon.Controls.Add(m_Controls.lblEnable, 0, 0);
            m_Controls.tblCommon.Controls.Add(this.m_lblFrequency, 0, 1);
            m_Controls.tblCommon.Controls.Add(m_Controls.lblSettings, 0, 2);
            m_Controls.tblCommon.Controls.Add(this.m_Panel, 1, 2);
            m_Controls.tblCommon.Controls.Add(m_Controls.cbEnable, 1, 0);
            m_Controls.tblCommon.Controls.Add(m_Controls.cbFrequency, 1, 1);
            m_Controls.tblCommon.Dock = DockStyle.Fill;
            m_Controls.tblCommon.Location = new Point(0, 0);
            m_Controls.tblCommon.Name = "tblCommon";
            m_Controls.tblCommon.RowCount = 4;
            m_Controls.tblCommon.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            m_Controls.tblCommon.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            m_Controls.tblCommon.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            m_Controls.tblCommon.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_Controls.tblCommon.Size = new Size(726, 207);
            m_Controls.tblCommon.TabIndex = 0;
            // 
            // lblEnable
            // 
            m_Controls.lblEnable.AutoSize = true;
            m_Controls.lblEnable.Dock = DockStyle.Fill;
            m_Controls.lblEnable.Location = new Point(3, 0);
            m_Controls.lblEnable.Name = "lblEnable";
            m_Controls.lblEnable.Size = new Size(94, 28);
            m_Controls.lblEnable.TabIndex = 0;
            m_Controls.lblEnable.Text = "Enable Planning";
            m_Controls.lblEnable.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFrequency
            // 
            this.m_lblFrequency.AutoSize = true;
            this.m_lblFrequency.Dock = DockStyle.Fill;
            this.m_lblFrequency.Location = new Point(3, 28);
            this.m_lblFrequency.Name = "lblFrequency";
            this.m_lblFrequency.Size = new Size(94, 28);
            this.m_lblFrequency.TabIndex = 1;
            this.m_lblFrequency.Text = "Frequency";
            this.m_lblFrequency.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSettings
            // 
            m_Controls.lblSettings.AutoSize = true;
            m_Controls.lblSettings.Dock = DockStyle.Fill;
            m_Controls.lblSettings.Location = new Point(3, 56);
            m_Controls.lblSettings.Name = "lblSettings";
            m_Controls.lblSettings.Size = new Size(94, 28);
            m_Controls.lblSettings.TabIndex = 4;
            m_Controls.lblSettings.Text = "Settings";
            m_Controls.lblSettings.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Panel
            // 
            this.m_Panel.BackColor = Color.Transparent;
            this.m_Panel.BorderStyle = BorderStyle.FixedSingle;
            m_Controls.tblCommon.SetColumnSpan(this.m_Panel, 2);
            this.m_Panel.Dock = DockStyle.Fill;
            this.m_Panel.Location = new Point(100, 56);
            this.m_Panel.Margin = new Padding(0);
            this.m_Panel.Name = "Panel";
            m_Controls.tblCommon.SetRowSpan(this.m_Panel, 2);
            this.m_Panel.Size = new Size(626, 151);
            this.m_Panel.TabIndex = 5;
            // 
            // m_Panel2
            // 
            this.m_Panel2.CanvasColor = Color.Empty;
            this.m_Panel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.m_Panel2.Controls.Add(m_Controls.tblCommon);
            this.m_Panel2.DisabledBackColor = Color.Empty;
            this.m_Panel2.Dock = DockStyle.Fill;
            this.m_Panel2.Location = new Point(0, 0);
            this.m_Panel2.Name = "m_Panel2";
            this.m_Panel2.Size = new Size(726, 207);
            this.m_Panel2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.m_Panel2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.m_Panel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.m_Panel2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.m_Panel2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.m_Panel2.Style.GradientAngle = 90;
            this.m_Panel2.TabIndex = 6;
            // 
            // cbPlanning
            // 
            m_Controls.cbEnable.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            m_Controls.cbEnable.Dock = DockStyle.Fill;
            m_Controls.cbEnable.Location = new Point(103, 3);
            m_Controls.cbEnable.Name = "cbPlanning";
            m_Controls.cbEnable.Size = new Size(114, 22);
            m_Controls.cbEnable.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            m_Controls.cbEnable.TabIndex = 6;
            m_Controls.cbEnable.CheckedChanged += m_Controls_CheckedChanged;
            // 
            // cbFrequency
            // 
            m_Controls.cbFrequency.DisplayMember = "Text";
            m_Controls.cbFrequency.Dock = DockStyle.Fill;
            m_Controls.cbFrequency.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            m_Controls.cbFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            m_Controls.cbFrequency.FormattingEnabled = true;
            m_Controls.cbFrequency.ItemHeight = 17;
            m_Controls.cbFrequency.Location = new Point(103, 31);
            m_Controls.cbFrequency.Name = "cbFrequency";
            m_Controls.cbFrequency.Size = new Size(114, 23);
            m_Controls.cbFrequency.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            m_Controls.cbFrequency.TabIndex = 7;
            m_Controls.cbFrequency.SelectedIndexChanged += m_Controls_SelectedIndexChanged;
            // 
            // CtlPlanner
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_Panel2);
            this.DoubleBuffered = true;
            this.Font = new Font("Vrinda", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CtlPlanner";
            this.Size = new Size(726, 207);
            m_Controls.tblCommon.ResumeLayout(false);
            m_Controls.tblCommon.PerformLayout();
            this.m_Panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Groups the designer-created controls reached through m_Controls; Dispose releases its
        /// components container.
        /// </summary>
        private sealed class PlannerControls
        {
            internal IContainer components;
            internal beeTableLayoutPanel tblCommon;
            internal System.Windows.Forms.Label lblEnable;
            internal System.Windows.Forms.Label lblSettings;
            internal DevComponents.DotNetBar.Controls.CheckBoxX cbEnable;
            internal DevComponents.DotNetBar.Controls.ComboBoxEx cbFrequency;
        }

        internal sealed class ColumnColorizationInfo
        {
            internal int Column;
            internal string Value;
            internal Color Background;
            internal bool Check;
        }
    }
}
