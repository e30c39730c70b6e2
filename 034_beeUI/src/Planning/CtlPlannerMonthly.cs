/*
 * Shows one editor control per monthly planning settings item in a scrollable panel, keeping those
 * controls and the Settings list in step. Assigning Settings rebuilds every child from the list,
 * the Add Setting context-menu entry appends a new item and editor, and each editor's OnDelete
 * removes both. SetData writes edits back by emptying the list and refilling it from the editors
 * in Controls order. AutoScrollMinSize height tracks the summed editor heights, adjusted on each
 * add and delete.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using calneVo;
using System.Drawing;
using System.ComponentModel;
using beeUI.Planning;

namespace beeUI.Planning
{
    public partial class CtlPlannerMonthly : UserControl
    {
        List<PlanningMonthlySettingsItem> settings;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<PlanningMonthlySettingsItem> Settings
        {
            get { return settings; }
            set
            {
                settings = value;
                // Rebuilds on every assignment, even when the same list is assigned again.
                BuildItems();
            }
        }

        public CtlPlannerMonthly()
        {
            InitializeComponent();
        }

        void BuildItems()
        {
            int m = 0;

            if (settings == null)
                return;

            List<UserControl> controls = new List<UserControl>();

            // Children are copied first because removing from Controls while enumerating it would
            // break the enumeration.
            foreach (UserControl c in Controls)
                controls.Add(c);

            foreach (var item in controls)
            {
                if (item is UserControl)
                {
                    Controls.Remove(item);
                    item.Dispose();
                }

            }

            // Removes any remaining children without disposing them.
            Controls.Clear();
            m = 0;

            foreach (var item in settings)
            {
                if (!(item is PlanningMonthlySettingsItem))
                    continue;

                CtlPlannerMonthlyItem ctl = new CtlPlannerMonthlyItem() { Dock = DockStyle.Top };
                ctl.Settings = item;
                // Heights accumulate; for example, three editors of height 60 give a scroll height
                // of 180.
                m += ctl.Height;
                Controls.Add(ctl);
                ctl.OnDelete += Item_OnDelete;
            }

            AutoScrollMinSize = new Size(0, m);
        }

        public void SetData()
        {
            if (settings == null)
                return;

            // The list is rebuilt, so its order follows Controls rather than the previous list.
            settings.Clear();

            foreach ( var item in Controls)
            {
                var ctl = item as CtlPlannerMonthlyItem;

                if (item is CtlPlannerMonthlyItem)
                {
                    (ctl).SetData();
                    // Each editor's SetData runs before its Settings object is read back.
                    settings.Add((item as CtlPlannerMonthlyItem).Settings);
                }
            }
        }

        private void Item_OnDelete(object sender, EventArgs e)
        {
            var le = new
            {
                ctl = sender as CtlPlannerMonthlyItem
            };

            if (settings == null)
                return;

            if (le.ctl == null)
                return;

            settings.Remove(le.ctl.Settings);
            Controls.Remove(le.ctl);

            Size size = new Size(0, 0);
            // Deleting a 60-high editor from a 180 total leaves 120.
            int delHeight = le.ctl.Height;

            size = AutoScrollMinSize;
            int minHeight = size.Height;
            minHeight -= delHeight;

            AutoScrollMinSize = new Size(0, minHeight);

            // Disposal is deferred through DelayedActions rather than done inside the sender's own
            // OnDelete call, and Invoke runs it on the control's thread.
            Action method = () => le.ctl.Invoke(new MethodInvoker(le.ctl.Dispose));

            DelayedActions.AddAction(10, method);
        }

        void AddSetting_Click(object sender, EventArgs e)
        {
            if (settings == null)
                return;

            PlanningMonthlySettingsItem settingsObj = new PlanningMonthlySettingsItem();

            int height = 0;

            settings.Add(settingsObj);

            // Extends the current scroll height instead of recomputing it from all children.
            height = this.AutoScrollMinSize.Height;

            CtlPlannerMonthlyItem ctl = new CtlPlannerMonthlyItem() { Dock = DockStyle.Top };
            ctl.Settings = settingsObj;

            ctl.OnDelete += Item_OnDelete;
            height += ctl.Height;
            Controls.Add(ctl);

            this.AutoScrollMinSize = new Size(0, height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoScroll is enabled here, which is what makes AutoScrollMinSize produce scrollbars.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            contextMenuStrip1 = new ContextMenuStrip(components);

            this.toolStripMenuItem1 = new ToolStripMenuItem();

            contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 48);
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripMenuItem1});
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem1.Text = "Add Setting";
            this.toolStripMenuItem1.Click += AddSetting_Click;
            // 
            // ctlPlannerMonthly
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ContextMenuStrip = contextMenuStrip1;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "ctlPlannerMonthly";
            this.Size = new System.Drawing.Size(728, 212);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        System.ComponentModel.IContainer components;
        ToolStripMenuItem toolStripMenuItem1;
        ContextMenuStrip contextMenuStrip1;
    }


}
