/*
 * Serves localized strings from an embedded resource set and provides a set of small static
 * helpers that each read a property, set one or call one member only when two integer or character
 * keys match. The ResourceManager property builds its manager lazily on first access, using
 * GetAssembly to find the assembly that holds this type. Each LoadText method then looks up one
 * resource name, produced by a helper in another class, using the shared Culture override. The
 * static constructor calls frmDataLogin.HookResourceResolve before any of these members is first
 * used. Each helper computes a selector as the XOR of its two keys minus a fixed constant, and
 * acts only when that selector is 0, or 1 where a second branch exists; any other key pair makes
 * the call do nothing or return a default.
 */
namespace brameDor.Resources.Forms.Ribbon;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
internal sealed partial class RibbonNewsReader
{
    /// <summary>
    /// Cached manager, created on the first read of ResourceManager and reused by every later
    /// lookup.
    /// </summary>
    private static global::System.Resources.ResourceManager resourceMan;

    /// <summary>
    /// Culture passed to every GetString call; while it is null, the lookups use the current
    /// thread's CurrentUICulture.
    /// </summary>
    private static global::System.Globalization.CultureInfo resourceCulture;

    internal RibbonNewsReader()
    {
    }

    /// <summary>
    /// Returns the cached ResourceManager instance used by this class.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager
    {
        get
        {
            // The manager is built only once. Its base name must match the embedded resources'
            // full name, or lookups throw MissingManifestResourceException.
            if (resourceMan is null)
            {
                // GetAssembly gets keys 661 and 656: 661 ^ 656 is 5, and 5 - 5 is 0, so it returns
                // this type's Assembly. Keys with any other XOR would pass a null assembly, which
                // the ResourceManager constructor rejects with ArgumentNullException.
                resourceMan = new global::System.Resources.ResourceManager("brameDor.Resources.Forms.Ribbon.RibbonNewsReader", GetAssembly(typeof(global::brameDor.Resources.Forms.Ribbon.RibbonNewsReader), 661, 656));
            }

            return resourceMan;
        }
    }

    /// <summary>
    /// Overrides the current thread's CurrentUICulture property for all
    /// resource lookups using this strongly typed resource class.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture
    {
        get
        {
            return resourceCulture;
        }

        set
        {
            resourceCulture = value;
        }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static string LoadTextA()
    {
        // Each LoadText method passes a computed resource name and the Culture override to
        // GetString; a name absent from the resource set yields null.
        return ResourceManager.GetString(RibbonOverSpreadWatchlist.DecodeString(96013101, 2, null), resourceCulture);
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static string LoadTextB()
    {
        return ResourceManager.GetString(global::App.Ribbon.ThemeSelectorControl.ResolveText('\u0013', 17, 387665441, 4), resourceCulture);
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static string LoadTextC()
    {
        return ResourceManager.GetString(RibbonNew.DecodeString(8, null, 2, 1391151895), resourceCulture);
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static string LoadTextD()
    {
        return ResourceManager.GetString(RibbonOverSpreadWatchlist.DecodeString(96013305, 5, null), resourceCulture);
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static string LoadTextE()
    {
        return ResourceManager.GetString(global::App.Ribbon.DataFeedGridForm.DecryptString(2, 470646706, 3, '\u0088'), resourceCulture);
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static string LoadTextF()
    {
        return ResourceManager.GetString(frmUIPreview.DecodeString(9, 1, 3, 1081817602), resourceCulture);
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static string LoadTextG()
    {
        return ResourceManager.GetString(frmUIPreview.DecodeString(8, 1, 7, 1081817613), resourceCulture);
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static string LoadTextH()
    {
        return ResourceManager.GetString(global::App.Ribbon.DataFeedGridForm.DecryptString(22, 470646638, 4, 'e'), resourceCulture);
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static string LoadTextI()
    {
        return ResourceManager.GetString(RibbonNew.DecodeString(13, null, 2, 1391151935), resourceCulture);
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static string LoadTextJ()
    {
        return ResourceManager.GetString(global::App.Ribbon.SplashForm.DecodeString(1L, 'Ø', 6, 727892903), resourceCulture);
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    internal static string LoadTextK()
    {
        return ResourceManager.GetString(global::App.Ribbon.ThemeSelectorControl.ResolveText('£', 8, 387665454, 6), resourceCulture);
    }

    [global::System.Security.SecuritySafeCritical]
    static RibbonNewsReader()
    {
        // A static constructor runs once, before the first access to any static member, so this
        // call completes before the first resource lookup made through this class.
        frmDataLogin.HookResourceResolve();
    }

    [global::System.Security.SecuritySafeCritical]
    internal static void ConfigureGridPanel<T0>(T0 panel, bool value, int key1, char key2)
        where T0 : global::DevComponents.DotNetBar.SuperGrid.GridPanel
    {
        int selector = (key1 ^ key2) - 113;
        if (selector == 0)
        {
            panel.AllowRowHeaderResize = value;
        }
        else if (selector == 1)
        {
            panel.ShowToolTips = value;
        }
    }

    [global::System.Security.SecuritySafeCritical]
    internal static string GetThemeName(ref global::DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, char key1, int key2)
    {
        // Mismatched keys return null, which callers cannot tell apart from a ThemeName that is
        // itself null.
        if ((key1 ^ key2) - 42 == 0)
        {
            return parameters.ThemeName;
        }

        return null;
    }

    [global::System.Security.SecuritySafeCritical]
    internal static void ApplyBorderTop<T0>(T0 style, global::DevComponents.DotNetBar.eStyleBorderType borderType, int key1, char key2)
        where T0 : global::DevComponents.DotNetBar.ElementStyle
    {
        // The border is assigned only when the XOR is 43; otherwise the style keeps its current
        // BorderTop.
        if ((key1 ^ key2) - 43 == 0)
        {
            style.BorderTop = borderType;
        }
    }

    [global::System.Security.SecuritySafeCritical]
    internal static global::System.Reflection.Assembly GetAssembly<T0>(T0 type, int key1, int key2)
        where T0 : global::System.Type
    {
        if ((key1 ^ key2) - 5 == 0)
        {
            return type.Assembly;
        }

        return null;
    }

    [global::System.Security.SecuritySafeCritical]
    internal static global::System.DateTime GetCurrentTime(int key1, int key2)
    {
        // Mismatched keys return default(DateTime), which is DateTime.MinValue, rather than the
        // local current time.
        if ((key1 ^ key2) - 34 == 0)
        {
            return global::System.DateTime.Now;
        }

        return default(global::System.DateTime);
    }

    [global::System.Security.SecuritySafeCritical]
    internal static void UnsubscribeRoomDisconnected<T0>(T0 handler, short key1, char key2)
    {
        if ((key1 ^ key2) - 67 == 0)
        {
            // The handler is cast through object to the event's delegate type, so a handler of any
            // other type throws InvalidCastException. Removing a handler that was never added
            // leaves the event unchanged.
            global::TradingRoom.TradingRoom.OnRoomDisconnected -= (global::TradingRoom.TradingRoom.OnRoomDisconnectedEvent)(object)handler;
        }
    }

    [global::System.Security.SecuritySafeCritical]
    internal static object InvokeOnControl<T0, T1>(T1 control, T0 method, char key1, int key2)
        where T0 : global::System.Delegate
        where T1 : global::System.Windows.Forms.Control
    {
        if ((key1 ^ key2) - 105 == 0)
        {
            // Control.Invoke runs the delegate on the thread that owns the control's handle and
            // blocks until it finishes. It returns the delegate's result, or null for a void
            // delegate.
            return control.Invoke(method);
        }

        return null;
    }

    [global::System.Security.SecuritySafeCritical]
    internal static string ResolveAlertFileName<T0>(T0 fileName, char key1, int key2)
        where T0 : class
    {
        // The argument is cast to string, so a non-string reference throws InvalidCastException
        // instead of returning null.
        if ((key2 ^ key1) - 16 == 0)
        {
            return global::jallaLix.EditorFileList.GetAlertFileName((string)(object)fileName);
        }

        return null;
    }

    [global::System.Security.SecuritySafeCritical]
    internal static global::DataFeed.PeriodicityPair GetPeriodicityPair<T0>(T0 strategy, char key1, char key2)
        where T0 : global::IxroLio.Strategy.Controls.ctlStrategy
    {
        // Selector 0 returns HedgingChartsThresholdsTimeFrame, 1 returns VegaInOutTimeFrame, and
        // any other value returns null.
        int selector = (key2 ^ key1) - 99;
        if (selector == 0)
        {
            return strategy.HedgingChartsThresholdsTimeFrame;
        }

        if (selector == 1)
        {
            return strategy.VegaInOutTimeFrame;
        }

        return null;
    }

    [global::System.Security.SecuritySafeCritical]
    internal static void ApplyFilters<T0, T1>(T0 result, T1 filters, bool value, short key1, int key2)
        where T0 : global::lorriTix.ctlCointegrationResult
        where T1 : global::lorriTix.Filters
    {
        // Passes the filters and the flag straight to SetFilters, but only when key2 ^ key1 equals
        // 103.
        if ((key2 ^ key1) - 103 == 0)
        {
            result.SetFilters(filters, value);
        }
    }

    [global::System.Security.SecuritySafeCritical]
    internal static void RaiseIndicatorClick<T0, T1>(T0 sender, T1 e, char key1, char key2)
        where T1 : global::System.EventArgs
    {
        // Calls the static BtnIndicator_Click with the given sender and args, but only when the
        // keys XOR to 42.
        if ((key1 ^ key2) - 42 == 0)
        {
            global::dalmeRel.ctlWatchlist.BtnIndicator_Click(sender, e);
        }
    }

    [global::System.Security.SecuritySafeCritical]
    internal static int GetRectangleValue(ref global::System.Drawing.Rectangle rectangle, short key1, char key2)
    {
        // Selector 0 yields X and 1 yields Height; any other key pair returns the constant 11
        // instead of a rectangle value.
        int selector = (key1 ^ key2) - 41;
        if (selector == 0)
        {
            return rectangle.X;
        }

        if (selector == 1)
        {
            return rectangle.Height;
        }

        return 11;
    }

    [global::System.Security.SecuritySafeCritical]
    internal static global::System.Windows.Forms.TextBox GetTextBox<T0>(T0 item, char key1, short key2)
        where T0 : global::DevComponents.DotNetBar.TextBoxItem
    {
        if ((key2 ^ key1) - 119 == 0)
        {
            // The as cast returns null when the item's TextBox is not a WinForms TextBox, the same
            // result that mismatched keys give.
            return item.TextBox as global::System.Windows.Forms.TextBox;
        }

        return null;
    }

    [global::System.Security.SecuritySafeCritical]
    internal static global::Nevron.UI.NImageAndTextItem GetLabelElement<T0>(T0 combo, short key1, char key2)
        where T0 : global::Nevron.UI.WinForm.Controls.NPopupCombo
    {
        if ((key2 ^ key1) - 125 == 0)
        {
            // This is a hard cast, so a Label that is not an NImageAndTextItem throws instead of
            // returning null (MainRibbonForm.g.cs sets its content alignment).
            return (global::Nevron.UI.NImageAndTextItem)combo.Label;
        }

        return null;
    }

    [global::System.Security.SecuritySafeCritical]
    internal static void RunPortfolioSimulation<T0>(T0 portfolio, int key1, int key2)
        where T0 : global::IxroLio.Portfolio.ctlIxroLioPortfolio
    {
        // The simulation runs only when key2 ^ key1 is 40; otherwise the portfolio is left
        // untouched.
        if ((key2 ^ key1) - 40 == 0)
        {
            portfolio.RunSimulation();
        }
    }

    [global::System.Security.SecuritySafeCritical]
    internal static void RaiseRefreshMouseUp<T0, T1, T2>(T2 reader, T1 sender, T0 e, short key1, short key2)
        where T0 : global::System.Windows.Forms.MouseEventArgs
        where T2 : global::garraTra.NewsReader
    {
        // Forwards the sender and mouse arguments unchanged to the reader's refresh handler when
        // the keys XOR to 76.
        if ((key1 ^ key2) - 76 == 0)
        {
            reader.CmdRefresh_MouseUp(sender, e);
        }
    }

    /// <summary>
    /// Groups references to one set of news reader controls; each field is null until a caller
    /// assigns it.
    /// </summary>
    internal sealed class NewsReaderControls
    {
        internal global::beeUI.beeTableLayoutPanel TableLayout;

        internal global::System.Windows.Forms.PictureBox PictureBox;

        internal global::System.Windows.Forms.Label InfoLabel;

        internal global::DevComponents.DotNetBar.ButtonX ActionButton;

        internal global::System.Windows.Forms.Timer RefreshTimer;

        internal NewsReaderControls()
        {
        }
    }
}
