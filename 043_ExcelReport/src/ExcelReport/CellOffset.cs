/*
 * Holds a cell range's start and end index and an offset inside the end cell.
 */
namespace ExcelReport
{
	internal sealed class CellOffset
	{
		public int CellIndex, EndIndex, EmuOffset;

		public CellOffset(int cellIndex, int endIndex, int emuOffset)
		{
			CellIndex = cellIndex;
			EndIndex = endIndex;
			EmuOffset = emuOffset;
		}
	}
}
