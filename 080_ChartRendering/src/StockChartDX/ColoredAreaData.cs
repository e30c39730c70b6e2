/*
 * Describes a named colored area between two series, with a drawing mode and three colors: one
 * general, and one for each ordering of series 1 against series 2. Instances can be deep-copied,
 * shown by name, given a suggested default name, and saved to or loaded from a binary stream.
 * Saving buffers the fields in memory after a marker and a version, then hands them to
 * DateTimeConversions.WriteStream. Loading reverses this through ReadIntoStream and reads the
 * fields in the order they were written, with each series identifier passing through the
 * ColoredAreaDataExtensions helpers.
 */
using System;
using System.IO;
using Charting;
using unvell.D2DLib;

namespace StockChartDX
{
    public class ColoredAreaData {
        public ColoredAreaData(Guid id) {
            this.ID = id;
        }
        /// <summary>
        /// Series identifiers are copied into new objects, so edits to the copy do not reach the
        /// original. A null series on rhs becomes an empty identifier, not null.
        /// </summary>
        public ColoredAreaData(ColoredAreaData rhs) {
            if(rhs is not null) {
                this.ID = rhs.ID;
                this.Name = rhs.Name;
                this.Series1 = new AreaSeriesIdentifier(rhs.Series1);
                this.Series2 = new AreaSeriesIdentifier(rhs.Series2);
                this.DrawingMode = rhs.DrawingMode;
                this.Color = rhs.Color;
                this.ColorWhen1GreaterThan2 = rhs.ColorWhen1GreaterThan2;
                this.ColorWhen1LessThan2 = rhs.ColorWhen1LessThan2;
            }
        }

        public Guid ID { get; private set; } = Guid.Empty;
        public string Name { get; set; }
        public AreaSeriesIdentifier Series1 { get; set; }
        public AreaSeriesIdentifier Series2 { get; set; }
        public AreaDrawingMode DrawingMode { get; set; }
        public D2DColor Color { get; set; } = D2DColor.Transparent;
        public D2DColor ColorWhen1GreaterThan2 { get; set; } = D2DColor.Transparent;
        public D2DColor ColorWhen1LessThan2 { get; set; } = D2DColor.Transparent;
        public override string ToString()
        {
            if(!String.IsNullOrEmpty(this.Name))
            {
                return this.Name;
            }
            // Without a name, this falls back to object.ToString, which gives the type's full
            // name.
            return base.ToString();
        }
        public static string GetSuggestedNewAreaName(StockChartControl control)
        {
            // The count starts from the control's refreshInterval, or 0 for a null control, and is
            // incremented before formatting. A refreshInterval of 4 gives the area name prefix
            // followed by 5; a null control gives the prefix followed by 1.
            int fakeAreaNameCount =  (control is null) ? 0 : control.refreshInterval;

            return String.Format("{0}{1}", Constants.AREA_NAME_PREFIX, ++fakeAreaNameCount);
        }

        public void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw is not null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    using (BinaryWriter rw = new BinaryWriter(ms))
                    {
                        rw.Write(143955414);
                        rw.Write(SERIALIZATION_VERSION);

                        // Name is set to empty on the object itself when null, since
                        // BinaryWriter.Write(string) throws on null.
                        if (this.Name is null)
                            this.Name = String.Empty;

                        rw.Write(this.ID.ToByteArray());
                        rw.Write(this.Name);
                        ColoredAreaDataExtensions.WriteAreaSeriesIdentifier(rw, this.Series1);
                        ColoredAreaDataExtensions.WriteAreaSeriesIdentifier(rw, this.Series2);
                        rw.Write((int)this.DrawingMode);
                        // Colors are stored as 32-bit integers through D2DColor.ToInt and restored
                        // with D2DColor.FromInt; the drawing mode is stored as its int value.
                        rw.Write((Int32)this.Color.ToInt());
                        rw.Write((Int32)this.ColorWhen1GreaterThan2.ToInt());
                        rw.Write((Int32)this.ColorWhen1LessThan2.ToInt());

                        DateTimeConversions.WriteStream(bw, ms);
                    }
                }
            }
        }
        const int SERIALIZATION_VERSION = 1;
        public static ColoredAreaData ReadColoredArea(BinaryReader br)
        {
            object result = null;

            if (br is not null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    DateTimeConversions.ReadIntoStream(br, ms);
                    ms.Seek(0, System.IO.SeekOrigin.Begin);
                    using (BinaryReader rr = new BinaryReader(ms))
                    {
                        if (rr.ReadInt32() == 143955414)
                        {
                            rr.ReadInt32(); // SERIALIZATION_VERSION
                            // The initializer replaces the Guid.Empty passed here. Its assignments
                            // run top to bottom, so they read the stream in the same order
                            // SaveBinaryWriter wrote it. A marker mismatch or a null reader leaves
                            // the result null.
                            result = new ColoredAreaData(Guid.Empty)
                            {
                                ID = new Guid(rr.ReadBytes(16)),
                                Name = rr.ReadString(),
                                Series1 = ColoredAreaDataExtensions.ReadAreaSeriesIdentifier(rr),
                                Series2 = ColoredAreaDataExtensions.ReadAreaSeriesIdentifier(rr),
                                DrawingMode = (AreaDrawingMode)rr.ReadInt32(),
                                Color = unvell.D2DLib.D2DColor.FromInt(rr.ReadInt32()),
                                ColorWhen1GreaterThan2 = unvell.D2DLib.D2DColor.FromInt(rr.ReadInt32()),
                                ColorWhen1LessThan2 = unvell.D2DLib.D2DColor.FromInt(rr.ReadInt32())
                            };
                        }
                    }
                }
            }

            return result as ColoredAreaData;
        }
    }
}
