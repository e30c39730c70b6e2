/*
 * Partial members of the strategy control covering a guarded display refresh, a fixed tab-colour
 * palette picked by seed, and small state holders whose fields are set before their handlers run.
 * The e-mail handlers copy the panel's items into a shared static list and pass the panel back to
 * the owner's AddControlAsync. The downloader fetches each URL, transforms and checks the text,
 * and logs any match or failure. The control and rename holders remove a control from its
 * container and dispose it.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using DevComponents.DotNetBar;
using IxroLio.Search.Engine;
using IxroLio.Search.UI.AutoBrief;
using IxroLio.Search.UI.AutoBrief2;
using IxroLio.Search.UI.Resources;
using SearchPanels;

namespace IxroLio.Search.UI.DesignControls
{

    public partial class CtlMasterStrategy
    {
        /// <summary>
        /// Redraws the data view only when neither guard call returns true; either guard returning
        /// true ends the method with nothing redrawn.
        /// </summary>
        private void RefreshDisplay()
        {
            if (CtlAutoBriefCollectionEditor.TryFocusControl<Control>(this, 51, 44))
                return;
            if (AutoBriefPanel2.IsControlUsable<Control>(this, 'u', 105))
                return;
            dataView.View.DisplayData();
        }

        internal static class TabItemColorPalette
        {
            private static readonly eTabItemColor[] palette;

            /// <summary>
            /// Wraps any non-negative seed onto the eight palette entries, so tabs cycle through
            /// the same colours.
            /// </summary>
            public static eTabItemColor GetColor(int seed)
            {
                int DesignWay = seed;
                int SizeScript = palette.Length;
                // With seed 10 and eight entries, 10 % 8 = 2, giving palette[2], which is
                // (eTabItemColor)18. A negative seed gives a negative remainder, and the array
                // access then throws, so seeds must be zero or more.
                int modulo = DesignWay % SizeScript;
                return palette[modulo];
            }

            static TabItemColorPalette()
            {
                palette = new eTabItemColor[]
                          {
                              (eTabItemColor)16, (eTabItemColor)17, (eTabItemColor)18, (eTabItemColor)19,
                          (eTabItemColor)20, (eTabItemColor)21, (eTabItemColor)22, (eTabItemColor)23
                          };
            }
        }

        /// <summary>
        /// Both fields must be assigned before any handler is attached, since every handler reads
        /// them without a null check.
        /// </summary>
        internal sealed class EMailEventHandlers
        {
            public SearchBriefPanel emailSource;
            public CtlMasterStrategy owner;

            internal void SyncEMails(object sender, EventArgs e)
            {
                // Clearing first makes the shared static list an exact copy of the panel's current
                // items, with no entries left over from an earlier sync.
                SearchAdminEMails.EMails.Clear();
                SearchAdminEMails.EMails.AddRange(emailSource.Items);
                owner.AddControlAsync(emailSource);
            }

            internal void OnRefreshClick(object sender, EventArgs e)
            {
                owner.AddControlAsync(emailSource);
            }

            internal void OnCloseClick(object sender, EventArgs e)
            {
                owner.AddControlAsync(emailSource);
            }
        }

        /// <summary>
        /// urls must be set before DownloadAll runs; a null list makes the foreach throw outside
        /// the try.
        /// </summary>
        internal sealed class PageDownloader
        {
            public List<string> urls;

            internal void DownloadAll()
            {
                foreach (var url in urls)
                {
                    // The try sits inside the loop, so a failed download or transform is logged
                    // and the next URL is still fetched.
                    try
                    {
                        string Message = String.Empty;

                        // A new client for each URL sets its own header and is disposed once its
                        // response string has been read.
                        using (WebClient wc = new WebClient())
                        {
                            wc.Headers[HttpRequestHeader.UserAgent] = StrategyPanel.LookupDecodedString(620197297, 9, 0);
                            Message = wc.DownloadString(url);

                        }

                        string replaced = SearchResultSortControl.ReplaceText<string, string, string>(
                            Message,
                            CtlDesigner.DecodeStringTable(3L, typeof(LegEditorControl2.ReferenceExpiry1Handlers), 192677751, 2),
                            CtlCollectionEditor.ResolveText(typeof(LegEditorControl2.OptionExpiryHandlers), 2121843711, null, 2),
                            '\u0326', 778);
                        string normalized = SearchMainForm.EncodeText<string>(
                            TableLayoutHelper.NormalizeText<string>(replaced, 30, 48), 170, '\u008D');

                        // The error entry is written only when the normalized text matches the
                        // looked-up string; it records both the URL and the raw downloaded text.
                        if (CtlUnderlyingList.CompareAsStrings<string, string>(
                            normalized, SearchResultsGrid.LookupString(3, null, 231281019), 837, '\u0307'))
                        {
                            SearchUI.SelectLogger(935, 981).ErrorFormat(
                                CtlDesigner.DecodeStringTable(2L, typeof(StrategyEditorControl2.AddLegHandler), 192677745, 0), url, Message);
                        }


                    }
                    catch (Exception exception)
                    {
                        Logger.Iceberg.Error(exception.ExtendedMessage(-1));
                    }
                }



            }
        }

        private sealed class ControlInvokeState
        {
            public CtlMasterStrategy owner;
            public UserControl control;

            internal void RemoveControl()
            {
                if (CtlAutoBriefCollectionEditor.TryFocusControl<Control>(owner, 819, 812))
                    return;
                if (AutoBriefPanel2.IsControlUsable<Control>(owner, '\u00BF', 163))
                    return;
                // The control is taken out of the owner's Controls before it is disposed, so the
                // owner no longer holds it once it is disposed.
                owner.Controls.Remove(control);
                control.Dispose();
            }
        }

        internal sealed class RenameState
        {
            public CtlMasterStrategy owner;
            public CtlDesignerRename renameDesigner;
            public SuperTabControlPanel tabPanel;
            public SuperTabItem tabItem;
            public SearchParameters searchParameters;

            /// <summary>
            /// Unlike the other two handlers, selecting the tab also resets its caption from the
            /// current search parameters.
            /// </summary>
            internal void OnTabSelected(object sender, EventArgs e)
            {
                owner.InvokeRenameOnUi(renameDesigner, tabPanel);
                tabItem.Text = CtlDesigner.GetName<SearchParameters>(searchParameters, 45, 78);
            }

            internal void OnTabChanged(object sender, EventArgs e)
            {
                owner.InvokeRenameOnUi(renameDesigner, tabPanel);
            }

            internal void OnTabLeave(object sender, EventArgs e)
            {
                owner.InvokeRenameOnUi(renameDesigner, tabPanel);
            }
        }

        internal sealed class RenameInvokeState
        {
            public CtlDesignerRename renameDesigner;
            public SuperTabControlPanel tabPanel;

            /// <summary>
            /// Removal is attempted only when the panel really contains the designer. Setting the
            /// field to null afterwards makes later calls do nothing.
            /// </summary>
            internal void ClearTab()
            {
                if (renameDesigner != null)
                {
                    if (tabPanel != null)
                    {
                        if (tabPanel.Controls.Contains(renameDesigner))
                            tabPanel.Controls.Remove(renameDesigner);
                    }
                    renameDesigner.Dispose();
                    renameDesigner = null;
                }
            }
        }
    }
}
