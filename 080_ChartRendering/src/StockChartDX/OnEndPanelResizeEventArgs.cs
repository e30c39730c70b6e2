using System;

namespace StockChartDX
{
    public class OnEndPanelResizeEventArgs : EventArgs
    {
        internal static void WriteString(global::System.IO.BinaryWriter writer, string value, int key, char salt) => writer.Write(value ?? string.Empty);

        /// <summary>
        /// Индекс панели, в которой изменялся размер
        /// </summary>
        public int PanelIndex;
        /// <summary>
        /// Верхняя точка по цене
        /// </summary>
        public double Y1;
        /// <summary>
        /// Lower price bound of the resized panel, paired with Y1 as the top.
        /// </summary>
        public double Y2;
    }
}
