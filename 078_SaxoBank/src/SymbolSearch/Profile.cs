/*
 * Holds one profile's settings, forwarding level, title, limit, offset and the item list to a
 * nested data value while keeping the label in its own field; a static registry maps integer keys
 * to profiles.
 */
using System.Collections.Generic;

namespace SymbolSearch
{
    internal sealed class Profile
    {
        /// <summary>
        /// One dictionary shared by every instance; nothing in this class adds or removes entries.
        /// </summary>
        public static readonly Dictionary<int, Profile> Registry = new Dictionary<int, Profile>();

        /// <summary>
        /// Kept apart from data, unlike the other settings.
        /// </summary>
        private string label;

        private ControlEnabler.ProfileData data;

        public int Level
        {
            get { return data.Level; }
            set { data.Level = value; }
        }

        public string Title
        {
            get { return data.Title; }
            set { data.Title = value; }
        }

        public System.Nullable<int> Limit
        {
            get { return data.Limit; }
            set { data.Limit = value; }
        }

        public System.Nullable<int> Offset
        {
            get { return data.Offset; }
            set { data.Offset = value; }
        }

        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        /// <summary>
        /// Has no setter, so callers change the list created in the constructor in place rather
        /// than replacing it.
        /// </summary>
        public System.Collections.Generic.List<PanelState> Items
        {
            get { return data.Items; }
        }

        /// <summary>
        /// Gives every new profile an empty item list, level zero and null title, limit, offset and
        /// label.
        /// </summary>
        public Profile()
        {
            data.Items = new System.Collections.Generic.List<PanelState>();
            Level = 0;
            Title = null;
            Limit = null;
            Offset = null;
            Label = null;
        }
    }
}
