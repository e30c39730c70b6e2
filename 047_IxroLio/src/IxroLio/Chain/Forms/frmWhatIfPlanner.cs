/*
 * Hosts a planner control for one StrategyContext in a ribbon window and keeps a static registry
 * so each strategy reuses its open window. The constructor hooks the strategy's calculate events
 * to redraws and registers the window; closing removes it, and Dispose detaches the handlers.
 */
using DevComponents.DotNetBar;
using galdaLio.Strategies;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using IxroLio.Chain.Controls;

namespace IxroLio.Chain.Forms
{
  public partial class frmWhatIfPlanner : RibbonForm
  {
    /// <summary>
    /// Windows with a non-null strategy; lookups compare m_strategy with ==.
    /// </summary>
    private static List<frmWhatIfPlanner> _allWindows = new List<frmWhatIfPlanner>();
    protected StrategyContext m_strategy = null;

    public frmWhatIfPlanner(StrategyContext strategy)
    {
      InitializeComponent ();

      string iconFile = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "", "" );
      if ( File.Exists( iconFile ) )
        Icon = new System.Drawing.Icon( iconFile );

      m_strategy = strategy;
      this.ctlWhatIfPlanner.Strategy = strategy;

      if ( m_strategy != null )
      {
        m_strategy.OnFastCalculate += this.m_strategy_OnFastCalculate;
        m_strategy.OnFullCalculate += this.m_strategy_OnFullCalculate;
      }

      ctlWhatIfPlanner.FullRedraw();

      // A window without a strategy is never registered, so ShowWindowForStrategy(null) builds a
      // new window on every call.
      if ( m_strategy != null )
        _allWindows.Add ( this );
    }

    public static frmWhatIfPlanner ShowWindowForStrategy ( StrategyContext strategy )
    {
      foreach ( var window in _allWindows )
        if ( window.m_strategy == strategy )
        {
          // show this window!
          window.Show();
          window.BringToFront();
          return window;
        }

      frmWhatIfPlanner newWindow = new frmWhatIfPlanner ( strategy );
      newWindow.Show();
      return ( newWindow );
    }

    public static void CloseByStrategy ( StrategyContext strategy )
    {
      // Matches are gathered first and closed afterwards, because closing can run the FormClosing
      // handler, which removes entries from _allWindows while the first loop would still be
      // enumerating it.
      List<frmWhatIfPlanner> list = new List<frmWhatIfPlanner>();
      foreach ( RibbonForm form in _allWindows )
        if ( form is frmWhatIfPlanner )
          if ( (form as frmWhatIfPlanner).m_strategy == strategy )
            list.Add( form as frmWhatIfPlanner );

      foreach ( Form f in list )
        f.Close();
    }

    protected override void Dispose( bool disposing )
    {
      if ( disposing )
      {
        // Unhooking stops the strategy from keeping this form reachable and redrawing a disposed
        // control on later calculations.
        if ( m_strategy != null )
        {
          m_strategy.OnFastCalculate -= this.m_strategy_OnFastCalculate;
          m_strategy.OnFullCalculate -= this.m_strategy_OnFullCalculate;

          m_strategy = null;
          this.ctlWhatIfPlanner.Strategy = null;
        }

        if ( components != null )
        {
          components.Dispose();
          components = null;
        }
      }

      base.Dispose( disposing );
    }

    protected void m_strategy_OnFullCalculate ( object sender, EventArgs e )
    {
      ctlWhatIfPlanner.FullRedraw ();
    }

    protected void m_strategy_OnFastCalculate ( object sender, EventArgs e )
    {
      // Fast and full calculations are treated alike.
      ctlWhatIfPlanner.FullRedraw ();
    }

    private void frmWhatIfPlanner_FormClosing ( object sender, System.Windows.Forms.FormClosingEventArgs e )
    {
      _allWindows.Remove ( this );
    }

    private void btnShowQuickComparison_Click ( object sender, EventArgs e )
    {
      // Toggles staying above other windows; image index 5 marks pinned, 4 unpinned.
      this.TopMost = !this.TopMost;
      this.btnShowQuickComparison.ImageIndex = ( this.TopMost ? 5 : 4 );
    }
  }
}
