/*
 * Anchors a PNG picture to sheet cells by turning a desired width and height in millimetres into a
 * client anchor. InsertPicture checks the mode. It then asks GetWidthOffset and GetHeightOffset
 * for a start index, end index and end-cell offset on each axis. Those helpers enlarge the one
 * cell, keep the picture inside it, or hand off to the spanning helpers that walk further columns
 * or rows. Offsets are fractions of 1023 across or 255 down on HSSF sheets, and EMUs (36000 per
 * millimetre) otherwise.
 */
using System;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;

namespace ExcelReport
{
	/// <summary>
	/// Inserts pictures into a sheet, anchored to cells.
	/// </summary>
	internal static class PictureInserter
	{
		/// <summary>
		/// Inserts the picture at the given cell. Mode 1 resizes the row and spans columns,
		/// mode 2 resizes the column and spans rows, mode 3 resizes both, mode 7 spans both.
		/// </summary>
		public static bool InsertPicture(int column, int row, ISheet sheet, IDrawing drawing, string filePath, double width, double height, int mode)
		{
			try
			{
				// Other modes return false before the sheet is touched, so the offset helpers
				// below always see a supported mode.
				if (mode != 1 && mode != 2 && mode != 3 && mode != 7)
					return false;

				CellOffset widthCell =		GetWidthOffset(sheet, column, width, mode), 
								heightCell =	GetHeightOffset(sheet, row, height, mode);

				// The picture starts at the first cell's top-left corner; only the end offsets
				// vary.
				IClientAnchor anchor = sheet.Workbook.GetCreationHelper().CreateClientAnchor();
				anchor.Dx1 = 0;
				anchor.Dy1 = 0;

				if (widthCell != null)
				{
					anchor.Dx2 = widthCell.EmuOffset;
					anchor.Col1 = widthCell.CellIndex;
					anchor.Col2 = widthCell.EndIndex;
				}
				
				if (heightCell != null)
				{
					anchor.Dy2 = heightCell.EmuOffset;
					anchor.Row1 = heightCell.CellIndex;
					anchor.Row2 = heightCell.EndIndex;
				}

				anchor.AnchorType = AnchorType.MoveAndResize;
				// The bytes are registered as PNG whatever the file holds; a missing file throws
				// and ends in false.
				int pictureIdx = sheet.Workbook.AddPicture(File.ReadAllBytes(filePath), PictureType.PNG);
				drawing.CreatePicture(anchor, pictureIdx);
				return true;
			}
			catch
			{
				// A row or column already resized by the helpers stays resized after a failure.
				return false;
			}
		}
		
		private static CellOffset GetWidthOffset(ISheet sheet, int columnIdx, double desiredWidth, int mode)
		{
			CellOffset result = null;
			double currentColWidth = ColumnWidthConverter.WidthToPoints((short)sheet.GetColumnWidth(columnIdx));
			int widthUnits;

			if (currentColWidth < desiredWidth)
			{
				if (mode == 2 || mode == 3)
				{
					// Widening the column makes the picture fill it, so the HSSF offset always
					// works out to 1023, the full cell.
					sheet.SetColumnWidth(columnIdx, ColumnWidthConverter.PointsToWidth(desiredWidth));
					if (sheet is HSSFSheet)
						widthUnits = (int)(desiredWidth * (1023d / desiredWidth));
					else
						widthUnits = (int)desiredWidth * 36000;
					result = new CellOffset(columnIdx, columnIdx, widthUnits);
				}
				else if (mode == 1 || mode == 7)
				{
					result = GetSpanningWidthOffset(sheet, columnIdx, desiredWidth);
				}
			}
			else
			{
				// The picture fits in the column, so the HSSF offset is the share it covers; for
				// example, 10 mm in a 20 mm column gives 10*1023/20 = 511.
				if (sheet is HSSFSheet)
					widthUnits = (int)(desiredWidth * (1023d / currentColWidth));
				else
					widthUnits = (int)desiredWidth * 36000;
				result = new CellOffset(columnIdx, columnIdx, widthUnits);
			}
			return result;
		}

		private static CellOffset GetHeightOffset(ISheet sheet, int rowIdx, double desiredHeight, int mode)
		{
			CellOffset result = null;
			IRow row = sheet.GetRow(rowIdx);
			// GetRow gives null for a row never created; creating it provides a height to measure
			// and set.
			if (!(row is IRow))
				row = sheet.CreateRow(rowIdx);

			// Points divided by 2.83, about the points in a millimetre, give the height in
			// millimetres.
			double currentRowHeight = row.HeightInPoints / 2.83;
			int heightUnits;

			if (currentRowHeight < desiredHeight)
			{
				if (mode == 1 || mode == 3)
				{
					row.HeightInPoints = (float)(desiredHeight * 2.83);
					if (sheet is HSSFSheet)
						heightUnits = (int)(desiredHeight * (255d / desiredHeight));
					else
						heightUnits = (int)(desiredHeight * 36000d);
					result = new CellOffset(rowIdx, rowIdx, heightUnits);
				}
				else if (mode == 2 || mode == 7)
				{
					result = GetSpanningHeightOffset(sheet, rowIdx, desiredHeight);
				}
			}
			else
			{
				if (sheet is HSSFSheet)
					heightUnits = (int)(desiredHeight * (255d / currentRowHeight));
				else
					heightUnits = (int)(desiredHeight * 36000d);
				result = new CellOffset(rowIdx, rowIdx, heightUnits);
			}
			return result;
		}

		private static CellOffset GetSpanningWidthOffset(ISheet sheet, int columnIdx, double desiredWidth)
		{
			double totalWidth = 0d;
			double colWidth = 0d;
			int lastColumn = columnIdx;

			// Each column counts its width plus 2; the loop stops on the first column that brings
			// the total to desiredWidth or past it.
			while (totalWidth < desiredWidth)
			{
				colWidth = ColumnWidthConverter.WidthToPoints((short)sheet.GetColumnWidth(lastColumn));
				totalWidth += colWidth + 2d;
				lastColumn++;
			}
			// The loop leaves lastColumn one past the column added last.
			lastColumn--;

			// When the whole-number totals match, the picture ends at the far edge of the last
			// column.
			if ((int)totalWidth == (int)desiredWidth)
			{
				if (sheet is HSSFSheet)
					return new CellOffset(columnIdx, lastColumn, 1023);
				return new CellOffset(columnIdx, lastColumn, (int)desiredWidth * 36000);
			}

			// The remaining value is the part of the last column used; for example, desiredWidth
			// 30 with 10 mm columns gives totals 12, 24 and 36, so 30-(36-10) = 4, and on HSSF
			// 1023/10*4 = 409.
			double remaining = desiredWidth - (totalWidth - colWidth);
			if (remaining < 0d)
				remaining = 0d;

			int widthUnits;
			if (sheet is HSSFSheet)
				widthUnits = (int)(1023d / colWidth * remaining);
			else
				widthUnits = (int)remaining * 36000;
			return new CellOffset(columnIdx, lastColumn, widthUnits);
		}

		private static CellOffset GetSpanningHeightOffset(ISheet sheet, int rowIdx, double desiredHeight)
		{
			double rowHeight = 0d;
			double totalHeight = 0d;
			int lastRow = rowIdx;

			while (totalHeight < desiredHeight)
			{
				IRow row = sheet.GetRow(lastRow);
				if (!(row is IRow))
					row = sheet.CreateRow(lastRow);
				rowHeight = row.HeightInPoints / 2.83;
				totalHeight += rowHeight;
				lastRow++;
			}
			lastRow--;

			if ((int)totalHeight == (int)desiredHeight)
			{
				if (sheet is HSSFSheet)
					return new CellOffset(rowIdx, lastRow, 255);
				return new CellOffset(rowIdx, lastRow, (int)desiredHeight * 36000);
			}

			// For example, 15 pt rows (about 5.3 mm) and 12 mm desired give totals 5.3, 10.6 and
			// 15.9, so about 1.4 remains, and on HSSF 255/5.3*1.4 gives about 67.
			double remaining = desiredHeight - (totalHeight - rowHeight);
			if (remaining < 0d)
				remaining = 0d;

			int heightUnits;
			if (sheet is HSSFSheet)
				heightUnits = (int)(remaining * (255d / rowHeight));
			else
				heightUnits = (int)remaining * 36000;
			return new CellOffset(rowIdx, lastRow, heightUnits);
		}
	}

	/// <summary>
	/// Helper class to convert between different Excel units
	/// </summary>
	internal static class ColumnWidthConverter
	{
		/// <summary>
		/// PixelsToWidth indexes this table by pixels % 7 to add the units for a partial character.
		/// </summary>
		public static readonly int[] CharPixelTable = { 0, 36, 73, 109, 146, 182, 219 };

		/// <summary>
		/// Converts pixels (width) into Excel width units.
		/// </summary>
		public static short PixelsToWidth(int pixels)
		{
			// Still don't know how they calculate it this way.
			short charWidth = (short)(256 * (pixels / 7));
			return ((short)(charWidth + (short)CharPixelTable[pixels % 7]));
		}

		/// <summary>
		/// Converts pixels into millimetres.
		/// </summary>
		public static double PixelsToPoints(int pixels) => pixels / 3.78;

		/// <summary>
		/// Converts Excel width units into pixels.
		/// </summary>
		public static int WidthToPixels(short widthUnits)
		{
			// Each whole 256 units counts 7 pixels, and the rest adds one pixel per 36 units,
			// rounded; for example, 600 gives 2*7 + round(88/36) = 16.
			int pixels = (widthUnits / 256) * 7;
			short offsetWidthUnits = widthUnits;
			int offsetPixels = 256;

			int offsetPixelsRounded = (int)Math.Round((double)((double)(offsetWidthUnits % offsetPixels) / 36));
			return (pixels + offsetPixelsRounded);
		}

		/// <summary>
		/// Converts Excel width units into millimetres.
		/// </summary>
		public static double WidthToPoints(short widthUnits) => (WidthToPixels(widthUnits) / 3.78);

		/// <summary>
		/// Converts millimetres into Excel width units.
		/// </summary>
		public static int PointsToWidth(double value) => PixelsToWidth((int)(value * 3.78));
	}
}
