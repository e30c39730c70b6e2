using System;
using System.IO;
using calneVo;
using galdaLio.Portfolio;
using IxroLio.Payoff.Controls;
using zalneBex;

// Wrappers ctlIxroLioPortfolio's files calls and no file holds; the trailing char/int arguments
// are obfuscation. Each does what its name, its arguments and its callers say.
namespace PortfolioCharts
{
    internal sealed partial class PortfolioSettingsPanel
    {
        internal static void SetThreadSafeValue(ThreadSafeBool flag, bool value, int key1, char key2)
        {
            flag.Value = value;
        }
    }

    internal sealed partial class PortfolioSettingsControl2
    {
        internal static bool GetThreadSafeValue(ThreadSafeBool flag, int key1, int key2)
        {
            return flag.Value;
        }
    }

    internal sealed partial class GreeksSettingsControl
    {
        // as its twin ImpliedVolatilityChart2.LogWarning (061)
        internal static void LogWarning(Logger logger, string message, int key1, int key2)
        {
            logger.Warn(message);
        }
    }

    internal static partial class SimulationOptions
    {
        internal static void AssignPortfolio(ctlCombinedPayoff view, PortfolioData portfolio, int key1, int key2)
        {
            view.Portfolio = portfolio;
        }

        // Key-switched by (key1 ^ key2): 36 is the check the importers and the save job make before they copy a strategy
        // file (a file that fails it is logged and skipped); 37 is the one StrategyPartControl makes for each suspended
        // strategy (changed |= ...), which reloads it (PortfolioData.ResumeStrategy). No other key is pinned.
        internal static bool CanResumeFile<T0>(T0 fileName, int key1, int key2) where T0 : class
        {
            switch (key1 ^ key2)
            {
                case 36:
                    return File.Exists(fileName as string);
                case 37:
                    return PortfolioData.ResumeStrategy(fileName as string);
                default:
                    return false;
            }
        }
    }
}

namespace PortfolioCharts
{
    // The wrappers the control's Clone job (ctlIxroLioPortfolio.PortfolioSaver) calls: the copy's folder, file and settings.
    internal sealed partial class PortfolioPanel3
    {
        // as its twins (027 WarrantPut.EnsureDirectory, 048 CtlViewGammaExposure.EnsureDirectory)
        internal static DirectoryInfo EnsureDirectory<T0>(T0 path, int key1, int key2) where T0 : class
        {
            return Directory.CreateDirectory((string)(object)path);
        }

        internal static void SetNotes<T0, T1>(T1 portfolio, T0 notes, char key1, char key2) where T0 : class where T1 : PortfolioData
        {
            portfolio.Notes = notes as string;
        }
    }

    internal sealed partial class PayoffChartForm
    {
        // Key-switched by (key1 ^ key2): 91 is the strategy file's name, joined to the copy's folder (the Clone job); 92 is
        // the trade file's text, split into lines (GallalorImport's ImportStrategyFiles). No other key is pinned.
        internal static string ProcessText<T0>(T0 path, int key1, int key2) where T0 : class
        {
            switch (key1 ^ key2)
            {
                case 91:
                    return Path.GetFileName((string)(object)path);
                case 92:
                    return File.ReadAllText((string)(object)path);
                default:
                    return null;
            }
        }
    }

    internal sealed partial class PortfolioSimulationWizard
    {
        internal static void SetPortfolioName<T0, T1>(T1 portfolio, T0 name, int key1, int key2) where T0 : class where T1 : PortfolioData
        {
            portfolio.Name = name as string;
        }
    }

    internal sealed partial class StrategyGridForm
    {
        // Its result is written to the copy's HedgeTargetDelta (GallalorImport.ApplyHedgeTargets, key 32) beside the other
        // hedge settings copied from the source portfolio.
        internal static double GetPortfolioValue<T0>(T0 portfolio, int key1, int key2) where T0 : PortfolioData
        {
            return portfolio.HedgeTargetDelta;
        }
    }

    internal sealed partial class PortfolioHistoryForm
    {
        // The copy's name, from the path its file is saved to.
        internal static string GetFileNameWithoutExtension<T0>(T0 path, int key1, int key2) where T0 : class
        {
            return Path.GetFileNameWithoutExtension((string)(object)path);
        }

        // These bodies are not pinned by any caller (the Clone job passes each loaded strategy and false): they do nothing.
        internal static void Ⴃ<T0>(T0 strategy, bool value, int key1, int key2) where T0 : class
        {
        }
    }

    internal sealed partial class BloombergRateEntry
    {
        // These bodies are not pinned by any caller (the Clone job passes a logger, a message and the skipped file; the
        // level is not told): they do nothing.
        internal static void ႨႥ<T0, T1, T2>(T2 logger, T1 message, T0 arg, int key1, int key2) where T2 : Logger
        {
        }
    }
}

namespace IxroLio.Portfolio.Resources.Forms
{
    internal static partial class FormRenameStrategy
    {
        // The Clone job's catch: the message says the copy failed, with the exception.
        internal static void Error<T0, T1, T2>(T1 logger, T0 message, T2 exception, int key1, int key2) where T1 : Logger where T2 : Exception
        {
            logger.Error(message, exception);
        }
    }
}

namespace IxroLio.Portfolio.Views
{
    public partial class ctlViewHistoryMesh
    {
        // Its result is set as the copy's notes (PortfolioPanel3.SetNotes).
        internal static string GetNotes<T0>(T0 portfolio, char key1, int key2) where T0 : PortfolioData
        {
            return portfolio.Notes;
        }
    }
}

namespace IxroLio.Portfolio.Resources.Controls
{
    // Resource class of the control CtlAnalysis; no file holds it. Only the wrapper ctlIxroLioPortfolio's disposal calls
    // is written: a millisecond tick count (its wait gives up after 30000 of them).
    internal static partial class CtlAnalysis
    {
        internal static int GetTickSeed(int key1, char key2)
        {
            return Environment.TickCount;
        }
    }
}
