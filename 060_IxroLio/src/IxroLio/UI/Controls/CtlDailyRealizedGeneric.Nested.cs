/*
 * Nested helper types for the daily realized control. A stateless selector returns the date key of
 * a date-to-item pair. Two holder classes group references to related button-panel and input-field
 * controls under one object; they add no behavior, and their fields stay null until other code
 * assigns them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using galdaLio;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar;

namespace IxroLio.UI.Controls
{
    /// <summary>
    /// Control de realizado diario.
    /// </summary>
    public sealed partial class CtlDailyRealizedGeneric : UserControl
    {
        [Serializable]
        internal sealed class DailyRealizedKeySelector
        {
            /// <summary>
            /// Shared instance built once by the static constructor; the class holds no state, so
            /// one instance can serve every caller.
            /// </summary>
            public static readonly DailyRealizedKeySelector Instance;

            static DailyRealizedKeySelector()
            {
                Instance = new DailyRealizedKeySelector();
            }

            public DailyRealizedKeySelector()
            {
            }

            /// <summary>
            /// Returns only the pair's date key and ignores the item, so pairs can be ordered or
            /// grouped by date.
            /// </summary>
            internal DateTime SelectKey(KeyValuePair<DateTime, DailyRealizedItem> item)
            {
                return item.Key;
            }
        }

        internal sealed class ButtonPanelControls
        {
            internal App.OptionStrategyEditors.OptionStrategyEditor ItemSource;
            internal App.OptionStrategyEditors.StrategyEditorControl ItemFilter;
            /// <summary>
            /// The delegate is empty until assigned, so any code that invokes it must allow for
            /// null.
            /// </summary>
            internal EventHandler<EventArgs> ClickHandler;
            internal beeTableLayoutPanel ButtonTable;
            internal ButtonX ActionButton;

            internal ButtonPanelControls()
            {
            }
        }

        internal sealed class InputFieldControls
        {
            /// <summary>
            /// The constructor does not create this container, so it remains null until set.
            /// </summary>
            internal IContainer Components;
            internal beeTableLayoutPanel InputTable;
            internal Label TitleLabel;
            internal Label DateLabel;
            internal Label ValueLabel;
            internal beeDoubleInput FirstInput;
            internal beeDoubleInput SecondInput;
            internal beeDoubleInput ThirdInput;

            internal InputFieldControls()
            {
            }
        }
    }
}
