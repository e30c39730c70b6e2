// The script library (namespace beeScripts) is not in the source: only its My namespace is (026).
// These are the members its callers use, written from those calls: a script holds its parameters
// and body; a file holds the script with the password it was saved under, serialized.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace beeScripts
{
    [Serializable]
    public partial class Param
    {
        public string Name;
        public object ValueObj;

        public Param() { }

        public Param(string name, object value)
        {
            Name = name;
            ValueObj = value;
        }
    }

    [Serializable]
    public abstract class ScriptBase
    {
        public List<Param> Params = new List<Param>();

        /// <summary>The script texts the parameters' names are replaced in (one per script the kind holds).</summary>
        public virtual List<string> ScriptList => new List<string>();

        public static T LoadFromFile<T>(string fileName) where T : ScriptBase
        {
            return LoadEncriptedScriptBaseFromFile<T>(fileName, "").Get_ScriptBase();
        }

        public static T LoadFromFile<T>(string fileName, Encoding encoding) where T : ScriptBase
        {
            return LoadFromFile<T>(fileName);
        }

        public static T LoadFromFile<T>(string fileName, string password) where T : ScriptBase
        {
            return LoadEncriptedScriptBaseFromFile<T>(fileName, password).Get_ScriptBase();
        }

        /// <summary>Reads a script file; throws when the file holds another kind of script.</summary>
        public static EncriptedScriptBase<T> LoadEncriptedScriptBaseFromFile<T>(string fileName, string password) where T : ScriptBase
        {
            using (var stream = File.OpenRead(fileName))
            {
                return (EncriptedScriptBase<T>)new BinaryFormatter().Deserialize(stream);
            }
        }

        /// <summary>Writes the script with the password it is protected by.</summary>
        public static void SaveToFile<T>(T script, string fileName, string password) where T : ScriptBase
        {
            using (var stream = File.Create(fileName))
            {
                new BinaryFormatter().Serialize(stream, new EncriptedScriptBase<T>(script, password));
            }
        }
    }

    [Serializable]
    public class EncriptedScriptBase<T> where T : ScriptBase
    {
        private readonly T script;
        private readonly string password;

        public EncriptedScriptBase(T script, string password)
        {
            this.script = script;
            this.password = password;
        }

        public T Get_ScriptBase() { return script; }

        public string Get_UserPassword_Password() { return password; }
    }

    /// <summary>A user function: O_LoadFrom holds its body, Params its argument names.</summary>
    [Serializable]
    public class UfnScript : ScriptBase
    {
        public string O_LoadFrom = "";
    }
}
