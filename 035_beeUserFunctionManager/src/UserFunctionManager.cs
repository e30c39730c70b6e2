using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using System.IO;
using beeScripts;

namespace beeUserFunctionManager
{
    /// <summary>
    /// Manages and scans the list of function available.
    /// </summary>
    public class UserFunctionManager
    {
        // singleton: must access an instance through GetInstance/Instance
        private static ConcurrentDictionary<string, UserFunctionManager> InstanceList = new ConcurrentDictionary<string, UserFunctionManager>();

        // functions found by the latest scan
        private Dictionary<string, beeOptimizerUserFunction> _functionlist;
        // errors raised by the latest scan
        private List<Exception> _errors;
        // folder containing function scripts
        private string _functionfolder;
        // file extension of function scripts
        private string _fileextension;

        /// <summary>
        /// Gets an existing (the first?) instance of the user function manager class, 
        /// or a new instance if none exists.
        /// </summary>
        public static UserFunctionManager Instance
        {
            get
            {
                // Returns null until GetInstance(folder, extension) or the constructor has been
                // called at least once. Note that the public constructor does not register itself
                // in InstanceList.
                return UserFunctionManager.GetInstance();
            }
        }

        /// <summary>
        /// Gets an existing instance of the UserFunctionManager class inside which the given
        /// folder and file extension of interest are scanned.
        /// </summary>
        /// <param name="FunctionFolder">Folder containing function scripts.</param>
        /// <param name="FileExtension">File extension of scripts to look for.</param>
        /// <returns></returns>
        public static UserFunctionManager GetInstance(string FunctionFolder, string FileExtension)
        {
            // define instance name based on the input
            string instancename = string.Format("[{0}]-[{1}]", FunctionFolder, FileExtension);
            // store the instance 
            UserFunctionManager instance;
            // attempt to retrieve it
            if (InstanceList.TryGetValue(instancename, out instance))
                // return it
                return instance;

            // create an instance to correspond to the input 
            instance = new UserFunctionManager(FunctionFolder, FileExtension);
            // store and return the instance
            return InstanceList.AddOrUpdate(instancename, instance, (n, o) => { return instance; });
        }
        
        /// <summary>
        /// Gets an existing instance of the UserFunctionManager class (this has nothing to do with 
        /// the constructor: enumerates through existing instance list and returns the first).
        /// </summary>
        /// <returns>An instance of the UserFunctionManager class. Might be null if no instance exists.</returns>
        public static UserFunctionManager GetInstance()
        {
            // ConcurrentDictionary does not enumerate in insertion order. The "first" instance is
            // whichever one comes first in the enumeration, not the earliest created.
            if (UserFunctionManager.InstanceList.Count < 1)
                // return no instance
                return null;
            else
                // return the first
                return UserFunctionManager.InstanceList.Values.ElementAtOrDefault(0);
        }

        /// <summary>
        /// Creates an instance of the UserFunctionManager class, such that functions are read from scripts in the given 
        /// directory, where each script has the specified file extension (such as "ufn").
        /// </summary>
        /// <param name="FunctionFolder">Directory where script files are expected to appear.</param>
        /// <param name="FileExtension">File extension of (expected) function script files.</param>
        public UserFunctionManager(string FunctionFolder, string FileExtension)
        {
            // initialize the function list
            this._functionlist = new Dictionary<string, beeOptimizerUserFunction>();
            // The fields must be set before ReScanFunctions runs, because that method reads
            // FunctionFolder and FileExtension through the properties.
            this._errors = new List<Exception>();
            this._fileextension = FileExtension;
            this._functionfolder = FunctionFolder;
            // the default call is to re-scan the functions
            this.ReScanFunctions();
            
        }

        /// <summary>
        /// Scans functions, reloading function definitions.
        /// </summary>
        public void ReScanFunctions()
        {
            // The lock is taken on the dictionary object held when the call starts. The field is
            // replaced at the end, so a call that starts after that locks the new dictionary
            // instead.
            lock (this._functionlist)
            {
                // clear list of exceptions
                this._errors.Clear();

                // new function list container
                Dictionary<string, beeOptimizerUserFunction> functions = new Dictionary<string, beeOptimizerUserFunction>();

                // If the folder cannot be enumerated (for example it is missing or unreadable),
                // the exception is recorded here. The function table is still replaced, with an
                // empty one.
                try
                {
                    // get list of all script files in the script folder
                    List<string> files = Directory.EnumerateFiles(this.FunctionFolder, string.Format("*.{0}", FileExtension)).ToList();
                    //iterate through the script files
                    foreach (string s in files)
                        
                        try {
                            // load the script from the file
                            UfnScript script = ScriptBase.LoadFromFile<UfnScript>(s, System.Text.Encoding.UTF8);
                            // an empty list of arguments
                            List<string> args = new List<string>();
                            // get the maximum possiblge index of argument in script
                            int lastargindex = script.Params.Count - 1;
                            // index of the current argument
                            int i = 0;
                            // continue until the maximum index
                            while (i <= lastargindex)
                            {
                                // get the value of the parameter
                                object value = script.Params[i].ValueObj;
                                // add as a string
                                args.Add(value as string);
                                // increment the argument index
                                i++;
                            }
                            // create a new function with the relevant properties
                            beeOptimizerUserFunction newfunction = new beeOptimizerUserFunction(
                                Path.GetFileNameWithoutExtension(s), 
                                script.O_LoadFrom, 
                                s, 
                                args);
                            // add the function to the new function list
                            functions.Add(newfunction.FunctionName, newfunction);
                        }
                        // log any errors
                        catch(Exception fileError) {
                            // A failing file is recorded and the loop moves on to the next file.
                            // This includes a second script with the same FunctionName, because
                            // Dictionary.Add throws on a duplicate key. The first script loaded
                            // under that name is kept.
                            this._errors.Add(fileError);
                        }
                }
                catch (Exception ex)
                {
                    this._errors.Add(ex);
                }

                // update the function list
                this._functionlist = functions;
            }
        }

        /// <summary>
        /// Scans functions, reloading function definitions, in a physical folder containing UFN scripts only.
        /// </summary>
        public void ReScanFunctions(string FunctionFolder, string FileExtension)
        {
            // This overload scans the given folder and extension but leaves the stored
            // FunctionFolder and FileExtension unchanged. A later parameterless rescan goes back
            // to the stored pair and replaces this result.
            lock (this._functionlist)
            {
                // clear list of exceptions
                this._errors.Clear();

                // new function list container
                Dictionary<string, beeOptimizerUserFunction> functions = new Dictionary<string, beeOptimizerUserFunction>();

                try
                {
                    // get list of all script files in the script folder with the specified file extension
                    string[] pathlist = Directory.EnumerateFiles(FunctionFolder, string.Format("*.{0}", FileExtension)).ToArray();
                    // iterate over the list
                    for (int i = 0; i < pathlist.Length; i++)
                    {
                        // The function is named after its file (without the extension) and keeps the
                        // path as its file name, matching the parameterless overload.
                        string s = pathlist[i];
                        // Each parameter's ValueObj is taken through "as string", so a parameter
                        // whose value is not a string adds a null entry. The argument count still
                        // equals Params.Count.
                        try
                        {
                            // load the script from the file
                            UfnScript script = ScriptBase.LoadFromFile<UfnScript>(s, System.Text.Encoding.UTF8);
                            // an empty list of arguments
                            List<string> args = new List<string>();
                            // get the maximum possiblge index of argument in script
                            int lastindex = script.Params.Count - 1;
                            // index of the current argument
                            int j = 0;
                            // continue until the maximum index
                            while (j <= lastindex)
                            {
                                // get the value of the parameter
                                object value = script.Params[j].ValueObj;
                                // add as a string
                                args.Add(value as string);
                                // increment the argument index
                                j++;
                            }
                            // create a new function with the relevant properties
                            beeOptimizerUserFunction newFtn = new beeOptimizerUserFunction(Path.GetFileNameWithoutExtension(s), script.O_LoadFrom, s, args);
                            // add the function to the new function list
                            functions.Add(newFtn.FunctionName, newFtn);
                        }
                        // log any errors
                        catch (Exception fileError)
                        {
                            // Per-file errors are collected while the remaining files are still
                            // loaded. A partial table plus a non-empty Errors list is therefore a
                            // normal outcome.
                            this._errors.Add(fileError);
                        }
                    }
                }
                catch (Exception ex)
                {
                    this._errors.Add(ex);
                }

                // update the function list
                this._functionlist = functions;
            }
        }
        #region For Interface

        /// <summary>
        /// Gets a list of any errors.
        /// </summary>
        public List<Exception> Errors
        {
            // This is the live list, not a copy. Every rescan clears it first, so a caller holding
            // the reference sees its contents change.
            get { return this._errors; }
            // Assignments are ignored; the list is replaced only through the fields.
            set { }
        }

        /// <summary>
        /// Gets the function folder to which the function manager is linked.
        /// This is originally set at creation of the UserFunctionManager object.
        /// </summary>
        public string FunctionFolder
        {
            get { return this._functionfolder; }
            // Assignments are ignored. The folder only comes from the constructor, and the
            // two-argument rescan does not change it.
            set { }
        }

        /// <summary>
        /// Gets the file extension to which the function manager is linked.
        /// This is originally set at creation of the UserFunctionManager object.
        /// </summary>
        public string FileExtension
        {
            get { return this._fileextension; }
            // Assignments are ignored. The extension only comes from the constructor.
            set { }
        }

        /// <summary>
        /// Gets a dictionary of all functions found by the function manager.
        /// </summary>
        public Dictionary<string, beeOptimizerUserFunction> Functions
        {
            get {
                // A rescan assigns a new dictionary rather than changing this one. A reference
                // obtained earlier keeps the older set of functions.
                return this._functionlist;
            }
        }
        #endregion
    }
}
