/*
 * A WinForms user control that shows a read-only summary of a portfolio's simulation settings.
 * Assigning the Portfolio property stores the data and calls INT_FullRedraw, while the constructor
 * writes the field directly and so does not redraw. The redraw first resets every value label and
 * hides the trend rows, then fills them from SimulationParameters. It builds an ID-to-name map of
 * strategy underlyings to resolve the reference underlying and the per-underlying trend keys.
 * Table row heights are changed so the single-trend row and the individual-trend list appear only
 * in their own trend mode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using System.Text;

using galdaLio.Portfolio;

namespace IxroLio.Portfolio.Simulation.Views
{
  public partial class ctlSimulationSummary : UI.AbstractPartControl
  {
    private System.ComponentModel.IContainer components = null;
    private galdaLio.Portfolio.PortfolioData underlyingPortfolio;

    private PanelEx panelEx1;
    private beeUI.beeTableLayoutPanel tableLayoutPanelMain;
    private System.Windows.Forms.Label labelSimulationSummary;
    private System.Windows.Forms.Label labelGenerationMethod;
    private System.Windows.Forms.Label labelGenerationMethodValue;
    private System.Windows.Forms.Label labelMode;
    private System.Windows.Forms.Label labelModeValue;
    private System.Windows.Forms.Label labelTrend;
    private System.Windows.Forms.Label labelTrendValue;
    private System.Windows.Forms.Label labelIndividualTrend;
    private System.Windows.Forms.Label labelDate;
    private System.Windows.Forms.Label labelReplica;
    private System.Windows.Forms.Label labelDateValue;
    private System.Windows.Forms.Label labelReplicaValue;
    private System.Windows.Forms.Label richTextBoxHistorical;
    private System.Windows.Forms.Label richTextBoxTM;

    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),System.ComponentModel.Browsable(false)]
    public galdaLio.Portfolio.PortfolioData Portfolio
    {
      // Every assignment redraws, so setting the same portfolio again refreshes the display.
      get => underlyingPortfolio; set { underlyingPortfolio = value; INT_FullRedraw(); }
    }

    public ctlSimulationSummary(galdaLio.Portfolio.PortfolioData portfolio = null)
    {
      InitializeComponent();

      underlyingPortfolio = portfolio;
    }
    /// <summary>
    /// The reset runs before the null check, so a null portfolio or missing parameters leaves
    /// placeholder texts and rows 4 and 5 at height zero.
    /// </summary>
    protected override void INT_FullRedraw()
    {
      labelGenerationMethodValue.Text = Resources.Controls.Simulation.GetSummaryText();
      labelModeValue.Text = Resources.Controls.Simulation.GetSummaryText();
      labelTrend.Visible = false;
      labelTrendValue.Visible = false;
      labelIndividualTrend.Visible = false;
      richTextBoxHistorical.Visible = false;
      richTextBoxTM.Visible = false;
      labelDateValue.Text = Resources.Controls.Simulation.GetSummaryText();
      labelReplicaValue.Text = Resources.Controls.Simulation.GetSummaryText();
      // The reset only sets Height, so a SizeType changed further down in the individual-trend
      // branch stays in place on later redraws.
      tableLayoutPanelMain.RowStyles[4].Height = 0f;
      tableLayoutPanelMain.RowStyles[5].Height = 0f;

      if (Portfolio == null || Portfolio.SimulationParameters == null)
        return;

      #region Local_variables

      // Keys are underlying IDs as strings and values are names; Add throws ArgumentException if
      // two non-disposed underlyings in any strategies share an ID.
      Dictionary<string, string> strategyNames = new Dictionary<string, string>();
      if (Portfolio.Strategies != null)
      {
        foreach (var strategy in Portfolio.Strategies)
          if (strategy.Value != null && strategy.Value.Underlyings != null)
            foreach (var underlying in strategy.Value.Underlyings)
              if (underlying != null)
                if (!underlying.IsDisposed)
                  strategyNames.Add(underlying.ID.ToString(), underlying.Name);
      }
      #endregion
      if (Portfolio.SimulationParameters.Mode == PortfolioSimulationMode.historical)
      {
        labelGenerationMethodValue.Text = Resources.Controls.Simulation.GetStatusText();
      }
      else
      {
        string strategyList;
        // An ID that is not in the map gives an empty name in the formatted text instead of an
        // error.
        if (strategyNames.TryGetValue(Portfolio.SimulationParameters.ReferenceUnderlying, out strategyList))
        {
        }
        else
        {
          strategyList = string.Empty;
        }
        labelGenerationMethodValue.Text = string.Format(Resources.Controls.Simulation.GetExpositionText(), strategyList);
      }
      PortfolioSimulationTrendMode trendMode = Portfolio.SimulationParameters.TrendMode;
      switch (trendMode)
      {
        case PortfolioSimulationTrendMode.Automatic:
          labelModeValue.Text = Resources.Controls.Simulation.GetHeaderText();
          break;
        case PortfolioSimulationTrendMode.Single:
          labelModeValue.Text = Resources.Controls.Simulation.GetTitleText();
          labelTrend.Visible = true;
          labelTrendValue.Visible = true;
          // For example, a SingleTrend of 2.5 is shown as "2.50%"; row 4 is then given height 28
          // so the trend row becomes visible.
          labelTrendValue.Text = Portfolio.SimulationParameters.SingleTrend.ToString("0.00") + "%";
          tableLayoutPanelMain.RowStyles[4].Height = 28f;
          break;
        case PortfolioSimulationTrendMode.Individual:
          labelModeValue.Text = Resources.Controls.Simulation.GetFooterText();
          labelIndividualTrend.Visible = true;
          richTextBoxHistorical.Visible = true;
          richTextBoxTM.Visible = true;
          StringBuilder individualSim = new StringBuilder();
          StringBuilder individualCorr = new StringBuilder();
          // Each entry adds one line to each of the two labels, with names in column 2 and
          // percentages in column 3, so lines pair up by position; an unknown key adds a blank
          // name line to keep the pairs aligned.
          foreach (KeyValuePair<string, double> item in Portfolio.SimulationParameters.IndividualTrend)
          {
            string symbol;
            if (strategyNames.TryGetValue(item.Key, out symbol))
            {
            }
            else
            {
              symbol = string.Empty;
            }
            individualSim.AppendLine(symbol);
            individualCorr.AppendLine(item.Value.ToString("0.00") + "%");
          }
          richTextBoxHistorical.Text = individualSim.ToString();
          richTextBoxTM.Text = individualCorr.ToString();
          // Estimated list height is 10 plus 14 per entry, so 5 entries give 80. If this exceeds
          // the client height minus 156, row 5 takes 100 percent and row 8 is collapsed to an
          // absolute 0 so the list fills the remaining space; otherwise row 5 is set to the
          // estimate.
          int oddValue = 10 + Portfolio.SimulationParameters.IndividualTrend.Count * 14;
          if (oddValue > this.ClientSize.Height - 156)
          {
            tableLayoutPanelMain.RowStyles[5].Height = 100.0f;
            tableLayoutPanelMain.RowStyles[5].SizeType = System.Windows.Forms.SizeType.Percent;
            tableLayoutPanelMain.RowStyles[8].SizeType = System.Windows.Forms.SizeType.Absolute;
            tableLayoutPanelMain.RowStyles[8].Height = 0f;
          }
          else
          {
            tableLayoutPanelMain.RowStyles[5].Height = oddValue;
          }
          break;
        default:
          break;
      }
      // The date uses a fixed day/month/year pattern rather than the current culture's short date
      // format.
      labelDateValue.Text = Portfolio.SimulationParameters.EndDate.Date.ToString("dd/MM/yyyy");
      labelReplicaValue.Text = Portfolio.SimulationParameters.VolatilityChange.ToString("0.00")+ "%";
    }

    /// <summary>
    /// The designer components container is disposed only when disposing managed resources, before
    /// the base class runs its own cleanup.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls, applies localized resources and places each label by (column, row);
    /// rows 4 and 5 are the ones INT_FullRedraw resizes.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlSimulationSummary));
      panelEx1 = new PanelEx();
      tableLayoutPanelMain = new beeUI.beeTableLayoutPanel();
      labelSimulationSummary = new System.Windows.Forms.Label();
      labelGenerationMethod = new System.Windows.Forms.Label();
      labelGenerationMethodValue = new System.Windows.Forms.Label();
      labelMode = new System.Windows.Forms.Label();
      labelModeValue = new System.Windows.Forms.Label();
      labelTrend = new System.Windows.Forms.Label();
      labelTrendValue = new System.Windows.Forms.Label();
      labelIndividualTrend = new System.Windows.Forms.Label();
      labelDate = new System.Windows.Forms.Label();
      labelReplica = new System.Windows.Forms.Label();
      labelDateValue = new System.Windows.Forms.Label();
      labelReplicaValue = new System.Windows.Forms.Label();
      richTextBoxHistorical = new System.Windows.Forms.Label();
      richTextBoxTM = new System.Windows.Forms.Label();
      panelEx1.SuspendLayout();
      tableLayoutPanelMain.SuspendLayout();
      SuspendLayout();
      //
      // panelEx1
      //
      panelEx1.CanvasColor = System.Drawing.Color.Empty;
      panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      panelEx1.Controls.Add(tableLayoutPanelMain);
      panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
      resources.ApplyResources(panelEx1, "panelEx1");
      panelEx1.Name = "panelEx1";
      panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
      panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      panelEx1.Style.GradientAngle = 90;
      //
      // tableLayoutPanelMain
      //
      resources.ApplyResources(tableLayoutPanelMain, "tableLayoutPanelMain");
      tableLayoutPanelMain.Controls.Add(labelSimulationSummary, 1, 1);
      tableLayoutPanelMain.Controls.Add(labelGenerationMethod, 1, 2);
      tableLayoutPanelMain.Controls.Add(labelGenerationMethodValue, 2, 2);
      tableLayoutPanelMain.Controls.Add(labelMode, 1, 3);
      tableLayoutPanelMain.Controls.Add(labelModeValue, 2, 3);
      tableLayoutPanelMain.Controls.Add(labelTrend, 1, 4);
      tableLayoutPanelMain.Controls.Add(labelTrendValue, 2, 4);
      tableLayoutPanelMain.Controls.Add(labelIndividualTrend, 1, 5);
      tableLayoutPanelMain.Controls.Add(labelDate, 1, 6);
      tableLayoutPanelMain.Controls.Add(labelReplica, 1, 7);
      tableLayoutPanelMain.Controls.Add(labelDateValue, 2, 6);
      tableLayoutPanelMain.Controls.Add(labelReplicaValue, 2, 7);
      tableLayoutPanelMain.Controls.Add(richTextBoxHistorical, 2, 5);
      tableLayoutPanelMain.Controls.Add(richTextBoxTM, 3, 5);
      tableLayoutPanelMain.Name = "tableLayoutPanelMain";
      //
      // labelSimulationSummary
      //
      resources.ApplyResources(labelSimulationSummary, "labelSimulationSummary");
      tableLayoutPanelMain.SetColumnSpan(labelSimulationSummary, 3);
      labelSimulationSummary.Name = "labelSimulationSummary";
      //
      // labelGenerationMethod
      //
      resources.ApplyResources(labelGenerationMethod, "labelGenerationMethod");
      labelGenerationMethod.Name = "labelGenerationMethod";
      //
      // labelGenerationMethodValue
      //
      resources.ApplyResources(labelGenerationMethodValue, "labelGenerationMethodValue");
      tableLayoutPanelMain.SetColumnSpan(labelGenerationMethodValue, 2);
      labelGenerationMethodValue.Name = "labelGenerationMethodValue";
      //
      // labelMode
      //
      resources.ApplyResources(labelMode, "labelMode");
      labelMode.Name = "labelMode";
      //
      // labelModeValue
      //
      resources.ApplyResources(labelModeValue, "labelModeValue");
      tableLayoutPanelMain.SetColumnSpan(labelModeValue, 2);
      labelModeValue.Name = "labelModeValue";
      //
      // labelTrend
      //
      resources.ApplyResources(labelTrend, "labelTrend");
      labelTrend.Name = "labelTrend";
      //
      // labelTrendValue
      //
      resources.ApplyResources(labelTrendValue, "labelTrendValue");
      tableLayoutPanelMain.SetColumnSpan(labelTrendValue, 2);
      labelTrendValue.Name = "labelTrendValue";
      //
      // labelIndividualTrend
      //
      resources.ApplyResources(labelIndividualTrend, "labelIndividualTrend");
      labelIndividualTrend.Name = "labelIndividualTrend";
      //
      // labelDate
      //
      resources.ApplyResources(labelDate, "labelDate");
      labelDate.Name = "labelDate";
      //
      // labelReplica
      //
      resources.ApplyResources(labelReplica, "labelReplica");
      labelReplica.Name = "labelReplica";
      //
      // labelDateValue
      //
      resources.ApplyResources(labelDateValue, "labelDateValue");
      tableLayoutPanelMain.SetColumnSpan(labelDateValue, 2);
      labelDateValue.Name = "labelDateValue";
      //
      // labelReplicaValue
      //
      resources.ApplyResources(labelReplicaValue, "labelReplicaValue");
      tableLayoutPanelMain.SetColumnSpan(labelReplicaValue, 2);
      labelReplicaValue.Name = "labelReplicaValue";
      //
      // richTextBoxHistorical
      //
      resources.ApplyResources(richTextBoxHistorical, "richTextBoxHistorical");
      richTextBoxHistorical.Name = "richTextBoxHistorical";
      //
      // richTextBoxTM
      //
      resources.ApplyResources(richTextBoxTM, "richTextBoxTM");
      richTextBoxTM.Name = "richTextBoxTM";
      //
      // ctlSimulationSummary
      //
      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(panelEx1);
      Name = "ctlPortfolioDSimulationSummary";
      panelEx1.ResumeLayout(false);
      tableLayoutPanelMain.ResumeLayout(false);
      tableLayoutPanelMain.PerformLayout();
      ResumeLayout(false);
    }
  }
}
