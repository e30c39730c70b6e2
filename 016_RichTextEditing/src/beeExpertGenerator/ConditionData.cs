/*
 * Holds one condition of an expert (its alert script, advisor text, name, nested child conditions
 * and chart settings) and turns it to and from a versioned binary block. The copy constructor
 * builds a copy of the whole tree, recursing through child conditions and creating new objects for
 * each script parameter and chart indicator. Serialize writes an ID and version 6 into a private
 * memory buffer, followed by the fields in a fixed order, then hands the buffer to the outer
 * writer. Deserialize fills a buffer from the reader, checks the ID and reads the fields in the
 * same order, skipping any field that the stored version predates.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using beeUI;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using calneVo;
using PrinoTec;
using beeExpertGenerator.Forms;
using jallaLix;
using zalneBex;
using DevComponents.Editors;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using Nevron.Presentation;
using Nevron.UI.WinForm.Controls;
using beeHistoricalData;
using beeScripts;
using DataFeed;
using DevComponents.DotNetBar.Controls;
using RichTextEditing;

namespace beeExpertGenerator
{
    /// <summary>
    /// Data related to single condition
    /// </summary>
    public partial class ConditionData
    {
        /// <summary>
        /// The script text
        /// </summary>
        public beeScripts.AlertScript Script { get; set; }
        
        /// <summary>
        /// The advisor text
        /// </summary>
        public string AdvisorText { get; set; }

        /// <summary>
        /// Name of the condition
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Child subitems
        /// </summary>
        public List<ConditionData> SubItems { get; set; }

        /// <summary>
        /// Has underlying chart
        /// </summary>
        public bool HasChart { get; set; }

        /// <summary>
        /// The chart base template for this condition
        /// </summary>
        public string ChartBaseTemplate { get; set; }

        /// <summary>
        /// Number of rendered bars
        /// </summary>
        public int ChartNumViewBars { get; set; }

        /// <summary>
        /// List of indicators
        /// </summary>
        public List<ChartIndicator> ChartIndicators { get; set; }
        
        /// <summary>
        /// Chart width
        /// </summary>
        public int ChartWidth { get; set; }
        
        /// <summary>
        /// Chart height
        /// </summary>
        public int ChartHeight { get; set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public ConditionData()
        {
            // Every list and string starts non-null, so callers can add items or read text without
            // checks. ChartNumViewBars starts at -1 and the chart size at 570 by 550. These are
            // the same values the copy constructor uses for a null source and that Deserialize
            // keeps for fields an older block lacks.
            Script = new beeScripts.AlertScript();
            AdvisorText = string.Empty;
            Name = string.Empty;
            SubItems = new List<ConditionData>();
            HasChart = false;
            ChartBaseTemplate = string.Empty;
            ChartNumViewBars = -1;
            ChartIndicators = new List<ChartIndicator>();
            ChartWidth = 570;
            ChartHeight = 550;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="rhs"></param>
        public ConditionData(ConditionData rhs)
        {
            // A null source yields the same state as the default constructor instead of throwing.
            if (rhs != null)
            {
                // Copy alert script
                if (rhs.Script != null)
                {
                    // The new script is created from the name returned by GetScriptName, and its
                    // parameters are then added one by one as new Param objects, so the copy does
                    // not share Param instances with the source.
                    Script = new beeScripts.AlertScript(ChartSettingsControl.GetScriptName(rhs.Script, '\u00e6', 221));
                    foreach (Param p in rhs.Script.Params)
                    {
                        Script.Params.Add(new Param(p));
                    }
                }
                else
                {
                    // A source without a script still gets an empty script, so Script is never
                    // null after copying.
                    Script = new beeScripts.AlertScript();
                }
                
                // Copy advisor text
                AdvisorText = rhs.AdvisorText;
                // Name, like AdvisorText above, is shared by reference, which is enough because
                // strings are immutable.
                Name = rhs.Name;
                
                // Copy subitems
                SubItems = new List<ConditionData>();
                if (rhs.SubItems != null)
                {
                    // Each child is copied through this same constructor, so the whole tree below
                    // is copied recursively. Null entries are dropped, so the copy can hold fewer
                    // children than the source.
                    foreach(object obj in rhs.SubItems)
                    {
                        if (obj != null)
                            SubItems.Add(new ConditionData((ConditionData)obj));
                    }
                }

                // Copy chart data
                HasChart = rhs.HasChart;
                ChartBaseTemplate = rhs.ChartBaseTemplate;
                ChartNumViewBars = rhs.ChartNumViewBars;
          
                // Copy chart indicators
                ChartIndicators = new List<ChartIndicator>();
                if (rhs.ChartIndicators != null)
                {
                    // Null indicators are dropped the same way, and each remaining one is copied
                    // with the ChartIndicator copy constructor.
                    foreach (object obj in rhs.ChartIndicators)
                    {
                        if (obj != null)
                            ChartIndicators.Add(new ChartIndicator(obj as ChartIndicator));
                    }
                }
                ChartWidth = rhs.ChartWidth;
                ChartHeight = rhs.ChartHeight;
            }
            else
            {
                Script = new beeScripts.AlertScript();
                AdvisorText = string.Empty;
                Name = string.Empty;
                SubItems = new List<ConditionData>();
                HasChart = false;
                ChartBaseTemplate = string.Empty;
                ChartNumViewBars = -1;
                ChartIndicators = new List<ChartIndicator>();
                ChartWidth = 570;
                ChartHeight = 550;
            }
        }

        /// <summary>
        /// Converting to string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns Name for display, falling back to the base implementation when the name is
            // null or empty.
            if (string.IsNullOrEmpty(Name))
                return base.ToString();
            return Name;
        }
        
        #region Data Persistency

        /// <summary>
        /// Writes serialization data to the provided binary stream
        /// </summary>
        /// <param name="Writer"></param>
        internal void Serialize(BinaryWriter Writer)
        {
            // A null writer writes nothing and reports no error.
            if (!(null != Writer))
            {
                return;
            }
            // Fields are written into a separate memory buffer first, so the finished block can be
            // handed to the outer writer in one call at the end.
            using (MemoryStream _BufferStream = new MemoryStream())
            {
                using (BinaryWriter _BufferWriter = new BinaryWriter(_BufferStream))
                {
                    // Write ID and version
                    _BufferWriter.Write(498499881);
                    // Version 6 is the newest layout. Deserialize reads each later field only when
                    // the stored version is high enough, so changing this number needs a matching
                    // version check there.
                    _BufferWriter.Write(6);

                    // Null AdvisorText and ChartBaseTemplate are replaced on this object itself,
                    // not only in the output, because BinaryWriter.Write(string) rejects null.
                    if (AdvisorText == null)
                    {
                        AdvisorText = string.Empty;
                    }
                    if (ChartBaseTemplate == null)
                    {
                        ChartBaseTemplate = string.Empty;
                    }

                    // Write script
                    ExpertSerializer.WriteAlertScript(_BufferWriter, Script, 327, '\u0169');

                    // Write advisor text
                    _BufferWriter.Write(AdvisorText);

                    // Write name and subitems
                    _BufferWriter.Write(Name);
                    // The count is written before the children so the reader knows how many to
                    // read. A null list is written as zero and comes back as an empty list on
                    // reading.
                    int subItemsCount = 0;
                    if (SubItems != null)
                    {
                        subItemsCount = SubItems.Count;
                    }
                    _BufferWriter.Write(subItemsCount);
                    if (subItemsCount > 0)
                    {
                        for (int i = 0; i < subItemsCount; i++)
                        {
                            // Each child goes through WriteConditionData, which pairs with
                            // ReadConditionData in Deserialize.
                            ExpertSerializer.WriteConditionData(_BufferWriter, SubItems[i]);
                        }
                    }
                    
					// Write chart data
                    _BufferWriter.Write(HasChart);
                    // The order from here on (HasChart, template, indicators, view bars, width,
                    // height) must match the reads in Deserialize exactly, since the format
                    // carries no field tags.
                    _BufferWriter.Write(ChartBaseTemplate);
                    // Save indicators
                    int indicatorsCount = 0;
                    if (ChartIndicators != null)
                    {
                        indicatorsCount = ChartIndicators.Count;
                    }
                    // Indicators follow the same count-then-items pattern as the children.
                    _BufferWriter.Write(indicatorsCount);
                    if (indicatorsCount > 0)
                    {
                        for (int i = 0; i < indicatorsCount; i++)
                        {
                            ExpertSerializer.WriteChartIndicator(_BufferWriter, ChartIndicators[i]);
                        }
                    }
                    // Write chart props
                    _BufferWriter.Write(ChartNumViewBars);
                    _BufferWriter.Write(ChartWidth);
                    _BufferWriter.Write(ChartHeight);
                    // Only after every field is in the buffer is the buffer passed, together with
                    // the outer writer, to LoadSave.Write.
                    calneVo.LoadSave.Write(Writer, _BufferStream);
                }
            }
        }

        /// <summary>
        /// Fills from serialization stream
        /// </summary>
        /// <param name="Reader"></param>
        /// <returns></returns>
        internal static ConditionData Deserialize(BinaryReader Reader)
        {
            // A null reader returns null rather than throwing, so callers must check the result.
            if (Reader == null)
            {
                return null;
            }
            using (MemoryStream _BufferStream = new MemoryStream())
            {
                // ReadItems fills the buffer from the outer reader, and the seek rewinds it so
                // parsing starts at the ID.
                Properties.Resources.ReadItems(Reader, _BufferStream, 967, 1015);
                _BufferStream.Seek(0, SeekOrigin.Begin);

                // Open binary helpers
                using (BinaryReader _BufferReader = new BinaryReader(_BufferStream))
                {
                    // Check ID
                    if (_BufferReader.ReadInt32() != 498499881)
                    {
                        // A block whose ID does not match is rejected by returning null rather
                        // than by throwing.
                        return null;
                    }

                    // Check version
                    int version = _BufferReader.ReadInt32();

                    // Read object
                    ConditionData ret = new ConditionData()
                    {
                        Script = ChartIndicator.ReadAlert(_BufferReader, '\u00b9', 140),
                        AdvisorText = _BufferReader.ReadString(),
                    };
                    // Worked case: a version 3 block yields the script, advisor text, name and
                    // children. HasChart stays false, ChartNumViewBars stays -1 and the chart
                    // stays 570 by 550, all from the default constructor.
                    if (version > 1)
                    {
                        ret.Name = _BufferReader.ReadString();
                    }
                    if (version > 2)
                    {
                        // Read subitems
                        if (ret.SubItems == null)
                        {
                            // The default constructor already creates this list, so this only
                            // guards against it being null.
                            ret.SubItems = new List<ConditionData>();
                        }
                        int subItemsCount = _BufferReader.ReadInt32();
                        if (subItemsCount > 0)
                        {
                            for (int i = 0; i < subItemsCount; i++)
                            {
                                // Children that come back null are skipped, so the list may end up
                                // shorter than the stored count.
                                ConditionData subItem = ExpertSerializer.ReadConditionData(_BufferReader);
                                if (subItem != null)
                                {
                                    ret.SubItems.Add(subItem);
                                }
                            }
                        }
                    }
                    if (version > 3)
                    {
                        // Read chart data
                        ret.HasChart = _BufferReader.ReadBoolean();
                        ret.ChartBaseTemplate = _BufferReader.ReadString();
                        if (ret.ChartIndicators == null)
                        {
                            ret.ChartIndicators = new List<ChartIndicator>();
                        }
                        // Indicators read
                        int indicatorsCount = _BufferReader.ReadInt32();
                        if (indicatorsCount > 0)
                        {
                            for (int i = 0; i < indicatorsCount; i++)
                            {
                                ChartIndicator item = ExpertSerializer.ReadChartIndicator(_BufferReader);
                                // Null indicators are skipped in the same way.
                                if (item != null)
                                {
                                    ret.ChartIndicators.Add(item);
                                }
                            }
                        }
                    }
                    // Only blocks of version 5 or higher carry ChartNumViewBars.
                    if (version > 4)
                    {
                        // Chart props read
                        ret.ChartNumViewBars = _BufferReader.ReadInt32();
                    }
                    // Only version 6 and higher carry width and height. A version above 6 is read
                    // with the version 6 layout.
                    if (version > 5)
                    {
                        ret.ChartWidth = _BufferReader.ReadInt32();
                        ret.ChartHeight = _BufferReader.ReadInt32();
                    }
                    return ret;
                }
            }
        }
        
        #endregion

    }
}
