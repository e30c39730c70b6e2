/*
 * Holds an id and description for one ineligibility reason, plus static generic helpers that each
 * forward one call to a string, BinaryWriter, Stream or protobuf message.
 */
using System.IO;
using Google.Protobuf;

namespace IBApi
{
    /*****************************************************
    * Describes reason why some order was not eligible for the fat-finger limit
    ******************************************************/
    public class IneligibilityReason
    {
        public string Id { get; set; }
        public string Description { get; set; }

        public IneligibilityReason()
        {
            //empty
        }

        public IneligibilityReason(string p_id, string p_description)
        {
            Id = p_id;
            Description = p_description;
        }

        /// <summary>
        /// Casts both arguments through object to string, so other types throw; e.g. "a.b.c" with
        /// "." gives 3, and no match gives -1.
        /// </summary>
        internal static int SafeLastIndexOf<T1, T2>(T1 input, T2 pattern) where T1 : class where T2 : class
        {
            return ((string)(object)input).LastIndexOf((string)(object)pattern);
        }

        internal static long SafeSeek<T>(T input, int offs, SeekOrigin origin) where T : BinaryWriter
        {
            // Returns the writer's new stream position after the seek.
            return input.Seek(offs, origin);
        }

        internal static void SafeClose<T>(T input) where T : Stream
        {
            input.Close();
        }

        internal static byte[] SafeToByteArray<T>(T input) where T : IMessage
        {
            return input.ToByteArray();
        }
    }
}
