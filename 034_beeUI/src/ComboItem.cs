using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using DevComponents.DotNetBar;
using System.Runtime.CompilerServices;

namespace beeUI
{
    /// A ComboBoxEx item
    public partial class ComboItem
    {
        public string Text; public object Value;

        public ComboItem(string text, object value) { Text = text; Value = value; }

        public override string ToString() { return Text; }

        /// <summary>
        /// Fills the combo box with one item per distinct enum value, keyed by its DisplayAttribute
        /// name if present, otherwise by the enum name. Items are added in the SortedDictionary's
        /// key order. If two values share a display text, Add throws ArgumentException; the finally
        /// block still calls EndUpdate.
        /// </summary>
        public static void Initialize<T>(DevComponents.DotNetBar.Controls.ComboBoxEx cmb, bool sorted = false, bool autoSelectFirstItem = true) where T : Enum
        {
            if (cmb == null) return;
            cmb.BeginUpdate();

            try
            {
                Type enumType = typeof(T);

                Type displayAttribute = typeof(DisplayAttribute);
                SortedDictionary<string, T> mapDisplayKeyValue = new SortedDictionary<string, T>();
                // Distinct collapses enum members that have the same underlying value, so aliases
                // yield a single entry.
                foreach (T t in typeof(T).GetEnumValues().Cast<T>().Distinct())
                {
                    object text = t.ToString();

                    // GetMember looks up the field by the name that ToString returned, so the
                    // attribute is read from that member only.
                    object[] types = enumType.GetMember(text as string).First().GetCustomAttributes(displayAttribute, false) as DisplayAttribute[];
                    
                    if (types != null && ((DisplayAttribute[])types).Length > 0)
                    {
                        object dpAttribute = ((DisplayAttribute[])types).First();
                        if (dpAttribute != null)
                        {
                            text = (dpAttribute as DisplayAttribute).Name;
                        }
                    }

                    mapDisplayKeyValue.Add((string)text, t);
                }


                // Clearing happens only after the map is fully built, so an exception while
                // reading attributes leaves the old items in place.
                cmb.Items.Clear();

                foreach (var item in mapDisplayKeyValue)
                {
                    // Unboxing through object to int only succeeds for int-backed enums; any other
                    // underlying type throws InvalidCastException here.
                    int id =(int)(object) item.Value;
                    AddComboItem(cmb, item.Key


                    , id
                    );
                }

                // Sorted is set after filling, so when true the control reorders items by
                // ToString, which is Text.
                cmb.Sorted = sorted;
                if (autoSelectFirstItem)
                {
                    // Selecting index 0 on an empty list would throw, so selection waits until at
                    // least one item exists.
                    if (cmb.Items.Count > 0)
                    {
                        cmb.SelectedIndex = 0;
                    }
                }
            }
            finally
            {
                cmb.EndUpdate();
            }
        }

        /// <summary>
        /// The id is boxed into Value, which is why the getters and setters below can cast Value
        /// straight back to int.
        /// </summary>
        public static ComboItem AddComboItem(DevComponents.DotNetBar.Controls.ComboBoxEx cmb, string text, int id)
        {
            if (cmb == null) return null;

            var item = new ComboItem(text, id);
            cmb.Items.Add(item);

            return item;
        }

        /// <summary>
        /// A linear scan selects the first item whose Value equals id. If none matches, the current
        /// selection is left unchanged.
        /// </summary>
        public static void SetComboItem(DevComponents.DotNetBar.Controls.ComboBoxEx cmb, int id)
        {
            if (cmb == null) return;

            int itemCount = cmb.Items.Count;
            for (int i = 0; i < itemCount; i++)
            {
                // Entries that are not ComboItem come back as null and are skipped rather than
                // cast.
                ComboItem item = cmb.Items[i] as ComboItem;
                if (item != null && (int)item.Value == id)
                {
                    cmb.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Returns defaultValue (-1 unless given) when the control is null or the selection is not
        /// a ComboItem, e.g. nothing selected.
        /// </summary>
        public static int GetComboValue(DevComponents.DotNetBar.Controls.ComboBoxEx cmb, int defaultValue = -1)
        {
            if (cmb == null)
            {
                return defaultValue;
            }

            ComboItem item = cmb.SelectedItem as ComboItem;
            if (item == null)
            {
                return defaultValue;
            }

            return (int)item.Value;
        }

        /// <summary>
        /// The ComboBoxItem overloads below mirror the ComboBoxEx ones with identical rules.
        /// </summary>
        public static ComboItem AddComboItem(DevComponents.DotNetBar.ComboBoxItem cmb, string text, int id)
        {
            if (cmb == null)
            {
                return null;
            }

            var item = new ComboItem(text, id);
            cmb.Items.Add(item);

            return item;
        }

        public static void SetComboItem(DevComponents.DotNetBar.ComboBoxItem cmb, int id)
        {
            if (cmb == null) return;

            int itemCount = cmb.Items.Count;
            for (int i = 0; i < itemCount; i++)
            {
                ComboItem item = cmb.Items[i] as ComboItem;
                if (item != null && (int)item.Value == id)
                {
                    cmb.SelectedIndex = i;
                    return;
                }
            }
        }

        public static int GetComboValue(DevComponents.DotNetBar.ComboBoxItem cmb, int defaultValue=-1)
        {
            if (cmb == null)
            {
                return defaultValue;
            }

            ComboItem item = cmb.SelectedItem as ComboItem;
            if (item == null)
            {
                return defaultValue;
            }

            return (int)item.Value;
        }

    }
}
