using System.Runtime.CompilerServices;
using System.Collections.Concurrent;
using System.Drawing;

namespace beeOptimizer;

public class SingletonImagesManager
{
    /// <summary>
    /// Private so getInstance is the only way to build the cache, and it runs at most once per
    /// process.
    /// </summary>
    private SingletonImagesManager()
    {
        MyImagesCollection = new ConcurrentDictionary<string, Image>();
        // Keys are unique literals on a fresh dictionary, so every TryAdd succeeds; a repeated key
        // would be silently skipped, keeping the first image.
        MyImagesCollection.TryAdd("main", My.Resources.Images.PublicScript);
        MyImagesCollection.TryAdd("library", My.Resources.Images.LibraryScript);
        MyImagesCollection.TryAdd("configuration", My.Resources.Images.ConfigurationScript);
        MyImagesCollection.TryAdd("select", My.Resources.Images.GoToScriptButton);
        MyImagesCollection.TryAdd("Object_used_for_3D_Data_file", My.Resources.Images.MyIconFILEOFCSV);
        MyImagesCollection.TryAdd("Function_to_optimize", My.Resources.Images.MyIconShowOnResultAnalyzer);
        MyImagesCollection.TryAdd("Engine_to_use_for_the_optimization", My.Resources.Images.MyIconENGINE);
        MyImagesCollection.TryAdd("Active_session_script_file", My.Resources.Images.MyIconScriptEXE);
        MyImagesCollection.TryAdd("In_which_mode_should_the_optimisation_be_done", My.Resources.Images.ModeICON);
        MyImagesCollection.TryAdd("Folder_of_the_optimization_operation_storage", My.Resources.Images.MyIconSelectFolder);
        MyImagesCollection.TryAdd("Path_where_the_CSV_file_to_optimize_is_saved", My.Resources.Images.MyIcon);
        MyImagesCollection.TryAdd("Changed_variables", My.Resources.Images.MyIconCSVCHANGEFILE);
        MyImagesCollection.TryAdd("Time_between_execution_and_data_collection_in_ms", My.Resources.Images.MyIconTimer);
        MyImagesCollection.TryAdd("Close the session in real time", My.Resources.Images.MyIconClose2);
        MyImagesCollection.TryAdd("Last_code_used", My.Resources.Images.ImageReport);
        MyImagesCollection.TryAdd("Use_Backtest", My.Resources.Images.MyIconMM);
        MyImagesCollection.TryAdd("first_bar_used", My.Resources.Images.MyIconPlay);
        MyImagesCollection.TryAdd("Test_with_convergent_data_sets", My.Resources.Images.RefreshPricePanel);
        MyImagesCollection.TryAdd("Bars_number_used", My.Resources.Images.MyIconMaestraOptionCleaner);
        MyImagesCollection.TryAdd("Export_only_the_CSV_file", My.Resources.Images.MyIcon000);
        MyImagesCollection.TryAdd("Local_failure_threshold", My.Resources.Images.ImageReportAnalisi);
        MyImagesCollection.TryAdd("Global_failure_threshold", My.Resources.Images.Future_1);
        MyImagesCollection.TryAdd("Confidence_level_and_predictive_action", My.Resources.Images.MyIconLocal);
        MyImagesCollection.TryAdd("Timeout_exit", My.Resources.Images.MyIcon00);
    }
    
    private static SingletonImagesManager? instance;

    // al primo get si popola la istanza dell'oggetto se non esiste
    // il campo ConcurrentDictionary che fa da cache non va toccato e nasce vuoto quindi (essendo ReadOnly lo aggiorna il costruttore)
    // il primo get sarà lento mentre i successivi molto più veloci
    // per caricare la cache chiamare subito all'inizio della applicazione il Get della istance di questo oggetto

    public static SingletonImagesManager getInstance()
    {
        // The unlocked null check lets callers skip the lock once the instance exists; only the
        // first callers, while it is still null, contend for SyncObject.
        if (instance is null)
        {
            lock (SyncObject)
            {
                // Checked again inside the lock because another thread may have created the
                // instance while this one waited; without it the constructor could run twice and
                // two caches would exist.
                if (instance is null)
                {
                    // se è vuoto va creato e eseguito il costruttore
                    instance = new SingletonImagesManager();
                }
            }
        }

        // se esiste ritorna l'istanza singleton creata
        return instance;
    }

    /// <summary>
    /// Get-only: the dictionary reference is fixed after construction, but callers can still add or
    /// remove entries through it.
    /// </summary>
    public ConcurrentDictionary<string, Image> MyImagesCollection {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get;
    }

    /// <summary>
    /// Dedicated private lock object, so no outside code can lock on it.
    /// </summary>
    private static readonly object SyncObject = new();
}
