namespace IxroLio.Portfolio.Properties
{
    internal sealed partial class Resources
    {
        /// <summary>
        /// The values behind TextDecoder's Title and Weight. No file held the class; its fields are typed by those
        /// properties.
        /// </summary>
        internal sealed class ResourceStore
        {
            public string Title;
            public double Weight;
        }
    }
}
