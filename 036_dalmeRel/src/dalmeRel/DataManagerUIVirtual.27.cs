/*
 * Provides helper types and event handlers for a data manager control built on the watchlist
 * control: a feed paired with a display name, an integer-keyed column map that saves itself as one
 * framed binary block, grid tooltip display, and column header styling. ColumnDictionary.Save and
 * Load mirror each other, so the order of fields written must match the order read.
 * ShowItemTooltip and HideTooltip share the main grid's SuperTooltipInfo and switch
 * tooltip.Enabled on and off, so showing after a hide turns the tooltip back on. Header colours
 * depend on submitButton's checked state and on whether the column belongs to a grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

using calneVo;

using lorreRia;

using DataFeed;


using SymbolManagerConnector2;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;

namespace dalmeRel
{
    public partial class DataManagerUIVirtual : ctlWatchlist
    {
        #region Nested types

         /// <summary>
         /// Pairs a data feed with a label for display.
         /// </summary>
         private sealed class AccountBinding
        {
            public IDataFeed Feed;
            public String Name;

             /// <summary>
             /// Returning Name means a control that shows items through ToString displays the label
             /// instead of the type name.
             /// </summary>
             public override string ToString()
            {
                return this.Name;
            }
        }

         private sealed partial class ColumnDictionary : Dictionary<Int32, DataManagerUIColumn>
         {
             public ColumnDictionary()
                 :
                 base()
             {
             }

             /// <summary>
             /// Copies the entries of an existing dictionary into the new instance.
             /// </summary>
             public ColumnDictionary(IDictionary<Int32, DataManagerUIColumn> dictionary)
                 :
                 base(dictionary)
             {
             }

             #region Methods

             /// <summary>
             /// A null writer writes nothing, not even the marker.
             /// </summary>
             internal void Save(BinaryWriter writer)
             {
                 if (writer == null)
                     return;

                 Int32 count;

                 // The columns are serialized into a memory buffer first, and LoadSave.Write then
                 // copies that buffer to the outer writer as a single unit.
                 using (MemoryStream memstream = new MemoryStream())
                 {
                     using (BinaryWriter memwriter = new BinaryWriter(memstream))
                     {
                         // The marker and format number written here must match what Load checks
                         // and reads. The layout is marker, format 1, count, then each key
                         // followed by its column.
                         memwriter.Write(556576358);
                         memwriter.Write(1);

                         count = this.Count;

                         memwriter.Write(count);

                         // An empty dictionary still writes the marker, format and a count of
                         // zero, so Load returns an empty dictionary instead of null.
                         if (count > 0)
                         {
                             using (Dictionary<Int32, DataManagerUIColumn>.Enumerator en = this.GetEnumerator())
                             {
                                 while (en.MoveNext())
                                 {
                                     memwriter.Write(en.Current.Key);
                                     DataManager.Save(memwriter, en.Current.Value);
                                 }
                             }
                         }

                         LoadSave.Write(writer, memstream);
                     }
                 }
             }

             /// <summary>
             /// Returns null for a null reader or a wrong marker. Otherwise it returns a
             /// dictionary, possibly empty.
             /// </summary>
             internal static ColumnDictionary Load(BinaryReader reader)
             {
                 if (reader == null)
                     return null;

                 Int32 version;
                 Int32 count = 0;

                 using (MemoryStream memstream = new MemoryStream())
                 {
                     // LoadSave.Read fills the buffer with the block written by Save. The stream
                     // is rewound so reading starts at the marker.
                     LoadSave.Read(reader, memstream);
                     memstream.Seek(0, SeekOrigin.Begin);

                     using (BinaryReader memreader = new BinaryReader(memstream))
                     {
                         if (memreader.ReadInt32() != 556576358)
                             return null;

                         version = memreader.ReadInt32();

                         var dic = new ColumnDictionary();

                         count = memreader.ReadInt32();

                         for (Int32 i = 0; i < count; i++)
                         {
                             Int32 key = memreader.ReadInt32();
                             // A column that fails to load as DataManagerUIColumn is skipped. Its
                             // key has already been consumed, so the loop stays aligned with the
                             // next pair.
                             DataManagerUIColumn obj = DataManager.LoadDataManagerUIColumn(memreader) as DataManagerUIColumn;
                             if (obj == null)
                                 continue;
                             // If a key appears twice, the later column replaces the earlier one
                             // instead of Add throwing.
                             if (dic.ContainsKey(key))
                                 dic.Remove(key);
                             dic.Add(key, obj);
                         }

                         return dic;
                     }
                 }
             }

             #endregion
         }

        #endregion

        #region Implementation

         #region ShowItemTooltip

        /// <summary>
        /// Does nothing if no SuperTooltipInfo is registered for the main grid.
        /// </summary>
        private void ShowItemTooltip(String text, String description, Point location)
        {
            var info = this.tooltip.GetSuperTooltip(this.gridHost.MainGrid) as SuperTooltipInfo;
            if (info == null)
                return;

            MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;

            // Chooses between two text colour strings. If the value computed from the canvas
            // colour is above 127 it takes the first, otherwise the second. Both header and body
            // use this colour.
            String textColor = Resources.frmWatchlistLoadFromPortfolio.ComputeLuminanceIndex(parameters.CanvasColor, 364, 361) > 127
                ? Resources.frmWatchlistMoneyManagement.DecodeResourceString(typeof(DataManagerUI2.InvokeContext), 2, 1935498369)
                : Support.SettingsForm.DecodeString(124040126, 4L, 1);

            info.HeaderText = String.Format(frmDataManagerIndicatorParameters2.DecryptString(4, 1661190105, 6),
                textColor, Properties.Resources.NormalizeText(text, 247, 250));

            // Disposes any leftover body image before setting new body text, so only text is shown
            // and the old image's resources are released.
            if (info.BodyImage != null)
            {
                info.BodyImage.Dispose();
                info.BodyImage = null;
            }

            info.BodyText = String.Format(frmDataManagerIndicatorParameters2.DecryptString(10, 1661190091, 4),
                textColor, description);

            // Re-enables the tooltip because HideTooltip disables it.
            tooltip.Enabled = true;
            tooltip.ShowTooltip(this.gridHost.MainGrid, location);
        }

        /// <summary>
        /// Hides the tooltip first, then clears its body image and disables it, so it stays off
        /// until the next ShowItemTooltip.
        /// </summary>
        private void HideTooltip()
        {
            this.tooltip.HideTooltip();

            var info = this.tooltip.GetSuperTooltip(this.gridHost.MainGrid) as SuperTooltipInfo;
            if (info == null)
            {
                return;
            }

            if (info.BodyImage != null)
            {
                info.BodyImage.Dispose();
                info.BodyImage = null;
            }

            tooltip.Enabled = false;
        }

         #endregion

         private void OnOrderManagerChanged(Object sender, System.EventArgs e)
        {
            FireOnOrderManagerUIChanged();
        }
        private void OnExpandedChanged(Object sender, ExpandedChangeEventArgs e)
        {
            // Keeps the splitter visible only while the footer is expanded.
            footerSplitter.Visible = expandableFooter.Expanded;
        }

        private void OnFormClosed(Object sender, FormClosedEventArgs e)
        {
            // Applies the current column widths when the form closes.
            ApplyColumnWidth();
        }

        private void ApplyColumnHeaderStyle(GridColumn column, Color defaultHeaderStyleBackColor,
            Color defaultHeaderStyleForeColor)
        {
            if (column == null)
                return;

            // While submitButton is checked, the header uses the given colours. Setting Color2
            // equal to Color1 gives a flat background with no gradient.
            if (submitButton.Checked)
            {
                column.HeaderStyles.Default.Background.Color1 = defaultHeaderStyleBackColor;
                column.HeaderStyles.Default.Background.Color2 = column.HeaderStyles.Default.Background.Color1;
                column.HeaderStyles.Default.TextColor = defaultHeaderStyleForeColor;
            }
            else if (column.SuperGrid != null)
            {
                column.HeaderStyles.Default.Background.Color1 =
                    column.SuperGrid.DefaultVisualStyles.HeaderStyles.Default.Background.Color1;
                column.HeaderStyles.Default.Background.Color2 =
                    column.SuperGrid.DefaultVisualStyles.HeaderStyles.Default.Background.Color2;
                column.HeaderStyles.Default.TextColor =
                    column.SuperGrid.DefaultVisualStyles.HeaderStyles.Default.TextColor;
            }
            else
            {
                // A column with no grid falls back to a fixed dark gradient from grey 88 to grey
                // 55, with white text.
                column.HeaderStyles.Default.Background.Color1 =  System.Drawing.Color.FromArgb(88, 88, 88);
                column.HeaderStyles.Default.Background.Color2 = System.Drawing.Color.FromArgb(55, 55, 55);
                column.HeaderStyles.Default.TextColor = System.Drawing.Color.White;
            }
        }

        #endregion
    }
}
