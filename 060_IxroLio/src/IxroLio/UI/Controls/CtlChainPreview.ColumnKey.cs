namespace IxroLio.UI.Controls
{
    public sealed partial class CtlChainPreview : AbstractPartControl
    {
        /// <summary>
        /// The grid's column ids (GenericColumnTag.columnID): call side Column0-Column4, the strike
        /// Column5, put side Column6-Column10, in the order BuildGridColumns adds them.
        /// </summary>
        internal enum ColumnKey
        {
            Column0, Column1, Column2, Column3, Column4, Column5, Column6, Column7, Column8, Column9, Column10
        }
    }
}
