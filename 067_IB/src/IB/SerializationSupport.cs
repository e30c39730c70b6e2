/*
 * Extension methods wrap ContractSerializer's calls for Contract, ComboLeg and
 * DeltaNeutralContract with a one-byte null marker, so a null object round-trips as null. Each
 * Write puts false and then hands the body to ContractSerializer. Each Read checks the marker
 * first and asks ContractSerializer for a body only when the marker is false. The nested
 * ControlHost only holds a container, a panel and a grid reference.
 */
using System.IO;
using IBApi;
using OrderEntry;

namespace IB
{
	// Its string table is not in the source, so its decoder returns no text.
	/// <summary>
	/// Each item is a bool marker then its body. True means null with no body, so Reads must mirror
	/// Writes in the same order.
	/// </summary>
	public static partial class SerializationSupport
	{
		internal static string Ⴃ(int key1, object key2, int key3)
		{
			return string.Empty;
		}

		internal static string DecodeText(int key1, object key2, int key3)
		{
			return string.Empty;
		}

		internal static string DecodeString(int key1, object key2, int key3)
		{
			return string.Empty;
		}

		internal static string GetCachedString(int key1, object key2, int key3)
		{
			return string.Empty;
		}

		internal static void WriteContract(this BinaryWriter b, Contract c)
		{
            // A null writer writes nothing at all, not even the marker, so the stream gets no
            // entry for this item.
            if (b == null)
                return;
            if (c == null)
            {
                b.Write(true);
                return;
            }
            // False tells ReadContract that a body follows, and ReadContract must consume exactly
            // what ContractSerializer.WriteContract emits.
            b.Write(false);
            ContractSerializer.WriteContract(c, b);
        }
		internal static void WriteComboLeg(this BinaryWriter b, ComboLeg c)
		{
            if (b == null)
                return;
            if (c == null)
            {
                b.Write(true);
                return;
            }
            b.Write(false);
            // Same marker scheme as WriteContract, paired with ReadComboLeg.
            ContractSerializer.WriteComboLeg(c, b);
        }
		internal static void WriteDeltaNeutralContract(this BinaryWriter b, DeltaNeutralContract c)
		{
            if (b == null)
                return;
            if (c == null)
            {
                b.Write(true);
                return;
            }
            b.Write(false);
            ContractSerializer.WriteDeltaNeutralContract(c, b);
        }
        internal static Contract ReadContract(this BinaryReader b)
        {
            // A null reader yields null without consuming any bytes.
            if (b == null)
                return null;

            // Write(bool) stores one byte and ReadBoolean consumes it: byte 01 gives null, while
            // byte 00 followed by a body gives ContractSerializer's result.
            return b.ReadBoolean() ? null : ContractSerializer.ReadContract(b);
        }
        internal static ComboLeg ReadComboLeg(this BinaryReader b)
        {
            if (b == null)
                return null;
            return b.ReadBoolean() ? null : ContractSerializer.ReadComboLeg(b);
        }
        internal static DeltaNeutralContract ReadDeltaNeutralContract(this BinaryReader b)
        {
            if (b == null)
                return null;
            return b.ReadBoolean() ? null : ContractSerializer.ReadDeltaNeutralContract(b);
        }

        internal sealed class ControlHost
        {
            internal System.ComponentModel.IContainer Container;
            internal DevComponents.DotNetBar.PanelEx Panel;
            internal beeUI.beeSuperGrid SuperGrid;

            /// <summary>
            /// The constructor sets no fields, so all three stay null until assigned.
            /// </summary>
            internal ControlHost()
            {
            }
        }
	}
}
