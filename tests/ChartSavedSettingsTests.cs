using System.Drawing;
using System.IO;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using Xunit;

namespace Tests.ChartSavedSettings
{
    public class ChartSettingsTests
    {
        private static BinaryReader Reader(MemoryStream ms)
        {
            ms.Seek(0, SeekOrigin.Begin);
            return new BinaryReader(ms);
        }

        // Job: a chart's backtest settings are saved with the chart and read back.
        [Fact]
        public void BacktestSettings_SaveAndRead()
        {
            var s = new beeChart.ChartBacktestSettings { Name = "MA cross" };
            s.Parameters["Fast"] = "5";
            s.Parameters["Slow"] = "20";
            s.Settings.InitialCapital = 25000;
            s.Settings.SlippageTicks = 3;
            var ms = new MemoryStream();
            s.SaveBinaryWriter(new BinaryWriter(ms));

            var r = beeChart.ChartBacktestSettings.ReadBinaryReader(Reader(ms));

            Assert.Equal("MA cross", r.Name);
            Assert.Equal("5", r.Parameters["Fast"]);
            Assert.Equal("20", r.Parameters["Slow"]);
            Assert.Equal(25000, r.Settings.InitialCapital);
            Assert.Equal(3, r.Settings.SlippageTicks);
        }

        // Job: a chart template of the older format is carried over to the new one.
        [Fact]
        public void OldFormatSettings_ConvertToNewFormat()
        {
            var old = new beeChart.ChartBacktestSettings { Name = "RSI" };
            old.Parameters["Period"] = "14";
            old.Settings.InitialCapital = 1000;
            var style = new beeChart.ChartSignalsStyle { ColorLongPrimary = Color.FromArgb(1, 2, 3), ColorTrailingStopExact = Color.FromArgb(4, 5, 6) };

            var b = new miraFen.ChartBacktestSettings(old);
            var st = new miraFen.ChartSignalsStyle(style);

            Assert.Equal("RSI", b.Name);
            Assert.Equal("14", b.Parameters["Period"]);
            Assert.Equal(1000, b.Settings.InitialCapital);
            Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), st.ColorLongPrimary.ToArgb());
            Assert.Equal(Color.FromArgb(4, 5, 6).ToArgb(), st.ColorTrailingStopExact.ToArgb());
        }

        // Job: the signal colours of a chart are saved and read back; a style saved as default
        // takes the defaults of the theme in use when it is read.
        [Fact]
        public void SignalsStyle_SaveAndRead()
        {
            var saved = StyleManager.MetroColorGeneratorParameters;
            try
            {
                StyleManager.MetroColorGeneratorParameters = new MetroColorGeneratorParameters(Color.White, Color.Blue);
                var custom = new miraFen.ChartSignalsStyle { ColorShortPrimary = Color.FromArgb(10, 20, 30) };
                var dflt = new miraFen.ChartSignalsStyle();
                var ms = new MemoryStream();
                var w = new BinaryWriter(ms);
                custom.SaveBinaryWriter(w);
                dflt.SaveBinaryWriter(w);

                StyleManager.MetroColorGeneratorParameters = new MetroColorGeneratorParameters(Color.Black, Color.Blue);
                var br = Reader(ms);
                var r1 = miraFen.ChartSignalsStyle.ReadBinaryReader(br);
                var r2 = miraFen.ChartSignalsStyle.ReadBinaryReader(br);

                Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), r1.ColorShortPrimary.ToArgb());
                Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), r2.ColorLongPrimary.ToArgb());
            }
            finally
            {
                StyleManager.MetroColorGeneratorParameters = saved;
            }
        }

        // Rule: the default signal colours follow the canvas brightness (dark canvas: bright green longs).
        [Fact]
        public void SignalsStyle_DefaultFollowsCanvasBrightness()
        {
            var saved = StyleManager.MetroColorGeneratorParameters;
            try
            {
                StyleManager.MetroColorGeneratorParameters = new MetroColorGeneratorParameters(Color.FromArgb(30, 30, 30), Color.Blue);
                var dark = new miraFen.ChartSignalsStyle();
                StyleManager.MetroColorGeneratorParameters = new MetroColorGeneratorParameters(Color.White, Color.Blue);
                var light = new miraFen.ChartSignalsStyle();

                Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), dark.ColorLongPrimary.ToArgb());
                Assert.NotEqual(dark.ColorLongPrimary.ToArgb(), light.ColorLongPrimary.ToArgb());
            }
            finally
            {
                StyleManager.MetroColorGeneratorParameters = saved;
            }
        }

        // Rules of the saved records: fonts round-trip, and a record of another kind reads as null.
        [Fact]
        public void SavedRecords_FontRoundTripsAndWrongRecordIsNull()
        {
            var f = beeChart.ChartFont.FromFont(new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Bold | FontStyle.Underline));
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            f.SaveBinaryWriter(w);
            new beeChart.ChartBacktestSettings().SaveBinaryWriter(w);
            var br = Reader(ms);

            var r = beeChart.ChartFont.ReadBinaryReader(br);
            Assert.Equal(f.FontName, r.FontName);
            Assert.Equal(12, r.FontSize);
            Assert.True(r.FontBold && r.FontUnderline && !r.FontItalic && !r.FontStrikeOut);
            Assert.Null(beeChart.ChartFont.ReadBinaryReader(br));
        }
    }
}
