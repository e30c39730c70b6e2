/*
 * Stores the state of one combo box and four check boxes as a list of five doubles and restores it
 * from such a list. The constructor applies a saved list, and CollectValues writes the current
 * state back in the same index order, so the two must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using beeChart.Resources;

namespace Charting
{
    #pragma warning disable 1591
    internal sealed partial class OptimizerSettingsPanel : UserControl
    {
        /// <summary>
        /// Filled only by CollectValues; each call appends five more entries without clearing
        /// earlier ones.
        /// </summary>
        public List<double> SettingValues;

        public OptimizerSettingsPanel(Color color, int firstValue, int secondValue, bool initit, Font font = null, double? width = null, 
                    bool hasRestoredParams = false, List<double> MMess = null, bool isSlidingFilter = false, bool settings = false)
        {
            SettingValues = new List<double>();
            InitializeComponent();
            // Restoring happens only when the flag is set and exactly five values arrive;
            // otherwise the designer defaults stay.
            if ((hasRestoredParams) && (MMess.Count == 5))
            {
               
                cbx_OrderColumnWidthMethod.SelectedIndex = (int) MMess[0];            
                // A box is checked only for a value of 1, so 1.0 checks it while 0 or 0.5 leaves
                // it unchecked.
                onlyclosed.Checked = Math.Abs(MMess[1] - 1) < double.Epsilon;
                useLargeLot.Checked = Math.Abs(MMess[2] - 1) < double.Epsilon;
                MessageBox_ctlStrategySettingsBrokerCosts.Checked = Math.Abs(MMess[3] - 1) < double.Epsilon;
                showAdjusted.Checked = Math.Abs(MMess[4] - 1) < double.Epsilon;

                
            }
            
        }

        public void CollectValues()
        {
                      
            // The combo index goes first and the check boxes follow as 1 or 0, matching the order
            // the constructor reads.
            SettingValues.Add(cbx_OrderColumnWidthMethod.SelectedIndex);    
            SettingValues.Add(onlyclosed.Checked ? 1 : 0);
            SettingValues.Add(useLargeLot.Checked ? 1 : 0);
            SettingValues.Add(MessageBox_ctlStrategySettingsBrokerCosts.Checked ? 1 : 0);
            SettingValues.Add(showAdjusted.Checked ? 1 : 0);
                       
        }

    }
}
