namespace galdaLio
{
    public partial class Security
    {
        /// <summary>
        /// In no file; the legs grid of 060 toggles it when its SELECTED cell is double-clicked: whether the
        /// leg is marked in the grid.
        /// </summary>
        public bool Selected { get; set; }
    }
}
