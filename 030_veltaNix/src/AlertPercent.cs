/*
 * An alert that fires when a watched value moves more than a set percent away from a stored base
 * value, and then takes the value that tripped it as the new base. The first call to
 * CheckConditions only captures the base. Each alert registers itself by guid in the shared
 * AlertBase.instances map, and loading returns an AlertPercent already registered under the same
 * guid instead of building another one. Saving and loading write and read the same fields in the
 * same order, inside a block handled by calneVo.LoadSave.
 */
namespace veltaNix
{
  using System;
  using System.IO;
  using calneVo;

  [Serializable]
  public class AlertPercent : AlertBase
  {
    /// <summary>
    /// Written first in each saved record and checked first on read; a mismatch makes the reader
    /// return null.
    /// </summary>
    internal const int MAGIC_NUMBER = 57540038;
    private const int BINARYWRITER_VERSION = 1;

    protected double m_percent;
    public double Percent { get { return m_percent; } set { m_percent = value; } }

    // this is different to the BaseValue held by AlertBase.
    // we calculate the percent change based upon the actual
    // value when the value dips below the percent specified
    // and we hold the actual value separately to AlertBase
    // because we need to both pause calculating of the base
    // value and also hold it sepratly in case we save and load
    // the AlertPercent object.

    protected double m_baseValue = double.NaN;
    public double BaseValue { get { return (m_baseValue); } set { m_baseValue = value; } }

    //---------------------------------------------------------

    public override string Type
    { get { return (Properties.Resources.AlertPercent_Type); } }

    public override string ValueString
    {
      get
      {
        return String.Format(
          Properties.Resources.AlertPercent_ValueString,
          m_percent.ToString("+0,0.000;-0,0.000"));
      }
    }

    public override string NotificationString
    {
      get
      {
        string r = string.Empty;
        if (m_item != null)
        {
          r = string.Format(
            Properties.Resources.AlertPercent_NotificationString,
            m_item.Name, m_percent.ToString("+0,0.000;-0,0.000"));
        }
        else r = ValueString;
        return r;
      }
    }

    public override string SpeakNotificationString
    {
      get
      {
        if (m_item != null)
        {
          return (string.Format(
            Properties.Resources.AlertPercent_SpeakNotificationString,
            m_item.Name, m_percent.ToString("+0,0.000;-0,0.000")));
        }
        return (string.Empty);
      }
    }

    //---------------------------------------------------------

    public AlertPercent()
    {
      m_baseValue = double.NaN;
      m_percent = 0;

      // AddOrUpdate replaces any alert already stored under this guid, so the map holds one entry
      // per guid.
      instances.AddOrUpdate(m_guid, this, (k, v) => this);
    }

    //---------------------------------------------------------

    public AlertPercent(AlertPercent rhs)
      : base(rhs)
    {
      m_baseValue = rhs.m_baseValue;
      m_percent = rhs.m_percent;
    }

    //---------------------------------------------------------

    public override void CheckConditions(double currentValue, double previousValue)
    {
      // While disabled or paused nothing happens, so no base value is captured either.
      if ((AlertBase.SystemEnabled == false) || (m_paused == true)) return;

      // reset the base value

      if (double.IsNaN(m_baseValue))
      {
        // The first value after a NaN base only becomes the base and never fires. A new alert
        // therefore needs at least two updates before it can trigger.
        m_baseValue = currentValue;
        return;
      }

      if (double.IsNaN(m_percent)) return;

      // For example, a base of 200 and a percent of 5 give a margin of 10 and a band from 190 to
      // 210. A value of 211 fires and becomes the new base.
      double d = m_baseValue * m_percent / 100;     // this is the margin
      double upper = m_baseValue + d;               // this is the upper
      double lower = m_baseValue - d;               // and lower limits

      // A negative base or percent makes the margin negative. With a base of -200 and a percent of
      // 5, upper is -210 and lower is -190, so the limits are swapped.
      if (upper < lower)
      {
        double temp = upper;
        upper = lower; lower = temp;
      }

      // The comparisons are strict, so a value exactly on a limit does not fire. A percent of 0
      // gives a zero-width band, so any change fires.
      if ((currentValue > upper) || (currentValue < lower))
      {
        // if we do trigger, re-base and show the
        // notification for the alert

        m_baseValue = currentValue;
        FireAlertNotify(this, m_speech, m_sound);
        AlertBase.ShowNotification(this, m_speech, m_sound);
      }
    }

    //---------------------------------------------------------

    public override ctlEditAlertBase GetEditor()
    {
      return new ctlEditAlertPercent(this);
    }

    //---------------------------------------------------------

    internal override void SaveBinaryWriter(BinaryWriter bw)
    {
      // guard

      if (bw == null) return;

      using (var ms = new MemoryStream())
      {
        using (var bw2 = new BinaryWriter(ms))
        {
          // The field order must match the reads in ReadBinaryReader(MemoryStream).
          bw2.Write(MAGIC_NUMBER);
          bw2.Write(BINARYWRITER_VERSION);

          bw2.Write(m_guid.ToByteArray());
          bw2.Write(m_speech);
          bw2.Write(m_sound);
          bw2.Write(m_symbol);
          bw2.Write(m_notes);
          bw2.Write(m_paused);
          bw2.Write(m_digits);

          bw2.Write(m_baseValue);
          bw2.Write(m_percent);

          byte[] bb = null;

          // Without an item, 16 zero bytes are written, so the reader can always take exactly 16
          // bytes for the item id.
          if (m_item != null) bb = m_item.ID.ToByteArray();
          else bb = new byte[16];
          bw2.Write(bb);

          // The whole buffered record is handed to LoadSave.Write. ReadBinaryReader(BinaryReader)
          // uses LoadSave.Read to fill a stream for this format.
          calneVo.LoadSave.Write(bw, ms);
        }
      }
    }

    //---------------------------------------------------------

    internal static AlertPercent ReadBinaryReader(BinaryReader br)
    {
      if (br == null) return null;

      using (var ms = new MemoryStream())
      {
        calneVo.LoadSave.Read(br, ms);
        return ReadBinaryReader(ms);
      }
    }

    //---------------------------------------------------------

    internal static AlertPercent ReadBinaryReader(MemoryStream ms)
    {
      // guard

      if (ms == null) return null;

      // Any exception while reading, such as a truncated stream, makes the method return null.
      try
      {
        ms.Seek(0, SeekOrigin.Begin);
        using (var br = new BinaryReader(ms))
        {
          if (br.ReadInt32() != MAGIC_NUMBER) return null;

          // version
          var v = br.ReadInt32();

          Guid g = new Guid(br.ReadBytes(16));

          AlertBase ab;
          AlertPercent apc;

          if (AlertBase.instances.TryGetValue(g, out ab) == false) ab = null;
          // When an alert with this guid is already registered, it is returned unchanged and the
          // rest of the record is not read.
          if ((apc = ab as AlertPercent) != null) return apc;

          // create new alert

          apc = new AlertPercent()
          {
            ID = g,

            m_speech = br.ReadString(),
            m_sound = br.ReadString(),
            m_symbol = br.ReadString(),
            m_notes = br.ReadString(),
            m_paused = br.ReadBoolean(),
            m_digits = br.ReadInt32(),

            m_baseValue = br.ReadDouble(),
            m_percent = br.ReadDouble(),
          };

          //has a valid item

          g = new Guid(br.ReadBytes(16));
          // Only an item found by id gets CheckConditions attached to its OnValueChanged event.
          // Otherwise the item is cleared and no handler is attached here.
          if (ValueItem.instances.TryGetValue(g, out apc.m_item))
          {
            if (apc.m_item != null)
            {
              apc.m_item.OnValueChanged += apc.CheckConditions;
            }
          }
          else apc.m_item = null;

          return (apc);
        }
      }
      catch { return (null); }
    }
  }
}
