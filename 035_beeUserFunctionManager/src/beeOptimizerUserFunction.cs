using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Microsoft.VisualBasic.CompilerServices;
using ScriptHelpers;

namespace beeUserFunctionManager
{
    /// <summary>
    /// Class that model an User Function. You can edit User Function with this class in the beeScriptEngine.
    /// </summary>
    public class beeOptimizerUserFunction : ICloneable, ISerializable
    {
        #region Members

        private string _FunctionName;
        private string _Body;
        private List<string> _Arguments;
        private ReflectionHelper.StringBox _Data = new ReflectionHelper.StringBox();

        #endregion

        #region Fabric(class creation)

        /// <summary>
        /// Initialize a new instance of the beeOptimizerUserFunction
        /// </summary>
        /// <param name="FunctionName">Function name</param>
        /// <param name="Body">Function body</param>
        public beeOptimizerUserFunction(string FunctionName, string Body)
        {
            _Body = Body;
            _FunctionName = FunctionName;
            _Arguments = GetArguments();
        }

        /// <summary>
        /// Initialize a new instance of the beeOptimizerUserFunction
        /// </summary>
        /// <param name="FunctionName">Function name</param>
        /// <param name="Body">Function body</param>
        /// <param name="FunctionFileName">File name where the function will be saved</param>
        public beeOptimizerUserFunction(string FunctionName, string Body, string FunctionFileName)
        {
            _Body = Body;
            _FunctionName = FunctionName;
            _Arguments = GetArguments();
            // The file name is kept in the StringBox, which FunctionFileName reads and writes.
            _Data.Text = FunctionFileName;
        }

        /// <summary>
        /// Initialize a new instance of the beeOptimizerUserFunction class.
        /// </summary>
        /// <param name="FunctionName">Function name</param>
        /// <param name="Body">Function body</param>
        /// <param name="FunctionFileName">File name where the function will be saved</param>
        public beeOptimizerUserFunction(string FunctionName, string Body, string FunctionFileName, List<string> Args)
        {
            _Body = Body;
            _FunctionName = FunctionName;
            // The caller's list is stored as given, not copied, so later changes to that list
            // change this function's arguments.
            _Arguments = Args;
            _Data.Text = FunctionFileName;
        }

        /// <summary>
        /// Constructor for deserialize the beeOptimizerUserFunction
        /// </summary>
        public beeOptimizerUserFunction(SerializationInfo info, StreamingContext context)
        {
            // All fields are restored by the helper from the SerializationInfo, so the field
            // initializer for _Data is the only other state set up here.
            Tools.SerializzationHelpers.ISerializzableCostructorHelper<beeOptimizerUserFunction>(info, context, this);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Get the list of all arguments that specified in the definition of the function
        /// </summary>
        /// <returns>The list of all arguments of the function</returns>
        public List<string> GetArguments()
        {
            return _Arguments;
        }

        /// <summary>
        /// Get the body of the function with replaced arguments with its values
        /// </summary>
        /// <param name="AgumentsValues">List of values for arguments in the order which was defined originally</param>
        /// <returns>Code of the body reaady to compile</returns>
        public string GetBodyWithReplacedArguments(List<string> AgumentsValues)
        {
            if (My.MyApplication.IsNullOrNothing<object>(AgumentsValues, 'ΰ', 902) == true) { throw new ArgumentException(My.MyComputer.DecodeString(662997885, 7, 18, 3)); }
            // Values are matched to argument names by position, so the counts must be equal.
            if (AgumentsValues.Count != _Arguments.Count) { throw new ArgumentException(My.MyComputer.DecodeString(662997905, 6, 24, 9)); }

            object Out = new Dictionary<string, string>();
            // Dictionary.Add throws ArgumentException if two arguments share a name, so duplicate
            // argument names make this method fail.
            for (int I = 0; I <= AgumentsValues.Count - 1; I++)
            {
                (Out as Dictionary<string, string>).Add(_Arguments[I], AgumentsValues[I]);
            }

            // Each replacement works on the result of the one before, so a value that contains
            // another argument's name can itself be replaced later in the loop.
            object NewBody = _Body;

            // Keys are applied in descending ordinal order so that a name which begins with
            // another name is replaced first. With arguments "x" and "x1", "x1" is substituted
            // before "x", so "x1" does not become the value of x followed by "1".
            foreach (var Item in (Out as Dictionary<string, string>).OrderBy(s => s.Key).Reverse())
            {
                NewBody = ScriptUtilities.TransformString<string, string, string>(NewBody as string, Item.Key, Item.Value, 'Ϡ', 977);
            }

            NewBody = (NewBody as string) + My.MyComputer.DecodeString(662996992, 3, 23, 11);

            return (NewBody as string);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the File name where the function will be saved
        /// </summary>
        public string FunctionFileName
        {
            get => _Data.Text;
            set => _Data.Text = value;
        }

        /// <summary>
        /// Gets the name of the function that will be used in the script code after saving too
        /// </summary>
        public string FunctionName => _FunctionName;

        /// <summary>
        /// Gets the body of teh function with arugments
        /// </summary>
        public string Body { get => _Body; }

        /// <summary>
        /// Get the User Function description parsed from its body
        /// </summary>
        public string Description { get => GetDescriptionFromBody(_Body); }

        static string GetDescriptionFromBody(string BodyWithComments)
        {
            object Out = default(object);

            if (My.MyApplication.IsNullOrNothing<object>(BodyWithComments, 'Ǔ', 485) == true)
            {
                return My.MyComputer.DecodeString(662997752, 5, 8, 9);
            }

            try
            {
                // The body is split only at '\r' characters, so any '\n' stays attached to the
                // start of the following line. The per-line transforms below run before each line
                // is tested.
                object Comments = My.Resources.Resources.SplitString<string>(BodyWithComments, new char[] { '\r' }, 'Ğ', 270)
                    .Where(Item => Tools.WeakToStrongConverter.CompareStrings<string, string>(ScriptUtilities.TransformString<string, string, string>(Item, My.MyComputer.DecodeString(662997860, 2, 6, 3), My.MyComputer.DecodeString(662997754, 7, 12, 7), 'ȟ', 558), My.MyComputer.DecodeString(662997755, 6, 22, 14), false, '²', 238) != 0)
                    .ToList();

                if (My.MyApplication.IsNullOrNothing<object>(Comments as List<string>, 'ĉ', 319) == true)
                {
                    return My.MyComputer.DecodeString(662997759, 2, 23, 4);
                }

                // This counts the leading lines that passed the check below. When the first
                // non-matching line is found, lines 0 through LastCommentIndex make up the
                // description.
                int LastCommentIndex = -1;
                for (int I = 0, loopTo = (Comments as List<string>).Count - 1; I <= loopTo; I++)
                {
                    string CleanLine = My.MyApplication.NormalizeName<string>(ScriptUtilities.TransformString<string, string, string>((Comments as List<string>)[I], My.MyComputer.DecodeString(662997862, 0, 9, 11), My.MyComputer.DecodeString(662997757, 0, 3, 9), 'Ć', 311), 766, 733);
                    string FirstChar = My.Resources.Resources.CharToString(ScriptUtilities.GetCharAt<string>(CleanLine, 0, 43, 'E'), '̰', '̘');

                    if (Tools.WeakToStrongConverter.CompareStrings<string, string>(FirstChar, My.MyComputer.DecodeString(662996999, 1, 19, 10), false, 'Ȣ', 638) != 0)
                    {
                        Out = My.MyComputer.DecodeString(662997754, 7, 8, 7);

                        // When the very first line does not match, LastCommentIndex is still -1,
                        // so this loop does not run and only the initial value of Out is returned.
                        for (int J = 0, loopTo1 = LastCommentIndex; J <= loopTo1; J++)
                        {
                            string Comment = Tools.MatchCollector.SubstringFrom<string>(ScriptUtilities.TransformString<string, string, string>((Comments as List<string>)[J], My.MyComputer.DecodeString(662997862, 0, 29, 10), My.MyComputer.DecodeString(662997753, 4, 12, 4), 'ǝ', 492), 1, 'v', 'o');
                            Out = ScriptUtilities.TransformString<string, string, string>(Out as string, Comment, My.MyComputer.DecodeString(662996993, 2, 21, 6), 'ͧ', 853);
                        }

                        return (Out as string);
                    }

                    LastCommentIndex++;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Out = My.MyComputer.DecodeString(662997752, 5, 31, 7);
                ProjectData.ClearProjectError();
                return (Out as string);
            }

            // Control reaches this point only when every line passed the check, so no closing line
            // was found and the description is empty.
            Out = string.Empty;

            return (Out as string);
        }

        #endregion

        #region Interface implementations


        /// <summary>
        /// Set the serialization data for binary data serialization
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // This must stay consistent with the deserialization constructor, which reads the same
            // data back through the matching helper.
            Tools.SerializzationHelpers.GetObjectDataHelper<beeOptimizerUserFunction>(info, context, this);
        }

        /// <summary>
        /// Interface ICloneable implementation
        /// </summary>
        /// <returns>Copy of this instance</returns>
        public object CloneME()
        {
            return Clone();
        }

        /// <summary>
        /// Interface ICloneable implementation
        /// </summary>
        /// <returns>Copy of this instance</returns>
        object ICloneable.Clone()
        {
            // The explicit ICloneable implementation forwards through CloneME, so all clone paths
            // end in the same Clone method.
            return CloneME();
        }

        /// <summary>
        /// Clone this instance
        /// </summary>
        /// <returns>Copy of this instance</returns>
        public beeOptimizerUserFunction Clone()
        {
            // The copy is produced by Tools.Clone, so what is shared with this instance depends on
            // that helper.
            return Tools.Clone<beeOptimizerUserFunction>(this);
        }

        #endregion
    }
}
