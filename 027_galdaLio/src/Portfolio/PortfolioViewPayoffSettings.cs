/*
 * Holds the colors, line widths, dash styles and x-axis extension used to draw a payoff chart,
 * with start values that depend on the DotNetBar Metro theme active when an instance is built. The
 * constructor computes a luminance from a theme color and picks either a dark-on-light or a
 * light-on-dark palette. Serialize and Deserialize write and read one versioned block in a fixed
 * field order, passing colors as ints through the private Value properties. Before saving, a flag
 * records whether every color still equals a freshly built default set; on load, a set flag makes
 * the colors re-derive from the theme current at that moment. GetDashStyle maps GDI+ dash styles
 * onto chart dash styles.
 */
#region Using Directives
using System;
using System.Drawing;
using System.IO;
using System.Drawing.Drawing2D;
using System.Windows.Forms.DataVisualization.Charting;

using calneVo;
using elbeRen;
using galdaLio.Options.FX;
using DevComponents.DotNetBar.Metro.ColorTables;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using galdaLio.Options;
using galdaLio.Misc;
using galdaLio.Strategies;
#endregion

namespace galdaLio.Portfolio
{
   public partial class PortfolioViewPayoffSettings
   {
      #region[Declaration]
      /// <summary>
      /// Each color field has a public property and a private int property; the int ones exist so
      /// the color can be written and read as a number.
      /// </summary>
      private System.Drawing.Color mAtExpiryColor;
      private int mAtExpiryWidth;
      private System.Drawing.Color mAtNowColor;
      private System.Drawing.Color mBackgroundTopColor;
      private int mAtNowWidth;
      private System.Drawing.Color mBackgroundBottomColor;
      private System.Drawing.Color mForegroundColor;
      /// <summary>
      /// The four width fields only change through their setters to positive values, though
      /// Deserialize assigns them directly.
      /// </summary>
      private int mSingleStrategyWidth;
      private System.Drawing.Color mGridColor;
      private int mCenterLineWidth;
      /// <summary>
      /// Only mAtNowDashStyle is set in the constructor, so this and the other two dash-style
      /// fields start as DashStyle's zero value, Solid.
      /// </summary>
      private System.Drawing.Drawing2D.DashStyle mAtExpiryDashStyle;
      private System.Drawing.Drawing2D.DashStyle mAtNowDashStyle;
      private System.Drawing.Drawing2D.DashStyle mSingleStrategyDashStyle;
      private System.Drawing.Color mCenterLineColor;
      private System.Drawing.Drawing2D.DashStyle mCenterLineDashStyle;
      /// <summary>
      /// Starts at 5 and, through its setter, only accepts values above zero.
      /// </summary>
      private int mXAxisExtension;
      private System.Drawing.Color mPositiveValueColor;
      private System.Drawing.Color mNegativeValueColor;
      private System.Drawing.Color mDisabledColor;
      /// <summary>
      /// UpdateCustomMetroColor sets this to true only when all ten colors equal those of a new
      /// default instance; while it is true, ApplyDefaultColors swaps every color for the theme
      /// defaults.
      /// </summary>
      private bool mCustomMetroColor;
      #endregion

      #region[Constructor]
      /// <summary>
      /// Builds the theme-dependent default set; UpdateCustomMetroColor and ApplyDefaultColors each
      /// create a new instance to get the defaults for the current theme.
      /// </summary>
      public PortfolioViewPayoffSettings()
      {
         // Start values; the theme block below reassigns the background, foreground, grid, at-now,
         // center-line, value and at-expiry colors.
         mAtExpiryColor = FXOptionEuropeanVanillaCall.CreateColor(253, 158, 38, 483, '\u01E2');
         mAtExpiryWidth = 4;
         mAtNowColor = FXOptionEuropeanVanillaCall.CreateColor(247, 50, 70, 968, '\u03C9');
         mAtNowWidth = 2;
         mBackgroundBottomColor = Color.Black;
         mBackgroundTopColor = FXOptionEuropeanVanillaCall.CreateColor(31, 50, 56, 545, '\u0220');
         mCenterLineColor = Color.Yellow;
         mCenterLineWidth = 1;
         mDisabledColor = Color.DimGray;
         mForegroundColor = Color.White;
         mGridColor = Color.DimGray;
         mCustomMetroColor = true;
         mNegativeValueColor = PortfolioViewCashFlowSettings.ResolveNamedColor(769, '\u032F');
         mPositiveValueColor = PortfolioViewCommitmentSettings.ResolveColor(389, 509);
         mSingleStrategyWidth = 2;
         mXAxisExtension = 5;
         mAtNowDashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
         // The parameter value a is passed by ref and replaced before each call, so each of the
         // three colors is taken from its own fresh parameter set; the first color is used only to
         // compute the luminance.
         DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters a = PayoffChartTemplate.GetMetroColorParameters('\u027A', 534);
         int luminance = ChainDownloadStatus.GetColorLuminance(FXOptionEuropeanCallBarrierUpOut.GetCanvasColor(ref a, 955, 964), 320, 383);
         a = PayoffChartTemplate.GetMetroColorParameters('\u0207', 619);
         // The two background colors come from the theme helpers, so they follow the Metro scheme
         // rather than the fixed values set above.
         mBackgroundTopColor = FXOptionEuropeanCallBarrierUpOut.GetCanvasColor(ref a, 71, 56);
         a = PayoffChartTemplate.GetMetroColorParameters('\u024D', 545);
         mBackgroundBottomColor = FXOptionEuropeanCallBarrierUpOut.GetCanvasColor(ref a, 828, 835);
         // Picks a palette by luminance: for example 200 selects black text, a silver grid and
         // darker red, orange and green; 60 selects white text, a dim gray grid and lighter
         // orange, pale green and coral.
         if (luminance > 127)
         {
            mForegroundColor = Color.Black;
            mGridColor = Color.Silver;
            mAtNowColor = Color.Red;
            mCenterLineColor = Color.DarkOrange;
            mPositiveValueColor = Color.Green;
            mNegativeValueColor = Color.Red;
         } // if
         else
         {
            mForegroundColor = Color.White;
            mGridColor = Color.DimGray;
            mAtNowColor = Color.Orange;
            mCenterLineColor = Color.Yellow;
            mPositiveValueColor = Color.PaleGreen;
            mNegativeValueColor = Color.Coral;
         } // else

         // The at-expiry line takes the base color of DotNetBar's current Metro parameters, so it
         // changes with the application's theme.
         mAtExpiryColor = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor;
         // Tied to the grid color chosen in the branch above, so it is silver on light themes and
         // dim gray on dark ones.
         mDisabledColor = mGridColor;
      } // PortfolioViewPayoffSettings
      #endregion

      #region[Properties]
      #region[Color]
      /// <summary>
      /// The public color properties store any value without checks; only the width and x-axis
      /// properties filter input.
      /// </summary>
      public System.Drawing.Color BackgroundTopColor
      {
         get
         {
            return mBackgroundTopColor;
         } // get
         set
         {
            mBackgroundTopColor = value;
         } // set
      } // property

      public System.Drawing.Color BackgroundBottomColor
      {
         get
         {
            return mBackgroundBottomColor;
         } // get
         set
         {
            mBackgroundBottomColor = value;
         } // set
      } // property

      public System.Drawing.Color ForegroundColor
      {
         get
         {
            return mForegroundColor;
         } // get
         set
         {
            mForegroundColor = value;
         } // set
      } // property

      public System.Drawing.Color GridColor
      {
         get
         {
            return mGridColor;
         } // get
         set
         {
            mGridColor = value;
         } // set
      } // property

      public System.Drawing.Color AtExpiryColor
      {
         get
         {
            return mAtExpiryColor;
         } // get
         set
         {
            mAtExpiryColor = value;
         } // set
      } // property

      public System.Drawing.Color AtNowColor
      {
         get
         {
            return mAtNowColor;
         } // get
         set
         {
            mAtNowColor = value;
         } // set
      } // property

      public System.Drawing.Color CenterLineColor
      {
         get
         {
            return mCenterLineColor;
         } // get
         set
         {
            mCenterLineColor = value;
         } // set
      } // property

      public System.Drawing.Color PositiveValueColor
      {
         get
         {
            return mPositiveValueColor;
         } // get
         set
         {
            mPositiveValueColor = value;
         } // set
      } // property

      public System.Drawing.Color NegativeValueColor
      {
         get
         {
            return mNegativeValueColor;
         } // get
         set
         {
            mNegativeValueColor = value;
         } // set
      } // property

      public System.Drawing.Color DisabledColor
      {
         get
         {
            return mDisabledColor;
         } // get
         set
         {
            mDisabledColor = value;
         } // set
      } // property
      #endregion

      #region[Color Value]
      /// <summary>
      /// Gives the color as an int for Serialize and rebuilds the color from an int for
      /// Deserialize; the other Value properties below follow the same pattern for their own
      /// fields.
      /// </summary>
      private int BackgroundTopColorValue
      {
         get
         {
            return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref mBackgroundTopColor, 304, '\u012A');
         } // get
         set
         {
            mBackgroundTopColor = UnderlyingStock.MakeColor(value, 971, 907);
         } // set
      } // property

      private int BackgroundBottomColorValue
      {
         get
         {
            return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref mBackgroundBottomColor, 775, '\u031D');
         } // get
         set
         {
            mBackgroundBottomColor = UnderlyingStock.MakeColor(value, 590, 526);
         } // set
      } // property

      private int ForegroundColorValue
      {
         get
         {
            return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref mForegroundColor, 352, '\u017A');
         } // get
         set
         {
            mForegroundColor = UnderlyingStock.MakeColor(value, 115, 51);
         } // set
      } // property

      private int GridColorValue
      {
         get
         {
            return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref mGridColor, 446, '\u01A4');
         } // get
         set
         {
            mGridColor = UnderlyingStock.MakeColor(value, 244, 180);
         } // set
      } // property

      private int AtExpiryColorValue
      {
         get
         {
            return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref mAtExpiryColor, 574, '\u0224');
         } // get
         set
         {
            mAtExpiryColor = UnderlyingStock.MakeColor(value, 126, 62);
         } // set
      } // property

      private int AtNowColorValue
      {
         get
         {
            return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref mAtNowColor, 182, '\u00AC');
         } // get
         set
         {
            mAtNowColor = UnderlyingStock.MakeColor(value, 89, 25);
         } // set
      } // property

      private int CenterLineColorValue
      {
         get
         {
            return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref mCenterLineColor, 468, '\u01CE');
         } // get
         set
         {
            mCenterLineColor = UnderlyingStock.MakeColor(value, 883, 819);
         } // set
      } // property

      private int PositiveValueColorValue
      {
         get
         {
            return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref mPositiveValueColor, 346, '\u0140');
         } // get
         set
         {
            mPositiveValueColor = UnderlyingStock.MakeColor(value, 297, 361);
         } // set
      } // property

      private int NegativeValueColorValue
      {
         get
         {
            return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref mNegativeValueColor, 505, '\u01E3');
         } // get
         set
         {
            mNegativeValueColor = UnderlyingStock.MakeColor(value, 653, 717);
         } // set
      } // property

      private int DisabledColorValue
      {
         get
         {
            return FXOptionPutWindowBarrierDownIn.ColorToArgb(ref mDisabledColor, 776, '\u0312');
         } // get
         set
         {
            mDisabledColor = UnderlyingStock.MakeColor(value, 200, 136);
         } // set
      } // property
      #endregion

      #region[int]
      /// <summary>
      /// Values of zero or below are ignored and the previous width stays, for example setting 0
      /// after 4 leaves 4.
      /// </summary>
      public int AtExpiryWidth
      {
         set
         {
            if (value > 0)
            {
               mAtExpiryWidth = value;
            } // if
         } // set
         get
         {
            int return_v;
            return_v = mAtExpiryWidth;
            return return_v;
         } // get
      } // property

      /// <summary>
      /// Same positive-only rule as AtExpiryWidth; the default is 2.
      /// </summary>
      public int AtNowWidth
      {
         get
         {
            return mAtNowWidth;
         } // return
         set
         {
            if (value > 0)
            {
               mAtNowWidth = value;
            } // if
         } // set
      } // property

      /// <summary>
      /// Defaults to 2; values of zero or below leave the stored width unchanged.
      /// </summary>
      public int SingleStrategyWidth
      {
         get
         {
            int return_v;
            return_v = mSingleStrategyWidth;
            return return_v;
         } // return

         set
         {
            if (value > 0)
            {
               mSingleStrategyWidth = value;
            } // if
         } // set
      } // property

      /// <summary>
      /// Defaults to 1; values of zero or below leave the stored width unchanged.
      /// </summary>
      public int CenterLineWidth
      {
         get
         {
            int return_v;
            return_v = mCenterLineWidth;
            return return_v;
         } // return
         set
         {
            if (value > 0)
            {
               mCenterLineWidth = value;
            } // if
         } // set
      } // property

      /// <summary>
      /// Stored as given; Serialize writes it as an int and Deserialize casts the int back without
      /// range checking.
      /// </summary>
      public System.Drawing.Drawing2D.DashStyle AtExpiryDashStyle
      {
         get
         {
            System.Drawing.Drawing2D.DashStyle return_v;
            return_v = mAtExpiryDashStyle;
            return return_v;
         } // return
         set
         {
            mAtExpiryDashStyle = value;
         } // set
      } // property

      /// <summary>
      /// The only dash style given a non-zero default, Dot, in the constructor.
      /// </summary>
      public System.Drawing.Drawing2D.DashStyle AtNowDashStyle
      {
         get
            => mAtNowDashStyle;
            set => mAtNowDashStyle = value;
      } // property

      public System.Drawing.Drawing2D.DashStyle SingleStrategyDashStyle
      {
         get
         {
            System.Drawing.Drawing2D.DashStyle return_v;
            return_v = mSingleStrategyDashStyle;
            return return_v;
         } // return
         set
         {
            mSingleStrategyDashStyle = value;
         } // set
      } // property

      public System.Drawing.Drawing2D.DashStyle CenterLineDashStyle
      {
         get
         {
            System.Drawing.Drawing2D.DashStyle return_v;
            return_v = mCenterLineDashStyle;
            return return_v;
         } // return
         set
         {
            mCenterLineDashStyle = value;
         } // set
      } // property

      /// <summary>
      /// A value of zero or below is ignored, so the setter never drops the extension below 1.
      /// </summary>
      public int XAxisExtension
      {
         get
         {
            int return_v;
            return_v = mXAxisExtension;
            return return_v;
         } // return

         set
         {
            if (value > 0)
            {
               mXAxisExtension = value;
            } // if
         } // set
      } // property
      #endregion
      #endregion

      #region[Public Method]
      /// <summary>
      /// Maps GDI+ dash styles to chart dash styles by name; Custom and any value outside the
      /// listed cases, such as an out-of-range int cast on load, fall back to Solid.
      /// </summary>
      public static ChartDashStyle GetDashStyle(System.Drawing.Drawing2D.DashStyle style)
      {
         switch (style)
         {
            case System.Drawing.Drawing2D.DashStyle.Solid:
               return ChartDashStyle.Solid;
            case System.Drawing.Drawing2D.DashStyle.Dash:
               return ChartDashStyle.Dash;
            case System.Drawing.Drawing2D.DashStyle.Dot:
               return ChartDashStyle.Dot;
            case System.Drawing.Drawing2D.DashStyle.DashDot:
               return ChartDashStyle.DashDot;
            case System.Drawing.Drawing2D.DashStyle.DashDotDot:
               return ChartDashStyle.DashDotDot;
            // Custom has no chart equivalent in this mapping, so it is drawn solid.
            case System.Drawing.Drawing2D.DashStyle.Custom:
               return ChartDashStyle.Solid;
            default:
               return ChartDashStyle.Solid;
         } // switch
      } // GetDashStyle
      #endregion

      #region[Private Method]
      /// <summary>
      /// Compares each of the ten colors with those of a new default instance, so the result
      /// depends on the theme active at the time of the call.
      /// </summary>
      private void UpdateCustomMetroColor()
      {
         bool isDefault = true;
         // Creating this instance runs the full constructor, including the theme lookups, on every
         // call.
         PortfolioViewPayoffSettings defaults = new PortfolioViewPayoffSettings();

         // The &= chain leaves isDefault true only if every single comparison is equal; one
         // mismatched color makes it false.
         isDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref mBackgroundTopColor, 998, '\u03FC') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref defaults.mBackgroundTopColor, 651, '\u0291');
         isDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref mBackgroundBottomColor, 923, '\u0381') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref defaults.mBackgroundBottomColor, 70, '\\');
         isDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref mForegroundColor, 463, '\u01D5') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref defaults.mForegroundColor, 896, '\u039A');
         isDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref mGridColor, 532, '\u020E') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref defaults.mGridColor, 155, '\u0081');
         isDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref mAtExpiryColor, 389, '\u019F') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref defaults.mAtExpiryColor, 1014, '\u03EC');
         isDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref mAtNowColor, 158, '\u0084') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref defaults.mAtNowColor, 81, 'K');
         isDefault &= FXOptionPutWindowBarrierDownIn.ColorToArgb(ref mCenterLineColor, 327, '\u015D') == FXOptionPutWindowBarrierDownIn.ColorToArgb(ref defaults.mCenterLineColor, 1015, '\u03ED');
         // Comparing ToArgb values checks only the channel values, so a named color and an unnamed
         // color with the same ARGB value count as equal, which Color equality alone would not.
         isDefault &= mPositiveValueColor.ToArgb() == defaults.mPositiveValueColor.ToArgb();
         isDefault &= mNegativeValueColor.ToArgb() == defaults.mNegativeValueColor.ToArgb();
         isDefault &= mDisabledColor.ToArgb() == defaults.mDisabledColor.ToArgb();

         // True here means no color differs from the defaults.
         mCustomMetroColor = isDefault;
      } // UpdateCustomMetroColor

      /// <summary>
      /// Runs after loading: if the saved colors all matched the defaults at save time, they are
      /// replaced by defaults computed now, so such settings follow a later theme change while
      /// changed colors are kept as read.
      /// </summary>
      private void ApplyDefaultColors()
      {
         if (mCustomMetroColor)
         {
            // Widths, dash styles and the x-axis extension are not touched; only the ten colors
            // are copied.
            PortfolioViewPayoffSettings defaults = new PortfolioViewPayoffSettings();
            mBackgroundTopColor = defaults.mBackgroundTopColor;
            mBackgroundBottomColor = defaults.mBackgroundBottomColor;
            mForegroundColor = defaults.mForegroundColor;
            mGridColor = defaults.mGridColor;
            mAtExpiryColor = defaults.mAtExpiryColor;
            mAtNowColor = defaults.mAtNowColor;
            mCenterLineColor = defaults.mCenterLineColor;
            mPositiveValueColor = defaults.mPositiveValueColor;
            mNegativeValueColor = defaults.mNegativeValueColor;
            mDisabledColor = defaults.mDisabledColor;
         } // if
      } // ApplyDefaultColors

      /// <summary>
      /// Reads the block that Serialize writes; the read order must match the write order exactly,
      /// and a null reader or a wrong leading marker gives null instead of an exception.
      /// </summary>
      internal static PortfolioViewPayoffSettings Deserialize(System.IO.BinaryReader reader)
      {
         if (reader == null)
         {
            return null;
         } // if

         // The block is first copied into a private memory stream so it is read through its own
         // reader, apart from the outer reader.
         using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
         {
            ChainSelection.ReadInto<System.IO.MemoryStream, System.IO.BinaryReader>(reader, stream, '\u0334', 798);
            // Moves back to the start of the buffer so the marker check reads from the first
            // value.
            GenericComparer.SeekStream<System.IO.Stream>(stream, 0L, SeekOrigin.Begin, 23, 'i');

            using (System.IO.BinaryReader streamReader = new System.IO.BinaryReader(stream))
            {
               // Any stream whose first value is not this marker is rejected with null before any
               // field is read.
               if (FXOptionDoubleNoTouchWindow.ReadBinaryInt32<System.IO.BinaryReader>(streamReader, 174, 248) != 19777611)
               {
                  return null;
               } // if

               int version = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<System.IO.BinaryReader>(streamReader, 959, 1001);
               // Starts from a full default instance, so a field not present in an older version
               // keeps its constructor value.
               PortfolioViewPayoffSettings settings = new PortfolioViewPayoffSettings();
               // Widths and the x-axis extension go straight into the fields rather than through
               // the positive-only setters.
               settings.mAtExpiryWidth = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<System.IO.BinaryReader>(streamReader, 828, 874);
               settings.mAtNowWidth = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<System.IO.BinaryReader>(streamReader, 849, 775);
               settings.mSingleStrategyWidth = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<System.IO.BinaryReader>(streamReader, 665, 719);
               settings.mCenterLineWidth = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<System.IO.BinaryReader>(streamReader, 73, 31);
               settings.AtExpiryDashStyle = (System.Drawing.Drawing2D.DashStyle) FXOptionDoubleNoTouchWindow.ReadBinaryInt32<System.IO.BinaryReader>(streamReader, 705, 663);
               settings.AtNowDashStyle = (System.Drawing.Drawing2D.DashStyle) FXOptionDoubleNoTouchWindow.ReadBinaryInt32<System.IO.BinaryReader>(streamReader, 121, 47);
               settings.SingleStrategyDashStyle = (System.Drawing.Drawing2D.DashStyle) FXOptionDoubleNoTouchWindow.ReadBinaryInt32<System.IO.BinaryReader>(streamReader, 480, 438);
               settings.CenterLineDashStyle = (System.Drawing.Drawing2D.DashStyle) FXOptionDoubleNoTouchWindow.ReadBinaryInt32<System.IO.BinaryReader>(streamReader, 613, 563);
               settings.mXAxisExtension = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<System.IO.BinaryReader>(streamReader, 291, 373);
               // Colors are set through the private Value properties, which rebuild each color
               // from its int.
               settings.BackgroundTopColorValue = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<System.IO.BinaryReader>(streamReader, 853, 771);
               settings.BackgroundBottomColorValue = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<System.IO.BinaryReader>(streamReader, 567, 609);
               settings.ForegroundColorValue = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<System.IO.BinaryReader>(streamReader, 1017, 943);
               settings.GridColorValue = FXOptionDoubleNoTouchWindow.ReadBinaryInt32<System.IO.BinaryReader>(streamReader, 96, 54);
               // These six colors are read with plain ReadInt32 calls, matching the plain Write
               // calls in Serialize.
               settings.AtExpiryColorValue = streamReader.ReadInt32();
               settings.AtNowColorValue = streamReader.ReadInt32();
               settings.CenterLineColorValue = streamReader.ReadInt32();
               settings.PositiveValueColorValue = streamReader.ReadInt32();
               settings.NegativeValueColorValue = streamReader.ReadInt32();
               settings.DisabledColorValue = streamReader.ReadInt32();

               // Version 1 blocks end before the flag, so the flag keeps the constructor value
               // true and the colors will be reset to the defaults below.
               if (version > 1)
               {
                  settings.mCustomMetroColor = streamReader.ReadBoolean();
               } // if

               // Must come after the flag is read, since the flag decides whether the loaded
               // colors are replaced.
               settings.ApplyDefaultColors();
               return settings;
            } // using
         } // using
      } // Deserialize

      /// <summary>
      /// Writes the settings as one buffered block, version 2, in the order Deserialize reads; a
      /// null writer writes nothing.
      /// </summary>
      internal void Serialize(System.IO.BinaryWriter writer)
      {
         if (writer == null)
         {
            return;
         } // if

         using (System.IO.MemoryStream mStream = new System.IO.MemoryStream())
         {
            using (System.IO.BinaryWriter streamWriter = new System.IO.BinaryWriter(mStream))
            {
               // The leading marker value is the one Deserialize checks before reading anything
               // else.
               OptionFutureBlackScholesPut.WriteValue<System.IO.BinaryWriter>(streamWriter, 19777611, 834, '\u0347');
               // Version 2 tells Deserialize that the flag at the end is present.
               OptionFutureBlackScholesPut.WriteValue<System.IO.BinaryWriter>(streamWriter, 2, 531, '\u0216');
               // Refreshes the flag before anything depends on it, so the value written last
               // reflects the colors as they are now.
               UpdateCustomMetroColor();
               OptionFutureBlackScholesPut.WriteValue<System.IO.BinaryWriter>(streamWriter, mAtExpiryWidth, 169, '\u00AC');
               OptionFutureBlackScholesPut.WriteValue<System.IO.BinaryWriter>(streamWriter, mAtNowWidth, 454, '\u01C3');
               OptionFutureBlackScholesPut.WriteValue<System.IO.BinaryWriter>(streamWriter, mSingleStrategyWidth, 160, '\u00A5');
               OptionFutureBlackScholesPut.WriteValue<System.IO.BinaryWriter>(streamWriter, mCenterLineWidth, 619, '\u026E');
               OptionFutureBlackScholesPut.WriteValue<System.IO.BinaryWriter>(streamWriter, (int) AtExpiryDashStyle, 834, '\u0347');
               OptionFutureBlackScholesPut.WriteValue<System.IO.BinaryWriter>(streamWriter, (int) AtNowDashStyle, 118, 's');
               OptionFutureBlackScholesPut.WriteValue<System.IO.BinaryWriter>(streamWriter, (int) SingleStrategyDashStyle, 719, '\u02CA');
               OptionFutureBlackScholesPut.WriteValue<System.IO.BinaryWriter>(streamWriter, (int) CenterLineDashStyle, 646, '\u0283');
               OptionFutureBlackScholesPut.WriteValue<System.IO.BinaryWriter>(streamWriter, mXAxisExtension, 220, '\u00D9');
               OptionFutureBlackScholesPut.WriteValue<System.IO.BinaryWriter>(streamWriter, BackgroundTopColorValue, 548, '\u0221');
               OptionFutureBlackScholesPut.WriteValue<System.IO.BinaryWriter>(streamWriter, BackgroundBottomColorValue, 489, '\u01EC');
               OptionFutureBlackScholesPut.WriteValue<System.IO.BinaryWriter>(streamWriter, ForegroundColorValue, 456, '\u01CD');
               OptionFutureBlackScholesPut.WriteValue<System.IO.BinaryWriter>(streamWriter, GridColorValue, 195, '\u00C6');
               // These six color ints use plain Write calls, matching the plain ReadInt32 calls on
               // load.
               streamWriter.Write(AtExpiryColorValue);
               streamWriter.Write(AtNowColorValue);
               streamWriter.Write(CenterLineColorValue);
               streamWriter.Write(PositiveValueColorValue);
               streamWriter.Write(NegativeValueColorValue);
               streamWriter.Write(DisabledColorValue);
               // Written last, and read only when the version is above 1.
               streamWriter.Write(mCustomMetroColor);
               // The buffered block is passed on to the outer writer only after every field has
               // been written into it.
               LoadSave.Write(writer, mStream);
            } // using
         } // using
      } // Serialize
      #endregion

      #region[Internal Method]
      /// <summary>
      /// Casts value to string before writing, so a T1 that is not a string throws
      /// InvalidCastException, and BinaryWriter rejects a null string.
      /// </summary>
      internal static void WriteString<T0, T1>(T0 writer, T1 value, char key, int check) where T0 : System.IO.BinaryWriter where T1 : class
      {
         writer.Write((string)(object)value);
      } // WriteString

      /// <summary>
      /// Assigns the given exotic type to the calculator passed in.
      /// </summary>
      internal static void SetExoticType<T0>(T0 calc, ExoticType exoticType, char key, char check) where T0 : OptionCalc
      {
         calc.ExoticType = exoticType;
      } // SetExoticType

      /// <summary>
      /// Returns the first color of the grid background style.
      /// </summary>
      internal static System.Drawing.Color GetBackgroundColor<T0>(T0 background, short key, short check) where T0 : DevComponents.DotNetBar.SuperGrid.Style.Background
      {
         return background.Color1;
      } // GetBackgroundColor

      /// <summary>
      /// Control.Invoke runs the delegate on the control's UI thread and blocks until it finishes,
      /// returning the delegate's result.
      /// </summary>
      internal static object InvokeOnControl<T0, T1>(T1 control, T0 method, char key, int check) where T0 : System.Delegate where T1 : System.Windows.Forms.Control
      {
         return control.Invoke(method);
      } // InvokeOnControl
      #endregion
   } // PortfolioViewPayoffSettings
} // galdaLio.Portfolio
