/*
 * Keeps the running control's private state in one nested class: a run counter, the optional
 * cancellation source fired by the stop button, and the container panel and layout table built
 * during designer setup.
 */
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IxroLio.Search.Engine;
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace IxroLio.Search.UI.AutoBrief
{
    public partial class CtlAutoBriefRunning
    {
        private sealed class AutoBriefRunningPrivateData
        {
            /// <summary>
            /// Starts at 1; DecrementRunCounter clamps at zero and returns true only on reaching
            /// zero, so each IncrementRunCounter call needs a matching decrement.
            /// </summary>
            public int RunCounter;
            /// <summary>
            /// Null when none is passed to the constructor, which then hides the stop button.
            /// </summary>
            public CancellationTokenSource Cancel;
            public PanelEx Container;
            public beeTableLayoutPanel HeaderLayout;
        }

        [StructLayout(LayoutKind.Auto)]
        internal struct ControlHandles
        {
            internal SearchOptionMoneynessRange Moneyness;
            internal EventHandler ClickHandler;
            internal System.Windows.Forms.Label TitleLabel;
            internal System.Windows.Forms.Label DetailLabel;
            internal PanelEx Panel;
            internal ComboBoxEx SymbolCombo;
            internal beeDoubleInput ValueInput;
        }
    }
}
