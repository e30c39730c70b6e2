using System;

namespace StockChartDX
{
    /// <summary>
    /// Аргументы события при изменении стиля графика
    /// </summary>
    public class OnChangeChartStyleEventArgs : EventArgs
    {
        /// <summary>
        /// Новый стиль графика
        /// </summary>
        public PriceStyleEnum Style;
    }
}
