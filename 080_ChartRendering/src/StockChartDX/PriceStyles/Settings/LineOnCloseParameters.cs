/*
 * Holds the settings for the line-on-close price style: the drawing mode, the up, down and line
 * colors, the line width and dash style, and an optional last-price line. Defaults come from field
 * initialisers and the constructor. SetDefault can later re-derive the colors from how bright the
 * owner chart's background is. CreateCopy duplicates every setting into a fresh instance.
 * SaveBinaryWriter and LoadFromStream turn the settings into a fixed-order binary record, and
 * back, starting with a marker and a version number.
 */
namespace StockChartDX.PriceStyles.Settings {
    using unvell.D2DLib;
    using System.IO;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System;
    using Charting;

    public class LineOnCloseParameters : PriceStyleParameters {
        internal static System.Drawing.Color ToGdiColor(ref global::unvell.D2DLib.D2DColor color, char key, char salt) => color.ToGDIColor();
        internal static DataFeed.BarInterface GetFirstBar<T>(T serie, int key, int salt) where T : DataFeed.BarSerie => serie.GetItem(0);

        /// <summary>
        /// Defines different ways to draw Line on Close chart
        /// </summary>
        public enum DrawingModeEnum {
            /// <summary>
            /// Classic Line on Close, using only Close prices
            /// </summary>
            CloseClose,

            /// <summary>
            /// Using Open and Close prices - each new segments start with Open[n] and ends with Close[n]
            /// </summary>
            OpenClose,

            /// <summary>
            /// Simple straight line
            /// </summary>
            Line
        }

        /// <summary>
        /// The default mode is Line, which is also the value SetDefault assigns.
        /// </summary>
        DrawingModeEnum _DrawingMode = DrawingModeEnum.Line;
        public DrawingModeEnum DrawingMode {
            get => this._DrawingMode;
            set => this._DrawingMode = value;
        }

        D2DColor _DrawColor = D2DColor.PaleGreen;
        public D2DColor UpColor {
            get => this._DrawColor;
            set => this._DrawColor = value;
        }

        /// <summary>
        /// Several properties keep their values in members not declared here: DownColor in
        /// UpColor2, LineColor in DownColor2, LineWidth in LineWidth2 and LineStyle in
        /// LineDashStyle, so every read and write goes through those members.
        /// </summary>
        public D2DColor DownColor {
            get => this.UpColor2;
            set => this.UpColor2 = value;
        }

        public D2DColor LineColor {
            get => this.DownColor2;
            set => this.DownColor2 = value;
        }

        public float LineWidth {
            get => this.LineWidth2;
            set => this.LineWidth2 = value;
        }

        public D2DDashStyle LineStyle {
            get => this.LineDashStyle;
            set => this.LineDashStyle = value;
        }

        #region last price line
        /// <summary>
        /// Color and width of the last-price line live in this holder; Silver and 2 match the
        /// values SetDefault writes back.
        /// </summary>
        CandlesVolumeParameters.ColorWidthHolder lastPriceLine = new CandlesVolumeParameters.ColorWidthHolder
                                             {
                                                 HolderColor = D2DColor.Silver,
                                                 HolderWidth = 2.0f
                                             };
        D2DDashStyle _LastPriceLineStyle = D2DDashStyle.Dot;

        /// <summary>
        /// Whether the last-price line is drawn is stored in UseLinearScale, so setting either one
        /// changes the other.
        /// </summary>
        public bool DrawLastPriceLine {
            get => this.UseLinearScale;
            set => this.UseLinearScale = value;
        }

        public D2DColor LastPriceLineColor {
            get => this.lastPriceLine.HolderColor;
            set => this.lastPriceLine.HolderColor = value;
        }

        public float LastPriceLineWidth {
            get => this.lastPriceLine.HolderWidth;
            set => this.lastPriceLine.HolderWidth = value;
        }

        public D2DDashStyle LastPriceLineStyle {
            get => this._LastPriceLineStyle;
            set => this._LastPriceLineStyle = value;
        }
        #endregion last price line

        /// <summary>
        /// Adds the down color, line color and width to the field defaults, giving the same colors
        /// SetDefault picks for a dark background; LineStyle is not assigned here.
        /// </summary>
        public LineOnCloseParameters() {
            this.DownColor = D2DColor.Coral;
            this.LineColor = D2DColor.White;
            this.LineWidth = 2f;
        }

        /// <summary>
        /// Gives the display name of a mode; a value outside the enum yields an empty string.
        /// </summary>
        public static string AsText(DrawingModeEnum mode) {
          switch(mode) {
             case DrawingModeEnum.CloseClose:
                return "Close to Close (Classic)";
             case DrawingModeEnum.OpenClose:
                return "Open to Close";
             case DrawingModeEnum.Line:
                return "Simple Line";
             default:
                return string.Empty;
          }
        }

      /// <summary>
      /// Maps each mode's display name to the mode, sorted by name, giving Close to Close
      /// (Classic), Open to Close, Simple Line. Add would throw on a repeated name, which cannot
      /// happen while AsText returns distinct text for all three defined values.
      /// </summary>
      public static SortedDictionary<string, DrawingModeEnum> GetAvailDrawingMode() {
          SortedDictionary<string,DrawingModeEnum> RT=new SortedDictionary<string, DrawingModeEnum>();
           foreach(DrawingModeEnum li in Enum.GetValues(typeof(DrawingModeEnum)).Cast<DrawingModeEnum>()) {
              RT.Add(AsText(li),li);
           }
          return RT;
       }
       #region PriceStyleParameters implementation

      /// <summary>
      /// The copy's constructor builds its own last-price holder and only the color and width
      /// values are assigned into it, so the two instances never share that holder.
      /// </summary>
      public override PriceStyleParameters CreateCopy() {
          return new LineOnCloseParameters() {
                                                DrawingMode = this.DrawingMode,
                                                DrawLastPriceLine = this.DrawLastPriceLine,
                                                UpColor = this.UpColor,
                                                DownColor = this.DownColor,
                                                LineColor = this.LineColor,
                                                LastPriceLineColor = this.LastPriceLineColor,
                                                LineWidth = this.LineWidth,
                                                LineStyle = this.LineStyle,
                                                LastPriceLineWidth = this.LastPriceLineWidth,
                                                LastPriceLineStyle = this.LastPriceLineStyle
                                            };
      }

      public override void SetDefault(StockChartControl owner) {
          // A null owner leaves every setting unchanged.
          if (owner == null) {
              return;
          }

          D2DColor top = owner.BackGradientTop;
          D2DColor bottom = owner.BackGradientBottom;
          // Averages the luminance of the two gradient colors with integer division; for example
          // 127 and 128 sum to 255 and give 127, which counts as dark.
          int bckColor = (OnChangeChartStyleParametersEventArgs.GetLuminance(ref top, 912, 'Ϥ')
                            + OnChangeChartStyleParametersEventArgs.GetLuminance(ref bottom, 317, 'ŉ')) / 2;

          this.DrawingMode = DrawingModeEnum.Line;

          this.DrawLastPriceLine = false;
          this.LastPriceLineColor = D2DColor.Silver;
          this.LastPriceLineWidth = 2f;
          this.LastPriceLineStyle = D2DDashStyle.Dot;

          // Above 127 the background counts as light and gets deeper green and red with a black
          // line; otherwise the lighter PaleGreen, Coral and White are used.
          this.UpColor = bckColor > 127 ? D2DColor.FromArgb(255, 57, 197, 57) : D2DColor.PaleGreen;
          this.DownColor = bckColor > 127 ? D2DColor.FromArgb(255, 238, 88, 88) : D2DColor.Coral;
          this.LineColor = bckColor > 127 ? D2DColor.Black : D2DColor.White;

          this.LineWidth = 2f;
          this.LineStyle = D2DDashStyle.Solid;
      }

      public override void SaveBinaryWriter(BinaryWriter bw) {
          // A null writer means nothing is written.
          if (bw == null) {
              return;
          }

          // The record is built in a memory buffer and then passed with the outer writer to
          // DateTimeConversions.WriteStream; the field order here must match LoadFromStream
          // exactly, since nothing else identifies the fields.
          using (var ms = new MemoryStream()) {
                  using (BinaryWriter wr = new BinaryWriter(ms)) {
                      //type
                      wr.Write(837270182);
                      // Version number; LoadFromStream reads it and discards it.
                      wr.Write(1);
                      wr.Write((Int32) this.DrawingMode);
                      wr.Write(this.DrawLastPriceLine);

                      //LineOnClose
                      wr.Write(this.UpColor.AsInt());
                      wr.Write(this.DownColor.AsInt());
                      wr.Write(this.LineColor.AsInt());
                      wr.Write(this.LastPriceLineColor.AsInt());
                      wr.Write(this.LineWidth);
                      wr.Write((Int32) this.LineStyle);
                      wr.Write(this.LastPriceLineWidth);
                      wr.Write((Int32) this.LastPriceLineStyle);

                      DateTimeConversions.WriteStream(bw, ms);
                  }
              }
      }

      /// <summary>
      /// Returns null when ms is null or its first integer is not the marker written by
      /// SaveBinaryWriter; otherwise reads the fields in save order. Disposing the reader also
      /// closes ms, so the caller cannot reuse the stream afterwards.
      /// </summary>
      internal static PriceStyleParameters LoadFromStream(MemoryStream ms) {
          if (ms == null) {
               return null;
           }
           // Rewinds so reading starts at the marker wherever the caller left the position.
           ms.Seek(0,SeekOrigin.Begin);

          PriceStyleParameters RT = null;
          using (BinaryReader br = new BinaryReader(ms)) {
                if (br.ReadInt32() == 837270182) {
                    br.ReadInt32();

                    // Object-initialiser assignments run top to bottom, so each Read call consumes
                    // the next field in the order SaveBinaryWriter wrote it; reordering these
                    // lines would misread every following value.
                    RT = new LineOnCloseParameters {
                                                        DrawingMode = (DrawingModeEnum)br.ReadInt32(),
                                                        DrawLastPriceLine = br.ReadBoolean(),
                              UpColor = br.ReadInt32().ToD2DColor(),
                              DownColor = br.ReadInt32().ToD2DColor(),
                              LineColor = br.ReadInt32().ToD2DColor(),
                              LastPriceLineColor = D2DColor.FromInt(br.ReadInt32()),
                              LineWidth = br.ReadSingle(),
                              LineStyle = (D2DDashStyle) br.ReadInt32(),
                              LastPriceLineWidth = br.ReadSingle(),
                              LastPriceLineStyle = (D2DDashStyle) br.ReadInt32()
                                                   };
                }
          }

          return RT;
      }
    #endregion PriceStyleParameters implementation
    }
}
