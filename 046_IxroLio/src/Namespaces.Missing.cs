// Namespace that a file of this part names only in a using directive (WorkspaceData.cs); no type of it is used here.
namespace IxroLio.Properties { }
