using System;

namespace PortfolioCharts
{
    /// <summary>Marks the obfuscator's helper attribute classes (PayloadAttribute, StateCodeAttribute); it carries no data.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    internal sealed partial class MarkerAttribute : Attribute
    {
    }
}
