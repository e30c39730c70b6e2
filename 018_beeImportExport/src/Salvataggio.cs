using System;
using System.Runtime.Serialization;
using SerializzationHelpers = beeUserFunctionManager.Tools.SerializzationHelpers;

namespace beeImportExport
{
    [Serializable]
    public class Salvataggio : ISerializable
    {
        private byte[] _fileContents;

        /// <summary>
        /// Keeps the caller's array itself, not a copy, so later changes to it show up in
        /// _ZipArchive.
        /// </summary>
        public Salvataggio(byte[] fileContents)
        { _fileContents = fileContents; }

        public byte[] _ZipArchive { get { return _fileContents; } }
        /// <summary>
        /// Deserialization calls this constructor to rebuild an instance, as ISerializable
        /// requires.
        /// </summary>
        public Salvataggio(SerializationInfo info, StreamingContext context)
        {
            // Retrieve the list of serialized fields, and reset the current object with the serialized data
            SerializzationHelpers.ISerializzableCostructorHelper(info, context, this);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Fill in the SerializationInfo object with this instance serialized content
            SerializzationHelpers.GetObjectDataHelper(info, context, this);
        }
    }
}
