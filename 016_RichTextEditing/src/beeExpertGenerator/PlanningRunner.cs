/*
 * Keeps a thread-safe set of auto-run generator records keyed by their Guid, saves them to a
 * gzip-compressed binary file and runs one one-shot timer for the earliest upcoming plan time.
 * Initialize sets up the state, reads the file and then arms the timer. Each add or remove re-arms
 * the timer and rewrites the file. When the timer fires, the callback checks the clock, runs the
 * chosen record's analysis and re-arms for the next record. The file holds a signature, a version,
 * a count and then each record as written by ExpertSerializer.
 */
using zalneBex;
using RichTextEditing;
using System;
using AlertEditor;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Threading.Tasks;


namespace beeExpertGenerator
{
    public static partial class PlanningRunner
    {
        /// <summary>
        /// Written first; on reading, a first integer that differs ends deserialization with null,
        /// so the file is ignored.
        /// </summary>
        private const int SerializationSignature = 458885434;
        /// <summary>
        /// Written after the signature; reading consumes it but never compares it.
        /// </summary>
        private const int SerializedDataVersion = 1;

        /// <summary>
        /// Null until Initialize, and every public method returns early while it is null; adding a
        /// record whose ID is already present replaces the entry.
        /// </summary>
        private static ConcurrentDictionary<Guid, GeneratorData>? _planners = null;

        /// <summary>
        /// Earliest future plan time found by the last LoadSchedule, shared with the timer
        /// callback; MaxValue means nothing is scheduled.
        /// </summary>
        private static DateTime _nearestDateTime = DateTime.MaxValue;
        private static GeneratorData? _nearestPlanner = null;

        private static string? __nameOfPlanningsFile = null!;
        /// <summary>
        /// At most one pending timer exists, because LoadSchedule disposes the previous one before
        /// creating another.
        /// </summary>
        private static System.Threading.Timer? _timerPlanningStart = null;


        /// <summary>
        /// The order matters: the path must be set before LoadPlanners reads it, and the dictionary
        /// must be filled before LoadSchedule scans it. A missing, foreign or unreadable file
        /// leaves the dictionary empty.
        /// </summary>
        public static void Initialize()
        {
            _planners = new ConcurrentDictionary<Guid, GeneratorData>();

            _nearestDateTime = DateTime.MaxValue;
            _nearestPlanner = null;

            __nameOfPlanningsFile = Path.Combine(ChartIndicator.FolderWithApplicationStatesFiles, "PlanningRunner.bin");
            _timerPlanningStart = null;

            LoadPlanners();
            LoadSchedule();
        }// Initialize


        public static void Terminate()
        {
            if (_timerPlanningStart != null)
            {
                _timerPlanningStart.Dispose();
                _timerPlanningStart = null;
            }
        }


        /// <summary>
        /// Removing an unknown ID changes nothing, but the schedule is still rebuilt and the file
        /// still rewritten.
        /// </summary>
        public static void RemovePlanner(Guid id)
        {
            if (_planners == null) return;

            _planners.TryRemove(id, out GeneratorData? foundPlanner);

            LoadSchedule();
            SavePlanners();
        }// RemovePlanner


        public static void AddPlanner(GeneratorData? generator)
        {
            if (_planners == null) return;
            if (generator == null) return;
            if (generator.Planning == null) return;

            // Records without AutoRun are ignored, and an entry already stored under the same ID
            // is not removed.
            if (!generator.Planning.AutoRun) return;


            // An empty ID would make every such record share one key, so a fresh one is assigned.
            if (generator.ID == Guid.Empty)
            {
                // something wrong!
                generator.ID = Guid.NewGuid();
            }

            _planners.AddOrUpdate(generator.ID, generator,
                                  (id, existingGenerator) => generator);

            LoadSchedule();
            SavePlanners();
        }


        /// <summary>
        /// Rebuilds the schedule from scratch and keeps the strictly earliest plan time that lies
        /// after now.
        /// </summary>
        private static void LoadSchedule()
        {
            DateTime foundNearestDateTime;

            if (_timerPlanningStart != null)
            {
                _timerPlanningStart.Dispose();
                _timerPlanningStart = null;
            }

            _nearestDateTime = DateTime.MaxValue;
            _nearestPlanner = null;

            if (_planners == null) return;

            DateTime now = ConditionTreeForm.GetNow(127, 113);

            foreach (KeyValuePair<Guid, GeneratorData> examine in _planners)
            {
                if (examine.Value == null) continue;
                if (examine.Value.Planning == null) continue;

                // Results of MinValue or MaxValue are treated as having no next time and skipped,
                // as are times not later than now.
                foundNearestDateTime = GeneratorData.GetNextPlanTime(examine.Value.Planning, 983, 'Ϩ');
                if (foundNearestDateTime == DateTime.MinValue) continue;
                if (foundNearestDateTime == DateTime.MaxValue) continue;
                if (foundNearestDateTime <= now) continue;
                // Using >= means that on equal times the first record enumerated wins.
                if (foundNearestDateTime >= _nearestDateTime) continue;

                _nearestDateTime = foundNearestDateTime;
                _nearestPlanner = examine.Value;
            }//for

            if (_nearestDateTime == DateTime.MaxValue)
            {
                return;
            }

            if (_nearestDateTime == DateTime.MinValue)
            {
                return;
            }

            if (_nearestPlanner == null)
            {
                return;
            }

            TimerCallback callback = GenerateInBackground;

            // For example, a plan 1500.4 ms ahead gives a due time of 1500; one 30 days ahead
            // exceeds int.MaxValue ms (about 24.8 days) and is capped, so the callback fires early
            // and re-arms.
            TimeSpan value = _nearestDateTime - now;

            // A period of -1 makes the timer fire only once; rescheduling is always done by
            // calling LoadSchedule again.
            _timerPlanningStart = new System.Threading.Timer(callback, state: null,
                                     dueTime: (int)Math.Min(Math.Round(value.TotalMilliseconds), int.MaxValue),
                                     period: -1);
        }// LoadSchedule


        /// <summary>
        /// Runs on a thread-pool thread; the timer that invoked it is disposed about 100 ms later
        /// through DisposeTimerLater rather than here.
        /// </summary>
        private static void GenerateInBackground(object? o)
        {
            DisposeTimerLater(_timerPlanningStart);
            _timerPlanningStart = null;

            if (_nearestDateTime == DateTime.MaxValue)
                return;
            if (_nearestDateTime == DateTime.MinValue)
                return;

            if (_nearestPlanner == null)
                return;

            // A due time capped at the timer limit fires before the planned moment; re-arm then.
            if (ConditionTreeForm.GetNow(127, 113) < _nearestDateTime)
            {
                LoadSchedule();
                return;
            }

            // Runs synchronously on the timer thread; the LoadSchedule that follows skips the time
            // just used because it is no longer after now.
            _nearestPlanner.GenerateAnalysis();

            LoadSchedule();
        }// GenerateInBackground


        /// <summary>
        /// Disposal happens in a continuation about 100 ms later; a null timer is ignored.
        /// </summary>
        private static void DisposeTimerLater(System.Threading.Timer? timer)
        {
            Task.Delay(millisecondsDelay: 100).ContinueWith(task =>
            {
                if (timer != null)
                    timer.Dispose();
            });
        }// DisposeTimerLater


        private static void LoadPlanners()
        {
            // Without a file the dictionary stays as Initialize created it.
            if (!File.Exists(__nameOfPlanningsFile))
                return;

            // deserializing serialized objects
            try
            {
                using var originalFileStream = new FileStream(__nameOfPlanningsFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                using var decompressionStream = new GZipStream(originalFileStream, CompressionMode.Decompress);
                using var reader = new BinaryReader(decompressionStream);

                // The loop body runs at most once, since both paths break.
                while (true)
                {
                    object? obj = DeserializeConcurrentDictionaryOfGeneratorData(reader);
                    if (obj == null) break;

                    // Assigned only on success, so a failed read keeps the empty dictionary.
                    _planners = obj as ConcurrentDictionary<Guid, GeneratorData>;

                    break;
                }// while
            }
            catch (Exception e)
            {
                // Any read error, including a stream that ends early, is only logged.
                Logger.Iceberg.Error(e);
            }
        }// LoadPlanners


        private static void SavePlanners()
        {
            if (_planners == null) return;
            // An empty set deletes the file, so the next start loads nothing.
            if (_planners.Count < 1)
            {
                // do not save empty file

                if (File.Exists(__nameOfPlanningsFile))
                    File.Delete(__nameOfPlanningsFile!);

                return;
            }

            try
            {
                // FileMode.Create overwrites any earlier file.
                using var fileStream = new FileStream(__nameOfPlanningsFile!, FileMode.Create);
                using var compressionStream = new GZipStream(fileStream, CompressionMode.Compress);
                using var writer = new BinaryWriter(compressionStream);

                SerializeConcurrentDictionaryOfGeneratorData(writer);
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
        }// SavePlanners


        private static void SerializeConcurrentDictionaryOfGeneratorData(BinaryWriter? writer)
        {
            if (writer == null) return;

            // extracting data to be serialized
            using var memoryStream = new MemoryStream();
            using var wr = new BinaryWriter(memoryStream);

            int generatorDataCount;
            var generatorList = new List<GeneratorData>();
            while (true)
            {
                wr.Write(SerializationSignature);
                wr.Write(SerializedDataVersion);

                generatorDataCount = 0;

                if (_planners == null) break;

                // Copying the values into a list keeps the written count equal to the number of
                // records written, even if the dictionary changes meanwhile.
                generatorList = new List<GeneratorData>(_planners.Values);

                generatorDataCount = generatorList.Count;

                while (true)
                {
                    // The count is written even when it is zero, so the reader finds an empty set.
                    wr.Write(generatorDataCount);

                    if (generatorDataCount <= 0)
                        break;

                    int index = 0; // Initialize the index
                    while (true)
                    {
                        if (index >= generatorDataCount)
                            break;

                        // Accessing GeneratorData object using the index
                        ExpertSerializer.WriteGeneratorData(wr, generatorList[index]);

                        index += 1; // Increment the index
                    }// while

                    break;
                }// while

                break;
            }//while


            writer.Write(memoryStream.ToArray());
        }// SerializeConcurrentDictionaryOfGeneratorData


        private static ConcurrentDictionary<Guid, GeneratorData>? DeserializeConcurrentDictionaryOfGeneratorData(BinaryReader? reader)
        {
            if (reader == null) return null;

            // retrieving data and deserializing
            int generatorDataCount = 0;
            using var originalMemoryStream = new MemoryStream();
            {
                // The rest of the decompressed stream is copied into memory and rewound, because a
                // GZipStream cannot seek.
                reader.BaseStream.CopyTo(originalMemoryStream);
                originalMemoryStream.Seek(offset: 0L, SeekOrigin.Begin);
            }

            using var readerMemoryStream = new BinaryReader(originalMemoryStream);
            while (true)
            {
                int foundData = readerMemoryStream.ReadInt32();
                if (foundData != SerializationSignature)
                {
                    break;
                }

                foundData = readerMemoryStream.ReadInt32();

                var generatorDictionary = new ConcurrentDictionary<Guid, GeneratorData>();

                generatorDataCount = readerMemoryStream.ReadInt32();

                int index = 0; // Initialize the index
                while (true)
                {
                    if (index >= generatorDataCount)
                    {
                        break;
                    }

                    // Null records are skipped but still count toward the index, so reading stays
                    // aligned with the stored count.
                    GeneratorData? generator = ExpertSerializer.ReadGeneratorData(readerMemoryStream);
                    if (generator != null)
                    {
                        if (generator.ID == Guid.Empty)
                            generator.ID = Guid.NewGuid();

                        // A duplicate ID in the file keeps the later record.
                        generatorDictionary.AddOrUpdate(generator.ID,
                                                        generator,
                                                        (id, existingGenerator) => generator);
                    }

                    index += 1; // Increment the index
                }

                return generatorDictionary;
            }// while

            // Reached only when the signature does not match.
            return null;
        }// DeserializeConcurrentDictionaryOfGeneratorData


        /// <summary>
        /// Groups a tab control, a title and a panel.
        /// </summary>
        internal sealed class PanelState
        {
            internal RichTextEditing.ConditionTabsControl? Values;
            internal string? Title;
            internal DevComponents.DotNetBar.PanelEx? Panel;
        }
    }// class PlanningRunner
}// PlanningRunner.cs
