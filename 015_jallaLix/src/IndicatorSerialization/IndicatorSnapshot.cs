/*
 * Converts an indicator's visibility, enabled and reversed flags, its string parameters and its
 * output list to and from a binary payload. Save writes the fields into a private memory stream in
 * a fixed order and then passes that stream to the outer writer in one call. Load fills a memory
 * stream from the outer reader and reads the same fields back in the same order, so the two
 * methods must change together. The two nested classes only group references to editor controls
 * and carry no behaviour.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using beeScripts;
using beeUI;

using jallaLix.Resources.Editors;
using jallaLix.Resources.Indicators;

namespace IndicatorSerialization {

internal sealed partial class IndicatorSnapshot {
    public bool IsVisible;
    public bool IsEnabled;
    public bool IsReversed;

    public readonly Dictionary<string, string> Parameters = new Dictionary<string, string>();
    public readonly List<TIndicatorOutput> Outputs = new List<TIndicatorOutput>();

    public IndicatorSnapshot() {
    }

    /// <summary>
    /// The type initializer runs once, before the first instance is created or any static member
    /// such as Load is used, so the resolver is registered before any snapshot is saved or loaded.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    static IndicatorSnapshot() {
        ScriptedIndicator.RegisterResourceResolver();
    }

    internal void Save(BinaryWriter writer) {
        // A null writer makes Save a silent no-op rather than an error.
        if (writer == null) {
            return;
        }

        MemoryStream ms = new MemoryStream();
        try {
            BinaryWriter w = new BinaryWriter(ms);
            try {
                // Load compares this first value before it reads anything else, and it reads the
                // second value back and ignores it.
                brameDor.FrmIndicatorParameters2.WriteValue<BinaryWriter>(w, 341529686, 771, 862);
                brameDor.FrmIndicatorParameters2.WriteValue<BinaryWriter>(w, 1, 104, 53);
                LookupException.WriteBoolean<BinaryWriter>(w, IsVisible, '\u01A0', '\u01D2');
                LookupException.WriteBoolean<BinaryWriter>(w, IsReversed, '\u038B', '\u03F9');
                LookupException.WriteBoolean<BinaryWriter>(w, IsEnabled, '\u00EA', '\u0098');
                int count = Parameters.Count;
                brameDor.FrmIndicatorParameters2.WriteValue<BinaryWriter>(w, count, 569, 612);
                foreach (KeyValuePair<string, string> kvp in Parameters) {
                    // Keys and values that fail the check are written as empty strings, so a null
                    // value comes back from Load as an empty string rather than as null.
                    string key = brameDor.SerializationSupport.IsNullOrEmptyString<string>(kvp.Key, '\u0244', 561) ? string.Empty : kvp.Key;
                    string val = brameDor.SerializationSupport.IsNullOrEmptyString<string>(kvp.Value, '\u0242', 567) ? string.Empty : kvp.Value;

                    Common.WriteString<BinaryWriter, string>(w, key, 849, 890);
                    Common.WriteString<BinaryWriter, string>(w, val, 116, 95);
                }

                brameDor.FrmIndicatorParameters2.WriteValue<BinaryWriter>(w, Outputs.Count, 474, 391);
                foreach (TIndicatorOutput output in Outputs) {
                    beeScripts.SerializationSupport.Write(w, output);
                }

                // This runs while w is still open and after every field has been written into ms,
                // so the outer writer receives the complete payload.
                calneVo.LoadSave.Write(writer, ms);
            } finally {
                if (w != null) {
                    ((IDisposable)w).Dispose();
                }
            }
        } finally {
            if (ms != null) {
                ((IDisposable)ms).Dispose();
            }
        }
    }

    internal static IndicatorSnapshot Load(BinaryReader reader) {
        // Null is returned both for a null reader and for a payload whose first value does not
        // match, so callers cannot tell the two cases apart.
        if (reader == null) {
            return null;
        }

        MemoryStream ms = new MemoryStream();
        try {
            ctlEditorIndicator.ReadLoadSaveData<MemoryStream, BinaryReader>(reader, ms, 856, '\u034D');
            // Rewinding to the start means r reads the payload from its first byte instead of from
            // wherever filling ms left the position.
            LookupException.SeekStream<Stream>(ms, 0L, SeekOrigin.Begin, 799, 798);
            BinaryReader r = new BinaryReader(ms);
            try {
                if (jallaLix.ctlEditorAlert.ReadInt32<BinaryReader>(r, 44, 81) != 341529686) {
                    return null;
                }

                jallaLix.ctlEditorAlert.ReadInt32<BinaryReader>(r, 837, 824);
                IndicatorSnapshot ret = new IndicatorSnapshot() {
                    IsVisible = brameDor.SerializationSupport.ReadBooleanValue<BinaryReader>(r, '\u0227', '\u027E'),
                    IsReversed = brameDor.SerializationSupport.ReadBooleanValue<BinaryReader>(r, '\u02AE', '\u02F7'),
                    IsEnabled = brameDor.SerializationSupport.ReadBooleanValue<BinaryReader>(r, '\u03AE', '\u03F7')
                };

                int count = jallaLix.ctlEditorAlert.ReadInt32<BinaryReader>(r, 366, 275);
                for (int i = 0; i < count; i++) {
                    string key = ScriptedIndicator.ReadStringValue<BinaryReader>(r, 557, '\u0223');
                    string val = ScriptedIndicator.ReadStringValue<BinaryReader>(r, 785, '\u031F');
                    // If a key appears more than once in the payload, the value read last is the
                    // one kept.
                    if (ret.Parameters.ContainsKey(key)) {
                        ret.Parameters.Remove(key);
                    }

                    ret.Parameters.Add(key, val);
                }

                count = jallaLix.ctlEditorAlert.ReadInt32<BinaryReader>(r, 119, 10);
                for (int j = 0; j < count; j++) {
                    // Entries that do not come back as TIndicatorOutput are dropped without error,
                    // so Outputs can end up shorter than the count read.
                    TIndicatorOutput tio = beeScripts.SerializationSupport.ReadIndicatorOutput(r) as TIndicatorOutput;
                    if (tio != null) {
                        ret.Outputs.Add(tio);
                    }
                }

                return ret;
            } finally {
                if (r != null) {
                    ((IDisposable)r).Dispose();
                }
            }
        } finally {
            if (ms != null) {
                ((IDisposable)ms).Dispose();
            }
        }
    }

    /// <summary>
    /// Holds references to the controls, script and save handler of one indicator editor; it has no
    /// logic and fills none of its fields itself.
    /// </summary>
    internal sealed class IndicatorEditorControls {
        internal IndicatorScript Script;
        internal jallaLix.ctlIndicatorOutput[] OutputControls;
        internal jallaLix.TOnSaveScript SaveHandler;
        internal CheckBoxX EnabledCheck;
        internal PanelEx OptionsPanel;
        internal System.Windows.Forms.Label TitleLabel;
        internal beeTableLayoutPanel MainLayout;
        internal beeTableLayoutPanel ButtonLayout;
        internal CheckBoxX ActiveCheck;
        internal SuperTabControlPanel FirstTabPanel;
        internal SuperTabControlPanel SecondTabPanel;
        internal GroupPanel SettingsGroup;

        internal IndicatorEditorControls() {
        }
    }

    /// <summary>
    /// HasChanges is the only field that is not a control or container, and nothing in this class
    /// sets it.
    /// </summary>
    internal sealed class ListEditorControls {
        internal bool HasChanges;
        internal IContainer Components;
        internal ButtonX OkButton;
        internal ButtonX CancelButton;
        internal PanelEx ToolPanel;
        internal System.Windows.Forms.ColumnHeader NameColumn;

        internal ListEditorControls() {
        }
    }
}
}
