using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms.DataVisualization.Charting;

namespace galdaLio.Strategies
{
    ///<summary>
    ///<para lang="de">Chart-Vorlage für Payoff-Diagramme</para>
    ///<para lang="en">Chart template for payoff diagrams</para>
    ///</summary>
    public partial class EquityChartTemplate
    {
        ///<summary>
        ///<para lang="de">Verwendet in Payoff-Diagrammen die Colors-Eigenschaften zum Zuweisen von Farben an Diagrammelemente</para>
        ///<para lang="en">Uses the Colors properties to assign colors to chart elements in payoff diagrams</para>
        ///</summary>
        ///<param name="chart">
        ///<para lang="de">Zeiger auf Microsoft Chart-Object, dem Farben zugewiesen werden sollen</para>
        ///<para lang="en">Pointer to Microsoft Chart object to which colors are to be assigned</para>
        ///</param>
        public void ApplyToChart(Chart chart)
        {
            // A null chart is ignored without error.
            if (chart == null) return;

            chart.BackColor = BackgroundColorTop;
            chart.BackSecondaryColor = BackgroundColorBottom;

            // Every chart area gets the same colors; ZeroColor and EquityColor are not applied
            // here because they concern series, not areas.
            foreach (ChartArea ca in chart.ChartAreas)
            {
                ca.BackColor = AreaBackgroundTop;
                ca.BackSecondaryColor = AreaBackgroundBottom;

                // All four axes, including the secondary ones (X2, Y2), are colored even when
                // hidden, so they match if shown later.
                ca.AxisX.LabelStyle.ForeColor = ForegroundColor;
                ca.AxisX2.LabelStyle.ForeColor = ForegroundColor;
                ca.AxisY.LabelStyle.ForeColor = ForegroundColor;
                ca.AxisY2.LabelStyle.ForeColor = ForegroundColor;

                ca.AxisX.MajorTickMark.LineColor = ForegroundColor;
                ca.AxisX2.MajorTickMark.LineColor = ForegroundColor;
                ca.AxisY.MajorTickMark.LineColor = ForegroundColor;
                ca.AxisY2.MajorTickMark.LineColor = ForegroundColor;

                ca.AxisX.LineColor = ForegroundColor;
                ca.AxisX2.LineColor = ForegroundColor;
                ca.AxisY.LineColor = ForegroundColor;
                ca.AxisY2.LineColor = ForegroundColor;

                ca.AxisX.TitleForeColor = ForegroundColor;
                ca.AxisX2.TitleForeColor = ForegroundColor;
                ca.AxisY.TitleForeColor = ForegroundColor;
                ca.AxisY2.TitleForeColor = ForegroundColor;

                ca.AxisX.MajorGrid.LineColor = GridColor;
                ca.AxisX2.MajorGrid.LineColor = GridColor;
                ca.AxisY.MajorGrid.LineColor = GridColor;
                ca.AxisY2.MajorGrid.LineColor = GridColor;

                ca.CursorX.LineColor = CursorLinesColor;
                ca.CursorY.LineColor = CursorLinesColor;
            }

            // Titles use the foreground color so they follow the same light or dark choice as the
            // axis labels.
            foreach (Title ti in chart.Titles)
                ti.ForeColor = ForegroundColor;
        }

        ///<summary>
        ///<para lang="de">Hintergrund oben</para>
        ///<para lang="en">Background on top</para>
        ///</summary>
        public Color BackgroundColorTop { get; set; }

        ///<summary>
        ///<para lang="de">Hintergrund unten</para>
        ///<para lang="en">Background at the bottom</para>
        ///</summary>
        public Color BackgroundColorBottom { get; set; }

        ///<summary>
        ///<para lang="de">Charting-Bereich oben</para>
        ///<para lang="en">Charting area on top</para>
        ///</summary>
        public Color AreaBackgroundTop { get; set; }

        ///<summary>
        ///<para lang="de">Charting-Bereich unten</para>
        ///<para lang="en">Charting area bottom</para>
        ///</summary>
        public Color AreaBackgroundBottom { get; set; }

        ///<summary>
        ///<para lang="de">Schriftfarbe</para>
        ///<para lang="en">Font color</para>
        ///</summary>
        public Color ForegroundColor { get; set; }

        ///<summary>
        ///<para lang="de">Rasterfarbe</para>
        ///<para lang="en">Raster color</para>
        ///</summary>
        public Color GridColor { get; set; }

        ///<summary>
        ///<para lang="de">Cursor-Linienfarbe</para>
        ///<para lang="en">Cursor line color</para>
        ///</summary>
        public Color CursorLinesColor { get; set; }

        ///<summary>
        ///<para lang="de">Null-Linien-Farbe</para>
        ///<para lang="en">Zero-line color</para>
        ///</summary>
        public Color ZeroColor { get; set; }

        ///<summary>
        ///<para lang="de">Equity-Linienfarbe</para>
        ///<para lang="en">Equity line color</para>
        ///</summary>
        public Color EquityColor { get; set; }

        ///<summary>
        ///<para lang="de">Stellt eine Instanz von EquityChartTemplate bereit</para>
        ///<para lang="en">Provides an instance of EquityChartTemplate</para>
        ///</summary>
        public EquityChartTemplate()
        {
            SetDefault();
        }

        ///<summary>
        ///<para lang="de">Stellt eine Instanz von EquityChartTemplate bereit, kopiert relevante Eigenschaften von einem anderen Objekt</para>
        ///<para lang="en">Provides an instance of EquityChartTemplate, copies relevant properties from another object</para>
        ///</summary>
        public EquityChartTemplate(EquityChartTemplate rhs)
        {
            // A null source falls back to theme defaults instead of throwing, so this constructor
            // never leaves colors unset.
            if (rhs != null)
            {
                BackgroundColorTop = rhs.BackgroundColorTop;
                BackgroundColorBottom = rhs.BackgroundColorBottom;
                AreaBackgroundTop = rhs.AreaBackgroundTop;
                AreaBackgroundBottom = rhs.AreaBackgroundBottom;
                ForegroundColor = rhs.ForegroundColor;
                GridColor = rhs.GridColor;
                CursorLinesColor = rhs.CursorLinesColor;
                ZeroColor = rhs.ZeroColor;
                EquityColor = rhs.EquityColor;
            }
            else SetDefault();
        }

        ///<summary>
        ///<para lang="de">Weist Standardfarben zu</para>
        ///<para lang="en">Assigns default colors</para>
        ///</summary>
        public void SetDefault()
        {
            // Defaults are read from the active DotNetBar style at call time; a template created
            // before a theme switch keeps the old colors until SetDefault runs again.
            var mPar = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;

            BackgroundColorTop = mPar.CanvasColor;
            BackgroundColorBottom = mPar.CanvasColor;

            AreaBackgroundTop = galdaLio.Portfolio.PortfolioViewCashFlowSettings.PickFallbackColor(709, 676);
            AreaBackgroundBottom = galdaLio.Portfolio.PortfolioViewCashFlowSettings.PickFallbackColor(442, 475);

            // Text color follows background brightness: a luminance above 127 (light canvas)
            // selects one foreground, otherwise the other, keeping labels readable on both.
            ForegroundColor = galdaLio.Underlyings.ChainDownloadStatus.GetColorLuminance(BackgroundColorTop, 291, 284) > 127
                ? Color.Black
                : Color.White;

            // Same brightness test as above for the grid: Silver on a light canvas, a different
            // color on a dark one.
            GridColor = galdaLio.Underlyings.ChainDownloadStatus.GetColorLuminance(BackgroundColorTop, 197, 250) > 127
                ? Color.Silver
                : Color.DimGray;

            // Cursor and zero lines share the foreground, so they contrast with the background in
            // the same way as the text.
            CursorLinesColor = ForegroundColor;
            ZeroColor = ForegroundColor;
            // The equity line takes the base color of the current Metro theme, so the defaults
            // change when the theme changes.
            EquityColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor;
        }

        internal void Serialize(BinaryWriter a)
        {
            if (a == null) return;

            // The outer MemoryStream is disposed after the inner writer, so it is still open when
            // LoadSave.Write copies it.
            using var strm = new MemoryStream();
            using (var wrt = new BinaryWriter(strm))
            {
                // Signature marker; Deserialize returns null unless the first Int32 read back
                // equals this exact value, so changing it makes every previously saved template
                // unreadable.
                wrt.Write(42597956);
                // Format version, written after the signature. Deserialize reads and discards it,
                // so a new field layout needs a new version number and a matching branch on the
                // read side before older data can still be loaded.
                wrt.Write(1);
                // Colors are stored as 32-bit ARGB in the fixed order below; Deserialize reads
                // them in the same order, so inserting, removing or reordering a field here shifts
                // every later color.
                wrt.Write(BackgroundColorTop.ToArgb());
                wrt.Write(BackgroundColorBottom.ToArgb());
                wrt.Write(AreaBackgroundTop.ToArgb());
                wrt.Write(AreaBackgroundBottom.ToArgb());
                wrt.Write(ForegroundColor.ToArgb());
                wrt.Write(GridColor.ToArgb());
                wrt.Write(CursorLinesColor.ToArgb());
                wrt.Write(ZeroColor.ToArgb());
                wrt.Write(EquityColor.ToArgb());

                // The whole record is built in a memory stream first and handed over as one block;
                // Deserialize reads back exactly one such block, so the caller's stream stays
                // aligned even if this record's length changes.
                calneVo.LoadSave.Write(a, strm);
            }
        }

        internal static EquityChartTemplate Deserialize(BinaryReader a)
        {
            if (a == null) return null;

            using var strm = new MemoryStream();
            // Loads the block written by Serialize into a separate stream; the position is reset
            // to the start before reading, otherwise the reader would begin at the end of the
            // copied data.
            calneVo.LoadSave.Read(a, strm);
            strm.Seek(0, SeekOrigin.Begin);

            using var rdr = new BinaryReader(strm);

            int signature = rdr.ReadInt32();
            // Wrong signature means the data is not a template; the caller gets null instead of an
            // exception and must handle that.
            if (signature != 42597956)
            {
                return null;
            }

            rdr.ReadInt32();

            // Starts from a default-constructed template, so any color not read below keeps its
            // theme default.
            EquityChartTemplate result = new EquityChartTemplate();

            // Color.FromArgb(int) restores the exact ARGB including alpha, but not a named color,
            // so a round trip yields equal ARGB values rather than equal Color instances.
            result.BackgroundColorTop = Color.FromArgb(rdr.ReadInt32());
            result.BackgroundColorBottom = Color.FromArgb(rdr.ReadInt32());
            result.AreaBackgroundTop = Color.FromArgb(rdr.ReadInt32());
            result.AreaBackgroundBottom = Color.FromArgb(rdr.ReadInt32());
            result.ForegroundColor = Color.FromArgb(rdr.ReadInt32());
            result.GridColor = Color.FromArgb(rdr.ReadInt32());
            result.CursorLinesColor = Color.FromArgb(rdr.ReadInt32());
            result.ZeroColor = Color.FromArgb(rdr.ReadInt32());
            result.EquityColor = Color.FromArgb(rdr.ReadInt32());

            return result;
        }

        internal static double GetFilledPrice<T0>(T0 a, int b, int d) where T0 : DataFeed.RealMarketOrder
        {
            return a.FilledPrice;
        }

        internal static string GetIdentifier<T0>(T0 a, char b, short d) where T0 : DataFeed.SymbolSelection
        {
            return a.Identifier;
        }

        internal static void LogErrorFormat<T0, T1, T2, T3>(T3 a, T2 b, T0 d, T1 e, char f, short k) where T2 : class where T3 : zalneBex.Logger
        {
            a.ErrorFormat((string)(object)b, d, e);
        }

        internal static int GetOrderTypeIndex<T0>(T0 a, int b, short d) where T0 : DataFeed.BrokerOrderParameters
        {
            return a.OrderTypeIndex;
        }

        internal sealed class ScenarioValues
        {
            internal double Price;
            internal double Delta;
            internal double Gamma;
            internal double Vega;
            internal double Theta;
        }

        [StructLayout(LayoutKind.Auto)]
        internal struct ObserverEntry
        {
            internal EventHandler Handler;
            internal renlaVel.Dividends Dividends;
            internal double Amount;
        }
    }
}
