/*
 * Tiles forms into a grid, either inside one given rectangle or spread across the working areas of
 * all attached screens. Both Arrange overloads ask TryGetLayout for a row count and a column count
 * per row. They give every row an equal share of the height and split each row's width equally
 * among its forms, taking forms in list order through one running index. A null list, a failed
 * layout or no screens returns before any form is moved.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace beeUI
{
    public static partial class FormsArrange
    {
        /// <summary>
        /// Fills rows top to bottom and each row left to right. Integer division can leave a few
        /// pixels unused at the right and bottom edges of the area.
        /// </summary>
        public static void Arrange(List<Form> windows, Rectangle workingArea)
        {
            var windowCount = 0;
            int rows;
            int[] columns;

            if (windows == null)
            {
                return;
            }
            if (!TryGetLayout(windows.Count, out rows, out columns))
            {
                return;
            }
            if (rows < 1)
            {
                return;
            }
            if (columns == null)
            {
                return;
            }
            int height = workingArea.Height / rows;
            for (int i = 0; i < rows; i++)
            {
                // Stops once every form in the list has been placed, even if rows remain.
                if (windowCount >= windows.Count)
                {
                    return;
                }
                int columnCount = columns[i];
                if (columnCount >= 1)
                {
                    int width = workingArea.Width / columnCount;
                    for (int j = 0; j < columnCount; j++)
                    {
                        Control inst = windows[windowCount];
                        windowCount++;
                        // A null entry fails this test, so it is skipped but still uses up its
                        // grid slot.
                        if (inst is Form)
                        {
                            int x = workingArea.X + (j * width);
                            int y = workingArea.Y + (i * height);
                            (inst as Form).Size = new Size(width, height);
                            (inst as Form).Location = new Point(x, y);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Divides the forms among the screens, then tiles each screen's share inside that screen's
        /// working area, continuing through the list with one running index.
        /// </summary>
        public static void Arrange(List<Form> windows)
        {
            if (windows == null)
            {
                return;
            }
            int windowCount = 0;
            if (Screen.AllScreens.Length < 1)
            {
                return;
            }
            // Example: 5 forms on 2 screens gives perScreen 2 and remainder 1, so screen 0 takes 3
            // forms and screen 1 takes 2.
            int perScreen = windows.Count / Screen.AllScreens.Length;
            int remainder = windows.Count % Screen.AllScreens.Length;
            for (int i = 0; i < Screen.AllScreens.Length; i++)
            {
                int screenWindows = perScreen;
                if (i < remainder)
                {
                    screenWindows++;
                }
                // With fewer forms than screens, later screens still get a one-slot layout; the
                // check inside the row loop returns once the list is used up.
                if (screenWindows < 1)
                {
                    screenWindows = 1;
                }
                int rows;
                int[] columns = null;
                if (!TryGetLayout(screenWindows, out rows, out columns))
                {
                    return;
                }
                if (rows < 1)
                {
                    return;
                }
                if (columns == null)
                {
                    return;
                }
                Rectangle tt = Screen.AllScreens[i].WorkingArea;
                int height = tt.Height / rows;
                for (int j = 0; j < rows; j++)
                {
                    if (windowCount >= windows.Count)
                    {
                        return;
                    }
                    int columnCount = columns[j];
                    if (columnCount >= 1)
                    {
                        int width = tt.Width / columnCount;
                        for (int k = 0; k < columnCount; k++)
                        {
                            object inst = windows[windowCount];
                            windowCount++;
                            if (inst != null)
                            {
                                int x = tt.X + (k * width);
                                int y = tt.Y + (j * height);
                                (inst as Form).Size = new Size(width, height);
                                (inst as Form).Location = new Point(x, y);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false for zero windows. Otherwise it returns true with a row count and a columns
        /// array whose entries add up to windowCount.
        /// </summary>
        private static bool TryGetLayout(int windowCount, out int rows, out int[] columns)
        {
            bool flag;
            columns = null;
            rows = 1;
            if (windowCount == 0)
            {
                return false;
            }
            try
            {
                // One to three windows go side by side in a single row.
                if (windowCount < 4)
                {
                    columns = new int[1];
                    for (int i = 0; i < 1; i++)
                    {
                        columns[i] = windowCount;
                    }
                    rows = 1;
                }
                else
                {
                    // Rows are the integer square root, and the leftover columns go to the last
                    // rows. For 7 windows: rowCount 2, extra 1, perRow 3, remainder 1, firstLarger
                    // 1, giving [3, 4]. For 10: rowCount 3, perRow 3, remainder 1, firstLarger 2,
                    // giving [3, 3, 4].
                    int rowCount = (int)Math.Sqrt(windowCount);
                    int perRow = rowCount;
                    columns = new int[rowCount];
                    int extra = (windowCount - (rowCount * perRow)) / rowCount;
                    perRow += extra;
                    int remainder = windowCount - (rowCount * perRow);
                    int firstLarger = rowCount - remainder;
                    for (int i = 0; i < rowCount; i++)
                    {
                        // From this row on, perRow stays one higher, so the final `remainder` rows
                        // each hold one extra window.
                        if (i == firstLarger)
                        {
                            perRow++;
                        }
                        columns[i] = perRow;
                    }
                    rows = rowCount;
                }
                flag = true;
            }
            catch
            {
                flag = false;
            }
            return flag;
        }
    }
}
