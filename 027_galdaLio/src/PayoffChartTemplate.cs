/*
 * Exposes each Color setting of PayoffChartTemplate as a private int, so that the colour can be
 * read and written as a number while the rest of the class keeps working with Color values. Every
 * property follows one shape. The getter copies its Color property into a local, passes it by
 * reference to SerializationSupport.ResolveColorArgb together with a pair of integer constants,
 * and returns that call's int. The setter passes the incoming int and a different constant pair to
 * PortfolioViewHedgeHistoryDataSettings.ColorFromArgb and stores the Color it returns. None of the
 * properties hold storage of their own, and no call order is required between them.
 */
using System.Drawing;
using galdaLio.Portfolio;

namespace galdaLio
{
    public partial class PayoffChartTemplate
    {
        /// <summary>
        /// Because these int properties are private, only code inside PayoffChartTemplate can reach
        /// them, including its other partial declarations. The public surface still exposes only
        /// the Color properties they wrap.
        /// </summary>
        private int GreekColorArgb
        {
            get
            {
                // C# does not allow a property to be passed by ref, so the colour is first copied
                // into a local. Color is a struct, so anything ResolveColorArgb writes back
                // through the ref changes only this copy and never GreekColor itself.
                Color color = GreekColor;
                // Each property uses its own fixed pair of integers. The getter's pair differs
                // from the setter's pair, so editing one pair changes only that direction of the
                // conversion.
                return SerializationSupport.ResolveColorArgb(ref color, 715, 663);
            }
            // The setter does no work of its own on value. The Color it stores is exactly what
            // ColorFromArgb returns for that int and this property's constant pair.
            set { GreekColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 848, 869); }
        }

        private int BepColorArgb
        {
            get
            {
                // This getter follows the same local-copy pattern as GreekColorArgb. Reading
                // BepColorArgb therefore never alters BepColor, even if the resolver modifies its
                // ref argument.
                Color color = BepColor;
                return SerializationSupport.ResolveColorArgb(ref color, 357, 313);
            }
            set { BepColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 24, 45); }
        }

        private int StddevColorArgb
        {
            get
            {
                // The local copy keeps StddevColor unchanged by the ref call, so the getter has no
                // side effect on the stored colour.
                Color color = StddevColor;
                return SerializationSupport.ResolveColorArgb(ref color, 252, 160);
            }
            set { StddevColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 525, 568); }
        }

        private int ProbabilityMapColorArgb
        {
            get
            {
                Color color = ProbabilityMapColor;
                return SerializationSupport.ResolveColorArgb(ref color, 200, 148);
            }
            // Writing this property replaces ProbabilityMapColor in one step. No earlier read of
            // ProbabilityMapColorArgb is needed, and the previous colour plays no part in the new
            // one.
            set { ProbabilityMapColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 177, 132); }
        }

        private int MontecarloColorArgb
        {
            get
            {
                Color color = MontecarloColor;
                return SerializationSupport.ResolveColorArgb(ref color, 626, 558);
            }
            // MontecarloColor is assigned directly from the converted int. A later read goes back
            // through the getter's own constant pair rather than returning the int that was set.
            set { MontecarloColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 600, 621); }
        }

        private int DisabledColorArgb
        {
            get
            {
                Color color = DisabledColor;
                // DisabledColorArgb reads through its own constant pair. The getter result depends
                // only on DisabledColor and that pair, not on any other colour in the class.
                return SerializationSupport.ResolveColorArgb(ref color, 559, 627);
            }
            set { DisabledColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 635, 590); }
        }

        private int GreeksDeltaColorArgb
        {
            get
            {
                Color color = GreeksDeltaColor;
                // The getter's pair 658, 718 is also the pair used by the OpenInterestPutColorArgb
                // getter. Changing it here does not change that property, because each getter
                // passes literal constants.
                return SerializationSupport.ResolveColorArgb(ref color, 658, 718);
            }
            set { GreeksDeltaColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 361, 348); }
        }

        private int GreeksGammaColorArgb
        {
            get
            {
                Color color = GreeksGammaColor;
                return SerializationSupport.ResolveColorArgb(ref color, 191, 227);
            }
            set { GreeksGammaColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 67, 118); }
        }

        private int GreeksThetaColorArgb
        {
            get
            {
                Color color = GreeksThetaColor;
                return SerializationSupport.ResolveColorArgb(ref color, 958, 994);
            }
            // The setter pair 621, 600 is the MontecarloColorArgb setter pair in reverse order.
            // Each property's arguments are written out separately, so neither one depends on the
            // other.
            set { GreeksThetaColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 621, 600); }
        }

        private int GreeksVegaColorArgb
        {
            get
            {
                Color color = GreeksVegaColor;
                return SerializationSupport.ResolveColorArgb(ref color, 903, 987);
            }
            set { GreeksVegaColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 947, 902); }
        }

        private int GreeksRhoColorArgb
        {
            get
            {
                Color color = GreeksRhoColor;
                return SerializationSupport.ResolveColorArgb(ref color, 189, 225);
            }
            set { GreeksRhoColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 1014, 963); }
        }

        private int CrossedUpBarColorArgb
        {
            get
            {
                Color color = CrossedUpBarColor;
                // The CrossedUpBarColor and CrossedDownBarColor properties are converted
                // independently. Setting one int leaves the other bar colour untouched.
                return SerializationSupport.ResolveColorArgb(ref color, 896, 988);
            }
            set { CrossedUpBarColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 697, 652); }
        }

        private int CrossedDownBarColorArgb
        {
            get
            {
                Color color = CrossedDownBarColor;
                // The pair 424, 500 used by this getter appears again in the GexCallColorArgb
                // getter.
                return SerializationSupport.ResolveColorArgb(ref color, 424, 500);
            }
            set { CrossedDownBarColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 57, 12); }
        }

        /// <summary>
        /// The underscores in the name follow the Crossed_DPD_OI_CallColor property that it reads
        /// and writes.
        /// </summary>
        private int Crossed_DPD_OI_CallColorArgb
        {
            get
            {
                Color color = Crossed_DPD_OI_CallColor;
                return SerializationSupport.ResolveColorArgb(ref color, 657, 717);
            }
            set { Crossed_DPD_OI_CallColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 244, 193); }
        }

        private int Crossed_DPD_OI_PutColorArgb
        {
            get
            {
                // Crossed_DPD_OI_PutColor gets the same copy-then-resolve treatment as its call
                // counterpart, with a separate constant pair.
                Color color = Crossed_DPD_OI_PutColor;
                return SerializationSupport.ResolveColorArgb(ref color, 483, 447);
            }
            set { Crossed_DPD_OI_PutColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 679, 658); }
        }

        private int GreeksNegativeNumbersColorArgb
        {
            get
            {
                Color color = GreeksNegativeNumbersColor;
                // Only the Color stored in GreeksNegativeNumbersColor is converted here. How
                // negative numbers are actually drawn is decided elsewhere in the class.
                return SerializationSupport.ResolveColorArgb(ref color, 431, 499);
            }
            set { GreeksNegativeNumbersColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 861, 872); }
        }

        private int UnderlyingExcursionColorArgb
        {
            get
            {
                Color color = UnderlyingExcursionColor;
                return SerializationSupport.ResolveColorArgb(ref color, 605, 513);
            }
            set { UnderlyingExcursionColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 587, 638); }
        }

        private int InitialExposureLineColorArgb
        {
            get
            {
                Color color = InitialExposureLineColor;
                // InitialExposureLineColor is copied before the ref call, so a read during drawing
                // cannot disturb the line colour in use.
                return SerializationSupport.ResolveColorArgb(ref color, 144, 204);
            }
            set { InitialExposureLineColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 352, 341); }
        }

        /// <summary>
        /// The name lacks the Color suffix, but the property still wraps a Color, namely
        /// CrosshairBackground, through the same two conversion calls.
        /// </summary>
        private int CrosshairBackgroundArgb
        {
            get
            {
                Color color = CrosshairBackground;
                return SerializationSupport.ResolveColorArgb(ref color, 628, 552);
            }
            set { CrosshairBackground = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 620, 601); }
        }

        private int TheoreticalExcursionLineColorArgb
        {
            get
            {
                Color color = TheoreticalExcursionLineColor;
                return SerializationSupport.ResolveColorArgb(ref color, 563, 623);
            }
            set { TheoreticalExcursionLineColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 399, 442); }
        }

        private int OpenInterestCallColorArgb
        {
            get
            {
                Color color = OpenInterestCallColor;
                // The open-interest call and put properties each have their own pairs. Only their
                // getters' constants relate to other properties.
                return SerializationSupport.ResolveColorArgb(ref color, 769, 861);
            }
            set { OpenInterestCallColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 806, 787); }
        }

        private int OpenInterestPutColorArgb
        {
            get
            {
                Color color = OpenInterestPutColor;
                // This getter's pair 658, 718 matches the GreeksDeltaColorArgb getter. Its setter
                // pair, however, is different from that one.
                return SerializationSupport.ResolveColorArgb(ref color, 658, 718);
            }
            set { OpenInterestPutColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 130, 183); }
        }

        private int OpenInterestCallSecondaryColorArgb
        {
            get
            {
                Color color = OpenInterestCallSecondaryColor;
                // The secondary open-interest colours are stored apart from the primary ones.
                // Setting OpenInterestCallColorArgb does not update
                // OpenInterestCallSecondaryColor.
                return SerializationSupport.ResolveColorArgb(ref color, 156, 192);
            }
            set { OpenInterestCallSecondaryColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 413, 424); }
        }

        private int OpenInterestPutSecondaryColorArgb
        {
            get
            {
                Color color = OpenInterestPutSecondaryColor;
                return SerializationSupport.ResolveColorArgb(ref color, 406, 458);
            }
            set { OpenInterestPutSecondaryColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 527, 570); }
        }

        private int GammaScalpingLevelsColorArgb
        {
            get
            {
                Color color = GammaScalpingLevelsColor;
                return SerializationSupport.ResolveColorArgb(ref color, 748, 688);
            }
            // GammaScalpingLevelsColor is set only from the int passed in, and the gamma-scalping
            // payoff line colour is not touched.
            set { GammaScalpingLevelsColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 397, 440); }
        }

        private int GammaScalpingPayoffLineColorArgb
        {
            get
            {
                Color color = GammaScalpingPayoffLineColor;
                return SerializationSupport.ResolveColorArgb(ref color, 878, 818);
            }
            set { GammaScalpingPayoffLineColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 767, 714); }
        }

        private int GexCallColorArgb
        {
            get
            {
                Color color = GexCallColor;
                // The Gex call, put, net, abs and agg colours each pair a primary property with a
                // secondary one. Every property in those pairs converts only its own Color.
                return SerializationSupport.ResolveColorArgb(ref color, 424, 500);
            }
            set { GexCallColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 953, 908); }
        }

        private int GexPutColorArgb
        {
            get
            {
                Color color = GexPutColor;
                // The pair 823, 875 used here is also used by the GexNetColorArgb getter.
                return SerializationSupport.ResolveColorArgb(ref color, 823, 875);
            }
            set { GexPutColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 742, 723); }
        }

        private int GexCallSecondaryColorArgb
        {
            get
            {
                Color color = GexCallSecondaryColor;
                return SerializationSupport.ResolveColorArgb(ref color, 981, 905);
            }
            set { GexCallSecondaryColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 664, 685); }
        }

        private int GexPutSecondaryColorArgb
        {
            get
            {
                Color color = GexPutSecondaryColor;
                return SerializationSupport.ResolveColorArgb(ref color, 613, 569);
            }
            set { GexPutSecondaryColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 161, 148); }
        }

        private int GexNetColorArgb
        {
            get
            {
                Color color = GexNetColor;
                // This getter shares its constant pair with GexPutColorArgb, but its setter uses
                // 999, 978, which no other setter in this class uses.
                return SerializationSupport.ResolveColorArgb(ref color, 823, 875);
            }
            set { GexNetColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 999, 978); }
        }

        private int GexNetSecondaryColorArgb
        {
            get
            {
                Color color = GexNetSecondaryColor;
                return SerializationSupport.ResolveColorArgb(ref color, 665, 709);
            }
            set { GexNetSecondaryColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 942, 923); }
        }

        private int GexUnderlyingLastArgb
        {
            get
            {
                Color color = GexUnderlyingLast;
                // GexUnderlyingLast has no Color suffix but is converted like every other colour.
                // Reads go through the local copy, and writes go through ColorFromArgb.
                return SerializationSupport.ResolveColorArgb(ref color, 37, 121);
            }
            set { GexUnderlyingLast = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 830, 779); }
        }

        private int GexUnderlyingNetPriceArgb
        {
            get
            {
                Color color = GexUnderlyingNetPrice;
                // The underlying net-price colour for the Gex chart is kept apart from
                // OpenInterestUnderlyingNetPrice. Each has its own property and its own constant
                // pairs.
                return SerializationSupport.ResolveColorArgb(ref color, 16, 76);
            }
            set { GexUnderlyingNetPrice = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 122, 79); }
        }

        private int OpenInterestUnderlyingLastArgb
        {
            get
            {
                Color color = OpenInterestUnderlyingLast;
                // OpenInterestUnderlyingLast mirrors GexUnderlyingLast in structure. Assigning one
                // int does not affect the other chart's underlying colour.
                return SerializationSupport.ResolveColorArgb(ref color, 211, 143);
            }
            set { OpenInterestUnderlyingLast = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 952, 909); }
        }

        private int OpenInterestUnderlyingNetPriceArgb
        {
            get
            {
                Color color = OpenInterestUnderlyingNetPrice;
                return SerializationSupport.ResolveColorArgb(ref color, 529, 589);
            }
            set { OpenInterestUnderlyingNetPrice = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 445, 392); }
        }

        private int GexAbsColorArgb
        {
            get
            {
                Color color = GexAbsColor;
                return SerializationSupport.ResolveColorArgb(ref color, 948, 1000);
            }
            // GexAbsColor is replaced outright by the converted value. Nothing here keeps
            // GexAbsSecondaryColor in step with it.
            set { GexAbsColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 532, 545); }
        }

        private int GexAbsSecondaryColorArgb
        {
            get
            {
                Color color = GexAbsSecondaryColor;
                return SerializationSupport.ResolveColorArgb(ref color, 117, 41);
            }
            set { GexAbsSecondaryColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 507, 462); }
        }

        private int GexAggColorArgb
        {
            get
            {
                Color color = GexAggColor;
                return SerializationSupport.ResolveColorArgb(ref color, 169, 245);
            }
            // GexAggColor is written only through this setter in this file, and the value always
            // comes from ColorFromArgb.
            set { GexAggColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 785, 804); }
        }

        private int GexAggSecondaryColorArgb
        {
            get
            {
                Color color = GexAggSecondaryColor;
                return SerializationSupport.ResolveColorArgb(ref color, 407, 459);
            }
            // This setter is the last of the pattern. Any new colour added to the class needs its
            // own getter and setter pair here in order to gain an int form.
            set { GexAggSecondaryColor = PortfolioViewHedgeHistoryDataSettings.ColorFromArgb(value, 121, 76); }
        }
    }
}
