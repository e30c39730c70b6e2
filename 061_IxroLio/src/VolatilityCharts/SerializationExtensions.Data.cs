// Serializers of SerializationExtensions for data types still left out (TSkewChartData, TVolatilityViewData,
// ComparisonRunner, SnapshotCache) and frmVolatilitySurface, moved (lines kept) out of SerializationExtensions.cs so
// the rest of the class builds.
using System;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace VolatilityCharts
{
    internal static partial class SerializationExtensions
    {

        /// <summary>
        /// Writes the block payload.
        /// </summary>
        /// <param name="d">Destination (`this`).</param>
        /// <param name="m">Value to store.</param>
        internal static void WriteSkewChartData(this System.IO.BinaryWriter d, IxroLio.Volatility.Classes.TSkewChartData m)
        {
            // With no writer nothing is written, not even the flag, so the stream carries no block
            // for this value and any reader expecting one falls out of step.
            if (d == null)
            {
                return;
            }
            // A null value is stored as a flag alone with no payload, so the reader must check the
            // same flag first and stop there, or it would parse the next block as skew data.
            if (m == null)
            {
                ColorPickerForm.WriteFlag(d, true, 109, 'W');
                return;
            }
            // The false flag must come before the payload; ReadSkewChartData reads the flag first
            // and only then hands the stream to the payload reader.
            ColorPickerForm.WriteFlag(d, false, 809, '\u0313');
            m.SaveBinaryWriter(d);
        }

        /// <summary>
        /// Writes the block payload.
        /// </summary>
        /// <param name="d">Destination (`this`).</param>
        /// <param name="m">Value to store.</param>
        internal static void WriteVolatilityViewData(this System.IO.BinaryWriter d, IxroLio.Volatility.Classes.TVolatilityViewData m)
        {
            if (d == null)
            {
                return;
            }
            // Null is written as a true flag with nothing after it, so the matching reader must
            // stop after the flag.
            if (m == null)
            {
                ColorPickerForm.WriteFlag(d, true, 417, '\u019B');
                return;
            }
            ColorPickerForm.WriteFlag(d, false, 597, '\u026F');
            m.SaveBinaryWriter(d);
        }

        /// <summary>
        /// Writes the block payload.
        /// </summary>
        /// <param name="d">Destination (`this`).</param>
        /// <param name="m">Value to store.</param>
        internal static void WriteVolatilitySurfaceData(this System.IO.BinaryWriter d, ComparisonRunner m)
        {
            if (d == null)
            {
                return;
            }
            // Null is written as a true flag only; otherwise the false flag precedes the surface
            // payload.
            if (m == null)
            {
                ColorPickerForm.WriteFlag(d, true, 624, '\u024A');
                return;
            }
            ColorPickerForm.WriteFlag(d, false, 673, '\u029B');
            m.Save(d);
        }

        /// <summary>
        /// Writes the block payload.
        /// </summary>
        /// <param name="d">Destination (`this`).</param>
        /// <param name="m">Value to store.</param>
        internal static void WriteVolatilityCurveData(this System.IO.BinaryWriter d, SnapshotCache m)
        {
            if (d == null)
            {
                return;
            }
            // Null is written as a true flag only; otherwise the false flag precedes the curve
            // entries.
            if (m == null)
            {
                ColorPickerForm.WriteFlag(d, true, 732, '\u02E6');
                return;
            }
            ColorPickerForm.WriteFlag(d, false, 475, '\u01E1');
            m.WriteEntries(d);
        }

        /// <summary>
        /// Reads the block payload.
        /// </summary>
        /// <param name="d">Source (`this`).</param>
        /// <returns>The stored value, or null when none was written.</returns>
        internal static IxroLio.Volatility.Classes.TSkewChartData ReadSkewChartData(this System.IO.BinaryReader d)
        {
            // With no reader nothing is consumed and null is returned, which looks the same as a
            // stored null.
            if (d == null)
            {
                return null;
            }
            // A true flag means the writer stored null and wrote no payload, so returning here
            // leaves the stream positioned at the next block.
            if (IxroLio.Volatility.Controls.VolatilityViewSettings.ReadBooleanValue(d, 946, 905))
            {
                return null;
            }
            return IxroLio.Volatility.Classes.TSkewChartData.ReadBinaryReader(d);
        }

        /// <summary>
        /// Reads the block payload.
        /// </summary>
        /// <param name="d">Source (`this`).</param>
        /// <returns>The stored value, or null when none was written.</returns>
        internal static IxroLio.Volatility.Classes.TVolatilityViewData ReadVolatilityViewData(this System.IO.BinaryReader d)
        {
            if (d == null)
            {
                return null;
            }
            // Stopping on a true flag keeps the stream aligned, since the writer emitted no
            // payload for a null value.
            if (IxroLio.Volatility.Controls.VolatilityViewSettings.ReadBooleanValue(d, 161, 154))
            {
                return null;
            }
            return IxroLio.Volatility.Classes.TVolatilityViewData.ReadBinaryReader(d);
        }

        /// <summary>
        /// Reads the block payload.
        /// </summary>
        /// <param name="d">Source (`this`).</param>
        /// <returns>The stored value, or null when none was written.</returns>
        internal static ComparisonRunner ReadVolatilitySurfaceData(this System.IO.BinaryReader d)
        {
            if (d == null)
            {
                return null;
            }
            // A true flag means no surface was stored and no payload follows.
            if (IxroLio.Volatility.Controls.VolatilityViewSettings.ReadBooleanValue(d, 861, 870))
            {
                return null;
            }
            return ComparisonRunner.Load(d);
        }

        /// <summary>
        /// Reads the block payload.
        /// </summary>
        /// <param name="d">Source (`this`).</param>
        /// <returns>The stored value, or null when none was written.</returns>
        internal static SnapshotCache ReadVolatilityCurveData(this System.IO.BinaryReader d)
        {
            if (d == null)
            {
                return null;
            }
            // A true flag means no curve was stored and no entries follow.
            if (IxroLio.Volatility.Controls.VolatilityViewSettings.ReadBooleanValue(d, 758, 717))
            {
                return null;
            }
            return SnapshotCache.ReadCache(d);
        }

        /// <summary>
        /// Starts the parametric acquisition of the volatility surface form.
        /// </summary>
        /// <param name="d">Volatility surface form.</param>
        internal static void AcquireParametricSurface<T0>(T0 d, short m, short @as) where T0 : beeTheoreticalsUI.Forms.frmVolatilitySurface
        {
            d.ParametricAcquisition();
        }
    }
}
