using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using App.Charting;
using App.ChartSettings;
using calneVo;
using ChartDialogs;
using miraFen;
using StockChartDX;
using unvell.D2DLib;
using Xunit;
using SelectChartGroupForm = App.ChartSettings.SelectChartGroupForm;

namespace Tests.ChartDialogsAndPanels
{
    /// <summary>The chart dialogs and panels of 009_App that build so far (the chart control itself waits for 080).</summary>
    public class ChartDialogsAndPanelsTests
    {
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void ChartGroupDialog_Ok_WritesTheSharingFlagsBackToTheGroup()
        {
            ChartGroup group = (ChartGroup)Activator.CreateInstance(typeof(ChartGroup), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { 9, Color.Blue }, null);
            group.Name = "Blue";
            group.TimeFrame = false;
            group.Template = true;
            using (SelectChartGroupForm form = new SelectChartGroupForm(group))
            {
                Assert.Equal("Blue", Field<Label>(form, "txtName").Text);
                Assert.True(Field<DevComponents.DotNetBar.Controls.CheckBoxX>(form, "btnSymbol").Checked);
                Field<DevComponents.DotNetBar.Controls.CheckBoxX>(form, "btnSymbol").Checked = false;
                Field<DevComponents.DotNetBar.Controls.CheckBoxX>(form, "cbIndicators").Checked = true;
                // The form is not shown, so the OK button's Click handler is called directly.
                typeof(SelectChartGroupForm).GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
            }
            Assert.False(group.Symbol);
            Assert.False(group.TimeFrame);
            Assert.True(group.Indicators);
            Assert.True(group.Template);
        }

        [Fact]
        public void OptimizationProgress_ShowsRunsAndRemainingTime_IgnoresLateReports()
        {
            using (OptimizationProgressPanel panel = new OptimizationProgressPanel())
            {
                panel.UpdateProgress(0, 40);
                Assert.Equal("0 / 40", panel.ProgressLabel.Text);
                Assert.Equal("-", panel.ElapsedLabel.Text);

                typeof(OptimizationProgressPanel).GetField("startedTime", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(panel, DateTime.Now.AddSeconds(-30));
                panel.UpdateProgress(10, 40);
                Assert.Equal("10 / 40", panel.ProgressLabel.Text);
                // 30 s for 10 of 40 runs leaves about 90 s.
                TimeSpan remaining = TimeSpan.Parse(panel.ElapsedLabel.Text);
                Assert.InRange(remaining.TotalSeconds, 89, 92);

                panel.UpdateProgress(5, 40);
                Assert.Equal("10 / 40", panel.ProgressLabel.Text);
            }
        }

        [Fact]
        public void SignalColours_RoundTrip_EntryColourGoesToLongAndShort()
        {
            ChartSignalsStyle style = new ChartSignalsStyle();
            style.ColorLongPrimary = Color.Lime;
            style.ColorLongExact = Color.Orange;
            style.ColorShortExact = Color.Purple;
            using (SignalStylePanel panel = new SignalStylePanel())
            {
                panel.SetColorsFromStyle(style);
                ChartSignalsStyle read = new ChartSignalsStyle();
                panel.ReadColorsIntoStyle(read);
                Assert.Equal(Color.Lime.ToArgb(), read.ColorLongPrimary.ToArgb());
                Assert.Equal(Color.Orange.ToArgb(), read.ColorLongExact.ToArgb());
                Assert.Equal(Color.Orange.ToArgb(), read.ColorShortExact.ToArgb());
            }
        }
            [Fact]
        public void OpenPositionColours_OkWritesThePickedColoursIntoTheChartSettings()
        {
            OpenPositionSettings settings = new OpenPositionSettings();
            settings.LongPositionBackground = D2DColor.FromGDIColor(Color.Green);
            settings.BordersColor = D2DColor.FromGDIColor(Color.Gray);
            using (miraFen.Forms.FormOpenPositionSettings form = new miraFen.Forms.FormOpenPositionSettings(settings))
            {
                DevComponents.DotNetBar.ColorPickerButton longBack = Field<DevComponents.DotNetBar.ColorPickerButton>(form, "LongPositionBackgroundColorButton");
                Assert.Equal(Color.Green.ToArgb(), longBack.SelectedColor.ToArgb());
                longBack.SelectedColor = Color.Red;
                Assert.Equal(Color.Green.ToArgb(), settings.LongPositionBackground.ToGDIColor().ToArgb());
                typeof(miraFen.Forms.FormOpenPositionSettings).GetMethod("OkayButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal(Color.Red.ToArgb(), settings.LongPositionBackground.ToGDIColor().ToArgb());
            Assert.Equal(Color.Gray.ToArgb(), settings.BordersColor.ToGDIColor().ToArgb());
        }

        [Fact]
        public void PriceStyleParameters_SaveAndLoad_KeepTheStyleAndTheTpoSettings()
        {
            TPOParameters tpo = new TPOParameters { TpoTimeFrame = 15, IBAndORPosition = TPOParameters.RaceAndORPositionEnum.Hidden };
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                System.IO.BinaryWriter bw = new System.IO.BinaryWriter(ms);
                PriceStyleParametersSerialization.Write(bw, tpo);
                PriceStyleParametersSerialization.Write(bw, new CandlesParameters());
                ms.Position = 0;
                System.IO.BinaryReader br = new System.IO.BinaryReader(ms);
                TPOParameters read = Assert.IsType<TPOParameters>(PriceStyleParametersSerialization.ReadPriceStyleParameters(br));
                Assert.Equal(15, read.TpoTimeFrame);
                Assert.Equal(TPOParameters.RaceAndORPositionEnum.Hidden, read.IBAndORPosition);
                Assert.IsType<CandlesParameters>(PriceStyleParametersSerialization.ReadPriceStyleParameters(br));
            }
        }
    }
}
