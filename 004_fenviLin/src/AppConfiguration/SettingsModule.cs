/*
 * Gives module-wide access to the default settings instance and holds a shared delimiter array.
 */
using System.ComponentModel.Design;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using fenviLin.My;

namespace AppConfiguration;

[StandardModule]
[HideModuleName]
internal static class SettingsModule
{
    [HelpKeyword("My.Settings")]
    internal static MySettings Settings
    {
        get
        {
            return MySettings.Default;
        }
    }

    /// <summary>
    /// Not initialized here, so it stays null until assigned.
    /// </summary>
    internal static char[] Delimiters;
}
