/*
 * Finds plugin DLLs in the plugin folder and registers any types that derive from the strategy,
 * portfolio or iceberg extension base classes, each kind gated by its own user permission. It
 * first records the file names of the non-dynamic assemblies already in the application domain so
 * those DLLs are not loaded again. It then loads each remaining file, walks its types, and adds
 * matching subclasses to the base class's RegisteredExtensions. A static set of lowercased file
 * names is kept across calls, so a later call skips files already handled. Failures for one file
 * are logged and that file is skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

using calneVo;
using zalneBex;
using galdaLio;
using IxroLio;
using IxroLio.UI;

namespace Plugins.Bootstrap
{
    static class PluginBootstrapper
    {
        public static void RegisterExtensions()
        {
            try
            {
                var assemblies = AppDomain.CurrentDomain.GetAssemblies();                              // All assemblies in the Application Domain
                if (assemblies != null)
                {
                    var loaded = assemblies as Assembly[];
                    for (var i = 0; i < loaded.Length; i++)
                    {
                        var assembly = loaded[i];
                        if (assembly != null && !assembly.IsDynamic)
                        {
                            // Only the lowercased file name is kept, so a same-named DLL in the
                            // plugin folder counts as loaded even if it came from another
                            // directory or differs in case.
                            loadedAssemblies.Add(Path.GetFileName(assembly.Location).ToLowerInvariant());
                        }
                    }
                }

                var strategyType = typeof(StrategyExtension);
                var portfolioType = typeof(PortfolioExtension);
                var icebergType = typeof(IcebergExtension);

                var files = new DirectoryInfo(Global.pluginFolder).GetFiles("*.dll");
                for (var j = 0; j < files.Length; j++)
                {
                    if (files[j] is FileInfo file)
                    {
                        var fileName = Path.GetFileName(file.FullName).ToLowerInvariant();
                        // Files seen in the app domain, or handled on an earlier call, are
                        // skipped.
                        if (!loadedAssemblies.Contains(fileName))
                        {
                            Assembly pluginAssembly = null;
                            try
                            {
                                pluginAssembly = Assembly.LoadFrom(file.FullName);
                            }
                            catch
                            {
                                // A load failure is logged at Info level and leaves pluginAssembly
                                // null, so this file registers nothing.
                                Logger.Iceberg.Info(string.Format("Unable to load extensions from {0}", file.FullName));
                            }
                            if (pluginAssembly != null)
                            {
                                try
                                {
                                    // If GetTypes throws, the catch below logs it and the file
                                    // name is not recorded, so a later call tries the file again.
                                    var types = pluginAssembly.GetTypes();
                                    for (var k = 0; k < types.Length; k++)
                                    {
                                        if (types[k] is Type type)
                                        {
                                            // IsSubclassOf is false for the base class itself.
                                            // Abstract subclasses are not filtered out. The three
                                            // checks are independent, so one type can be added to
                                            // more than one list.
                                            if (type.IsSubclassOf(strategyType))                                // Class is a subclass of StrategyExtension
                                            {
                                                // Without the permission the type is skipped, but
                                                // the file is still recorded below, so a later call
                                                // will not revisit it.
                                                if (UserInfo.HasPermission(UserPermissions.UserAccessToStrategyExtensions))
                                                {
                                                    StrategyExtension.RegisteredExtensions.Add(type);
                                                }
                                            }
                                            if (type.IsSubclassOf(portfolioType))                               // Class is a subclass of PortfolioExtension
                                            {
                                                if (UserInfo.HasPermission(UserPermissions.UserAccessToPortfolioExtensions))
                                                {
                                                    PortfolioExtension.RegisteredExtensions.Add(type);
                                                }
                                            }
                                            if (type.IsSubclassOf(icebergType))                                 // Class is a subclass of IcebergExtension
                                            {
                                                if (UserInfo.HasPermission(UserPermissions.UserAccessToIcebergExtensions))
                                                {
                                                    IcebergExtension.RegisteredExtensions.Add(type);
                                                }
                                            }
                                        }
                                    }
                                    // The file is recorded only after all of its types have been
                                    // scanned.
                                    loadedAssemblies.Add(fileName);
                                }
                                catch
                                {
                                    Logger.Iceberg.Info(string.Format("Unable to load extensions from {0}", file.FullName));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors outside the per-file handlers, such as a missing plugin folder, end the
                // whole scan here.
                Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Holds lowercased DLL file names and lives for the whole process.
        /// </summary>
        static HashSet<string> loadedAssemblies;

        /// <summary>
        /// The static constructor creates the set before RegisterExtensions first runs.
        /// </summary>
        static PluginBootstrapper()
        {
            loadedAssemblies = new HashSet<string>();
        }
    }
}
