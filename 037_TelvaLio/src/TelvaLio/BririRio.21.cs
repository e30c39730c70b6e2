/*
 * Finds an install directory through the local machine registry, and loads and saves two on-disk
 * caches for the data feed: the static symbol selection cache and the instrument models cache.
 * ReadRegistryValue tries two registry paths in turn and walks each one level at a time through
 * OpenRegistrySubKey. OpenRegistrySubKey pushes every key it opens onto a shared stack, so the
 * caller can dispose all of them at the end. The instrument methods hold a monitor on
 * InstrumentCache while they copy from a file or write to one.
 */
#region Usings

using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

using DataFeed;
using zalneBex;
using OrderEntry;

#endregion
namespace TelvaLio
{
    /// <summary>
    /// Defines the BririRio data feed.
    /// </summary>
    public partial class BririRio : IDataFeed
    {
        /// <summary>
        /// Reads the install location from the registry.
        /// </summary>
        /// <returns>The combined path, or an empty string when it cannot be found.</returns>
        private static string ReadRegistryValue()
        {
            // Collects every sub key opened along the path, including intermediate ones and the
            // final key, so the finally block can dispose all of them.
            Stack<RegistryKey> openedKeys = new Stack<RegistryKey>();
            try
            {
                RegistryKey key = OpenRegistrySubKey(Registry.LocalMachine, AssemblyResolverAttribute.DecodeStringKeyed(8, '\u0080', 197282552, null), ref openedKeys);
                if (key == null)
                {
                    // The second path is tried only when the first path could not be opened to its
                    // end.
                    key = OpenRegistrySubKey(Registry.LocalMachine, NewOrderRequest.LookupString(2061516208, 'j', 8, 12L), ref openedKeys);
                }
                if (key == null)
                    return string.Empty;

                string[] valueNames = key.GetValueNames();
                if (valueNames == null || valueNames.Length < 1)
                    return string.Empty;

                // Returning early here avoids the case where GetValue yields null and
                // Path.GetDirectoryName then passes null to Path.Combine, which would throw and be
                // logged.
                if (!valueNames.Contains(AssemblyResolverAttribute.DecodeStringFromKey(null, 573626460, null, 5)))
                    return string.Empty;

                string location = key.GetValue(AssemblyResolverAttribute.DecodeStringFromKey(null, 573626461, null, 4)) as string;
                // Only the directory part of the stored value is kept. For example, "C:\A\app.exe"
                // gives "C:\A", and a fixed file name is then appended to it.
                return Path.Combine(Path.GetDirectoryName(location), StringDecoder.DecodeString(1830013538, 8, 23));
            }
            catch (Exception ex)
            {
                // Any exception from the registry calls or the path methods ends here, so callers
                // only ever see an empty string on failure.
                OrderEntryPanel.GetLogger(839, '̓').Error(ex);
                return string.Empty;
            }
            finally
            {
                // Keys are popped in the reverse order they were opened, so the deepest key is
                // disposed first. Its value has already been read by this point.
                while (openedKeys.Count > 0)
                {
                    RegistryKey opened = openedKeys.Pop();
                    if (opened != null)
                        opened.Dispose();
                }
                openedKeys.Clear();
            }
        }

        /// <summary>
        /// Opens a registry sub key path one level at a time.
        /// </summary>
        /// <param name="root">The root<see cref="RegistryKey"/>.</param>
        /// <param name="path">The path<see cref="string"/>.</param>
        /// <param name="openedKeys">The keys opened so far.</param>
        /// <returns>The <see cref="RegistryKey"/>.</returns>
        private static RegistryKey OpenRegistrySubKey(RegistryKey root, string path, ref Stack<RegistryKey> openedKeys)
        {
            // Opens the first segment, pushes it onto the stack, and then recurses on the
            // remaining segments with that key as the new root. A path "A/B/C" opens A, then B
            // under A, then C under B.
            if (root == null)
                return null;

            // Because empty entries are removed, leading, trailing or doubled slashes add no
            // levels.
            string[] parts = path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts == null || parts.Length < 1)
                return null;

            RegistryKey subKey = root.OpenSubKey(parts[0]);
            // If a level fails, null comes back, but any keys opened before it are already on the
            // stack and still get disposed.
            if (subKey == null)
                return null;

            openedKeys.Push(subKey);

            if (parts.Length <= 1)
                return subKey;

            List<string> rest = new List<string>();
            for (int index = 1; index < parts.Length; index++)
            {
                rest.Add(parts[index]);
            }
            string remainingPath = string.Join(NewOrderRequest.LookupString(2061516228, '¨', 0, 6L), rest);
            return OpenRegistrySubKey(subKey, remainingPath, ref openedKeys);
        }

        /// <summary>
        /// The LoadSymbolSelection.
        /// </summary>
        private static void LoadSymbolSelection()
        {
            string path = Path.Combine(StringDecoder.GetTempOrAppDataPath('͞', '̦'), AssemblyResolverAttribute.DecodeStringKeyed(1, 'æ', 197282433, null));

            // When no file exists, selectionCache is left exactly as it was.
            if (!File.Exists(path))
                return;

            try
            {
                selectionCache = GuardAttribute.LoadSymbolCache(path, 'Ǟ', 'Ƹ');
            }
            catch (Exception e)
            {
                Logger.DFObbeno.Error(e);
            }
            finally
            {
                // Guarantees a non-null cache after a load that threw or returned null.
                if (selectionCache == null)
                    selectionCache = new SymbolSelectionCache();
            }
        }

        /// <summary>
        /// The ResetSymbolSelection.
        /// </summary>
        private static void ResetSymbolSelection()
        {
            string path = Path.Combine(StringDecoder.GetTempOrAppDataPath('ΐ', 'Ϩ'), AssemblyResolverAttribute.DecodeStringKeyed(2, '\u000E', 197282434, null));
            try
            {
                // Writes the current selectionCache to the file; any failure is logged and not
                // thrown.
                GuardAttribute.SaveSymbolCache(selectionCache, path, 651, 669);
            }
            catch (Exception ex)
            {
                Logger.DFObbeno.Error(ex);
            }
        }

        /// <summary>
        /// The LoadInstrumentModels.
        /// </summary>
        private static void LoadInstrumentModels()
        {
            var path = Path.Combine(StringDecoder.GetTempOrAppDataPath('Ń', 'Ļ'), AssemblyResolverAttribute.DecodeStringFromKey(null, 573627377, null, 2), StringDecoder.DecodeString(1830013558, 3, 22));
            if (!File.Exists(path))
                return;

            // The lock object is captured once. The lockTaken flag makes sure Monitor.Exit runs
            // only if the lock was acquired.
            var instance = InstrumentCache;
            var lockTaken = false;

            try
            {
                Monitor.Enter(instance, ref lockTaken);

                InstrumentModelsCache temp = null;
                try
                {
                    temp = InstrumentModelsCache.LoadFromFile(path);
                }
                catch (Exception ex)
                {
                    OrderEntryPanel.GetLogger(387, 'Ǘ').Error(ex);
                    temp = null;
                }

                // After a failed load temp is null, so this test is false and the cache is left
                // unchanged. A successful load is copied into the existing instance, so its object
                // identity is kept.
                if (temp is InstrumentModelsCache)
                {
                    InstrumentCache.CopyFrom(temp);
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(instance);
                }
            }
        }

        /// <summary>
        /// The SaveInstrumentModels.
        /// </summary>
        private static void SaveInstrumentModels()
        {
            // An empty or null cache saves nothing, so any existing file is left in place.
            if (InstrumentCache == null || InstrumentCache.Count < 1)
                return;

            var path = Path.Combine(StringDecoder.GetTempOrAppDataPath('\u0344', '̼'), AssemblyResolverAttribute.DecodeStringFromKey(null, 573627379, null, 0), StringDecoder.DecodeString(1830013553, 4, 11));

            var _lock = InstrumentCache;
            var lockTaken = false;
            try
            {
                Monitor.Enter(_lock, ref lockTaken);

                try
                {
                    // The existing file is deleted before SaveToFile writes the new one.
                    if (File.Exists(path))
                        File.Delete(path);
                    InstrumentCache.SaveToFile(path);
                }
                catch (Exception ex)
                {
                    Logger.DFRalvezo.Error(ex);
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_lock);
                }
            }
        }
    }
}
