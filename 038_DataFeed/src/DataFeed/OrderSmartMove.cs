/*
 * Holds the settings for moving an order: an enabled flag and a move interval, both kept in the dw
 * field, plus a tick count kept in moveTicks. The setters clamp the interval to at least one
 * second and the count to at least one. Serialize packs the values into an in-memory buffer and
 * passes it to calneVo.LoadSave.Write. Deserialize reads such a buffer back and rebuilds an
 * instance through the same setters.
 */
using System;
using System.Globalization;
using System.IO;


namespace DataFeed
{
  // I need chase type order

  public partial class OrderSmartMove
  {
    private const int sm507079276 = 507079276;

    private int moveTicks;
    private HistoryContextEvents.ElapsedState dw;


    #region Property accessors

    public virtual bool        Enabled
    {
      get { return this.dw.Ⴄ; }
      set { this.dw.Ⴄ = value; }
    }

    public virtual TimeSpan    MoveTime
    {
      get { return this.dw.Ⴓ; }
      set
      {
        // Values under one second become one second, so 0.5 s is stored as 1 s.
        if (value.TotalSeconds < 1)
          { value = new TimeSpan(0,0,0,1); }

        this.dw.Ⴓ = value;
      }
    }

    public virtual int       MoveTicks
    {
      get
      {
        // Reports 1 when the raw field is below 1, while ToString and Serialize use the raw field
        // directly.
        if (this.moveTicks >= 1)
          { return this.moveTicks; }

        return 1;
      }
      set
      {
        if (value < 1)
          { value = 1; }

        this.moveTicks = value;
      }
    }

    #endregion

    #region Ctors

        // deserialization
    public OrderSmartMove ()
    {
      this.dw     = new HistoryContextEvents.ElapsedState();
      dw.Ⴓ  = TimeSpan.Zero;
      dw.Ⴄ      = false;
      dw.Ⴓ  = new TimeSpan(0,0,0,30);
      this.moveTicks        = 1;
    }

    public OrderSmartMove (OrderSmartMove rhs)
    {
      // A null source yields the same values as the parameterless constructor: disabled, 30
      // seconds, one tick.
      this.dw    = new HistoryContextEvents.ElapsedState();
      dw.Ⴓ = TimeSpan.Zero;

      if (rhs != null)
      {
        this.dw.Ⴄ    = rhs.dw.Ⴄ;
        this.dw.Ⴓ    = rhs.dw.Ⴓ;
        this.moveTicks       = rhs.moveTicks;
      }
      else
      {
        this.dw.Ⴄ    = false;
        dw.Ⴓ = new TimeSpan(0,0,0,30);
        this.moveTicks       = 1;
      }
    }
    #endregion

    #region Public methods

    public override string  ToString ()
    {
      // For three ticks, a 30 second interval and enabled, this gives "3 30.0 true".
      return String.Format(
        "{0} {1} {2}",
        this.moveTicks.ToString(),
        dw.Ⴓ.TotalSeconds.ToString("0.0", CultureInfo.InvariantCulture),
        dw.Ⴄ ? "true" : "false"
        );
    }

    #endregion

    #region Internal methods

    internal void      Serialize (BinaryWriter bw)
    {
      if (bw == null)
        { return; }

      using (MemoryStream ms = new MemoryStream())
      {
        using (BinaryWriter bwc = new BinaryWriter(ms))
        {
          // The layout is the marker, the constant 1, the interval ticks, a double written as 0.0,
          // the tick count and then the flag; Deserialize must read them in this exact order.
          bwc.Write(sm507079276);
          bwc.Write(1);

          bwc.Write(dw.Ⴓ.Ticks);

          bwc.Write(0.0);

          bwc.Write(this.moveTicks);
          bwc.Write(dw.Ⴄ);

          calneVo.LoadSave.Write(bw, ms);
        }
      }
    }

    internal static OrderSmartMove Deserialize (BinaryReader br)
    {
      if (br == null)
        { return null; }

      using (var ms = new MemoryStream())
      {
        calneVo.LoadSave.Read(br, ms);
        ms.Seek(0, SeekOrigin.Begin);

        using (BinaryReader bc = new BinaryReader(ms))
        {
          // A buffer whose first value is not the marker yields null instead of an instance.
          if (bc.ReadInt32() != sm507079276)
            { return null; }

          // The second int32 is read and not checked.
          bc.ReadInt32();

          OrderSmartMove osm = new OrderSmartMove();
          osm.dw.Ⴄ    = false;
          // Values pass through the setters, so a stored interval under one second or a tick count
          // below one is clamped on load.
          osm.MoveTime = new TimeSpan(bc.ReadInt64());
          bc.ReadDouble();
          osm.MoveTicks = bc.ReadInt32();
          osm.Enabled  = bc.ReadBoolean();

          return osm;
        }
      }
    }

    #endregion
  }
}
