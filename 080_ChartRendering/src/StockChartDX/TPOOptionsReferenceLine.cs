/*
 * Holds a reference line's enabled flag, label and price, where the label and price live in one
 * shared LabeledValue field. Serialize writes a header value, a version and the three fields into
 * a private memory buffer, then passes that buffer to the output writer. Deserialize reads that
 * buffer back, rewinds it, rejects a wrong header and reads the fields in the order they were
 * written.
 */
using System;
using System.IO;
using Charting;

namespace StockChartDX
{
    public class TPOOptionsReferenceLine
    {
        /// <summary>
        /// The key and salt arguments are ignored; only count reaches reader.ReadBytes.
        /// </summary>
        internal static byte[] ReadBytes<T0>(T0 reader, int count, int key, int salt) where T0 : global::System.IO.BinaryReader => reader.ReadBytes(count);

        #region Properties

        private bool _isEnabled;

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        /// <summary>
        /// Label and Price both read and write this one field, and Price is stored as its Weight.
        /// </summary>
        private OnDrawingDeletingEventArgs.LabeledValue _priceSeriesData;

        public string Label
        {
            get { return _priceSeriesData.Label; }
            set { _priceSeriesData.Label = value; }
        }

        public double Price
        {
            get { return _priceSeriesData.Weight; }
            set { _priceSeriesData.Weight = value; }
        }

        #endregion

        #region Methods

        public TPOOptionsReferenceLine Clone()
        {
            // Copies through the public properties, so the clone gets its own LabeledValue through
            // the Label and Price setters.
            return new TPOOptionsReferenceLine { IsEnabled = this.IsEnabled, Label = this.Label, Price = this.Price };
        }

        #endregion

        #region ISerializable internal Members

        internal void Serialize(BinaryWriter output)
        {
            // A null writer writes nothing and raises no error.
            if (output == null) return;

            using (MemoryStream outputStream = new MemoryStream())
            {
                using (BinaryWriter dataOutput = new BinaryWriter(outputStream))
                {
                    // header and version
                    KagiParameters.WriteValue(dataOutput, 150307788, 808, '\u0360');
                    KagiParameters.WriteValue(dataOutput, 1, 46, 'f');

                    // This changes the object itself, so the live instance's Label can change just
                    // by being saved.
                    if (RenkoParameters.IsEmptyString(Label, 918, 977)) Label = String.Empty;

                    OnFlatOpenPositionArgs.WriteFlag(dataOutput, IsEnabled, 'Ƭ', 'ƽ');
                    OnEndPanelResizeEventArgs.WriteString(dataOutput, Label, 719, '\u02EE');
                    AverageTrueRangeIndicator.DisplayItemState.WriteDouble(dataOutput, Price, 794, '\u031E');

                    // object data
                    DateTimeConversions.WriteStream(output, outputStream);
                }
            }
        }


        /// <summary>
        /// Returns null for a null reader or a header other than 150307788; the version is read but
        /// not checked.
        /// </summary>
        internal static TPOOptionsReferenceLine Deserialize(BinaryReader input)
        {
            TPOOptionsReferenceLine result = null;

            if (input == null) return null;

            using (MemoryStream inputStream = new MemoryStream())
            {
                // object data
                DateTimeConversions.ReadIntoStream(input, inputStream);

                // The buffer must be rewound, because filling it leaves the position at its end.
                OnItemMouseEventArgs.SeekStream<Stream>(inputStream, 0L, SeekOrigin.Begin, '\u0153', 312);

                using (BinaryReader dataInput = new BinaryReader(inputStream))
                {
                    // header
                    if (RectangleTool.ReadSettings(dataInput, 66, 45) != 150307788)
                        return null;

                    // version
                    RectangleTool.ReadSettings(dataInput, 8, 103);

                    // Flag, label and price must be read in the same order Serialize writes them.
                    result = new TPOOptionsReferenceLine
                    {
                        IsEnabled = MathHelpers.ReadBoolean(dataInput, 1013, 936),
                        Label = EquiVolumeParameters.ReadString(dataInput, 531, 570),
                        Price = AreaSeriesRenderer.ReadDoubleFrom(dataInput, 'w', 91),
                    };
                }
            }

            return result;
        }

        #endregion
    }
}
