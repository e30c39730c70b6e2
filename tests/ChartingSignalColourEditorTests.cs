using System.Drawing;
using beeChart;
using Charting;
using Xunit;

namespace Tests.ChartingSignalColourEditor
{
    /// <summary>The chart panels of 008_Charting that build so far.</summary>
    public class ChartingSignalColourEditorTests
    {
        [Fact]
        public void SignalColourEditor_RoundTrip_EntryColourGoesToLongAndShort()
        {
            ChartSignalsStyle style = new ChartSignalsStyle();
            style.ColorExitPrimary = Color.Red;
            style.ColorLongExact = Color.Orange;
            style.ColorShortExact = Color.Purple;
            using (SignalColorEditor editor = new SignalColorEditor())
            {
                editor.ApplyStyle(style);
                ChartSignalsStyle read = new ChartSignalsStyle();
                editor.ReadStyle(read);
                Assert.Equal(Color.Red.ToArgb(), read.ColorExitPrimary.ToArgb());
                Assert.Equal(Color.Orange.ToArgb(), read.ColorLongExact.ToArgb());
                Assert.Equal(Color.Orange.ToArgb(), read.ColorShortExact.ToArgb());
            }
        }
    }
}
