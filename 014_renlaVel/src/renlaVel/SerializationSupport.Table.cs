namespace renlaVel
{
    public static partial class SerializationSupport
    {
        /// <summary>
        /// The byte table StreamUtilities steps through, shared like Tables.LookupTables.Chars;
        /// null until something assigns it.
        /// </summary>
        internal static byte[] ByteTable;
    }
}
