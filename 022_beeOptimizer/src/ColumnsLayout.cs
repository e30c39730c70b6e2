/*
 * Persists a list of visible column names to disk and reads it back with binary serialization. The
 * load overloads read the whole file into memory and deserialize it through a binder that resolves
 * only this class and a string list. They return null on any failure. The save overloads serialize
 * the current instance, overwrite the target file and discard any error.
 */
namespace beeOptimizer
{
	[System.Serializable()]
    public class ColumnsLayout
    {
        /// <summary>
        /// The constructor leaves this null, and a loaded layout holds whatever list was
        /// serialized.
        /// </summary>
        public System.Collections.Generic.List<string> ListaColonneVisibili;   //lista delle colonne visibili di cui è necessario mantenere il settingss
        public ColumnsLayout()
        {}

        public static ColumnsLayout Load_ColumnsLayout_FromFile(string CompleteFileName)
        {
            try
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // Only the type names of this class and List<string> bind; a stream naming any
                // other type throws SerializationException, which the catch below turns into a
                // null result.
                formatter.Binder = new RestrictedTypeBinder(typeof(ColumnsLayout), typeof(System.Collections.Generic.List<string>));

                byte[] Riga = My.MyProject.Computer.FileSystem.ReadAllBytes(CompleteFileName);

                using (System.IO.MemoryStream ms = new System.IO.MemoryStream(Riga))
                {
                    return (ColumnsLayout)formatter.Deserialize(ms);
                }
            }
            catch (System.Exception se)
            {
                // Callers must handle null, since a missing file, unreadable bytes or a rejected
                // type all end here.
                return null;
            }
        }
	    /// <summary>
	    /// Same as the single-path overload, with the path built by Path.Combine(FolderFile,
	    /// FileName), so a rooted FileName replaces the folder.
	    /// </summary>
	    public static ColumnsLayout Load_ColumnsLayout_FromFile(string FileName, string FolderFile)
	    {
	        try
	        {
	            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
	            formatter.Binder = new RestrictedTypeBinder(typeof(ColumnsLayout), typeof(System.Collections.Generic.List<string>));

	            byte[] Riga =
	                My.MyProject.Computer.FileSystem.ReadAllBytes(System.IO.Path.Combine(FolderFile, FileName));

	            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(Riga))
	            {
	                return (ColumnsLayout)formatter.Deserialize(ms);
	            }
	        }
	        catch (System.Exception se)
	        {
	            return null;
	        }
        }
        public void Save_ColumnsLayout_inFile(string CompleteFileName)
        {
            try
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    // The object is serialized into memory first, so the file is written only if
                    // serialization succeeds.
                    formatter.Serialize(ms, this);
                    byte[] FileRiga = ms.GetBuffer();
                    // The false argument overwrites an existing file instead of appending to it.
                    My.MyProject.Computer.FileSystem.WriteAllBytes(CompleteFileName, FileRiga, false);
                }
            }
            catch (System.Exception se)
            {
            }
        }

	    public void Save_ColumnsLayout_inFile(string FileName, string FolderFile)
	    {
	        try
	        {
	            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter =
	                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

	            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
	            {
	                formatter.Serialize(ms, this);
	                byte[] FileRiga = ms.GetBuffer();
	                // Same write as the single-path overload, with the target path joined from
	                // FolderFile and FileName.
	                My.MyProject.Computer.FileSystem.WriteAllBytes(System.IO.Path.Combine(FolderFile, FileName), FileRiga,
	                    false);
	            }
	        }
	        catch (System.Exception se)
	        {
	        }
        }

    }
}
