/*
 * Shows a maximized window that hosts a ctlWhatIfPlanner for a given StrategyContext, and reuses a
 * tracked window for the same strategy instead of opening another. A static list is filled in the
 * constructor and emptied on closing or disposal. ShowWindowForStrategy uses that list to find
 * windows, and CloseByStrategy uses it to close them. The static constructor prepares the what-if
 * settings before any window is built.
 */
using galdaLio;
using galdaLio.Strategies;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using IxroLio.Chain.Controls;
using OptionChainGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace IxroLio.Chain.WhatIfSnapshots
{
    public class FrmWhatIfPlanSnapshots : MetroForm
    {
        #region static
        /// <summary>
        /// Shared by every instance: the constructor adds to it, and OnFormClosing and Dispose
        /// remove from it.
        /// </summary>
        static List<FrmWhatIfPlanSnapshots> _collection;
        // static constructor:
        [System.Security.SecuritySafeCritical]
        static FrmWhatIfPlanSnapshots()
        {
            // Runs once, before the type is first used, so the settings exist before any planner
            // window is created.
            WhatIfSettings.InitializeSettingsForWhatIfOutcomes();
            _collection = new List<FrmWhatIfPlanSnapshots>();
        }
        public static FrmWhatIfPlanSnapshots ShowWindowForStrategy(StrategyContext strategy)
        {
            // Compares each window's Strategy, read through its planner, with the requested one
            // using ==.
            var form = _collection.Find(x => x.Strategy == strategy);
            if (form == null)
            {
                //open new window
                var forw = new FrmWhatIfPlanSnapshots(strategy);
                forw.Show();
                return forw;
            }
            else
            {
                // Show makes a hidden window visible, and BringToFront raises it above other
                // windows.
                form.Show();
                form.BringToFront();
                return form;
            }
        }
        
        public static void CloseByStrategy(StrategyContext strategy)
        {
            // Matches are copied first because Close fires OnFormClosing, which removes the form
            // from _collection, and changing a list while enumerating it throws
            // InvalidOperationException.
            List<FrmWhatIfPlanSnapshots> formsTmp = new List<FrmWhatIfPlanSnapshots>();
            foreach(FrmWhatIfPlanSnapshots f in _collection){
                if (f != null)
                {
                    if (f.Strategy == strategy)
                        formsTmp.Add(f);
                }
            }
            foreach (Form f in formsTmp)
            {
                f.Close(); // it will remove from list in OnFormClosing
            }
        }
        #endregion
        
        ctlWhatIfPlanner _whatifPlanner;
        private IContainer components = null;
        
        internal FrmWhatIfPlanSnapshots(StrategyContext c)
        {
            FrmWhatIfPlanSnapshots_Initialize();
            // form icon:
            string i = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Defaults", "Extended-Chain-Form-Icon.ico");
            // When the icon file is absent, the form keeps the icon set from resources.
            if (File.Exists(i)) this.Icon = new System.Drawing.Icon(i);
            _whatifPlanner = new ctlWhatIfPlanner() { Dock = DockStyle.Fill };
            _whatifPlanner.Strategy = c;
            base.Controls.Add(_whatifPlanner);
            FormClosing += OnFormClosing;
            // Registering here lets ShowWindowForStrategy find this window later.
            _collection.Add(this);
        }
        public StrategyContext Strategy
        {
            get
            {
                return _whatifPlanner.Strategy;
            }
            set
            {
                // After Dispose the planner is null, so the setter then does nothing.
                if (_whatifPlanner != null)
                {
                    _whatifPlanner.Strategy = value;
                }
            }
        }
        #region Clean up
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Also removes the form when it is disposed without closing; List.Remove just
                // returns false if the form is already gone.
                _collection.Remove(this);
                if (_whatifPlanner != null)
                {
                    this.Controls.Remove(_whatifPlanner);
                    _whatifPlanner.Dispose();
                    _whatifPlanner = null;
                }
                if (this.components != null)
                {
                    this.components.Dispose();
                    this.components = null;
                }
            }
            base.Dispose(disposing);
        }
        
        void FrmWhatIfPlanSnapshots_Initialize()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWhatIfPlanSnapshots));
            this.SuspendLayout();
            // Resources are applied first, so the explicit settings below override them.
            resources.ApplyResources(this, "$this");
            // 
            // this
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "FindByDateAndStrikeForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }
        private void OnFormClosing(object sender,System.Windows.Forms.FormClosingEventArgs e){
            _collection.Remove(this);
        }
        #endregion
    }
}
