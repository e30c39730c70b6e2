/*
 * Encrypts and decrypts byte arrays with Rijndael, with the key and IV both derived from one
 * password string. GetKey and GetIV each hash the password's character codes with SHA-512 and take
 * different slices of that hash. The public methods come in pairs that move the data through a
 * CryptoStream in chunks, through a CryptoStream wrapped by a text reader or writer, or through a
 * single TransformFinalBlock call. Encript3 reconfigures the shared static _algo on every call,
 * while every other method builds its own Rijndael instance.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace beeUserFunctionManager
{
    public class Encription
    {
        /// <summary>
        /// Runs once before the class is first used, so _algo already holds an instance when
        /// Encript3 first configures it.
        /// </summary>
        static Encription()
        {
            _algo = new RijndaelManaged();
        }

        /// <summary>
        /// Shared by every caller of Encript3, which overwrites its key and IV on each call, so
        /// those values persist from one call to the next.
        /// </summary>
        public static SymmetricAlgorithm _algo;

        /// <summary>Encryption</summary>
        public byte[] Encript(string Password, byte[] ImputStreamToCript)
        {
            //Get Key and InitVector
            object key = GetKey(Password);
            // The IV comes from the same password as the key, so a given password always yields
            // the same key/IV pair.
            byte[] IV = GetIV(Password);

            Stream StreamInput = new MemoryStream(ImputStreamToCript);

            Stream DestinationStream = new MemoryStream();
            // The destination starts empty and only receives the ciphertext that the CryptoStream
            // writes into it.
            Tools.WeakToStrongConverter.SetStreamPosition(DestinationStream as MemoryStream, 0L, 84, 95);

            // The buffer holds 4097 bytes, but each read asks for at most 4096, so the last slot
            // is never filled.
            object buffer = new byte[4097];
            int count;
            long num = 0L;

            // The total length drives the loop below, which stops once the running byte count
            // reaches it.
            long LenStreamInput = ScriptHelpers.ScriptUtilities.GetStreamLength(StreamInput as MemoryStream, 420, 391);

            //Create a new Rijndael instance
            Rijndael RijndaelAlg = new RijndaelManaged();

            // In Write mode the encryptor transforms whatever is written to CryptoAlg and pushes
            // the result into DestinationStream.
            Stream CryptoAlg = new CryptoStream(DestinationStream, RijndaelAlg.CreateEncryptor((byte[])key, IV), CryptoStreamMode.Write);

            // A do-while always runs the body once, so an empty input still goes through one read
            // and write of zero bytes before the final block is produced.
            do
            {
                count = Tools.ReadIntoBuffer(StreamInput as MemoryStream, buffer as byte[], 0, 4096, 'ƨ', 501);
                Tools.WeakToStrongConverter.WriteToCryptoStream(CryptoAlg as CryptoStream, (byte[])buffer, 0, count, 784, 881);
                // checked makes a running total past long.MaxValue throw OverflowException instead
                // of wrapping.
                num = checked(num + count);
            } while (num < LenStreamInput);

            // Closing the CryptoStream flushes the final padded block into DestinationStream, so
            // it must come before ToArray or the last block would be missing.
            CryptoAlg.Close();
            DestinationStream.Close();
            // MemoryStream.ToArray still returns the contents after the stream is closed, which is
            // why this read can follow Close.
            byte[] ImputStreamToCript2 = ((MemoryStream)DestinationStream).ToArray();

            CryptoAlg.Dispose();
            StreamInput.Dispose();
            DestinationStream.Dispose();

            return ImputStreamToCript2;
        }

        /// <summary>Decrypted</summary>
        public byte[] Decript(string Password, byte[] StreamToDecript)
        {
            object key = GetKey(Password);
            byte[] IV = GetIV(Password);

            // Decript repeats Encript's chunked layout, but runs the decryptor and uses a plain
            // while loop that skips the body when the input is empty.
            Stream StreamInput = new MemoryStream(StreamToDecript);

            Stream DestinationStream = new MemoryStream();
            Tools.WeakToStrongConverter.SetStreamPosition(DestinationStream as MemoryStream, 0L, 710, 717);

            object buffer = new byte[4097];
            int count;
            long num = 0L;

            long LenStreamInput = ScriptHelpers.ScriptUtilities.GetStreamLength(StreamInput as MemoryStream, 449, 482);

            //Algorithm used
            Rijndael RijndaelAlg = new RijndaelManaged();

            // Writing ciphertext into a decrypting CryptoStream places the plaintext in
            // DestinationStream.
            Stream CryptoAlg = new CryptoStream(DestinationStream, RijndaelAlg.CreateDecryptor((byte[])key, IV), CryptoStreamMode.Write);

            while (num < LenStreamInput)
            {
                count = Tools.ReadIntoBuffer(StreamInput as MemoryStream, buffer as byte[], 0, 4096, 'ƪ', 503);
                Tools.WeakToStrongConverter.WriteToCryptoStream(CryptoAlg as CryptoStream, (byte[])buffer, 0, count, 162, 195);
                num = checked(num + count);
            }

            ((CryptoStream)CryptoAlg).FlushFinalBlock();
            DestinationStream.Position = 0L;
            // ToArray copies the whole buffer no matter where Position stands.
            return ((MemoryStream)DestinationStream).ToArray();
        }

        /// <summary>Encryp a Byte() Array</summary>
        public byte[] EncryptToBytes(string Password, byte[] plain)
        {
            //Get Key and InitVector
            object key = GetKey(Password);
            // The key and IV are derived before any argument is checked, so a null plain still
            // goes through password hashing first.
            object IV = GetIV(Password);

            //Check arguments.
            if (plain == null)
            {
                throw new ArgumentNullException("Debe insertar un plano de texto");
            }
            // An empty array is reported with ArgumentNullException, the same type as a null one.
            if (plain.Length <= 0)
            {
                throw new ArgumentNullException("Debe insertar un plano de texto");
            }
            if ((byte[])key == null)
            {
                throw new ArgumentNullException("Debe insertar una clave");
            }
            if (((byte[])key).Length <= 0)
            {
                throw new ArgumentNullException("Debe insertar una clave");
            }
            if ((byte[])IV == null)
            {
                throw new ArgumentNullException("Debe insertar un parámetro de seguridad");
            }
            if (((byte[])IV).Length <= 0)
            {
                throw new ArgumentNullException("Debe insertar un parámetro de seguridad");
            }
            byte[] plainBytes = null;
            // The algorithm instance is created before the try block, so the finally only disposes
            // an instance that already exists.
            SymmetricAlgorithm rijAlg = Tools.MatchCollector.CreateRijndael(777, 851);
            try
            {
                //Validate your base
                My.MyComputer.ConfigureCipher(rijAlg as Rijndael, (byte[])key, 315, 'Ũ');
                // The key is applied first, then the IV, on the same instance; the transform below
                // is then built from that instance's key material.
                My.MyComputer.ConfigureCipher((Rijndael)rijAlg, (byte[])IV, 105, '=');
                //Generate the encryptor from the existing instance
                object cryptoTransform = ScriptHelpers.ReflectionHelper.CreateTransform(
                    rijAlg as Rijndael,
                    Tools.WeakToStrongConverter.GetKeyMaterial((Rijndael)rijAlg, 422, 500),
                    Tools.WeakToStrongConverter.GetKeyMaterial((Rijndael)rijAlg, 160, 243),
                    'ȱ',
                    608);
                //Create the memory streams used for encryption.
                MemoryStream msEncrypt = new MemoryStream();
                try
                {
                    //Create the crypto stream
                    CryptoStream csEncrypt = new CryptoStream(msEncrypt, cryptoTransform as ICryptoTransform, CryptoStreamMode.Write);
                    try
                    {
                        //Write all data to the stream.
                        using (StreamWriter streamWriter = new StreamWriter(csEncrypt))
                        {
                            // Leaving this using block disposes the StreamWriter, which closes
                            // csEncrypt and flushes its final block into msEncrypt, so ToArray on
                            // the next line sees the complete ciphertext.
                            ScriptHelpers.ScriptUtilities.WriteValue(streamWriter, plain, 958, 936);
                        }
                        // Assigned inside the innermost try, so if any step above throws, the
                        // exception propagates and nothing is returned.
                        plainBytes = msEncrypt.ToArray();
                    }
                    finally
                    {
                        if (csEncrypt != null)
                        {
                            ((IDisposable)csEncrypt).Dispose();
                        }
                    }
                }
                finally
                {
                    if (msEncrypt != null)
                    {
                        ((IDisposable)msEncrypt).Dispose();
                    }
                }
            }
            finally
            {
                // Disposal is guarded by a type test, so the instance is released only when it is
                // a Rijndael.
                if (rijAlg is Rijndael)
                {
                    ((IDisposable)rijAlg).Dispose();
                }
            }

            //Return the encrypted bytes from the memory stream.
            return plainBytes;
        }

        /// <summary>Desencrypt a Byte() Array</summary>
        public byte[] DecryptStringFromBytes(string Password, byte[] cipherText)
        {
            //Get Key and InitVector
            object key = GetKey(Password);
            object IV = GetIV(Password);

            //Check arguments.
            if (cipherText == null)
            {
                throw new ArgumentNullException("cipherText");
            }
            if (cipherText.Length <= 0)
            {
                throw new ArgumentNullException("cipherText");
            }
            // Unlike EncryptToBytes, these checks test the type with is, so a null key or IV also
            // fails here.
            if (!(key is byte[]))
            {
                throw new ArgumentNullException("key");
            }
            if (((byte[])key).Length <= 0)
            {
                throw new ArgumentNullException("key");
            }
            if (!(IV is byte[]))
            {
                throw new ArgumentNullException("key");
            }
            if (((byte[])IV).Length <= 0)
            {
                throw new ArgumentNullException("key");
            }

            object plaintext = null;
            SymmetricAlgorithm rijAlg = Tools.MatchCollector.CreateRijndael(131, 217);
            try
            {
                //Validate your base
                My.MyComputer.ConfigureCipher(rijAlg as Rijndael, key as byte[], 176, 'ã');
                My.MyComputer.ConfigureCipher((Rijndael)rijAlg, IV as byte[], 925, 'ω');

                //Create a decrytor to perform the stream transform.
                object decryptor = ScriptHelpers.ReflectionHelper.CreateTransform(
                    rijAlg as Rijndael,
                    Tools.WeakToStrongConverter.GetKeyMaterial((Rijndael)rijAlg, 277, 327),
                    Tools.WeakToStrongConverter.GetKeyMaterial((Rijndael)rijAlg, 958, 1005),
                    'ŗ',
                    261);

                // Create the streams used for decryption.
                MemoryStream msDecrypt = new MemoryStream(cipherText);
                try
                {
                    // In Read mode the CryptoStream decrypts as the reader pulls bytes from
                    // msDecrypt.
                    CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor as ICryptoTransform, CryptoStreamMode.Read);
                    try
                    {
                        StreamReader srDecrypt = new StreamReader(csDecrypt);
                        try
                        {
                            // The decrypted bytes are read through a StreamReader, so the
                            // plaintext is treated as text before it is converted back.
                            plaintext = My.MyComputer.ToStringValue(Tools.MatchCollector.ReadChar(srDecrypt, 988, 941), '\u0002', 14);
                        }
                        finally
                        {
                            // The reader, crypto stream and memory stream are disposed from the
                            // inside out by nested finally blocks.
                            if (srDecrypt != null)
                            {
                                ((IDisposable)srDecrypt).Dispose();
                            }
                        }
                    }
                    finally
                    {
                        if (csDecrypt != null)
                        {
                            ((IDisposable)csDecrypt).Dispose();
                        }
                    }
                }
                finally
                {
                    if (msDecrypt != null)
                    {
                        ((IDisposable)msDecrypt).Dispose();
                    }
                }
            }
            finally
            {
                if (rijAlg is Rijndael)
                {
                    ((IDisposable)rijAlg).Dispose();
                }
            }

            // A string result is re-encoded as UTF-8 bytes; any other value is cast with as, which
            // gives null if it is not a byte array.
            return plaintext is string ? System.Text.Encoding.UTF8.GetBytes((string)plaintext) : plaintext as byte[];
        }

        /// <summary>Encryption Algorithm</summary>
        public byte[] Encript3(string Password, byte[] ImputStreamToCript)
        {
            // Encript3 encrypts the whole array in one TransformFinalBlock call instead of
            // streaming it through chunks.
            object key = GetKey(Password);
            object IV = GetIV(Password);

            //Algorithm used
            My.MyComputer.ConfigureCipher(_algo, key as byte[], 817, '\u0362');
            // Both values are written into the shared _algo before the transform is created, so
            // two overlapping calls with different passwords can interfere with each other.
            My.MyComputer.ConfigureCipher(_algo, IV as byte[], 234, '¾');

            //Algorithm init.
            return My.MyApplication.CreateTransform(_algo, 885, 794).TransformFinalBlock(ImputStreamToCript, 0, ImputStreamToCript.Length);
        }

        /// <summary>Decryption Algorithm</summary>
        public byte[] Decript3(string Password, byte[] StreamToDecript)
        {
            //Algorithm used
            RijndaelManaged RijndaelAlg = new RijndaelManaged();

            object key = GetKey(Password);
            object IV = GetIV(Password);

            //Algorithm init.
            My.MyComputer.ConfigureCipher(RijndaelAlg, (byte[])key, 499, 'Ơ');
            My.MyComputer.ConfigureCipher(RijndaelAlg, IV as byte[], 571, 'ɯ');
            // A new RijndaelManaged is created for each call, so nothing here depends on the state
            // of _algo.
            return My.MyApplication.CreateTransform(RijndaelAlg, 50, 66).TransformFinalBlock(StreamToDecript, 0, StreamToDecript.Length);
        }

        private byte[] GetKey(string value)
        {
            char[] letters = Tools.ToCharArray2(value, 43, 119) as char[];
            // GetArrayUpperBound returns the last index, so adding one gives the number of
            // characters; for example, "abc" has upper bound 2 and gets a 3-byte array.
            byte[] Password = new byte[checked(Tools.MatchCollector.GetArrayUpperBound(letters, 0, 423, 410) + 1)];
            //================
            //Key
            //================
            int Length = Tools.MatchCollector.GetArrayUpperBound(letters, 0, 1008, 973);
            for (int CountLetter = 0; CountLetter <= Length; CountLetter++)
            {
                // The checked cast throws OverflowException for any character code above 255, so
                // only single-byte characters are accepted.
                Password[CountLetter] = checked((byte)Tools.GetAsciiCode(letters[CountLetter], 200, 227));
            }
            // SHA-512 gives 64 bytes, and this hash is computed the same way in GetIV, so both
            // methods start from identical digests.
            byte[] hash = ScriptHelpers.ReflectionHelper.ComputeHashBytes(new SHA512Managed(), Password, 985, 966);
            //================
            //Truncate to 256bits.
            //================
            byte[] KeyValue = new byte[32];
            // Indexes 0 through 31 copy the first 32 bytes, which gives a 256-bit key.
            for (int IntIndex = 0; IntIndex <= 31; IntIndex++)
            {
                KeyValue[IntIndex] = hash[IntIndex];
            }
            return KeyValue;
        }

        private byte[] GetIV(string value)
        {
            char[] letters = Tools.ToCharArray2(value, 882, 814) as char[];
            byte[] Password = new byte[checked(Tools.MatchCollector.GetArrayUpperBound(letters, 0, 266, 311) + 1)];
            //================
            //IV
            //================
            int Length = Tools.MatchCollector.GetArrayUpperBound(letters, 0, 5, 56);
            for (int CountLetter = 0; CountLetter <= Length; CountLetter++)
            {
                Password[CountLetter] = checked((byte)Tools.GetAsciiCode(letters[CountLetter], 545, 522));
            }
            byte[] hash = ScriptHelpers.ReflectionHelper.ComputeHashBytes(new SHA512Managed(), Password, 773, 794);
            //================
            //Truncate to 128bits.
            //================
            byte[] IV = new byte[16];
            // Indexes 32 through 47 take the 16 bytes right after the key's slice, so the IV never
            // overlaps the key bytes; hash[32] becomes IV[0] and hash[47] becomes IV[15].
            for (int IntIndex = 32; IntIndex <= 47; IntIndex++)
            {
                IV[IntIndex - 32] = hash[IntIndex];
            }
            return IV;
        }
    }
}
