// Stand-in members of DevComponents AdvTree (the DotNetBar tree control) that the template selection form's designer
// (055 FormSimpleTemplateSelection.InitializeComponent.cs) sets: drag-and-drop and column options, held as given.
namespace DevComponents.AdvTree
{
    public partial class AdvTree
    {
        public bool AllowExternalDrop { get; set; }
        public bool AllowUserToResizeColumns { get; set; } = true;
        public bool DragDropNodeCopyEnabled { get; set; }
        public bool MultiNodeDragCountVisible { get; set; }
        public bool MultiNodeDragDropAllowed { get; set; }
    }
}
