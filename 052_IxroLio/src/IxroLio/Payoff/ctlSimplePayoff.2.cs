/*
 * Builds a chart-based payoff control. The static constructor picks theme-dependent colours and
 * creates registries and a thread holder that every instance shares. The instance constructor sets
 * up thread-safe flags and holders, with NaN and -1 starting values. It then binds chart series,
 * value markers and strip lines by their position in the chart's collections and adds eight
 * coloured strip-line pairs. Outside the designer it creates wait handles and starts a one-second
 * timer. Dispose forwards to the Dispose(bool) overload.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.Metro.ColorTables;
using calneVo;
using beeUI;
using IxroLio.Payoff.Forms;
using IxroLio.UI;

namespace IxroLio.Payoff
{
    public partial class ctlSimplePayoff : AbstractPartControl
    {
        /// <summary>
        /// Runs once per type, before any instance exists. The three colour and resource fields are
        /// set first and then reassigned from the theme brightness computed below.
        /// </summary>
        [SecuritySafeCritical]
        static ctlSimplePayoff()
        {
            global::ႳႨ.ႭႠ.Ⴗ();
            Ⴃ = IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('̇', 820);
            Ⴓ = global::ႳႨ.ႭႼ.ႣႰ('Ç', '×');
            Ⴀ = global::ႳႨ.ႭႼ.ႣႰ('͵', 'ͤ');
            MetroColorGeneratorParameters parameters = frmPayoffTemplateSettings.ႥႨ(57, 9);
            int brightness = global::ႳႨ.ႼႣ.ႭႥ(global::ႳႨ.ႼႰ.ႳႠ(ref parameters, 'ǃ', 448), 441, 'Ǔ');
            // Brightness above 127 selects the darker, saturated colours (Green, Red); 127 or
            // below selects the lighter PaleGreen and Coral. For example, a brightness of 200
            // gives Green and Red.
            Ⴃ = brightness > 127 ? IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('Ƹ', 394) : IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('ʢ', 657);
            Ⴓ = brightness > 127 ? Color.Green : Color.PaleGreen;
            Ⴀ = brightness > 127 ? Color.Red : Color.Coral;
            // These statics are shared by every instance: a counter starting at 0, three
            // concurrent dictionaries keyed by control instance, and a thread holder that starts
            // empty. The concurrent types let several threads add or remove entries without
            // external locking.
            ႥႳ = new ThreadSafeLong(0);
            ႥႥ = new System.Collections.Concurrent.ConcurrentDictionary<ctlSimplePayoff, int>();
            ႥႷ = new System.Collections.Concurrent.ConcurrentDictionary<ctlSimplePayoff, int>();
            ႥႤ = new System.Collections.Concurrent.ConcurrentDictionary<ctlSimplePayoff, int>();
            ႥႠ = new ThreadSafeObject<Thread>(null);
        }

        /// <summary>
        /// Thread-safe holders and starting values are assigned before ႨႤႥ is called, and chart
        /// elements are looked up only after that call.
        /// </summary>
        public ctlSimplePayoff()
        {
            this.bc = new IxroLio.Payoff.Controls.ctlChartsCompound.ႣႠႣ();
            this.Ⴐ = new ThreadSafeObject<ႨႤႤ>(null);
            this.Ⴍ = new ThreadSafeObject<Tuple<MouseEventArgs, double, double>>(null);
            this.bc.Ⴐ = new ThreadSafeBool(false);
            this.Ⴅ = new object();
            // These start as NaN rather than 0, so any arithmetic on them yields NaN until real
            // values are stored.
            this.bc.Ⴅ = double.NaN;
            this.bc.Ⴃ = double.NaN;
            this.bc.Ⴄ = double.NaN;
            this.bc.Ⴀ = double.NaN;
            this.ႭႼ = -1;
            this.bc.Ⴓ = -1;
            this.ႨႳ = galdaLio.StrategyContext.Properties.AskPrice;
            this.bc.ႥႥ = 0.01;
            this.ႨႷ = new List<ႨႤႠ>();
            this.ႠႼ = new b();
            this.ႥႰ = double.NaN;
            this.ႥႭ = new ThreadSafeBool(true);
            this.ႥႨ = new ThreadSafeBool(false);
            ႨႤႥ();
            IxroLio.Payoff.Forms.ctlPortfolioHistoryDataColors.ႳႤ<Chart>(bc.ႭႨ, 'Ä', 253);
            MetroColorGeneratorParameters parameters = frmPayoffTemplateSettings.ႥႨ(429, 413);
            int themeBrightness = global::ႳႨ.ႼႣ.ႭႥ(global::ႳႨ.ႼႰ.ႳႠ(ref parameters, 'ŀ', 323), 88, '2');
            frmPayoffTemplateSettings.ႭႠ<ToolStripItem>(this.ႼႨ, frmPayoffTemplateSettings.ႠႣ(277, 'ĳ'), 525, 585);
            global::ႳႨ.ႼႣ.ႤႳ<MouseEventHandler, Control>(bc.ႭႨ, this.ႨႥႼ, 364, 281);
            // Series and points are taken by fixed position 0 to 11 in the chart's collection, so
            // reordering the chart's series would bind the wrong objects. Positions cast with "as"
            // become null if the item is not a Series, while an explicit cast throws instead.
            bc.ႥႣ = global::ႳႨ.ႭႷ.ႷႷ<Chart>(bc.ႭႨ, 804, 'ͮ')[0] as Series;
            this.ႨႼ = global::ႳႨ.ႭႷ.ႷႷ<Chart>(bc.ႭႨ, 920, 'ϒ')[1];
            bc.ႥႭ = global::ႳႨ.ႭႷ.ႷႷ<Chart>(bc.ႭႨ, 6, 'L')[2] as Series;
            this.ႣႰ = global::ႳႨ.ႭႷ.ႷႷ<Chart>(bc.ႭႨ, 403, 'Ǚ')[3];
            bc.ႥႤ = global::ႳႨ.ႭႷ.ႷႷ<Chart>(bc.ႭႨ, 513, 'ɋ')[4] as Series;
            bc.ႥႠ = (Series)global::ႳႨ.ႭႷ.ႷႷ<Chart>(bc.ႭႨ, 452, 'Ǝ')[5];
            this.ႣႳ = global::ႳႨ.ႭႷ.ႷႷ<Chart>(bc.ႭႨ, 29, 'W')[6];
            bc.ႥႨ = global::ႳႨ.ႭႷ.ႷႷ<Chart>(bc.ႭႨ, 230, '¬')[7] as Series;
            bc.ႥႷ = global::ႳႨ.ႭႷ.ႷႷ<Chart>(bc.ႭႨ, 508, 'ƶ')[8] as Series;
            bc.ႥႳ = global::ႳႨ.ႭႷ.ႷႷ<Chart>(bc.ႭႨ, 64, '\n')[9] as Series;
            bc.ႥႼ = (Series)global::ႳႨ.ႭႷ.ႷႷ<Chart>(bc.ႭႨ, 763, 'ʱ')[10];
            bc.ႣႰ = global::ႳႨ.ႭႷ.ႷႷ<Chart>(bc.ႭႨ, 11, 'A')[11] as Series;
            // Two horizontal value markers are attached to the primary axis of the first chart
            // area.
            this.ႠႨ = new beeUI.HorizontalValueMarker(global::ႳႨ.ႭႼ.ႣႭ<ChartArea>(global::ႳႨ.ႼႥ.Ⴄ<Chart>(this.bc.ႭႨ, 'ͧ', 840)[0], '˭', 'ˋ'), AxisType.Primary, IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('˼', 719), global::ႳႨ.ႭႼ.Ⴐ(4, 895129537, 18, 'Ö'));
            this.ႠႣ = new beeUI.HorizontalValueMarker(global::ႳႨ.ႭႼ.ႣႭ<ChartArea>(global::ႳႨ.ႼႥ.Ⴄ<Chart>(this.bc.ႭႨ, 'ȓ', 572)[0], 'Ƣ', 'Ƅ'), AxisType.Primary, IxroLio.Payoff.Resources.ctlCombinedPayoff.Ⴜ('[', 104), global::ႳႨ.ႭႼ.Ⴐ(6, 895129539, 3, 'È'));
            this.ႨႨ = IxroLio.Payoff.Resources.ctlCombinedPayoff.ႰႭ<Axis>(global::ႳႨ.ႭႼ.ႣႭ<ChartArea>(global::ႳႨ.ႼႥ.Ⴄ<Chart>(this.bc.ႭႨ, 'Ţ', 333)[0], 'Ʒ', 'Ƒ').AxisX, 492, 480)[0];
            bc.ႣႥ = IxroLio.Payoff.Resources.ctlCombinedPayoff.ႰႭ<Axis>(global::ႳႨ.ႭႼ.ႣႭ<ChartArea>(global::ႳႨ.ႼႥ.Ⴄ<Chart>(this.bc.ႭႨ, 'p', 95)[0], 'Ȧ', 'Ȁ').AxisX, 65, 77)[1] as StripLine;
            this.ႳႭ = IxroLio.Payoff.Resources.ctlCombinedPayoff.ႰႭ<Axis>(global::ႳႨ.ႭႼ.ႣႭ<ChartArea>(global::ႳႨ.ႼႥ.Ⴄ<Chart>(this.bc.ႭႨ, 'Ė', 313)[0], '΄', '\u03A2').AxisX, 643, 655)[2];
            this.ႳႨ = IxroLio.Payoff.Resources.ctlCombinedPayoff.ႰႭ<Axis>(global::ႳႨ.ႭႼ.ႣႭ<ChartArea>(global::ႳႨ.ႼႥ.Ⴄ<Chart>(this.bc.ႭႨ, 'ͅ', 874)[0], 'Ƃ', 'Ƥ').AxisX, 511, 499)[3];
            this.ႳႣ = IxroLio.Payoff.Resources.ctlCombinedPayoff.ႰႭ<Axis>(global::ႳႨ.ႭႼ.ႣႭ<ChartArea>(global::ႳႨ.ႼႥ.Ⴄ<Chart>(this.bc.ႭႨ, 'ɼ', 595)[0], 'Ĩ', 'Ď').AxisX, 373, 377)[4];
            this.ႳႳ = IxroLio.Payoff.Resources.ctlCombinedPayoff.ႰႭ<Axis>(global::ႳႨ.ႭႼ.ႣႭ<ChartArea>(global::ႳႨ.ႼႥ.Ⴄ<Chart>(this.bc.ႭႨ, 'ǝ', 498)[0], 'Ǭ', 'Ǌ').AxisX, 92, 80)[5];
            this.ႳႠ = IxroLio.Payoff.Resources.ctlCombinedPayoff.ႰႭ<Axis>(global::ႳႨ.ႭႼ.ႣႭ<ChartArea>(global::ႳႨ.ႼႥ.Ⴄ<Chart>(this.bc.ႭႨ, 'È', 231)[0], 'ͪ', '͌').AxisX, 912, 924)[6];
            bc.ႣႣ = (StripLine)IxroLio.Payoff.Resources.ctlCombinedPayoff.ႰႭ<Axis>(global::ႳႨ.ႭႼ.ႣႭ<ChartArea>(global::ႳႨ.ႼႥ.Ⴄ<Chart>(this.bc.ႭႨ, 'ͼ', 851)[0], '\u0015', '3').AxisX, 478, 466)[7];
            this.ႳႷ = IxroLio.Payoff.Resources.ctlCombinedPayoff.ႰႭ<Axis>(global::ႳႨ.ႭႼ.ႣႭ<ChartArea>(global::ႳႨ.ႼႥ.Ⴄ<Chart>(this.bc.ႭႨ, '˼', 723)[0], 'õ', 'Ó').AxisX, 990, 978)[8];
            this.ႳႤ = IxroLio.Payoff.Resources.ctlCombinedPayoff.ႰႭ<Axis>(global::ႳႨ.ႭႼ.ႣႭ<ChartArea>(global::ႳႨ.ႼႥ.Ⴄ<Chart>(this.bc.ႭႨ, '\u0004', 43)[0], 'Ƥ', 'Ƃ').AxisX, 350, 338)[9];
            bc.ႣႭ = (StripLine)IxroLio.Payoff.Resources.ctlCombinedPayoff.ႰႭ<Axis>(global::ႳႨ.ႭႼ.ႣႭ<ChartArea>(global::ႳႨ.ႼႥ.Ⴄ<Chart>(this.bc.ႭႨ, 'ň', 359)[0], 'ɠ', 'Ɇ').AxisX, 753, 765)[10];
            // Each looked-up strip line gets an IntervalOffset of negative infinity, a position
            // that no finite data value equals.
            IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႨႼ<StripLine>(bc.ႣႥ, double.NegativeInfinity, 469, 'ƛ');
            IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႨႼ<StripLine>(this.ႳႭ, double.NegativeInfinity, 977, 'Ο');
            IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႨႼ<StripLine>(this.ႳႨ, double.NegativeInfinity, 146, 'Ü');
            IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႨႼ<StripLine>(this.ႳႣ, double.NegativeInfinity, 824, 'Ͷ');
            IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႨႼ<StripLine>(this.ႳႳ, double.NegativeInfinity, 691, '˽');
            IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႨႼ<StripLine>(this.ႳႠ, double.NegativeInfinity, 369, 'Ŀ');
            IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႨႼ<StripLine>(bc.ႣႣ, double.NegativeInfinity, 952, '϶');
            IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႨႼ<StripLine>(this.ႳႷ, double.NegativeInfinity, 124, '2');
            IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ႨႼ<StripLine>(this.ႳႤ, double.NegativeInfinity, 636, 'Ȳ');
            bc.ႣႭ.IntervalOffset = double.NegativeInfinity;
            // Eight strip-line pairs are built, and both members of each pair are appended to the
            // X axis strip lines. Index 0 uses MidnightBlue or Yellow, indices 1 to 3 use Green or
            // PaleGreen, and 4 to 7 use Maroon or Coral. For example, x = 5 in a bright theme is
            // Maroon.
            bc.ႣႤ = new StripLine[8];
            this.ႠႭ = new StripLine[8];
            for (int x = 0; x < 8; x++)
            {
                // This is the default colour; the checks below override it for indices 1 and up.
                Color sl = themeBrightness > 127 ? Color.MidnightBlue : Color.Yellow;
                if (x >= 1 && x < 4)
                {
                    sl = themeBrightness > 127 ? Color.Green : Color.PaleGreen;
                }
                if (x > 3)
                {
                    sl = themeBrightness > 127 ? Color.Maroon : Color.Coral;
                }
                // Both lines of a pair share colour and style, start at negative infinity and
                // carry no text.
                StripLine vsl = new StripLine { IntervalOffset = double.NegativeInfinity, BorderColor = sl, BackColor = sl, BorderDashStyle = ChartDashStyle.Solid, BorderWidth = 1, Text = string.Empty };
                StripLine hsl = new StripLine { IntervalOffset = double.NegativeInfinity, BorderColor = sl, BackColor = sl, BorderDashStyle = ChartDashStyle.Solid, BorderWidth = 1, Text = string.Empty };
                bc.ႣႤ[x] = vsl;
                this.ႠႭ[x] = hsl;
                this.bc.ႭႨ.ChartAreas[0].AxisX.StripLines.Add(vsl);
                this.bc.ႭႨ.ChartAreas[0].AxisX.StripLines.Add(hsl);
            }
            this.bc.Ⴗ = new CrossHairHelper();
            // The four labels are blanked in one chained assignment.
            this.ႤႠ.Text = this.bc.ႭႠ.Text = this.ႤႤ.Text = this.ႤႷ.Text = string.Empty;
            // In the designer, the point clearing, wait handles, ႰႼ call and timer are skipped, so
            // design-time previews start no background work.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                this.ႨႼ.Points.Clear();
                // Each AutoResetEvent starts unsignalled and releases a single waiting thread per
                // Set before resetting itself.
                this.ႠႥ = new AutoResetEvent(false);
                this.bc.ႣႷ = new AutoResetEvent(false);
                this.ႠႤ = new AutoResetEvent(false);
                this.ႰႼ();
                // The timer first calls ႼႳ after 1000 ms and then every 1000 ms with a null state.
                // Callbacks run on thread-pool threads, not the UI thread.
                this.bc.ႣႠ = new System.Threading.Timer(this.ႼႳ, null, 1000, 1000);
            }
        }

        /// <summary>
        /// The parameterless overload passes true, so the Dispose(bool) overload runs its
        /// managed-resource branch.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }
    }
}
