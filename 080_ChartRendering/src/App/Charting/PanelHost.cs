/*
 * Keeps two parallel arrays of MarketDepthLevel objects, one held here and one held in a
 * PanelStore, and keeps them the same length under a single lock. ResizePanels builds new arrays
 * for both, copies existing entries into them and swaps them in together with the count.
 * DisposePanels and AllPanelsReady walk both arrays by index up to that count. The static helpers
 * at the end return fixed or passed-through values without using any instance state.
 */
using System;
using System.Globalization;
using System.Security;
using calneVo;
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;
using unvell.D2DLib;

namespace App.Charting
{
    internal sealed class PanelHost
    {
        /// <summary>
        /// Guards count, panels and the PanelStore array; every instance member that reads or
        /// replaces them takes this lock.
        /// </summary>
        private readonly object syncRoot;

        public DateTime Timestamp;

        private MarketDepthLevel[] panels;

        private int count;

        /// <summary>
        /// Holds the editor-side array in its Ⴐ member, which ResizePanels replaces in step with
        /// panels.
        /// </summary>
        private ITextEditorControl.PanelStore panelStore;

        public PanelHost()
        {
            this.panelStore = new ITextEditorControl.PanelStore();
            this.syncRoot = new object();

            // Gives a new host ten slots in each array, so Count is 10 right after construction.
            this.ResizePanels(10);
            this.Timestamp = FootprintDrawingStyleExtensions.Ⴈ('ʄ', 707);
        }

        public int Count
        {
            get
            {
                lock (this.syncRoot)
                {
                    return this.count;
                }
            }
        }

        public void ResizePanels(int newCount)
        {
            // The whole resize runs under one lock, so two resizes cannot interleave and copy
            // from arrays the other has already replaced.
            lock (this.syncRoot)
            {
                var oldCount = this.count;

                // Counts below one and unchanged counts return early, so ResizePanels(0) or a
                // repeat of the current size leaves both arrays untouched.
                if (newCount < 1 || newCount == oldCount)
                {
                    return;
                }

                var copyCount = RealTimeVolumeRenderer.ClampLength(oldCount, newCount, 'Ç', '\u00AD');
                var oldEditorPanels = this.panelStore.Ⴐ;
                var oldPanels = this.panels;
                var newEditorPanels = new MarketDepthLevel[newCount];
                var newPanels = new MarketDepthLevel[newCount];
                // Every slot gets a fresh instance whose Index equals its position, so slots
                // beyond the copied range start out new rather than null.
                for (var index = 0; index < newCount; index++)
                {
                    newEditorPanels[index] = new MarketDepthLevel();
                    newPanels[index] = new MarketDepthLevel();

                    newEditorPanels[index].Index = index;
                    newPanels[index].Index = index;
                }

                // Only the first copyCount slots take state from the old arrays through CopyFrom;
                // the rest keep their fresh defaults.
                for (var index = 0; index < copyCount; index++)
                {
                    newEditorPanels[index].CopyFrom(oldEditorPanels[index]);
                    newPanels[index].CopyFrom(oldPanels[index]);
                }

                // Both arrays and the count are swapped together, so a locked reader never sees
                // a count that disagrees with either array.
                this.count = newCount;
                this.panelStore.Ⴐ = newEditorPanels;
                this.panels = newPanels;
            }
        }

        public MarketDepthLevel[] GetEditorPanels()
        {
            // The lock only covers fetching the reference, so a caller holding the returned array
            // keeps it even after a later resize replaces it.
            lock (this.syncRoot)
            {
                return this.panelStore.Ⴐ;
            }
        }

        public MarketDepthLevel[] GetPanels()
        {
            lock (this.syncRoot)
            {
                return this.panels;
            }
        }

        /// <summary>
        /// This loop reads count and both arrays under the lock, so a concurrent resize cannot
        /// change their length while it runs.
        /// </summary>
        public void DisposePanels()
        {
            lock (this.syncRoot)
            {
                for (var index = 0; index < this.count; index++)
                {
                    var panel = this.panels[index];
                    // Null slots are skipped, so a missing entry in either array does not stop the
                    // other slots from being reset.
                    if (panel != null)
                    {
                        panel.Reset();
                    }

                    var editorPanel = this.panelStore.Ⴐ[index];
                    if (editorPanel != null)
                    {
                        editorPanel.Reset();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when every non-null entry in both arrays reports IsEmpty; with three
        /// slots and one non-empty entry, the &amp;= turns ready false and it stays false.
        /// </summary>
        public bool AllPanelsReady()
        {
            var ready = true;
            lock (this.syncRoot)
            {
                for (var index = 0; index < this.count; index++)
                {
                    if (this.panels[index] != null)
                    {
                        ready &= this.panels[index].IsEmpty();
                    }

                    if (this.panelStore.Ⴐ[index] != null)
                    {
                        ready &= this.panelStore.Ⴐ[index].IsEmpty();
                    }
                }
            }
            // The result is computed under the lock but returned after releasing it, so it may be
            // outdated by the time the caller reads it.
            return ready;
        }

        [SecuritySafeCritical]
        internal static string GetAppDataFolder(short key, char salt)
        {
            // Returns UserFolders.AppData cast to string; neither argument changes the result.
            return (string)UserFolders.AppData;
        }

        [SecuritySafeCritical]
        internal static bool ReadFlag<T>(T flag, int key, int salt) where T : ThreadSafeBool
        {
            // Returns the flag's current Value as read at the moment of the call.
            return flag.Value;
        }

        [SecuritySafeCritical]
        internal static CultureInfo GetCulture(char key, short salt)
        {
            // Returns the invariant culture for any pair of arguments.
            return CultureInfo.InvariantCulture;
        }

        [SecuritySafeCritical]
        internal static bool GetAntialias<T>(T graphics, int key, short salt) where T : D2DGraphics
        {
            // Returns false for any graphics object and arguments.
            return false;
        }
    }
}
