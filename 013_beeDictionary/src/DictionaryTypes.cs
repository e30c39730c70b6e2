namespace beeDictionary
{
    /// <summary>Language of the dictionary texts (the lingua column of its tables).</summary>
    public enum Lingua
    {
        EN = 0,
        IT = 1
    }

    /// <summary>What a click or drag on a dictionary entry hands to the editor.</summary>
    public enum ObjDoubleClickMODE
    {
        Get_ObjName,
        Get_ObjNameWithParameters,
        InsertText
    }

    /// <summary>Where an entry's description is shown.</summary>
    public enum TextViewer
    {
        textbox,
        fastcoloredtextbox
    }
}

namespace beeDictionary
{
    public partial class beeDictionaryUI
    {
        public delegate void TextInsertionRequestedEventHandler(object sender, ObjTextInsertionRequestedEventArg e);

        public delegate void beeSnippetRequestedEventHandler(object sender, beeSnippetRequestedEventArg e);
    }
}

namespace beeDictionary
{
    // Holds a proxy of the obfuscated build under the class name its calls give.
    internal static class MyPropertygridFormAdvanced
    {
        internal static System.Windows.Forms.ImageList.ImageCollection GetImages<T0>(T0 list, char key1, int key2) where T0 : System.ComponentModel.Component
        {
            return ((System.Windows.Forms.ImageList)(object)list).Images;
        }
    }
}
