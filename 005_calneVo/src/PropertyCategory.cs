using System;
using System.Collections.Generic;

namespace calneVo
{
    /// <summary>
    /// Describes a Property Category
    /// </summary>
    /// <typeparam name="T">The type of the item</typeparam>    
    public class PropertyCategory<T>
    {
        /// <summary>
        /// Starts empty so an unnamed subgroup still gives GetSubItems a non-null key.
        /// </summary>
        private string name = string.Empty;
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get { return name; } set { name = value; } }

        private List<T> childs;
        /// <summary>
        /// Gets or sets the childs.
        /// </summary>
        /// <value>
        /// The childs.
        /// </value>
        public List<T> Childs { get { return childs; } set { childs = value; } }

        private List<PropertyCategory<T>> subItems;
        /// <summary>
        /// Gets or sets the sub items.
        /// </summary>
        /// <value>
        /// The sub items.
        /// </value>
        public List<PropertyCategory<T>> SubItems { get { return subItems; } set { subItems = value; } }

        private object tag;
        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        /// <value>
        /// The tag.
        /// </value>
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }
        
        /// <summary>
        /// Gets sorted dictionary of childs.
        /// </summary>
        /// <param name="textMap">The text map.</param>
        /// <param name="tooltipMap">The tooltip map.</param>
        /// <returns>Sorted list.</returns>
        public SortedDictionary<string, T> GetChilds(Dictionary<T, string> textMap = null, Dictionary<T, string> tooltipMap = null)
        {
            // Keys are display texts ordered by the default string comparer, which is
            // culture-sensitive, so the order can differ by current culture.
            var result = new SortedDictionary<string, T>();
            if (childs != null)
            {
                foreach (var c in childs)
                {
                    // Null entries are skipped because they cannot be dictionary keys or values
                    // here and have no display text.
                    if (c == null) continue;
                    string text = string.Empty;
                    if (textMap != null)
                        textMap.TryGetValue(c, out text);
                    if (String.IsNullOrWhiteSpace(text))
                        text = c.ToString();
                    // Display texts must be unique: two children with the same text make Add throw
                    // ArgumentException.
                    result.Add(text, c);
                }
            }
            return result;
        }
        /// <summary>
        /// Gets sorted dictionary of sub items.
        /// </summary>
        /// <returns>Sorted dictionary.</returns>
        public SortedDictionary<string, PropertyCategory<T>> GetSubItems()
        {
            var result = new SortedDictionary<string, PropertyCategory<T>>();
            // A null list yields an empty dictionary rather than an exception.
            if (subItems != null)
            {
                foreach (var s in subItems)
                {
                    if (s == null) continue;
                    // Names must be unique and non-null; a duplicate or null Name makes Add throw.
                    result.Add(s.Name, s);
                }
            }
            return result;
        }
    }
}
