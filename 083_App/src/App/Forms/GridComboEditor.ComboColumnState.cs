/*
 * Generic helpers each assign one property on a DotNetBar control: a check box's value, an item
 * control's dialog-key handling, or a splitter's colors. Another helper returns the Documents
 * value from UserFolders. A nested class pairs an item index with a list of ComboItem entries.
 */
using System.Collections.Generic;
using System.Drawing;
using beeUI;
using calneVo;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace App.Forms
{
    internal static partial class GridComboEditor
    {
        [System.Security.SecuritySafeCritical]
        internal static void SetCheckBoxValue<T0, T1>(T1 checkBox, T0 value, short key, int seed) where T1 : CheckBoxX
        {
            checkBox.CheckValue = value;
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetDialogKeyProcessing<T0>(T0 control, bool process, short key, short seed) where T0 : ItemControl
        {
            control.ContainerControlProcessDialogKey = process;
        }
        [System.Security.SecuritySafeCritical]
        internal static void SetSplitterColors<T0>(T0 splitter, Color color, char key, short seed) where T0 : ExpandableSplitter
        {
            // Both the grip light color and the hot back color take the same value.
            splitter.GripLightColor = color;
            splitter.HotBackColor = color;
        }
        [System.Security.SecuritySafeCritical]
        internal static string GetDocumentsFolder(int key, short seed)
        {
            return UserFolders.Documents;
        }
        private sealed class ComboColumnState
        {
            /// <summary>
            /// ItemIndex starts at zero, the default for an int field.
            /// </summary>
            public int ItemIndex;
            /// <summary>
            /// The list is created with each instance, so a new object's ComboItems is never null
            /// until something replaces it.
            /// </summary>
            public List<ComboItem> ComboItems = new List<ComboItem>();
            public ComboColumnState()
            {
            }
        }
    }
}
