/*
 * Holds a server version and offers thin static wrappers that pass regex splitting, BinaryWriter
 * writes, protobuf int32 reads and DateTime second offsets straight to the underlying library
 * calls.
 */
using Google.Protobuf;
using System;
using System.IO;
using System.Text.RegularExpressions;
using static IBApi.EClient;

namespace IBApi
{
    public class MessageValidator
    {
        private int serverVersion;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serverVersion">The server version</param>
        public MessageValidator(int serverVersion)
        {
            ServerVersion = serverVersion;
        }

        /// <summary>
        /// Server version property
        /// </summary>
        public int ServerVersion { get => serverVersion; set => serverVersion = value; }

        internal static string[] SafeSplit<T1, T2>(T1 input, T2 pattern) where T1 : class where T2 : class
        {
            // Both arguments are cast through object to string, so a runtime instance that is not
            // a string throws InvalidCastException.
            return System.Text.RegularExpressions.Regex.Split((string)(object)input, (string)(object)pattern);
        }

        internal static void SafeWrite<T>(T input, byte value) where T : BinaryWriter
        {
            input.Write(value);
        }

        internal static void SafeWriteBuffer<T>(T input, byte[] buffer) where T : BinaryWriter
        {
            input.Write(buffer);
        }

        internal static int SafeReadInt32(ref ParseContext input)
        {
            // ParseContext is passed by ref so the read advances the caller's parse position, not
            // a copy's.
            return input.ReadInt32();
        }

        internal static DateTime SafeAddSeconds(ref DateTime input, double seconds)
        {
            // DateTime is immutable, so the ref argument stays unchanged and the shifted value
            // comes only from the return.
            return input.AddSeconds(seconds);
        }
    
        // Reads an int32 field value of a protobuf message.
        internal static int ReadInt32(ref ParseContext input, int a, int b)
        {
            // Reads the int32 at input's current position and moves that shared context past it.
            return input.ReadInt32();
        }
    }
}
