using System.Runtime.CompilerServices;


#nullable disable
namespace PortfolioCharts;

internal sealed partial class PortfolioLine
{
    private string label;
    private double ratio;

    [SpecialName]
    public string GetLabel()
    {
        return label;
    }

    [SpecialName]
    public void SetLabel(string value)
    {
        label = value;
    }

    [SpecialName]
    public double GetAmount()
    {
        return values.Value;
    }

    [SpecialName]
    public void SetAmount(double value)
    {
        values.Value = value;
    }

    [SpecialName]
    public double GetRatio()
    {
        return ratio;
    }

    [SpecialName]
    public void SetRatio(double value)
    {
        ratio = value;
    }
}
