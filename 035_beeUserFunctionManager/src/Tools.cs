/*
 * Provides static helpers for deep-cloning objects through binary serialization, for rebinding
 * serialized type and assembly names to the executing assembly, for moving an object's fields in
 * and out of SerializationInfo, and for pulling regex matches out of scripts.
 * FindListOfParamInScripts is the main path. It sums script lengths through LengthTally and,
 * unless comment search is requested, rewrites each script in place. It then scans either in
 * parallel with MatchCollector writing into a shared ConcurrentBag, or sequentially into a List.
 * The many small wrappers each forward to a single framework call.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.VisualBasic.CompilerServices;

namespace beeUserFunctionManager
{
    public class Tools
    {
        /// <summary>A factory for background work on the default scheduler (the optimizer's time estimate runs on it).</summary>
        public static TaskFactory NewTaskFactory()
        {
            // Passing TaskScheduler.Default keeps tasks off any ambient scheduler, such as a UI
            // synchronization context, so they run on the thread pool.
            return new TaskFactory(TaskScheduler.Default);
        }

        /// <summary>
        /// Returns the number of bytes actually read, which can be fewer than count, and 0 once the
        /// stream is at its end.
        /// </summary>
        internal static int ReadIntoBuffer(MemoryStream stream, byte[] buffer, int offset, int count, char key1, int key2)
        {
            return stream.Read(buffer, offset, count);
        }

        internal static object ToCharArray2(string value, int key1, int key2)
        {
            return value.ToCharArray();
        }

        internal static int GetAsciiCode(char value, int key1, int key2)
        {
            // Strings.Asc maps characters above 127 through the current code page, so the result
            // can differ from the char's UTF-16 value.
            return Microsoft.VisualBasic.Strings.Asc(value);
        }

        /// <summary>
        /// Makes a deep copy by serializing obj into memory and reading it back, so the copy shares
        /// no references with the original; every object reachable from obj must be serializable or
        /// Serialize throws.
        /// </summary>
        public static t Clone<t>(t obj) where t : class, ISerializable
        {
            t result = default(t);
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, obj);
                // Rewinds the stream after writing; otherwise Deserialize would start at the end
                // and find no data.
                stream.Position = 0L;
                result = (t) formatter.Deserialize(stream);
            }

            return result;
        }

        public sealed class WeakToStrongConverter : SerializationBinder
        {
            /// <summary>
            /// Rewrites the incoming names and resolves them with Type.GetType, returning null when
            /// no type is found so the formatter can report the failure.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                object obj2 = null;
                string[] parts;
                string[] strArray;

                if (assemblyName.Contains(My.MyComputer.DecodeString(662997519, 4, 11, 1)) &&
                    assemblyName.EndsWith(My.MyComputer.DecodeString(662997544, 0, 6, 3)))
                {
                    // Matching assembly names are replaced with the executing assembly's full
                    // name, so the type is looked up here.
                    assemblyName = Assembly.GetExecutingAssembly().FullName;
                }

                if (typeName.Contains(My.MyComputer.DecodeString(662997570, 5, 28, 15)) &&
                    typeName.EndsWith(My.MyComputer.DecodeString(662997615, 1, 12, 9)))
                {
                    // An assembly full name splits on commas into name, Version, Culture and
                    // PublicKeyToken, so parts[3] holds the token and parts[1] the version;
                    // splitting each on '=' leaves the value at index 1.
                    parts = Assembly.GetExecutingAssembly().FullName.Split(new char[] { ',' });
                    if (parts.Length > 3)
                    {
                        strArray = parts[3].Split(new char[] { '=' });
                        if (strArray != null && strArray.Length > 1)
                        {
                            typeName = ScriptHelpers.ScriptUtilities.TransformString(typeName,
                                My.MyComputer.DecodeString(662997651, 8, 17, 4),
                                string.Format(My.MyComputer.DecodeString(662997678, 3, 10, 3),
                                    My.MyApplication.NormalizeName(strArray[1], 510, 478)),
                                '\u033F', 782);
                        }

                        strArray = parts[1].Split(new char[] { '=' });
                        if (strArray != null && strArray.Length > 1)
                        {
                            // Both markers must be present; if IndexOf returns -1, Substring
                            // throws, and this happens outside the try block, so the exception
                            // leaves BindToType.
                            int index = typeName.IndexOf(My.MyComputer.DecodeString(662997687, 7, 4, 0));
                            string head = typeName.Substring(0, index);
                            typeName = typeName.Substring(checked(index + 1));
                            index = typeName.IndexOf(My.MyComputer.DecodeString(662997701, 6, 19, 0));
                            // Rebuilds typeName as the text before the first marker, new text
                            // carrying the executing assembly's version, and the remainder from
                            // the second marker onward.
                            typeName = head + My.MyComputer.DecodeString(662997688, 8, 16, 12) +
                                       strArray[1].Trim() + typeName.Substring(index);
                        }
                    }
                }

                try
                {
                    // Any exception while composing or resolving the qualified name is swallowed
                    // and recorded through ProjectData, and the method then yields null.
                    obj2 = Type.GetType(string.Format(My.MyComputer.DecodeString(662997697, 6, 7, 8), typeName,
                        assemblyName));
                }
                catch (Exception exception1)
                {
                    ProjectData.SetProjectError(exception1);
                    obj2 = null;
                    ProjectData.ClearProjectError();
                }

                return (Type) obj2;
            }

            [StructLayout(LayoutKind.Auto)]
            internal struct ScanState
            {
                internal Dictionary<string, beeOptimizerUserFunction> Functions;
                internal string Script;
                internal string Label;
                internal List<Exception> Errors;
            }

            internal static void SetStreamPosition(MemoryStream stream, long position, int key1, int key2)
            {
                stream.Position = position;
            }

            internal static void WriteToCryptoStream(System.Security.Cryptography.CryptoStream stream, byte[] buffer, int offset, int count, int key1, int key2)
            {
                stream.Write(buffer, offset, count);
            }

            // Stands for both reads, told apart by its keys.
            internal static byte[] GetKeyMaterial(System.Security.Cryptography.Rijndael algorithm, int key1, int key2)
            {
                // The XOR of the two keys minus 82 picks the value: key1 = 83, key2 = 0 gives 83 -
                // 82 = 1 and returns the IV, key1 = 82, key2 = 0 gives 0 and returns the Key, and
                // any other result returns null.
                switch ((key1 ^ key2) - 82)
                {
                    case 0:
                        return algorithm.Key;
                    case 1:
                        return algorithm.IV;
                    default:
                        return null;
                }
            }

            internal static int CompareStrings<T0, T1>(T0 left, T1 right, bool textCompare, char key1, int key2)
                where T0 : class where T1 : class
            {
                // A non-string argument becomes null through the as cast, and CompareString treats
                // null like an empty string; textCompare true makes the comparison
                // case-insensitive, and the result is -1, 0 or 1.
                return Operators.CompareString(left as string, right as string, textCompare);
            }
        }

        /// <summary>
        /// The two public helpers serve an ISerializable type's GetObjectData and its
        /// deserialization constructor; both use the same member filter, so the names written match
        /// the names read back.
        /// </summary>
        public struct SerializzationHelpers
        {
            private int Zero;

            public static void GetObjectDataHelper<T>(SerializationInfo info, StreamingContext context, T obj)
            {
                // obj.GetType() takes the runtime type, so fields of a derived class are included;
                // a null obj throws here.
                var members = FilterAndGetSerializeableMembers(obj.GetType());
                // GetObjectData returns values in the same order as members, so index i pairs each
                // name with its value.
                var objectData = FormatterServices.GetObjectData(obj, members);
                for (var i = 0; i <= checked(members.Length - 1); i += 1)
                {
                    info.AddValue(members[i].Name, objectData[i]);
                }
            }

            public static void ISerializzableCostructorHelper<T>(SerializationInfo info, StreamingContext context,
                T obj)
            {
                var members = FilterAndGetSerializeableMembers(obj.GetType());
                // The array has one slot per member; a slot stays null for any member that is not
                // a field.
                var dataValue = new object[checked(members.Length - 1 + 1)];
                var num = checked(members.Length - 1);
                for (var i = 0; i <= num; i += 1)
                {
                    var member = members[i];
                    if (member.MemberType == MemberTypes.Field)
                    {
                        var field = (FieldInfo) member;
                        // info.GetValue throws a SerializationException when a name written by
                        // GetObjectDataHelper is missing from the stream.
                        dataValue[i] = info.GetValue(member.Name, field.FieldType);
                    }
                }

                // Writes the values straight into obj, so obj must be the instance being
                // constructed.
                FormatterServices.PopulateObjectMembers(obj, members, dataValue);
            }

            private static MemberInfo[] FilterAndGetSerializeableMembers(Type type)
            {
                var attributes = new ArrayList();
                var members = FormatterServices.GetSerializableMembers(type);
                foreach (MemberInfo t in members)
                {
                    // Delegate-typed fields are neither written nor restored, so after
                    // deserialization they keep their default value.
                    if (t is FieldInfo && typeof(Delegate).IsAssignableFrom(((FieldInfo) t).FieldType)) continue;
                    attributes.Add(t);
                }

                return (MemberInfo[]) attributes.ToArray(typeof(MemberInfo));
            }
        }

        public static MatchCollection GetMatchCollectionListOfParamInScript(string Script)
        {
            // A new Regex is built on each call; the returned collection evaluates its matches
            // lazily as it is read.
            return new Regex(My.MyComputer.DecodeString(662997720, 4, 12, 9)).Matches(Script);
        }

        /// <summary>
        /// Returns match values in script order with duplicates kept, or an empty list when nothing
        /// matches.
        /// </summary>
        public static List<string> FindListOfParamInScript(string Script)
        {
            List<string> outParams = new List<string>();
            Regex regex = new Regex(My.MyComputer.DecodeString(662997727, 3, 11, 2));
            MatchCollection matchCollection = regex.Matches(Script);
            
            if (matchCollection.Count > 0)
            {
                int iMax = matchCollection.Count - 1;

                for (int i = 0; i <= iMax; i++)
                {
                    string param = matchCollection[i].Value;
                    outParams.Add(param);
                }               
            }
            
            return outParams;
        }

        /// <summary>
        /// Carries the unique-results flag and the running length total for one search; the copy
        /// constructor copies both, and passing null leaves the defaults false and 0.
        /// </summary>
        internal sealed class LengthTally
        {
            public bool UniqueResults;
            public long Total;

            public LengthTally(LengthTally n)
            {
                if (n == null) return;
                this.Total = n.Total;
                this.UniqueResults = n.UniqueResults;
            }

            internal void Accumulate(string n)
            {
                // Adds the value ScriptUtilities.GetLength returns for n; checked arithmetic
                // throws OverflowException rather than wrapping past the long range.
                Total = checked(Total + ScriptHelpers.ScriptUtilities.GetLength(n, 149, 'ú'));
            }
        }

        /// <summary>
        /// Results is shared by every thread of a parallel scan; the copy constructor shares
        /// Results but leaves Tally null, so Tally must be assigned before Collect runs.
        /// </summary>
        internal sealed class MatchCollector
        {
            public ConcurrentBag<string> Results;
            public LengthTally Tally;

            public MatchCollector(MatchCollector n)
            {
                if (n == null) return;
                Results = n.Results;
            }

            internal void Collect(string n)
            {
                // Each call builds its own Regex, so parallel calls share no matcher state.
                MatchCollection o = new Regex(My.MyComputer.DecodeString(662997724, 0, 30, 0)).Matches(n);
                if (o.Count <= 0) return;
                if (Tally.UniqueResults)
                {
                    int num4 = checked(o.Count - 1);
                    int i = 0;
                    while (i <= num4)
                    {
                        string item = o[i].Value;
                        // Contains and Add run under one lock, so two threads cannot both add the
                        // same item.
                        lock (Results)
                        {
                            // Contains here is the LINQ extension, which scans a snapshot of the
                            // bag, so each check grows with the number of results collected so
                            // far.
                            if (!Results.Contains(item))
                                Results.Add(item);
                        }
                        checked { i++; }
                    }
                }
                else
                {
                    int num5 = checked(o.Count - 1);
                    int i = 0;
                    while (i <= num5)
                    {
                        // ConcurrentBag.Add is thread-safe, so this path needs no lock, but the
                        // order of results across threads is not kept.
                        Results.Add(o[i].Value);
                        checked { i++; }
                    }
                }
            }

            internal static System.Security.Cryptography.SymmetricAlgorithm CreateRijndael(int key1, int key2)
            {
                // Returns a new instance with its own key and IV; the caller owns it and should
                // dispose it.
                return new System.Security.Cryptography.RijndaelManaged();
            }

            internal static string ReadChar(StreamReader reader, int key1, int key2)
            {
                // Returns everything from the reader's current position to the end, or an empty
                // string when it is already at the end.
                return reader.ReadToEnd();
            }

            internal static int GetArrayUpperBound(Array array, int dimension, int key1, int key2)
            {
                // A zero-based array of length n gives n - 1, so an empty array gives -1.
                return array.GetUpperBound(dimension);
            }

            internal static string SubstringFrom<T>(T text, int startIndex, char key1, char key2) where T : class
            {
                // A non-string text becomes null and Substring then throws; a startIndex equal to
                // the length returns an empty string.
                return (text as string).Substring(startIndex);
            }
        }

        /// <summary>
        /// Unless searchincomment is true, the strings in the caller's Scripts list are replaced in
        /// place, so the caller sees the rewritten scripts afterwards.
        /// </summary>
        public static List<string> FindListOfParamInScripts(List<string> Scripts, bool UniqueResults,
            bool searchincomment = false)
        {
            List<string> paramNames = new List<string>();
            Regex regParamName;

            ParallelOptions parallelOptions = new ParallelOptions();
            LengthTally lengthTally = new LengthTally(null) { UniqueResults = UniqueResults };

            lengthTally.Total = 0L;
            // Lengths are summed before any rewriting, so the threshold below is based on the
            // scripts as passed in.
            Scripts.ForEach(lengthTally.Accumulate);

            if (!searchincomment)
            {
                // Multiline makes ^ and $ match at each line of a script, not just at its start
                // and end.
                regParamName = new Regex(My.MyComputer.DecodeString(662997729, 5, 2, 3), RegexOptions.Multiline);

                int iMax = Scripts.Count - 1;

                for (int i = 0; i <= iMax; i++)
                {
                    Scripts[i] = My.MyComputer.ReplaceText(regParamName, Scripts[i],
                        My.MyComputer.DecodeString(662997753, 4, 9, 5), 444, 454);
                }
            }
          
            // Example: three scripts of 40 characters total 120, which exceeds 100 and takes the
            // parallel path; two such scripts total 80 and are scanned sequentially.
            if (lengthTally.Total > 100L)
            {
                MatchCollector collector = new MatchCollector(null)
                {
                    Tally = lengthTally,
                    Results = new ConcurrentBag<string>()
                };
                parallelOptions.MaxDegreeOfParallelism =
                    ScriptHelpers.ReflectionHelper.ComputeThreadCount('\u0365', 874);
                Parallel.ForEach(Scripts, parallelOptions, collector.Collect);
                // The bag is copied into a List; its order depends on thread timing and can change
                // between runs.
                paramNames = collector.Results.ToArray().ToList();
            }
            else
            {
                foreach (var v1 in Scripts)
                {
                    var match = new Regex(My.MyComputer.DecodeString(662997727, 3, 9, 4)).Matches(v1);
                    if (match.Count <= 0) continue;
                    if (lengthTally.UniqueResults)
                    {
                        int iMax = checked(match.Count - 1);
                        for (int j = 0; j <= iMax; j++)
                        {
                            string param = match[j].Value;
                            // Keeps the first occurrence of each value in script order;
                            // List.Contains is a linear search over the results so far.
                            if (paramNames.Contains(param)) continue;
                            paramNames.Add(param);
                        }
                        // Skips the loop below, which adds every match including duplicates.
                        continue;
                    }

                    int iMax2 = checked(match.Count - 1);
                    var r = 0;
                    while (r <= iMax2)
                    {
                        paramNames.Add(match[r].Value);
                        checked
                        {
                            ++r;
                        }
                    }
                }
            }

            // An empty Scripts list gives a total of 0, takes the sequential path and returns an
            // empty list.
            return paramNames;
        }
    }
}
