using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;

namespace calneVo
{
    /// <summary>
    /// Keys depend only on the serialized bytes, so objects that serialize identically always get
    /// the same key.
    /// </summary>
    public class MD5HashGenerator
    {
        private static readonly object SerializationLock = new object();

        /// <summary>
        /// Generates a MD5 hash from an object and returns it as a string.
        /// </summary>
        /// <param name="sourceObject">The object to convert into a hash.</param>
        /// <returns>Returns an MD5 hash of the object's content.</returns>
        public static string GenerateKey(object sourceObject)
        {
            if (sourceObject == null) throw new ArgumentNullException(nameof(ThreadSafeBool));

            try
            {
                // If serialization fails, the byte array is null, hashing then throws inside
                // MyStream, and the caller gets null rather than an exception.
                return MyStream(ObjectToByteArray(sourceObject));
            }
            catch (AmbiguousMatchException anEx)
            {
                throw new ApplicationException("MD5 hash key generation problem.  May be bad template or offset.  " + anEx.Message);
            }
        }

        /// <summary>
        /// Uses binary serialization to convert an object to a byte array.
        /// </summary>
        /// <param name="objectToSerialize">The object to serialize.</param>
        /// <returns>Returns the content of an object as a byte array.</returns>
        public static byte[] ObjectToByteArray(object objectToSerialize)
        {
            using (var Preserve = new MemoryStream())
            {
                var bf = new BinaryFormatter();

                try
                {
                    // The lock is static, so only one serialization runs at a time across all
                    // callers and threads.
                    lock (SerializationLock)
                    {
                        bf.Serialize(Preserve, objectToSerialize);
                    }
                    // The bytes are copied out before the finally block closes the stream.
                    return Preserve.ToArray();
                }
                catch (System.Runtime.Serialization.SerializationException problem)
                {
                    Console.WriteLine(nameof(ObjectToByteArray) + problem.Message);
                    return null;
                }
                finally
                {
                    Preserve.Close();
                }
            }
        }

        /// <summary>
        /// Hashes the bytes into a lowercase hex string, or returns null on any failure, including
        /// null input.
        /// </summary>
        private static string MyStream(byte[] data)
        {
            try
            {
                using (var md5 = new MD5CryptoServiceProvider())
                {
                    var chksum = md5.ComputeHash(data);

                    var sb = new StringBuilder();

                    for (var i = 0; i < chksum.Length; i++)
                    {
                        // "x2" gives two lowercase digits per byte, so the 16-byte MD5 digest
                        // always becomes 32 characters.
                        sb.Append(chksum[i].ToString("x2"));
                    }

                    return sb.ToString();
                }
            }
            catch 
            {
                Console.WriteLine(nameof(MyStream));
                return null;
            }
        }
    }
}
