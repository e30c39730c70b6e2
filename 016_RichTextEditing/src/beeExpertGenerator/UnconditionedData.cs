/*
 * Holds a script and an advisor text as one string pair and moves them to and from a binary
 * stream. It also offers static one-line helpers that pass straight through to WinForms,
 * DotNetBar, FastColoredTextBox and file APIs. WriteTo builds a record in a memory buffer (a
 * signature, the version number 1, Script, then AdvisorText) and hands that buffer to
 * LoadSave.Write. ReadFrom fills a buffer through Properties.Resources.ReadItems, checks the
 * signature and reads the two strings back in the same order. The helpers keep no state, and two
 * of them pick an action from their integer arguments.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using calneVo;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using FastColoredTextBoxNS;

namespace beeExpertGenerator
{
    public class UnconditionedData
    {
        /// <summary>
        /// Written as the first int of every record; ReadFrom returns null when the first int it
        /// reads differs, so foreign or damaged data yields no object.
        /// </summary>
        private const int FileSignature = 569213069;

        /// <summary>
        /// Script lives in the pair's Key and AdvisorText in its Value, so both properties read and
        /// write the single data field.
        /// </summary>
        public string Script
        {
            get => data.Key;
            
            set => data.Key = value;
        }
        public string AdvisorText
        {
            get => data.Value;
            
            set => data.Value = value;
        }

        public UnconditionedData()
        {
            Script = string.Empty;
            AdvisorText = string.Empty;
        }
        
        /// <summary>
        /// Copies both strings from rhs; a null rhs gives the same empty state as the default
        /// constructor.
        /// </summary>
        public UnconditionedData(UnconditionedData rhs)
        {
            if (rhs != null)
            {
                Script = rhs.Script;
                
                AdvisorText = rhs.AdvisorText;
            }
            else
            {
                Script = string.Empty;
                
                AdvisorText = string.Empty;
            }
        }

        /// <summary>
        /// A null writer makes the call do nothing. Otherwise the record is built fully in memory
        /// before anything reaches the writer.
        /// </summary>
        internal void WriteTo(BinaryWriter writer)
        {
            if (writer == null)
            {
                return;
            }
            
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (BinaryWriter streamWriter = new BinaryWriter(memoryStream))
                {
                    streamWriter.Write(FileSignature);
                    streamWriter.Write(1);
                    
                    // BinaryWriter.Write(string) throws on null, so null values are replaced with
                    // empty strings first; this changes the object's own properties as a side
                    // effect of saving.
                    if (string.IsNullOrEmpty(Script))
                    {
                        Script = string.Empty;
                    }
                    
                    if (string.IsNullOrEmpty(AdvisorText))
                    {
                        AdvisorText = string.Empty;
                    }

                    streamWriter.Write(Script);
                    streamWriter.Write(AdvisorText);
                        
                    // The memory stream now holds the complete record, and LoadSave.Write receives
                    // it in a single call.
                    LoadSave.Write(writer, memoryStream);
                }
            }
        }

        /// <summary>
        /// Returns null for a null reader or a signature mismatch; otherwise a new object whose
        /// strings are read in the order WriteTo wrote them, since object initializers run top to
        /// bottom.
        /// </summary>
        internal static UnconditionedData ReadFrom(BinaryReader reader)
        {
            if (reader == null)
            {
                return null;
            }

            using (MemoryStream memoryStream = new MemoryStream())
            {
                Properties.Resources.ReadItems(reader, memoryStream, 38, 22);

                // Rewinds the buffer so the first ReadInt32 starts at the signature rather than
                // wherever filling left the position.
                memoryStream.Seek(0, SeekOrigin.Begin);

                using (BinaryReader streamReader = new BinaryReader(memoryStream))
                {
                    if (streamReader.ReadInt32() != FileSignature)
                    {
                        return null;
                    }

                    // The version number is read only to step past it; its value is not checked.
                    streamReader.ReadInt32();
                    
                    return new UnconditionedData
                    {
                        Script = streamReader.ReadString(),
                        
                        AdvisorText = streamReader.ReadString()
                    };
                }
            }
        }

        internal static GridPanel GetPrimaryGridPanel<TGrid>(TGrid grid, short key, char check) where TGrid : SuperGridControl
        {
            return grid.PrimaryGrid;
        }

        /// <summary>
        /// The action follows from (key ^ check) - 113: key ^ check = 113 sets ReadOnly, 114 sets
        /// ShowCheckBox, 115 sets ShowTreeButton, and any other result leaves the container
        /// unchanged.
        /// </summary>
        internal static void ConfigureGridContainer<TContainer>(TContainer container, bool value, short key, char check) where TContainer : GridContainer
        {
            switch ((key ^ check) - 113)
            {
                case 0:
                    container.ReadOnly = value;
                    break;
                case 1:
                    container.ShowCheckBox = value;
                    break;
                case 2:
                    container.ShowTreeButton = value;
                    break;
            }
        }

        internal static bool AreSymbolSelectionsEqual<TLeft, TRight>(TLeft left, TRight right, int key, short check) where TLeft : SymbolSelection where TRight : SymbolSelection
        {
            return left == right;
        }

        internal static object GetSelectedItem<TCombo>(TCombo comboBox, int key, int check) where TCombo : ToolStripComboBox
        {
            return comboBox.SelectedItem;
        }

        internal static object GetItemTag<TItem>(TItem item, short key, int check) where TItem : ToolStripItem
        {
            return item.Tag;
        }

        /// <summary>
        /// The generic argument is cast through object to string, so a non-string throws
        /// InvalidCastException; File.Exists returns false rather than throwing for a null or empty
        /// path.
        /// </summary>
        internal static bool FileExists<TPath>(TPath path, int key, char check) where TPath : class
        {
            return File.Exists((string)(object)path);
        }

        /// <summary>
        /// Image.FromFile keeps the file locked until the returned image is disposed, and the
        /// caller owns that disposal.
        /// </summary>
        internal static Image LoadImageFromFile<TPath>(TPath path, char key, char check) where TPath : class
        {
            return Image.FromFile((string)(object)path);
        }

        /// <summary>
        /// Math.Round rounds midpoints to the even neighbour, so 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        internal static double RoundValue(double value, int key, int check)
        {
            return Math.Round(value);
        }

        internal static void SetImageTransparentColor<TItem>(TItem item, Color color, short key, char check) where TItem : ToolStripItem
        {
            item.ImageTransparentColor = color;
        }

        internal static string[] GetFilesInDirectory<TPattern, TPath>(TPath directory, TPattern searchPattern, char key, char check) where TPattern : class where TPath : class
        {
            // .NET Framework gives no files for an empty pattern; Mono throws, so the empty pattern is answered here.
            if (string.IsNullOrEmpty((string)(object)searchPattern))
            {
                return new string[0];
            }
            // Directory.GetFiles returns paths that include the directory prefix; as above, a
            // non-string directory or pattern throws InvalidCastException.
            return Directory.GetFiles((string)(object)directory, (string)(object)searchPattern);
        }

        internal static void SetPanelColorScheme<TPanel>(TPanel panel, eDotNetBarStyle style, char key, char check) where TPanel : PanelEx
        {
            panel.ColorSchemeStyle = style;
        }

        internal static void SetComboItemHeight<TCombo>(TCombo comboBox, int height, char key, short check) where TCombo : System.Windows.Forms.ComboBox
        {
            comboBox.ItemHeight = height;
        }

        /// <summary>
        /// The as cast yields null instead of throwing if BackgroundStyle is not an ElementStyle.
        /// </summary>
        internal static ElementStyle GetBackgroundStyle<TControl>(TControl control, short key, char check) where TControl : VisualControlBase
        {
            return (object)control.BackgroundStyle as ElementStyle;
        }

        /// <summary>
        /// The action follows from (action ^ check) - 45: 45 brings the control to front, 46 forces
        /// creation of its handle and children, 47 synchronously repaints invalidated regions; any
        /// other result does nothing.
        /// </summary>
        internal static void PrepareControl<TControl>(TControl control, int action, char check) where TControl : Control
        {
            switch ((action ^ check) - 45)
            {
                case 0:
                    control.BringToFront();
                    break;
                case 1:
                    control.CreateControl();
                    break;
                case 2:
                    control.Update();
                    break;
            }
        }

        /// <summary>
        /// IndexOf returns -1 when value does not occur at or after startIndex, and throws
        /// ArgumentOutOfRangeException when startIndex is negative or beyond the string's length.
        /// </summary>
        internal static int FindStringIndex<TText>(TText text, char value, int startIndex, short key, int check) where TText : class
        {
            return ((string)(object)text).IndexOf(value, startIndex);
        }

        internal static int GetLinesCount<TTextBox>(TTextBox textBox, short key, char check) where TTextBox : FastColoredTextBox
        {
            return textBox.LinesCount;
        }

        /// <summary>
        /// An index outside the string throws IndexOutOfRangeException.
        /// </summary>
        internal static char GetCharAt<TText>(TText text, int index, int key, int check) where TText : class
        {
            return ((string)(object)text)[index];
        }

        internal static int GetTrackBarValue<TTrackBar>(TTrackBar trackBar, char key, short check) where TTrackBar : TrackBar
        {
            return trackBar.Value;
        }

        /// <summary>
        /// Math.Min returns NaN when either argument is NaN.
        /// </summary>
        internal static float GetMinimumFloat(float first, float second, char key, int check)
        {
            return Math.Min(first, second);
        }

        internal static void SetInputShortcut<TSettings>(TSettings settings, eShortcut shortcut, int key, short check) where TSettings : InputButtonSettings
        {
            settings.Shortcut = shortcut;
        }

        /// <summary>
        /// SuspendLayout calls nest, so each needs a matching ResumeLayout before the ribbon lays
        /// out again.
        /// </summary>
        internal static void SuspendRibbonLayout<TRibbon>(TRibbon ribbon, char key, short check) where TRibbon : RibbonControl
        {
            ribbon.SuspendLayout();
        }

        internal static void SetRibbonStyle<TRibbon>(TRibbon ribbon, eDotNetBarStyle style, short key, char check) where TRibbon : RibbonControl
        {
            ribbon.Style = style;
        }

        internal static ElementStyle GetRibbonTitleStyle<TRibbonBar>(TRibbonBar ribbonBar, short key, int check) where TRibbonBar : RibbonBar
        {
            return (object)ribbonBar.TitleStyle as ElementStyle;
        }

        internal static void StartHistoryContext<TEvents, TSelection>(Guid id, TSelection selection, TEvents events, int key, int check) where TEvents : HistoryContextEvents where TSelection : ChartSelection
        {
            HistoryContextManager.Start(id, selection, events);
        }

        internal static PrinoTec.EasyScript.Script GetScriptObject<TAlert>(TAlert alert, int key, int check) where TAlert : PrinoTec.EasyScript.Alert
        {
            return alert.ScriptObject;
        }

        internal static RTF.RTFBuilderbase AppendRtfDocument<TBuilder, TText>(TBuilder builder, TText rtf, char key, char check) where TBuilder : RTF.RTFBuilderbase where TText : class
        {
            return (RTF.RTFBuilderbase)builder.AppendRTFDocument((string)(object)rtf);
        }

        /// <summary>
        /// ReadBytes can return fewer than count bytes when the stream ends first, so callers must
        /// check the returned length.
        /// </summary>
        internal static byte[] ReadByteArray<TReader>(TReader reader, int count, short key, int check) where TReader : BinaryReader
        {
            return reader.ReadBytes(count);
        }

        internal static brameDor.ScriptedIndicator ReadIndicatorFrom<TReader>(TReader reader, char key, char check) where TReader : BinaryReader
        {
            return brameDor.SerializationSupport.ReadScriptedIndicator(reader);
        }

        /// <summary>
        /// Plain value type: assigning or passing a ChartRequest copies all five fields, so changes
        /// to a copy do not reach the original.
        /// </summary>
        internal struct ChartRequest
        {
            internal string Symbol;
            internal ChartSelection Selection;
            internal string Title;
            internal int Width;
            internal int Height;
        }

        internal struct TitleHolder
        {
            internal string Caption;
        }

        #region Attributes

        /// <summary>
        /// Single backing store for Script and AdvisorText, created with the object so the
        /// properties never dereference a null pair.
        /// </summary>
        private Properties.Resources.StringPair data = new Properties.Resources.StringPair();

        #endregion
    }
}
