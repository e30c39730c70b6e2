/*
 * Finds extension types in plugin assemblies, creates the iceberg extensions and adds a ribbon
 * button for each one that asks for it. The constructor order matters. LoadFromDomain fills the
 * static type sets, Register turns those types into instances, and Initialize wires the buttons.
 * Disposing the manager disposes each extension that is still alive and empties the list. The
 * loader remembers file names it has already seen, so a later load skips assemblies that are
 * already present or were already scanned.
 */
using System;
using DevComponents.DotNetBar;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

using calneVo;
using zalneBex;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace IxroLio
{
    public class IcebergExtensionsManager : IDisposable
    {
        private bool m_disposed = false;
        private List<IcebergExtension> m_extensionList;
        public bool IsDisposed => m_disposed;

        public IcebergExtensionsManager(RibbonBar bar, ItemContainer container)
        {
            m_extensionList = new List<IcebergExtension>();
            // This must run before Register, because Register only reads the static set that this
            // call fills.
            LoadPlugins.LoadFromDomain();
            Register();
            Initialize(bar, container);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!m_disposed)
            {
                if (disposing)
                {
                    Close();
                }

                m_disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }


        private void Register()
        {
            if (IcebergExtension.RegisteredExtensions == null)
            {
                return;
            }

            foreach (Type type in IcebergExtension.RegisteredExtensions)
            {
                if (type == null)
                {
                    continue;
                }

                // Activator.CreateInstance needs a public parameterless constructor and throws
                // otherwise, and that exception leaves this constructor. Types that do not cast to
                // IcebergExtension are skipped.
                IcebergExtension icebergExtension = Activator.CreateInstance(type) as IcebergExtension;
                if (icebergExtension == null)
                {
                    continue;
                }

                m_extensionList.Add(icebergExtension);
            }
        }

        private void Initialize(RibbonBar bar, ItemContainer container)
        {
            if (bar == null || container == null)
            {
                return;
            }
            if (m_extensionList == null)
            {
                bar.Visible = false;
                return;
            }
            // Counts the buttons actually added. With zero, for example when no extension has a
            // button, the bar is hidden below.
            int num = 0;
            foreach (IcebergExtension extension in m_extensionList)
            {
                if (extension == null || extension.IsDisposed || !extension.HasRibbonButton)
                {
                    continue;
                }
                ButtonItem buttonItem = new ButtonItem();
                buttonItem.Text = extension.RibbonButtonText;
                buttonItem.Tag = extension.RibbonButtonText;
                buttonItem.Image = extension.RibbonButtonNormalImage;
                buttonItem.HoverImage = extension.RibbonButtonMouseHoverImage;
                ButtonItem buttonItem2 = buttonItem;
                // Each loop iteration has its own extension variable, so every button calls back
                // into the extension it was built from.
                buttonItem2.Click += delegate
                {
                    extension.OnRibbonButtonClick();
                };
                container.SubItems.Add(buttonItem2);
                num++;
            }
            if (num < 1)
            {
                bar.Visible = false;
            }
        }

        private void Close()
        {
            // Only extensions not already disposed are disposed. The list is then emptied, so a
            // second Close finds nothing.
            foreach (IDisposable extension in m_extensionList)
            {
                if (extension is IcebergExtension && !((IcebergExtension)extension).IsDisposed)
                {
                    ((IcebergExtension)extension).Dispose();
                }
            }
            m_extensionList.Clear();
        }
    }

    internal static class LoadPlugins
    {
        /// <summary>
        /// Holds module file names of assemblies already in the app domain, plus plugin files that
        /// were scanned successfully. Files whose names appear here are never loaded again.
        /// </summary>
        private static HashSet<string> ignorePluginList = new HashSet<string>();

        public static void LoadFromDomain()
        {
            try
            {
                var assemly = AppDomain.CurrentDomain.GetAssemblies();
                if (assemly != null)
                {
                    foreach (var item in assemly)
                    {
                        if (item == null || item.IsDynamic)
                            continue;
                        // Uses the file name of the first loaded module, so it can match the file
                        // names read from the plugin folder.
                        ignorePluginList.Add(item.GetLoadedModules()[0].Name);
                    }
                }

                var strategyExtensionType = typeof(StrategyExtension);
                var portfolioExtensionType = typeof(PortfolioExtension);
                var icebergExtensionType = typeof(IcebergExtension);

                // Every file in the folder is tried, whatever its extension. An exception from
                // LoadFrom reaches only the outer handler, which ends the scan of the files that
                // remain.
                var list = new DirectoryInfo(UI.Global.pluginFolder).GetFiles();
                foreach (var item in list)
                {
                    if (item == null)
                        continue;
                    var fileName = item.Name;
                    if (!ignorePluginList.Contains(fileName))
                    {
                        var loadAssembly = Assembly.LoadFrom(item.FullName);
                        if (loadAssembly != null)
                        {
                            try
                            {
                                // GetTypes can throw when some types fail to load. The inner catch
                                // logs the file and leaves it off the ignore list, so a later call
                                // tries it again.
                                var types = loadAssembly.GetTypes();
                                for (int i = 0; i < types.Length; i++)
                                {
                                    var type = types[i];
                                    if (type == null)
                                        continue;
                                    // IsAssignableFrom also accepts the base type itself, while
                                    // the iceberg check uses IsSubclassOf, which excludes
                                    // IcebergExtension. One type can land in several sets if it
                                    // matches more than one base type and the user has the
                                    // matching permissions.
                                    if (strategyExtensionType.IsAssignableFrom(type) && UserInfo.HasPermission(UserPermissions.OPTIONS_STRATEGY_EXTENSIONS))
                                    {
                                        StrategyExtension.RegisteredExtensions.Add(type);
                                    }
                                    if (portfolioExtensionType.IsAssignableFrom(type) && UserInfo.HasPermission(UserPermissions.OPTIONS_PORTFOLIO_EXTENSIONS))
                                    {
                                        PortfolioExtension.RegisteredExtensions.Add(type);
                                    }
                                    if (type.IsSubclassOf(icebergExtensionType) && UserInfo.HasPermission(UserPermissions.OPTIONS_EXTENSIONS))
                                    {
                                        IcebergExtension.RegisteredExtensions.Add(type);
                                    }
                                }
                                // The file is marked as done only after all its types were scanned
                                // without an exception.
                                ignorePluginList.Add(fileName);
                            }
                            catch
                            {
                                Logger.Iceberg.Info(string.Format("Unable to load plugin {0}", item.FullName));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any other failure, such as a missing plugin folder, is logged here and stops
                // further loading.
                Logger.Iceberg.Error(e);
            }
        }
    }
}
