/*
 * Holds the instance state of a Windows Forms user control: layout counters and a page index, a
 * settings snapshot, a stored change handler, and the widgets and caption labels arranged in three
 * table layout panels. The inputs are typed numeric fields, two date pickers, three combo boxes
 * and a calculate button, named for spot price, volatility, expiry, carry, dividend and foreign
 * rates, tolerance and premium and delta conventions. Only field declarations appear here, with no
 * initializers.
 */
#region using directives

using beeUI;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors.DateTimeAdv;
using System;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace IxroLio.Tools
{
    public partial class ctlOptionEvaluatorStandAlone : UserControl
    {
        /// <summary>
        /// Row count, declared with LayoutColumns below; as instance ints both start at zero until
        /// assigned.
        /// </summary>
        private int LayoutRows;
        private int CurrentPage;
        /// <summary>
        /// A single snapshot reference per control instance; it is null until assigned.
        /// </summary>
        private CalcInputSnapshot OptionSettings;
        private int LayoutColumns;
        /// <summary>
        /// Keeping the handler in a field lets the same delegate be detached later, since -= only
        /// removes a delegate equal to one that was added.
        /// </summary>
        private EventHandler ValueChangedHandler;
        /// <summary>
        /// Standard designer container type; components placed in it can be disposed together with
        /// the control.
        /// </summary>
        private IContainer components;
        private beeTableLayoutPanel InputPanel;
        private beeDoubleInput ToleranceInput;
        private DateTimeInput ValuationDateInput;
        private DateTimeInput ExpiryDateInput;
        private beeDoubleInput VolatilityInput;
        private ComboBoxEx OptionTypeCombo;
        private beeDoubleInput SpotPriceInput;
        private Label captionLabel01;
        private Label DescriptionLabel1;
        private beeTableLayoutPanel SummaryPanel;
        private Label DescriptionLabel2;
        private Label DescriptionLabel3;
        private Label DescriptionLabel4;
        private Label DescriptionLabel5;
        private Label DescriptionLabel6;
        private Label DescriptionLabel7;
        private Label DescriptionLabel8;
        private Label DescriptionLabel9;
        private Label DescriptionLabel10;
        private Label DescriptionLabel11;
        private Label DescriptionLabel12;
        private Label DescriptionLabel13;
        private Label DescriptionLabel14;
        private Label DescriptionLabel15;
        private Label DescriptionLabel16;
        private Label DescriptionLabel17;
        private Label captionLabel19;
        private Label DescriptionLabel18;
        private Label DescriptionLabel19;
        private Label DescriptionLabel20;
        private Label DescriptionLabel21;
        private Label DescriptionLabel22;
        private Label DescriptionLabel23;
        private Label DescriptionLabel24;
        private Label DescriptionLabel25;
        private Label DescriptionLabel26;
        private Label DescriptionLabel27;
        private Label DescriptionLabel28;
        private Label DescriptionLabel29;
        private Label DescriptionLabel30;
        private Label DescriptionLabel31;
        private Label DescriptionLabel32;
        private beeDoubleInput ForeignRiskFreeRateInput;
        private Label DescriptionLabel33;
        private beeDoubleInput DividendYieldInput;
        private beeDoubleInput CarryRateInput;
        private Label DescriptionLabel34;
        private Label DescriptionLabel35;
        private ComboBoxEx PremiumConventionCombo;
        private ComboBoxEx DeltaConventionCombo;
        private DevComponents.DotNetBar.ButtonX CalculateButton;
        private beeTableLayoutPanel MainLayoutPanel;
        private Label notesLabel;
        /// <summary>
        /// Static, so one array is shared by every instance of this control and is reachable
        /// anywhere in the assembly.
        /// </summary>
        internal static byte[] EmbeddedData;
        private ctlOptionEvaluator.DesignerControls Evaluator;
    }
}
