// The script library (namespace beeScripts) is not in the source: these are the script kinds the editor
// (015) uses, written from its calls. Each is serialized whole into its file (ScriptBase.SaveToFile);
// SerializationSupport writes and reads them inside other binary records.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace beeScripts
{
    /// <summary>A script parameter as the editors declare it: caption, range, step, group and value type.</summary>
    public partial class Param
    {
        public string Description = "";
        public double Min;
        public double Max;
        public double Step;
        public bool Optimize;
        public string Group = "";
        public Type ValueType = typeof(string);

        public Param(string name, string description, double min, double max, double step, bool optimize, object value, string group, Type valueType)
            : this(name, value)
        {
            Description = description;
            Min = min;
            Max = max;
            Step = step;
            Optimize = optimize;
            Group = group;
            ValueType = valueType;
        }

        /// <summary>A copy of another parameter (the generators copy a script's parameters this way).</summary>
        public Param(Param src)
            : this(src.Name, src.Description, src.Min, src.Max, src.Step, src.Optimize, src.ValueObj, src.Group, src.ValueType)
        {
        }

        /// <summary>The value as an indicator's title shows it.</summary>
        public string GetParamAsString() => Value;

        /// <summary>The range an optimisation runs the parameter over: first value, last value and step (held in Min, Max, Step).</summary>
        public double StartValue { get { return Min; } set { Min = value; } }
        public double EndValue { get { return Max; } set { Max = value; } }
        public double ParamStep { get { return Step; } set { Step = value; } }

        /// <summary>Empty for a parameter the optimizer varies (GetCombinationCount counts only those); nothing in the tree sets it yet.</summary>
        public string ParamName = "";

        /// <summary>The value as the editors show it (it is held in ValueObj).</summary>
        public string Value
        {
            get { return ValueObj?.ToString(); }
            set { ValueObj = value; }
        }
    }

    /// <summary>An indicator: its body, the lines (outputs) it draws and how its scale is shown.</summary>
    [Serializable]
    public class IndicatorScript : ScriptBase
    {
        public enum TIndicatorType { Standard, EasyScript }

        public TIndicatorType IndicatorType = TIndicatorType.EasyScript;
        public string Script = "";
        public string ShortName = "";
        public string Source = "";
        public bool Overlay;
        public bool HumanReadableYScale;
        public List<TIndicatorOutput> Outputs = new List<TIndicatorOutput>();

        public IndicatorScript() { }

        /// <summary>A copy of the source, with copies of its parameters and outputs.</summary>
        public IndicatorScript(IndicatorScript src)
        {
            if (src == null) return;
            IndicatorType = src.IndicatorType;
            Script = src.Script;
            ShortName = src.ShortName;
            Source = src.Source;
            Overlay = src.Overlay;
            HumanReadableYScale = src.HumanReadableYScale;
            Params = new List<Param>(src.Params ?? new List<Param>());
            if (src.Outputs != null)
                foreach (var o in src.Outputs)
                    Outputs.Add(o == null ? null : new TIndicatorOutput(o.Name, o.DefaultColor, o.SecondaryColor, o.LineStyle, o.Width, o.ShowInWatchlist));
        }

        // Reads what SerializationSupport.Write(IndicatorScript) writes: the null flag, then the length-prefixed body.
        public static IndicatorScript ReadAsBinary(BinaryReader br)
        {
            if (br.ReadBoolean())
                return null;
            int length = br.ReadInt32();
            using (var ms = new MemoryStream(br.ReadBytes(length)))
                return (IndicatorScript)new BinaryFormatter().Deserialize(ms);
        }

        public void WriteAsBinary(BinaryWriter bw)
        {
            using (var ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, this);
                bw.Write((int)ms.Length);
                bw.Write(ms.ToArray());
            }
        }
    }

    /// <summary>One line an indicator draws.</summary>
    [Serializable]
    public class TIndicatorOutput
    {
        public string Name;
        public Color DefaultColor;
        public Color SecondaryColor;
        public int LineStyle;
        public int Width = 1;
        public bool ShowInWatchlist;
        /// <summary>The cell background the watchlist gives this output's column (036 SetIndicatorBackColor).</summary>
        public Color DefaultBackColor;

        public TIndicatorOutput() { }

        public TIndicatorOutput(string name, Color defaultColor, Color secondaryColor, int lineStyle, int width, bool showInWatchlist)
        {
            Name = name;
            DefaultColor = defaultColor;
            SecondaryColor = secondaryColor;
            LineStyle = lineStyle;
            Width = width;
            ShowInWatchlist = showInWatchlist;
        }
    }

    /// <summary>An alert: one condition script.</summary>
    [Serializable]
    public class AlertScript : ScriptBase, ICloneable
    {
        public string Script0 = "";

        public AlertScript() { }

        public AlertScript(string script) { Script0 = script; }

        public object Clone() { return MemberwiseClone(); }
    }

    /// <summary>An expert advisor: buy and sell scripts, a description and a message.</summary>
    [Serializable]
    public class ExpertScript : ScriptBase, ICloneable
    {
        public string Script_Buy = "";
        public string Script_Sell = "";
        public string Description2 = "";
        public string Message3 = "";

        public object Clone() { return MemberwiseClone(); }
    }

    /// <summary>A trading signal (strategy): entry and exit scripts.</summary>
    [Serializable]
    public partial class StrategyScript : ScriptBase, ICloneable
    {
        public string Script0_Buy = "";
        public string Script1_Sell = "";
        public string Script2_ExitLong = "";
        public string Script3_ExitShort = "";

        /// <summary>The four scripts in the order the backtest takes them (buy, sell, exit long, exit short).</summary>
        public override List<string> ScriptList => new List<string> { Script0_Buy, Script1_Sell, Script2_ExitLong, Script3_ExitShort };

        public object Clone() { return MemberwiseClone(); }
    }

    /// <summary>Binary writing and reading of indicator and alert scripts and outputs inside other records.</summary>
    public static class SerializationSupport
    {
        public static void Write(this BinaryWriter bw, IndicatorScript script)
        {
            bw.Write(script == null);
            if (script != null) script.WriteAsBinary(bw);
        }

        public static object ReadIndicatorScript(this BinaryReader br)
        {
            return IndicatorScript.ReadAsBinary(br);
        }

        public static void Write(this BinaryWriter bw, AlertScript script)
        {
            bw.Write(script == null);
            if (script == null) return;
            using (var ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, script);
                bw.Write((int)ms.Length);
                bw.Write(ms.ToArray());
            }
        }

        public static AlertScript ReadAlertScript(this BinaryReader br)
        {
            if (br.ReadBoolean()) return null;
            using (var ms = new MemoryStream(br.ReadBytes(br.ReadInt32())))
                return (AlertScript)new BinaryFormatter().Deserialize(ms);
        }

        public static void Write(this BinaryWriter bw, TIndicatorOutput output)
        {
            bw.Write(output == null);
            if (output == null) return;
            bw.Write(output.Name ?? "");
            bw.Write(output.DefaultColor.ToArgb());
            bw.Write(output.SecondaryColor.ToArgb());
            bw.Write(output.LineStyle);
            bw.Write(output.Width);
            bw.Write(output.ShowInWatchlist);
        }

        public static object ReadIndicatorOutput(this BinaryReader br)
        {
            if (br.ReadBoolean()) return null;
            return new TIndicatorOutput(br.ReadString(), Color.FromArgb(br.ReadInt32()), Color.FromArgb(br.ReadInt32()), br.ReadInt32(), br.ReadInt32(), br.ReadBoolean());
        }
    }
}
