// The beeEncriptor.Encription the exporter saves its archive with (no part holds it; written from its call):
// the object is serialized, encrypted with the password (beeUserFunctionManager.Encription) and kept with that
// password, which Importer.GetFileUserPassword reads back before an import.
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace beeEncriptor
{
    [Serializable]
    public class Encription
    {
        private readonly byte[] data;
        private readonly string password;

        private Encription(byte[] data, string password)
        {
            this.data = data;
            this.password = password;
        }

        public string Get_UserPassword_Password() { return password; }

        public static void SaveToFile(object value, string fileName, string password)
        {
            var plain = new MemoryStream();
            new BinaryFormatter().Serialize(plain, value);
            byte[] cipher = new beeUserFunctionManager.Encription().Encript(password, plain.ToArray());
            using (var stream = File.Create(fileName))
            {
                new BinaryFormatter().Serialize(stream, new Encription(cipher, password));
            }
        }
    }
}
