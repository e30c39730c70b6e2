/*
 * Builds one shared set of NPOI fonts and cell styles for a workbook and publishes them through
 * static fields, so report code can apply them to cells by field name. The static constructor
 * first calls ResourceHelpers.RegisterResourceResolver and then resets every field, with
 * FormatIndex set to -1. BuildStyles must run with the target workbook before any style is read,
 * because until then the fields are null. Fonts are created before the styles that attach them. A
 * number-format string is looked up once, and its index goes to every style that gets a data
 * format. Each call replaces the fields, so the styles belong to the workbook most recently passed
 * in.
 */
using NPOI.SS.UserModel;
using System.Drawing;
using System.Security;

namespace ExcelReport
{
    /// <summary>
    /// Holds state for one workbook at a time: NPOI fonts and styles belong to the workbook that
    /// created them, so calling BuildStyles for a second workbook replaces the values left by the
    /// first call.
    /// </summary>
    internal static class ReportStyles
    {
        public static Font BaseFont;
        public static Font LabelFont;
        public static Font NoteFont;
        /// <summary>
        /// Workbook data-format table. BuildStyles sets it, and it is used to turn the caller's
        /// format string into FormatIndex.
        /// </summary>
        public static IDataFormat DataFormat;
        /// <summary>
        /// Index of the caller's number format in the workbook's format table. It stays -1 from the
        /// static constructor until a format lookup succeeds, and each later lookup overwrites it.
        /// </summary>
        public static short FormatIndex;
        /// <summary>
        /// The five fonts are attached to styles with SetFont further down, so they must exist
        /// before those styles are built.
        /// </summary>
        public static IFont TitleFont;
        public static IFont HeadingFont;
        public static IFont BodyFont;
        public static IFont LargeFont;
        public static IFont SubtitleFont;
        /// <summary>
        /// The four Formatted* styles are created only when the format check passes. Otherwise they
        /// keep whatever an earlier call left, which is null before the first successful call.
        /// </summary>
        public static ICellStyle FormattedBorderStyle;
        public static ICellStyle FormattedTopBorderStyle;
        public static ICellStyle FormattedFillStyle;
        public static ICellStyle FormattedTopBorderFillStyle;
        public static ICellStyle YellowFillCenteredStyle;
        public static ICellStyle BlueFillCenteredStyle;
        public static ICellStyle Grey25FillStyle;
        public static ICellStyle Grey25TopBorderStyle;
        public static ICellStyle PlainStyle;
        public static ICellStyle TopBorderStyle;
        public static ICellStyle RightBorderStyle;
        public static ICellStyle CenteredFontStyle;
        public static ICellStyle RightAlignedFontStyle;
        public static ICellStyle PaleBlueCenteredStyle;
        public static ICellStyle CenteredTopLeftStyle;
        public static ICellStyle RightAlignedStyle;
        public static ICellStyle CenteredTopBorderStyle;
        public static ICellStyle CenteredHeaderStyle;
        public static ICellStyle CenteredSubtitleStyle;
        public static ICellStyle CenteredBorderedStyle;
        public static ICellStyle RightAlignedBorderedStyle;
        public static ICellStyle RightAlignedTopBorderStyle;

        /// <summary>
        /// Creates the fonts first, then the styles, and assigns each one to its static field;
        /// format is an NPOI number-format string. Apart from reading its value, the method does
        /// nothing with the workbook reference.
        /// </summary>
        public static void BuildStyles(ref IWorkbook workbook, string format)
        {
            // Any exception ends the build and is swallowed. Fields assigned before the failing
            // step keep their new values, and the rest keep their old ones, so the caller gets no
            // signal that only part of the set was built.
            try
            {
                // A null workbook returns at once and leaves every field as it was, which is null
                // if no earlier call succeeded.
                if (workbook == null)
                {
                    return;
                }

                // The data-format table is fetched before any format lookup, because it resolves
                // the format string to FormatIndex.
                DataFormat = workbook.CreateDataFormat();
                // Each font gets its colour from ResourceHelpers.GetColorIndex, called with an
                // IndexedColors value and two char arguments. Whatever index that call returns is
                // used as given.
                TitleFont = workbook.CreateFont();
                TitleFont.FontHeightInPoints = 14.0;
                TitleFont.IsBold = true;
                TitleFont.Color = ResourceHelpers.GetColorIndex(IndexedColors.Red, 'ȱ', 'Ɏ');

                // Same 14-point bold setup as TitleFont, but with a different colour source.
                // RightAlignedFontStyle uses this font.
                HeadingFont = workbook.CreateFont();
                HeadingFont.FontHeightInPoints = 14.0;
                HeadingFont.IsBold = true;
                HeadingFont.Color = ResourceHelpers.GetColorIndex(IndexedColors.Black, 'ț', 'ɤ');

                // Not bold, unlike the other 14-point fonts. PaleBlueCenteredStyle uses this font.
                BodyFont = workbook.CreateFont();
                BodyFont.FontHeightInPoints = 14.0;
                BodyFont.Color = ResourceHelpers.GetColorIndex(IndexedColors.Black, '£', 'Ü');

                // At 20 points this is the largest font, and CenteredHeaderStyle uses it.
                // SubtitleFont, at 16 points bold, is used by CenteredSubtitleStyle.
                LargeFont = workbook.CreateFont();
                LargeFont.FontHeightInPoints = 20.0;
                LargeFont.IsBold = true;
                LargeFont.Color = ResourceHelpers.GetColorIndex(IndexedColors.Black, 'i', '\u0016');

                SubtitleFont = workbook.CreateFont();
                SubtitleFont.FontHeightInPoints = 16.0;
                SubtitleFont.IsBold = true;
                SubtitleFont.Color = ResourceHelpers.GetColorIndex(IndexedColors.Black, 'ƭ', 'ǒ');

                // WorkbookExporter.IsMissingFile with format and two char arguments decides
                // whether the format is applied. When it returns true, the whole block is skipped
                // and FormatIndex is not updated by this call.
                if (!WorkbookExporter.IsMissingFile(format, 'Ƴ', 'Ǎ'))
                {
                    // NPOI's GetFormat returns the index of a matching format that already exists,
                    // or registers the string and returns a new index. Any number of styles can
                    // then share the one index.
                    FormatIndex = DataFormat.GetFormat(format);

                    // Thin left and right borders with no top border. This suits cells under a row
                    // that already draws its own top line.
                    FormattedBorderStyle = workbook.CreateCellStyle();
                    FormattedBorderStyle.DataFormat = FormatIndex;
                    FormattedBorderStyle.BorderLeft = BorderStyle.Thin;
                    FormattedBorderStyle.BorderRight = BorderStyle.Thin;
                    FormattedBorderStyle.LeftBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, 'ʄ', '˻');
                    FormattedBorderStyle.RightBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, 'ό', 'γ');
                    FormattedBorderStyle.BorderTop = BorderStyle.None;

                    // Same as FormattedBorderStyle plus a thin top border, which suits the first
                    // row of a bordered block.
                    FormattedTopBorderStyle = workbook.CreateCellStyle();
                    FormattedTopBorderStyle.DataFormat = FormatIndex;
                    FormattedTopBorderStyle.BorderLeft = BorderStyle.Thin;
                    FormattedTopBorderStyle.BorderRight = BorderStyle.Thin;
                    FormattedTopBorderStyle.LeftBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, '\u0015', 'j');
                    FormattedTopBorderStyle.RightBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, '˚', 'ʥ');
                    FormattedTopBorderStyle.BorderTop = BorderStyle.Thin;
                    FormattedTopBorderStyle.TopBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, 'Ɲ', 'Ǣ');

                    // The fill versions repeat the two styles above with a solid foreground fill,
                    // whose colour index comes from IndexedColors.Tan via GetColorIndex.
                    FormattedFillStyle = workbook.CreateCellStyle();
                    FormattedFillStyle.DataFormat = FormatIndex;
                    FormattedFillStyle.BorderLeft = BorderStyle.Thin;
                    FormattedFillStyle.BorderRight = BorderStyle.Thin;
                    FormattedFillStyle.LeftBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, 'Ɠ', 'Ǭ');
                    FormattedFillStyle.RightBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, 'ë', '\u0094');
                    FormattedFillStyle.BorderTop = BorderStyle.None;
                    FormattedFillStyle.FillPattern = FillPattern.SolidForeground;
                    FormattedFillStyle.FillForegroundColor = ResourceHelpers.GetColorIndex(IndexedColors.Tan, 'ʢ', '˝');

                    // A filled top-border version: side and top borders plus the solid fill, using
                    // the same FormatIndex.
                    FormattedTopBorderFillStyle = workbook.CreateCellStyle();
                    FormattedTopBorderFillStyle.DataFormat = FormatIndex;
                    FormattedTopBorderFillStyle.BorderLeft = BorderStyle.Thin;
                    FormattedTopBorderFillStyle.BorderRight = BorderStyle.Thin;
                    FormattedTopBorderFillStyle.LeftBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, '˕', 'ʪ');
                    FormattedTopBorderFillStyle.RightBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, '\u0094', 'ë');
                    FormattedTopBorderFillStyle.BorderTop = BorderStyle.Thin;
                    FormattedTopBorderFillStyle.TopBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, '"', ']');
                    FormattedTopBorderFillStyle.FillPattern = FillPattern.SolidForeground;
                    FormattedTopBorderFillStyle.FillForegroundColor = ResourceHelpers.GetColorIndex(IndexedColors.Tan, 'Ý', '¢');
                }

                // Yellow-filled header cell with thin borders on all four sides, centred both
                // horizontally and vertically. The fill needs SolidForeground, or the foreground
                // colour would not show.
                YellowFillCenteredStyle = workbook.CreateCellStyle();
                YellowFillCenteredStyle.FillPattern = FillPattern.SolidForeground;
                YellowFillCenteredStyle.FillForegroundColor = ResourceHelpers.GetColorIndex(IndexedColors.LightYellow, '̌', 'ͳ');
                YellowFillCenteredStyle.Alignment = HorizontalAlignment.Center;
                YellowFillCenteredStyle.VerticalAlignment = VerticalAlignment.Center;
                YellowFillCenteredStyle.BorderBottom = BorderStyle.Thin;
                YellowFillCenteredStyle.BorderLeft = BorderStyle.Thin;
                YellowFillCenteredStyle.BorderRight = BorderStyle.Thin;
                YellowFillCenteredStyle.BorderTop = BorderStyle.Thin;
                YellowFillCenteredStyle.BottomBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, 'Ë', '´');
                YellowFillCenteredStyle.LeftBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, '\u000C', 's');
                YellowFillCenteredStyle.RightBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, 'ȯ', 'ɐ');
                YellowFillCenteredStyle.TopBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, 'F', '9');

                // Like the yellow style but with a cornflower fill and no vertical alignment set,
                // so the NPOI default vertical alignment applies.
                BlueFillCenteredStyle = workbook.CreateCellStyle();
                BlueFillCenteredStyle.FillPattern = FillPattern.SolidForeground;
                BlueFillCenteredStyle.FillForegroundColor = ResourceHelpers.GetColorIndex(IndexedColors.LightCornflowerBlue, 'ʗ', '˨');
                BlueFillCenteredStyle.Alignment = HorizontalAlignment.Center;
                BlueFillCenteredStyle.BorderBottom = BorderStyle.Thin;
                BlueFillCenteredStyle.BorderLeft = BorderStyle.Thin;
                BlueFillCenteredStyle.BorderRight = BorderStyle.Thin;
                BlueFillCenteredStyle.BorderTop = BorderStyle.Thin;
                BlueFillCenteredStyle.BottomBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, ':', 'E');
                BlueFillCenteredStyle.LeftBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, '¥', 'Ú');
                BlueFillCenteredStyle.RightBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, 'ɮ', 'ȑ');
                BlueFillCenteredStyle.TopBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, 'ϩ', 'Ζ');

                // A grey fill with no borders. The next style adds a thin top border to the same
                // grey fill.
                Grey25FillStyle = workbook.CreateCellStyle();
                Grey25FillStyle.FillPattern = FillPattern.SolidForeground;
                Grey25FillStyle.FillForegroundColor = ResourceHelpers.GetColorIndex(IndexedColors.Grey25Percent, 'ͧ', '̘');

                Grey25TopBorderStyle = workbook.CreateCellStyle();
                Grey25TopBorderStyle.FillPattern = FillPattern.SolidForeground;
                Grey25TopBorderStyle.FillForegroundColor = ResourceHelpers.GetColorIndex(IndexedColors.Grey25Percent, '^', '!');
                Grey25TopBorderStyle.BorderTop = BorderStyle.Thin;
                Grey25TopBorderStyle.TopBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, '̊', '͵');

                // Created with all-default settings. It gives callers a style object from this
                // workbook that carries no formatting.
                PlainStyle = workbook.CreateCellStyle();

                TopBorderStyle = workbook.CreateCellStyle();
                TopBorderStyle.BorderTop = BorderStyle.Thin;
                TopBorderStyle.TopBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, 'ď', 'Ű');

                RightBorderStyle = workbook.CreateCellStyle();
                RightBorderStyle.BorderRight = BorderStyle.Thin;
                RightBorderStyle.RightBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, 'Q', '.');

                // Despite the name, this style aligns text to the left horizontally and centres it
                // only vertically. It uses TitleFont, so that font must be created first.
                CenteredFontStyle = workbook.CreateCellStyle();
                CenteredFontStyle.Alignment = HorizontalAlignment.Left;
                CenteredFontStyle.VerticalAlignment = VerticalAlignment.Center;
                CenteredFontStyle.SetFont(TitleFont);

                // Right-aligned and vertically centred text in HeadingFont.
                RightAlignedFontStyle = workbook.CreateCellStyle();
                RightAlignedFontStyle.Alignment = HorizontalAlignment.Right;
                RightAlignedFontStyle.VerticalAlignment = VerticalAlignment.Center;
                RightAlignedFontStyle.SetFont(HeadingFont);

                // Centred cell with a pale-blue solid fill, thin top and right borders, and
                // BodyFont.
                PaleBlueCenteredStyle = workbook.CreateCellStyle();
                PaleBlueCenteredStyle.Alignment = HorizontalAlignment.Center;
                PaleBlueCenteredStyle.VerticalAlignment = VerticalAlignment.Center;
                PaleBlueCenteredStyle.FillPattern = FillPattern.SolidForeground;
                PaleBlueCenteredStyle.FillForegroundColor = ResourceHelpers.GetColorIndex(IndexedColors.PaleBlue, 'ȹ', 'Ɇ');
                PaleBlueCenteredStyle.BorderTop = BorderStyle.Thin;
                PaleBlueCenteredStyle.BorderRight = BorderStyle.Thin;
                PaleBlueCenteredStyle.TopBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, 'ȅ', 'ɺ');
                PaleBlueCenteredStyle.RightBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, 'Ŵ', 'ċ');
                PaleBlueCenteredStyle.SetFont(BodyFont);

                // Left-aligned and vertically centred, with thin top and left borders. It pairs
                // with RightAlignedStyle, which draws top and right borders, to frame a row from
                // both ends.
                CenteredTopLeftStyle = workbook.CreateCellStyle();
                CenteredTopLeftStyle.Alignment = HorizontalAlignment.Left;
                CenteredTopLeftStyle.VerticalAlignment = VerticalAlignment.Center;
                CenteredTopLeftStyle.BorderTop = BorderStyle.Thin;
                CenteredTopLeftStyle.BorderLeft = BorderStyle.Thin;
                CenteredTopLeftStyle.TopBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, 's', '\u000C');
                CenteredTopLeftStyle.LeftBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, '˪', 'ʕ');

                // Right-aligned style with thin top and right borders. It receives the number
                // format only when the format check below passes.
                RightAlignedStyle = workbook.CreateCellStyle();
                RightAlignedStyle.Alignment = HorizontalAlignment.Right;
                RightAlignedStyle.VerticalAlignment = VerticalAlignment.Center;
                RightAlignedStyle.BorderTop = BorderStyle.Thin;
                RightAlignedStyle.BorderRight = BorderStyle.Thin;
                RightAlignedStyle.TopBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, 'ƥ', 'ǚ');
                RightAlignedStyle.RightBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, 'ɽ', 'Ȃ');
                // This is a separate IsMissingFile call with its own char arguments. When it
                // passes, the style reuses the FormatIndex from the earlier lookup, and no new
                // lookup is made here.
                if (!WorkbookExporter.IsMissingFile(format, 'ĭ', 'œ'))
                {
                    RightAlignedStyle.DataFormat = FormatIndex;
                }

                // Left-aligned and vertically centred with only a thin top border, set through
                // GetColorIndex.
                CenteredTopBorderStyle = workbook.CreateCellStyle();
                CenteredTopBorderStyle.Alignment = HorizontalAlignment.Left;
                CenteredTopBorderStyle.VerticalAlignment = VerticalAlignment.Center;
                CenteredTopBorderStyle.BorderTop = BorderStyle.Thin;
                CenteredTopBorderStyle.TopBorderColor = ResourceHelpers.GetColorIndex(IndexedColors.Black, 'ȉ', 'ɶ');

                // The two centred title styles differ only in font: LargeFont here, and
                // SubtitleFont in the next style.
                CenteredHeaderStyle = workbook.CreateCellStyle();
                CenteredHeaderStyle.Alignment = HorizontalAlignment.Center;
                CenteredHeaderStyle.VerticalAlignment = VerticalAlignment.Center;
                CenteredHeaderStyle.SetFont(LargeFont);

                CenteredSubtitleStyle = workbook.CreateCellStyle();
                CenteredSubtitleStyle.Alignment = HorizontalAlignment.Center;
                CenteredSubtitleStyle.VerticalAlignment = VerticalAlignment.Center;
                CenteredSubtitleStyle.SetFont(SubtitleFont);

                // Left-aligned with thin top, left and bottom borders. Unlike the earlier styles,
                // its border colours use IndexedColors.Black.Index directly instead of
                // GetColorIndex.
                CenteredBorderedStyle = workbook.CreateCellStyle();
                CenteredBorderedStyle.Alignment = HorizontalAlignment.Left;
                CenteredBorderedStyle.VerticalAlignment = VerticalAlignment.Center;
                CenteredBorderedStyle.BorderTop = BorderStyle.Thin;
                CenteredBorderedStyle.BorderLeft = BorderStyle.Thin;
                CenteredBorderedStyle.BorderBottom = BorderStyle.Thin;
                CenteredBorderedStyle.TopBorderColor = IndexedColors.Black.Index;
                CenteredBorderedStyle.LeftBorderColor = IndexedColors.Black.Index;
                CenteredBorderedStyle.BottomBorderColor = IndexedColors.Black.Index;

                // Right-aligned with top and bottom borders only, so it can sit between
                // CenteredBorderedStyle and RightAlignedTopBorderStyle in a boxed row.
                RightAlignedBorderedStyle = workbook.CreateCellStyle();
                RightAlignedBorderedStyle.Alignment = HorizontalAlignment.Right;
                RightAlignedBorderedStyle.VerticalAlignment = VerticalAlignment.Center;
                RightAlignedBorderedStyle.BorderTop = BorderStyle.Thin;
                RightAlignedBorderedStyle.BorderBottom = BorderStyle.Thin;
                RightAlignedBorderedStyle.TopBorderColor = IndexedColors.Black.Index;
                RightAlignedBorderedStyle.BottomBorderColor = IndexedColors.Black.Index;
                // This check tests only for a null or empty format and does not call
                // IsMissingFile. A non-empty format therefore gets whatever FormatIndex holds at
                // this point.
                if (!string.IsNullOrEmpty(format))
                {
                    RightAlignedBorderedStyle.DataFormat = FormatIndex;
                }

                // The right-hand closing cell of a boxed row: thin top, right and bottom borders,
                // all coloured with IndexedColors.Black.Index.
                RightAlignedTopBorderStyle = workbook.CreateCellStyle();
                RightAlignedTopBorderStyle.Alignment = HorizontalAlignment.Right;
                RightAlignedTopBorderStyle.VerticalAlignment = VerticalAlignment.Center;
                RightAlignedTopBorderStyle.BorderTop = BorderStyle.Thin;
                RightAlignedTopBorderStyle.BorderRight = BorderStyle.Thin;
                RightAlignedTopBorderStyle.BorderBottom = BorderStyle.Thin;
                RightAlignedTopBorderStyle.TopBorderColor = IndexedColors.Black.Index;
                RightAlignedTopBorderStyle.RightBorderColor = IndexedColors.Black.Index;
                RightAlignedTopBorderStyle.BottomBorderColor = IndexedColors.Black.Index;
                // This uses the same null-or-empty test as RightAlignedBorderedStyle, so the two
                // styles get the format under the same condition.
                if (!string.IsNullOrEmpty(format))
                {
                    RightAlignedTopBorderStyle.DataFormat = FormatIndex;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The static constructor runs once, before the first access to any member of this class.
        /// It sets up the resource resolver before anything else and then gives every field a known
        /// starting value.
        /// </summary>
        [SecuritySafeCritical]
        static ReportStyles()
        {
            // This runs first, ahead of any BuildStyles call and so ahead of every GetColorIndex
            // and IsMissingFile call.
            ResourceHelpers.RegisterResourceResolver();
            BaseFont = null;
            LabelFont = null;
            NoteFont = null;
            DataFormat = null;
            // -1 marks that no format index has been looked up yet. Only a successful GetFormat
            // call in BuildStyles replaces it.
            FormatIndex = -1;
            TitleFont = null;
            HeadingFont = null;
            BodyFont = null;
            LargeFont = null;
            SubtitleFont = null;
            FormattedBorderStyle = null;
            FormattedTopBorderStyle = null;
            FormattedFillStyle = null;
            FormattedTopBorderFillStyle = null;
            YellowFillCenteredStyle = null;
            BlueFillCenteredStyle = null;
            Grey25FillStyle = null;
            Grey25TopBorderStyle = null;
            PlainStyle = null;
            TopBorderStyle = null;
            RightBorderStyle = null;
            CenteredFontStyle = null;
            RightAlignedFontStyle = null;
            PaleBlueCenteredStyle = null;
            CenteredTopLeftStyle = null;
            RightAlignedStyle = null;
            CenteredTopBorderStyle = null;
            CenteredHeaderStyle = null;
            CenteredSubtitleStyle = null;
            CenteredBorderedStyle = null;
            RightAlignedBorderedStyle = null;
            RightAlignedTopBorderStyle = null;
        }
    }
}
