// Members that ctlCointegrationResult.PairRemoval.cs (the filtered-results and remove-pair piece) names and that no file holds:
// the question box of Bee.Definitions.Forms, the language lookup, the form invoker of lorriTix.forms and the title key of
// the remove question.
using System;
using System.Windows.Forms;

namespace Bee.Definitions.Forms
{
    internal enum ButtonNames
    {
        Yes,
        No
    }

    internal static class MessageBox
    {
        // The question box of this build: its arguments are those of beeUI.beeDialogs.ShowTaskDialog, in the same order, and
        // its answer is compared with ShowTaskDialog's first-button result (100).
        internal static int ShowQuestion(string title, string message, string[] buttons, IWin32Window owner, string footerText, string iconPath, bool dontShowAgain, string footerSymbol)
        {
            return beeUI.beeDialogs.ShowTaskDialog(title, message, buttons, owner, footerText, iconPath, dontShowAgain, footerSymbol);
        }
    }
}

namespace lorriTix.forms
{
    internal static class Common
    {
        // Runs the method on the control's GUI thread (the caller swallows a failed marshal).
        internal static void Controls_Invoke(Control control, Delegate method)
        {
            control.Invoke(method);
        }
    }
}

namespace lorriTix.Resources.Controls
{
    internal sealed partial class ctlCointegrationResult_it
    {
        internal static string RemovePairQuestionTitle
        {
            get
            {
                return ResourceManager.GetString("RemovePairQuestionTitle", resourceCulture);
            }
        }
    }
}

namespace lorriTix.Classes
{
    // The language tables of this build are not in the source. These bodies are not pinned by any caller: they return the
    // empty text.
    internal sealed class Language
    {
        internal static Language Current { get; } = new Language();

        internal string GetButtonString(Bee.Definitions.Forms.ButtonNames button)
        {
            return string.Empty;
        }

        internal string GetString(string key)
        {
            return string.Empty;
        }
    }
}
