#region ImportsGoHere

// Platform
//
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Threading.Tasks;
using System.IO;
using System.Drawing;
// Project
//
using DataFeed;
using DevComponents.DotNetBar.Metro;
using IxroLio.Search.UI.DesignControls;

// 3pp

#endregion

namespace IxroLio.Search.UI.SimpleDesign
{
    public partial class FormSimpleTemplateSelection : MetroForm
    {
        #region Member Methods

        /// <summary>
        /// Every file-system handler here rebuilds the whole template tree, whatever the kind of
        /// change, so creating, changing or renaming a watched file each leads to a full refresh.
        /// </summary>
        private void OnWatchedFileChanged(object sender, FileSystemEventArgs e)
        {
            RefreshTemplateTree();
        }

        private void OnWatchedFileCreated(object sender, FileSystemEventArgs e)
        {
            RefreshTemplateTree();
        }

        private void OnWatchedFileRenamed(object sender, RenamedEventArgs e)
        {
            RefreshTemplateTree();
        }

        /// <summary>
        /// This reuses the symbol-selection click handler with empty event arguments, so a refresh
        /// request follows the same path as a user picking a symbol.
        /// </summary>
        private void OnRefreshRequested()
        {
            OnSelectSymbolClick(this, EventArgs.Empty);
        }

        private void RefreshTemplates()
        {
            RefreshTemplateTree();
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// This holds one template's name, path and category. LastUsed starts at DateTime.MinValue,
        /// the earliest value a DateTime can hold.
        /// </summary>
        private sealed class ImageCacheSet
        {
            public string TemplateName;
            public string TemplatePath;
            public TemplateKind Category;
            public DateTime LastUsed = DateTime.MinValue;
        }

        /// <summary>
        /// DownloadChain fetches the chain for the preview's selected symbol into optionChain.Value
        /// and reports progress through PublishPreviewData. OnChainDownloaded then reads that
        /// stored value to fill the expiry selections, so it must run after DownloadChain has
        /// finished.
        /// </summary>
        private sealed class OptionChainLoader
        {
            public FormSimpleTemplateSelection Owner;
            public IDataFeed Feed;

            internal void DownloadChain()
            {
                Owner.optionChain.Value = Feed.GetOptionChain(Owner.resultPreview.selectedSymbol, OptionsChainDownloadFlags.Default, new ChainDownloadProgressDelegate(Owner.PublishPreviewData), default(Guid?));
            }

            internal void OnChainDownloaded(Task task)
            {
                Owner.LoadExpirySelections(Owner.optionChain.Value);
            }
        }

        /// <summary>
        /// Run calls UpdatePreview with the dates, period count and bounds copied into these
        /// fields, so the values are fixed when the object is filled rather than when Run executes.
        /// </summary>
        internal sealed class PreviewClosure
        {
            public FormSimpleTemplateSelection Owner;
            public DateTime StartDate;
            public DateTime EndDate;
            public DateTime ExpiryDate;
            public int Periods;
            public double LowerBound;
            public double UpperBound;

            internal void Run()
            {
                Owner.UpdatePreview(StartDate, EndDate, ExpiryDate, Periods, LowerBound, UpperBound);
            }
        }

        /// <summary>
        /// This fills the expiry selections from the chain it was given, not from the form's
        /// optionChain field.
        /// </summary>
        internal sealed class ChainDisplay
        {
            public FormSimpleTemplateSelection Owner;
            public OptionChain Chain;

            internal void ShowChain()
            {
                Owner.LoadExpirySelections(Chain);
            }
        }

        internal sealed class EventForwarder
        {
            public FormSimpleTemplateSelection Owner;
            public object Sender;
            public EventArgs Args;

            internal void Forward()
            {
                Owner.UpdatePreviewImage(Sender, Args);
            }
        }

        internal sealed class ImageHolder
        {
            public Image Image;

            /// <summary>
            /// This disposes the caller's previous image before returning the held one. The key
            /// argument does not affect the result.
            /// </summary>
            internal Image GetImage(string key, Image existing)
            {
                if (existing != null)
                    existing.Dispose();
                return Image;
            }
        }

        #endregion
    }
}
