using System.ComponentModel;
using System.Runtime.InteropServices;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace App.Optimization
{
    /// <summary>
    /// Named by callers as a string-decoder key and as the holder of OptimizeParameterForm's
    /// designer handles (the class was not in the source).
    /// </summary>
    internal sealed class AnalysisTabsControl
    {
        [StructLayout(LayoutKind.Auto)]
        internal struct ControlHandles
        {
            internal IContainer Ⴈ;
            internal ButtonX Ⴅ;
            internal beeTableLayoutPanel Ⴃ;
            internal TextBoxX Ⴀ;
            internal QatCustomizeItem Ⴗ;
        }
    }
}
