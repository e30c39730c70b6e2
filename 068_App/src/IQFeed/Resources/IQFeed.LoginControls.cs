using System.ComponentModel;
using DevComponents.DotNetBar.Controls;

namespace IQFeed.Resources
{
    internal sealed partial class IQFeed
    {
        /// <summary>
        /// The login panel's shared controls (password box, create-account box) and their components.
        /// </summary>
        internal sealed class LoginControls
        {
            public TextBoxX PasswordText;

            public CheckBoxX CreateAccountCheckBox;

            public IContainer Components;
        }
    }

    // The login panel's message texts: their resource table is not in the source.
    internal static class Strings
    {
        internal static string MessageCaption => null;

        internal static string ProductIDWarningMessage => null;

        internal static string PasswordWarningMessage => null;
    }
}
