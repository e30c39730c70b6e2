// Members that this part's files call and that no file of it holds. The proxy wrappers do what
// their names say (their trailing key arguments are obfuscation and are ignored). The string
// decoders here read tables that are not in the source, so they return no text.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace App.GridEditing
{
    internal sealed partial class OptionChainForm
    {
        /// <summary>The splash window's controls.</summary>
        internal sealed class PreviewComponents
        {
            internal System.ComponentModel.IContainer Components;
            internal PanelEx Panel;
            internal PictureBox PictureBox;
        }
    }

    // Its string table is not in the source: the decoder returns no text.
    internal sealed partial class BrokerCostsWizardForm
    {
        internal static string DecodeString(int index, char key, int salt)
        {
            return string.Empty;
        }
    }

    // Its string table is not in the source: the decoder returns no text.
    internal static partial class ComboBoxHelpers
    {
        internal static string GetCachedString(char key, int index, int salt, string fallback)
        {
            return string.Empty;
        }
    }

    // Its string table is not in the source: the decoder returns no text.
    internal sealed partial class DataFeedForm
    {
        internal static string DecodeString(int index, long key, int salt)
        {
            return string.Empty;
        }
    }

    // Its string table is not in the source: the decoder returns no text.
    internal sealed partial class MainForm2
    {
        internal static string DecodeString(string fallback, int index, int salt, int key)
        {
            return string.Empty;
        }
    }

    internal sealed partial class BrokerEditForm
    {
        internal static int GetSizeHeight(ref Size size, int key1, int key2)
        {
            return size.Height;
        }
    }

    internal sealed partial class DataGridForm
    {
        internal static bool FileExists<T0>(T0 path, int key1, int key2) where T0 : class
        {
            return File.Exists(path as string);
        }
    }

    internal static class FuturesForm
    {
        internal static void PrepareControl<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            control.CreateControl();
        }

        internal static int GetWidth(ref Size size, int key1, char key2)
        {
            return size.Width;
        }
    }

    internal sealed partial class FuturesSymbolDialog
    {
        private static bool resolverRegistered;

        /// <summary>
        /// Registers, once, the resolver that loads an assembly this program carries as an
        /// embedded resource ("Name.dll") when the runtime cannot find it.
        /// </summary>
        internal static void RegisterResourceResolver()
        {
            if (resolverRegistered)
                return;
            resolverRegistered = true;
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                System.Reflection.Assembly self = typeof(FuturesSymbolDialog).Assembly;
                string name = new System.Reflection.AssemblyName(args.Name).Name + ".dll";
                foreach (string resource in self.GetManifestResourceNames())
                {
                    if (!resource.EndsWith(name, StringComparison.OrdinalIgnoreCase))
                        continue;
                    using (Stream stream = self.GetManifestResourceStream(resource))
                    using (MemoryStream buffer = new MemoryStream())
                    {
                        stream.CopyTo(buffer);
                        return System.Reflection.Assembly.Load(buffer.ToArray());
                    }
                }
                return null;
            };
        }

        /// <summary>The point's X for one key pair, its Y for the other (as the callers pass them).</summary>
        internal static int GetPointCoordinate(ref Point point, char key1, int key2)
        {
            return ((key1 ^ key2) - 66) == 0 ? point.X : point.Y;
        }
    }

    internal sealed partial class SecurityDetailsPanel
    {
        internal static Color GetCanvasColor(ref DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, char key1, int key2)
        {
            return parameters.CanvasColor;
        }
    }

    internal static partial class OptionChainForm2
    {
        internal static bool IsEmptyText<T0>(T0 text, int key1, char key2) where T0 : class
        {
            return string.IsNullOrEmpty(text as string);
        }
    }

    internal sealed partial class SymbolLegendForm
    {
        internal static string[] SplitText<T0>(T0 text, char[] separators, StringSplitOptions options, int key1, int key2) where T0 : class
        {
            return ((string)(object)text).Split(separators, options);
        }
    }
}

namespace App.GridEditing
{
    internal sealed partial class SymbolSettingsForm
    {
        internal static void LogInfo<T0, T1>(T1 logger, T0 message, char key1, char key2) where T1 : zalneBex.Logger
        {
            logger.Info(message);
        }

        internal static bool AreEqual<T0, T1>(T0 first, T1 second, char key1, char key2) where T0 : class where T1 : class
        {
            return string.Equals(first as string, second as string);
        }
    }

    internal sealed partial class BrokerEditForm
    {
        internal static zalneBex.Logger GetSymbolManagerLogger(int key1, char key2)
        {
            return zalneBex.Logger.SymbolManager;
        }
    }

    internal sealed partial class OptionSettingsForm
    {
        /// <summary>The program's texts follow the user's culture.</summary>
        internal static void InitializeLanguage(int key1, char key2)
        {
            System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = System.Globalization.CultureInfo.CurrentUICulture;
        }
    }

    internal static partial class OptionChainForm2
    {
        internal static void InitializeDelayedActions(int key1, int key2)
        {
            calneVo.DelayedActions.Initialize();
        }
    }

    internal sealed partial class RecordEditDialog
    {
        internal static void PumpMessages(int key1, int key2)
        {
            Application.DoEvents();
        }
    }

    internal static class ConvertHelpers
    {
        internal static void ConfigureTextRendering(bool compatible, int key1, int key2)
        {
            Application.SetCompatibleTextRenderingDefault(compatible);
        }
    }

    internal static partial class ComboBoxHelpers
    {
        internal static void TerminateDatafeeds(int key1, char key2)
        {
            DataFeed.HistoryContextManager.TerminateAllDatafeeds();
        }
    }

    internal static class SymbolManagerForm
    {
        internal static void InitializeDialogs(int key1, int key2)
        {
            beeUI.beeDialogs.Initialize();
        }

        internal static void AddDelayedAction<T0>(int millisecondsDelay, T0 action, int key1, char key2) where T0 : Delegate
        {
            calneVo.DelayedActions.AddAction(millisecondsDelay, action as Action);
        }
    }

    internal static class BrokerSelectionForm
    {
        internal static void SetMetroColorParameters(DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, char key1, int key2)
        {
            StyleManager.MetroColorGeneratorParameters = parameters;
        }

        internal static string GetConnectionString(SymbolManagerConnector.Connection.ForcedDBPermissions permissions, int key1, int key2)
        {
            return SymbolManagerConnector.Connection.GetConnectionString(permissions);
        }
    }

    internal static class FileBrowserForm
    {
        internal static void SetAutoScaleMode<T0>(T0 control, AutoScaleMode mode, char key1, char key2) where T0 : ContainerControl
        {
            control.AutoScaleMode = mode;
        }

        internal static void CloseForm<T0>(T0 form, int key1, char key2) where T0 : Form
        {
            form.Close();
        }
    }

    internal sealed partial class OptionChainForm
    {
        internal static void SetControlFont<T0, T1>(T1 control, T0 font, char key1, int key2) where T0 : class where T1 : Control
        {
            control.Font = font as Font;
        }
    }

    internal static partial class ComboEditHelper
    {
        /// <summary>
        /// Stands in for ComboEditHelper.ApplyGridFont (ComboEditHelper.cs), which loads the editor's
        /// combo lists and does not build yet (it needs RecordCopier): no list is loaded.
        /// </summary>
        public static void ApplyGridFont(Font pFont)
        {
        }
    }

    internal sealed partial class BrokerCostsDialog
    {
        internal static void OpenConnection<T0>(T0 connection, char key1, int key2) where T0 : System.Data.Common.DbConnection
        {
            connection.Open();
        }
    }
}

namespace SymbolManager2.Editors
{
    internal static class FormIBContractID
    {
        internal static void SetAutoScaleDimensions<T0>(T0 control, System.Drawing.SizeF dimensions, int key1, int key2) where T0 : System.Windows.Forms.ContainerControl
        {
            control.AutoScaleDimensions = dimensions;
        }
    }
}
