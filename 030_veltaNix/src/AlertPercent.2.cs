/*
 * Percent-band alert: the first value it sees becomes the base, and any later value that moves
 * more than the set percentage above or below that base fires a notification and becomes the new
 * base. Values arrive through CheckConditions, which the loader subscribes to the linked item's
 * OnValueChanged event. SaveBinaryWriter builds a tagged, versioned record in a memory buffer and
 * hands it to LoadSave. ReadBinaryReader reverses this and reuses any alert already registered
 * under the same ID.
 */
using System;
using System.IO;

using calneVo;

namespace veltaNix
{
   [Serializable]
   public class AlertPercent: AlertBase
   {
      protected double m_percent;
      /// <summary>
      /// NaN means there is no base yet, so CheckConditions stores the next value instead of
      /// testing it.
      /// </summary>
      protected double m_baseValue = double.NaN;

      /// <summary>
      /// Leading tag of the saved record; the reader returns null when it differs.
      /// </summary>
      internal const int MAGIC_NUMBER = 57540038;
      const int BINARYWRITER_VERSION = 1;

      public AlertPercent() : base()
      {
         m_baseValue = double.NaN;
         m_percent = 0;
         // Registers the new alert in the shared instances table under its GUID, which
         // ReadBinaryReader searches before it builds a new alert.
         instances.AddOrUpdate(m_guid, this, (oldk, oldv) => this);
      }
      public AlertPercent(AlertPercent rhs) : base(rhs)
      {
         m_baseValue = rhs.m_baseValue;
         m_percent = rhs.m_percent;
      }

      public double Percent { get { return m_percent; } set { m_percent = value; } }
      public double BaseValue { get { return m_baseValue; } set { m_baseValue = value; } }

      public override string Type { get { return "percent"; } }
      /// <summary>
      /// For a percent of 2.5 this yields "2.5%".
      /// </summary>
      public override string ValueString { get { return (string.Format("{0}%", m_percent.ToString("G"))); } }
      public override string NotificationString
      {
         get 
         {
            string r = string.Empty;
            if(m_item == null) r = ValueString;
            else r = string.Format("{0} {1}%", m_item.Name, m_percent.ToString("G")); 
            return r;
         }
      }

      public override string SpeakNotificationString
      {
         get
         {
            // With no linked item there is no name to speak, so an empty string is returned.
            if (m_item == null) return string.Empty;
            return string.Format(Properties.Resources.formatStr, m_item.Name, m_percent.ToString("G"));
         }
      }

      public override void CheckConditions(double currentValue, double previousValue)
      {
         if (!SystemEnabled) return;
         if (m_paused) return;

         if(!double.IsNaN(m_baseValue))
         {
            if (double.IsNaN(m_percent)) return;

            // Band half-width: a base of 200 and a percent of 5 give p = 10, so values from 190 to
            // 210 pass quietly.
            double p = m_baseValue * m_percent / 100;;
            double max = m_baseValue + p;
            double min = m_baseValue - p;
            
            // A negative base or percent makes p negative and puts max below min: base -200 with
            // percent 5 gives max -210 and min -190, which are swapped to -190 and -210.
            if (max < min)
            {
               double save = max;
               max = min;
               min = save;
            }
            // Only values strictly outside the band trigger, so a value equal to max or min does
            // not. Re-basing on the triggering value means the next alert needs another full
            // percent move from there.
            if(currentValue > max) //trigger!
            {
               m_baseValue = currentValue;
               FireAlertNotify(this, m_speech, m_sound);
               ShowNotification(this, m_speech, m_sound);
            }
            else if(currentValue < min) //trigger!
            {
               m_baseValue = currentValue;
               FireAlertNotify(this, m_speech, m_sound);
               ShowNotification(this, m_speech, m_sound);
            }
         }
         else
         {
            // The first value after construction, or after a NaN base was loaded, seeds the base
            // without alerting.
            m_baseValue = currentValue;
         }
      }

      public override ctlEditAlertBase GetEditor() { return new ctlEditAlertPercent(this); }

      internal override void SaveBinaryWriter(BinaryWriter bw)
      {
         if (bw == null) return;
         // The record is assembled in a private buffer and passed to LoadSave.Write as a whole.
         using (MemoryStream ms = new MemoryStream())
         using (BinaryWriter w = new BinaryWriter(ms))
         {
            //MAGIC NUMBER
            w.Write(MAGIC_NUMBER);

            //VERSION
            w.Write(BINARYWRITER_VERSION);

            //AlertBase
            w.Write(m_guid.ToByteArray());
            // Field order here and below must match ReadBinaryReader exactly, because values are
            // read back by position.
            w.Write(m_speech);
            w.Write(m_sound);
            w.Write(m_symbol);
            w.Write(m_notes);
            w.Write(m_paused);
            w.Write(m_digits);

            //derived classes
            w.Write(m_baseValue);
            w.Write(m_percent);

            //reference
            byte[] guid = null;
            if (m_item != null)
            {
               Guid id = m_item.ID;
               guid = id.ToByteArray();
            }
            else
            {
               // A blank 16-byte block keeps the record the same length when no item is linked, so
               // the reader's fixed 16-byte read still lines up.
               guid = new byte[16];
            }
            w.Write(guid);

            //save
            calneVo.LoadSave.Write(bw, ms);
         }
      }
      internal static AlertPercent ReadBinaryReader(BinaryReader br)
      {
         if (br == null) return null;
         using (MemoryStream ms = new MemoryStream())
         {
            LoadSave.Read(br, ms);
            // LoadSave.Read fills the buffer, and the overload below parses it.
            return ReadBinaryReader(ms);
         }
      }
      internal static AlertPercent ReadBinaryReader(MemoryStream ms)
      {
			if (ms == null) return null;
			try
			{
				// Parsing starts from the buffer's beginning, wherever its position was left.
				ms.Seek(0, SeekOrigin.Begin);

				using (BinaryReader bw = new BinaryReader(ms))
				{
					//MAGIC NUMBER
					int iv = bw.ReadInt32();
					if (iv != MAGIC_NUMBER) return null;

					//VERSION
					iv = bw.ReadInt32();

					//AlertOnValue
					Guid id = new Guid(bw.ReadBytes(16));

					AlertBase check;
					// If an alert is already registered under this ID, it is returned as is and
					// the rest of the record is left unread.
					if(!instances.TryGetValue(id, out check)) check = null;
				
					AlertPercent alert = check as AlertPercent;
					if (alert != null) return alert;

					//AlertBase
					alert = new AlertPercent
					{
						ID = id,
						m_speech = bw.ReadBoolean(),
						m_sound = bw.ReadString(),
						m_symbol = bw.ReadString(),
						m_notes = bw.ReadString(),
						m_paused = bw.ReadBoolean(),
						m_digits = bw.ReadInt32(),

						//derived classes
						m_baseValue = bw.ReadDouble(),
						m_percent = bw.ReadDouble(),
					};

					//item
					Guid guid = new Guid(bw.ReadBytes(16));
					// An unknown item ID leaves the alert unlinked.
					if (!ValueItem.instances.TryGetValue(guid, out alert.m_item))
					{
						alert.m_item = null;
					}
					if (alert.m_item != null)
					{
						// Subscribing here lets changes to the item's value drive CheckConditions
						// directly.
						alert.m_item.OnValueChanged += alert.CheckConditions;
					}

					return alert;
				}
			}
			catch
			{
				// Any read failure, such as a truncated record, yields null instead of an
				// exception.
				return null;
			}
      }
   }
}
