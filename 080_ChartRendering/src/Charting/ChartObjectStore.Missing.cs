using StockChartDX;

namespace Charting
{
    internal sealed partial class ChartObjectStore
    {
        /// <summary>The bar position of a drawing's first point (the X of what GetObjectY reads); NaN for an unknown name.</summary>
        public double GetObjectX(string name)
        {
            name = AreaSeriesRenderer.ToLowerText(name, 969, 'ϒ');

            if (Annotations2.TryGetValue(name, out EmbeddedAssemblyLoader annotation))
                return annotation.AnchorPoint.X;

            if (Lines.TryGetValue(name, out DrawingTool line))
                return line.StartPoint.X;

            if (Annotations.TryGetValue(name, out DrawingObjectBase drawing))
                return drawing.StartValue.X;

            if (Indicators.TryGetValue(name, out OrderLine orderLine))
                return orderLine.StartValue.X;

            return double.NaN;
        }

        /// <summary>The bar position of a drawing's second point (the X of what GetObjectYAlt reads); NaN for an unknown name.</summary>
        public double GetObjectXAlt(string name)
        {
            name = AreaSeriesRenderer.ToLowerText(name, 297, 'Ĳ');

            if (Annotations2.TryGetValue(name, out EmbeddedAssemblyLoader annotation))
                return annotation.AnchorPoint.X;

            if (Lines.TryGetValue(name, out DrawingTool line))
                return line.EndPoint.X;

            if (Annotations.TryGetValue(name, out DrawingObjectBase drawing))
                return drawing.EndValue.X;

            if (Indicators.TryGetValue(name, out OrderLine orderLine))
                return orderLine.EndValue.X;

            return double.NaN;
        }
    }
}
