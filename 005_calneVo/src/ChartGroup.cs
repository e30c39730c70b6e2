using System;
using System.Drawing;
using System.IO;
using System.Linq;

namespace calneVo
{
    /// <summary>
    /// A group of linked charts: charts in one group follow each other's symbol, time frame,
    /// indicators and template, as the flags say. The program has a fixed set of groups.
    /// </summary>
    [Serializable]
    public partial class ChartGroup
    {
        /// <summary>Image shown for a chart that is in no group; set by the main program.</summary>
        public static string noGroupImageFileName;

        public static ChartGroup[] Groups =
        {
            new ChartGroup(1, Color.LightGreen), new ChartGroup(2, Color.Green),
            new ChartGroup(3, Color.Yellow), new ChartGroup(4, Color.Orange), new ChartGroup(5, Color.DarkOrange),
            new ChartGroup(6, Color.Red), new ChartGroup(7, Color.DarkRed), new ChartGroup(8, Color.Purple)
        };

        public int ID { get; private set; }
        public string Name { get; set; }
        public Color GroupColor { get; set; }
        public string ImageFileName { get; set; }
        public bool Symbol { get; set; }
        public bool TimeFrame { get; set; }
        public bool Indicators { get; set; }
        public bool Template { get; set; }

        private ChartGroup(int id, Color color)
        {
            ID = id;
            Name = id.ToString();
            GroupColor = color;
            Symbol = true;
            TimeFrame = true;
        }

        // A group that links nothing (the chart group dialog asks this before it applies a group).
        public bool IsEmpty()
        {
            return !Symbol && !TimeFrame && !Indicators && !Template;
        }

        public static ChartGroup GetGroupByID(int id)
        {
            return Groups.FirstOrDefault(g => g.ID == id);
        }

        public override string ToString()
        {
            return Name;
        }

        public void SaveBinaryWriter(BinaryWriter bw)
        {
            bw.Write(ID);
            bw.Write(Symbol);
            bw.Write(TimeFrame);
            bw.Write(Indicators);
            bw.Write(Template);
        }

        /// <summary>Reads a saved group and gives the program's group of that ID, with the saved flags.</summary>
        public static ChartGroup ReadBinaryReader(BinaryReader br)
        {
            ChartGroup group = GetGroupByID(br.ReadInt32());
            bool symbol = br.ReadBoolean(), timeFrame = br.ReadBoolean(), indicators = br.ReadBoolean(), template = br.ReadBoolean();
            if (group != null)
            {
                group.Symbol = symbol;
                group.TimeFrame = timeFrame;
                group.Indicators = indicators;
                group.Template = template;
            }
            return group;
        }
    }
}
