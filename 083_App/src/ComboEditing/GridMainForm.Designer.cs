namespace ComboEditing
{
    partial class GridMainForm
    {
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
