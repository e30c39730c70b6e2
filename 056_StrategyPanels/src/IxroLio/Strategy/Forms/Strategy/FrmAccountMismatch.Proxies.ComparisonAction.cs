// The proxy members of FrmAccountMismatch (other than its decoders) that
// ctlStrategy and its pieces call and no file holds. Each does what its name, arguments and the callers' twins say:
// the thread ids are compared with the GUI thread's managed id (frmFullAutoOrderNotification reads it the same way);
// the symbol comparison is SymbolSelection's == operator; the option's visibility and calculation copy as their twin
// PositionImportControl.9; the layout load as StrategyLayout's own loader; the comparison actions as the plain calls
// beside them (ChainSetDefaultFilters: whatIfControl.SetDefaultFilters(); PayoffPrint; ComparisonOpenQuickCompare);
// the pictures' TabStop as every designer writes it; the rest are the hosted controls' plain members.
using System;
using System.Threading;
using System.Windows.Forms;
using DataFeed;
using galdaLio;
using galdaLio.Misc;
using galdaLio.Options;
using galdaLio.Strategies;
using IxroLio.Chain.Controls;
using IxroLio.Workflow.Designer;

namespace IxroLio.Strategy.Forms.Strategy
{
    internal partial class FrmAccountMismatch
    {
        internal static int GetThreadId<T0>(T0 thread, char key1, char key2) where T0 : class
        {
            return (thread as Thread).ManagedThreadId;
        }

        internal static int GetManagedThreadId<T0>(T0 thread, char key1, char key2) where T0 : class
        {
            return (thread as Thread).ManagedThreadId;
        }

        internal static int GetEquityTemplate<T0>(T0 thread, char key1, char key2) where T0 : class
        {
            return (thread as Thread).ManagedThreadId;
        }

        internal static bool AreSymbolsEqual<T0, T1>(T0 first, T1 second, int key1, int key2) where T0 : SymbolSelection where T1 : SymbolSelection
        {
            return first == second;
        }

        internal static void SetUnderlyingId<T0>(T0 exchangeInfo, Guid id, int key1, int key2) where T0 : StrategyMonetaryExchangeInfo
        {
            exchangeInfo.UnderlyingID = id;
        }

        // The key XOR 46 sets the default filters, 47 prints the payoff, 48 opens the quick comparison.
        internal static void RunComparisonAction(ctlComparison comparison, int key1, int key2)
        {
            switch (key1 ^ key2)
            {
                case 46:
                    comparison.SetDefaultFilters();
                    break;
                case 47:
                    comparison.PrintPayoff();
                    break;
                case 48:
                    comparison.OpenQuickComparison();
                    break;
            }
        }

        internal static void SetStrikeTextColor<T0>(T0 chain, System.Drawing.Color color, int key1, int key2) where T0 : ctlChain
        {
            chain.ColorStrikeText = color;
        }

        // The chain form's closing handler detaches what the opening attached (chain.OnFiltersChanged += ApplyChainFilters).
        internal static void ႤႥ(ctlChain chain, EventHandler handler, int key1, int key2)
        {
            chain.OnFiltersChanged -= handler;
        }

        internal static void AddPaletteItemHandler<T0, T1>(T0 list, T1 handler, int key1, int key2) where T0 : ctlWorkflowList where T1 : class
        {
            list.OnPaletteItemSelected += handler as OnPaletteItemSelectedDelegate;
        }

        internal static Control.ControlCollection GetControls<T0>(T0 parent, char key1, int key2) where T0 : Control
        {
            return parent.Controls;
        }

        internal static bool GetEditing<T0>(T0 list, char key1, int key2) where T0 : ctlWorkflowList
        {
            return list.Editing;
        }

        internal static void SetTabStop<T0>(T0 picture, bool value, char key1, int key2) where T0 : PictureBox
        {
            picture.TabStop = value;
        }

        internal static object LoadLayout<T0>(T0 fileName, bool logErrors, ref Exception exception, int key1, char key2) where T0 : class
        {
            return StrategyLayout.LoadFromFileBinary(fileName as string, logErrors, out exception);
        }

        internal static void SetOptionHidden<T0>(T0 option, bool value, int key1, int key2) where T0 : Option
        {
            option.Hidden = value;
        }

        internal static object GetCalcCopy<T0>(T0 option, int key1, char key2) where T0 : Option
        {
            return option.GetCalcObjectCopy();
        }
    }
}
