/*
 * Runs one trailing-stop step of a workflow for a single security. Exec finds the security through
 * the owner's strategy and checks that a position exists. It also checks that the last price has
 * reached MinTarget and that a stop RiskPercent below that price is not under the average load
 * price. If all checks pass, it flattens the plan trades and finalizes each one. SaveBinaryWriter
 * buffers a magic number, a version, the base fields and the three settings before passing them to
 * LoadSave, and ReadBinaryReader reads them back in the same order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Trades;
using IxroLio.Workflow.Edit.Frames;

namespace IxroLio.Workflow.Executors
{
  public class ExecWorkflowTrailingStopSingle : WorkflowExecutor
  {
    #region constants

    /// <summary>
    /// SaveBinaryWriter writes this first, and ReadBinaryReader returns null when a record's first
    /// Int32 differs.
    /// </summary>
    internal const int MAGIC_NUMBER = 662717823;
    /// <summary>
    /// This is written after the magic number, and the reader consumes it without branching on its
    /// value.
    /// </summary>
    private const int BINARYWRITER_VERSION = 1;

    #endregion constants

    #region members

    /// <summary>
    /// This stays NaN until set, and Exec refuses to run while MinTarget or RiskPercent is NaN,
    /// infinite or not positive.
    /// </summary>
    protected double m_minTarget = double.NaN;

    protected double m_riskPercent = double.NaN;

    /// <summary>
    /// The ID is resolved through the strategy's FindSecurity on every Exec and ToString call.
    /// </summary>
    protected Guid m_securityID = Guid.Empty;

    #endregion

    #region properties

    public Guid SecurityID
    {
      get => m_securityID;
      set
      {
        m_securityID = value;
      }
    }

    public double MinTarget
    {
      get => m_minTarget;
      set
      {
        m_minTarget = value;
      }
    }

    public double RiskPercent
    {
      get => m_riskPercent;
      set
      {
        m_riskPercent = value;
      }
    }

    #endregion properties

    #region constructor

    public ExecWorkflowTrailingStopSingle(ref WorkflowItem owner) : base(ref owner)
    {
    }

    #endregion contructor

    #region public static functions

    /// <summary>
    /// Returns null for a null source. Otherwise it copies the ID, settings, abbreviation and
    /// repeat count onto a new executor bound to the given owner.
    /// </summary>
    public static ExecWorkflowTrailingStopSingle CreateCopy(ExecWorkflowTrailingStopSingle rhs, ref WorkflowItem owner)
    {
      if (rhs == null) return null;

      return new ExecWorkflowTrailingStopSingle(ref owner)
      {
        m_id = rhs.m_id,
        m_securityID = rhs.m_securityID,
        m_minTarget = rhs.m_minTarget,
        m_riskPercent = rhs.m_riskPercent,
        m_abbreviation = rhs.m_abbreviation,
        m_repeat = rhs.m_repeat
      };
    }

    #endregion

    #region public functions

    public override bool Exec()
    {
      #region precondition

      // A repeat count below 1 leaves the executor inert.
      if (m_repeat < 1)
        return false;

      if (m_owner == null || m_owner.Strategy == null)
        return false;

      Security security = m_owner.Strategy.FindSecurity(m_securityID);

      if (security == null)
        return false;

      // Comparing against double.Epsilon also rejects zero and negative values, so a MinTarget of
      // 0 returns false.
      if (double.IsNaN(m_minTarget) || double.IsInfinity(m_minTarget) || m_minTarget < double.Epsilon)
        return false;

      if (double.IsNaN(m_riskPercent) || double.IsInfinity(m_riskPercent) || m_riskPercent < double.Epsilon)
        return false;

      if (security.Quantity == 0D)
        return false;

      // Nothing happens until the last price reaches the minimum target.
      if (security.Last < m_minTarget)
        return false;

      // Stop sits RiskPercent below the last price. For example, a last price of 200 with
      // RiskPercent 5 gives 200 - 200 * 5 / 100 = 190.
      double newStopLoss = security.Last - security.Last * m_riskPercent / 100.00D;

      // Only acts when the new stop is at or above the average load price, so the position is
      // never closed below its entry. An equal value still goes on to close the trades.
      if (security.AverageLoadPrice > newStopLoss)
        return false;

      zalneBex.Logger.Iceberg.Debug(String.Format(Core.Resources.ctlExecWorkflow.ResourceManager.GetString("WorkflowExecutors", CultureInfo.InstalledUICulture),
        security.Name, security.Last.ToCurrencyString(security.CurrencySymbol), security.Quantity.ToString(),
        security.Quantity.ToString("", CultureInfo.InvariantCulture),
        security.Last.ToString(CultureInfo.InvariantCulture), security.Last.ToString(CultureInfo.InvariantCulture),
        security.AverageLoadPrice.ToCurrencyString(security.CurrencySymbol), m_minTarget.ToCurrencyString(security.CurrencySymbol),
        m_riskPercent.ToString("F2", CultureInfo.InvariantCulture), newStopLoss.ToCurrencyString(security.CurrencySymbol)));

      // A null or empty result from Flat ends the run without touching the repeat count.
      IList<Trade> trades = security.Flat(OrderSource.PLAN);

      if (trades == null || trades.Count < 1)
        return false;

      #endregion

      bool result = true;

      foreach (Trade trade in trades)
      {
        // &= does not short-circuit, so every trade is finalized even after an earlier failure,
        // and one failure makes the result false.
        result &= FinalizeTrade(trade, null, security);
      }

      // The repeat count drops only when every trade was finalized.
      if (result)
        DecreaseRepeatCount();

      return result;
    }

    public override ctlWorkflowItemBaseEditor CreateFrame()
    {
      return new ctlExecWorkflowTrailingStopSingle(this);
    }
    public override string ToString()
    {
      if (!String.IsNullOrEmpty(m_abbreviation))
        return m_abbreviation;

      StringBuilder sb = new StringBuilder();
      sb.Append(Core.Resources.ctlExecWorkflow.ResourceManager.GetString("Flat", CultureInfo.InstalledUICulture));

      // This stays empty when the security can't be resolved, and the amounts are then formatted
      // with an empty symbol.
      string currencySymbol = String.Empty;
      if (m_owner != null && m_owner.Strategy != null)
      {
        Security security = m_owner.Strategy.FindSecurity(m_securityID);
        if (security != null)
        {
          sb.Append(security.Name)
            .Append(' ');
          currencySymbol = security.CurrencySymbol;
        }
      }

      sb.Append(" < ")
        .Append(m_minTarget.ToCurrencyString(currencySymbol));
      sb.Append(" | ")
        .Append(m_riskPercent.ToString("F2", CultureInfo.InvariantCulture))
        .Append("% | ");

      return sb.ToString();
    }

    public override bool HasReferenceSecurity(ref Security security)
    {
      // A null security never matches, and otherwise only the ID is compared.
      if (security == null)
        return false;

      return security.ID == m_securityID;
    }

    public override void SaveBinaryWriter(System.IO.BinaryWriter bw)
    {
      if (bw == null) return;

      // Fields are gathered in a private memory stream so the whole record reaches LoadSave.Write
      // as one block.
      using (MemoryStream ms = new MemoryStream())
      using (BinaryWriter writer = new BinaryWriter(ms))
      {
        writer.Write(MAGIC_NUMBER);
        writer.Write(BINARYWRITER_VERSION);

        INT_SaveBinaryWriter(writer);

        // ToByteArray gives 16 bytes, written without a length prefix, so the reader takes exactly
        // 16.
        writer.Write(m_securityID.ToByteArray());
        writer.Write(m_minTarget);
        writer.Write(m_riskPercent);

        calneVo.LoadSave.Write(bw, ms);
      }
    }

    #endregion public functions

    #region internal static functions

    internal static ExecWorkflowTrailingStopSingle ReadBinaryReader(BinaryReader br)
    {
      if (br == null)
        return null;

      using (MemoryStream ms = new MemoryStream())
      {
        // LoadSave.Read fills the memory stream with the block SaveBinaryWriter produced, and the
        // stream overload parses it.
        calneVo.LoadSave.Read(br, ms);
        return ReadBinaryReader(ms);
      }
    }

    internal static ExecWorkflowTrailingStopSingle ReadBinaryReader(MemoryStream ms)
    {
      if (ms == null)
        return null;

      // Rewinding makes parsing start at the magic number wherever the fill left the position.
      ms.Seek(0, SeekOrigin.Begin);
      BinaryReader br = new BinaryReader(ms);
      ExecWorkflowTrailingStopSingle result = null;

      try
      {
        if (br.ReadInt32() != MAGIC_NUMBER)
          return null;

        br.ReadInt32();

        WorkflowItem owner = null;
        result = new ExecWorkflowTrailingStopSingle(ref owner);

        // Reads must follow the write order: base fields, then the Guid, MinTarget and
        // RiskPercent.
        result.INT_ReadBinaryReader(br);

        result.m_securityID = new Guid(br.ReadBytes(16));
        result.m_minTarget = br.ReadDouble();
        result.m_riskPercent = br.ReadDouble();
      }
      finally
      {
        // Disposing the reader also disposes the memory stream it wraps.
        if (br != null)
          br.Dispose();
      }

      return result;
    }


    #endregion static functions
  }
}
