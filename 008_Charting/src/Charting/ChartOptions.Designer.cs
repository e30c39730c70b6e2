namespace Charting {
    using System;
    using System.Configuration;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevComponents.DotNetBar.SuperGrid;
    using jallaLix;
    using beeScripts;
    using beeUI;

    internal sealed partial class ChartOptions {
        public bool IsVisible, IsLocked, IsDirty;
        public string Identifier;
        public STOCKCHARTXLib.StudyType StudyKind;
        public STOCKCHARTXLib.SymbolType SymbolKind;
        public string Title, Note;
        public bool ShowVolume;
        public bool ShowLegend;
        public bool IsEnabled;

        public ChartOptions() {
            this.SymbolKind = STOCKCHARTXLib.SymbolType.soBuySymbolObject;
            this.Title = Guid.NewGuid().ToString("n");
            this.Note = string.Empty;
            this.Identifier = Guid.NewGuid().ToString("n");
        }

        internal static Assembly ResolveAssembly(object sender, ResolveEventArgs e) {
            return ResolveEmbeddedAssembly("b061b51f-9f4d-4d40-aa27-b1ca064baa84", e, 6, 102248, 9) as Assembly;
        }

        internal static void ApplyFilterLevel<T0>(T0 panel, FilterLevel level, char check1, char check2) where T0 : GridPanel {
            panel.FilterLevel = level;
        }

        internal static SettingsBase SynchronizeSettings<T0>(T0 settings, int check1, int check2) where T0 : SettingsBase {
            return SettingsBase.Synchronized(settings);
        }

        internal static void SetRowCount<T0>(T0 table, int rowCount, int check1, char check2) where T0 : TableLayoutPanel {
            table.RowCount = rowCount;
        }

        internal static string ParseAdvisorMessage<T0>(T0 advisor, ExpertAdvisor.BuyOrSell side, int check1, int check2) where T0 : ExpertAdvisor {
            return advisor.ParseMessage(side);
        }

        internal static int ShowTaskDialog<T0, T1, T2, T3, T4, T5>(T2 first, T3 second, string[] options, T4 owner, T1 third, T0 fourth, bool flag, T5 fifth, short check1, int check2) where T0 : class where T1 : class where T2 : class where T3 : class where T4 : IWin32Window where T5 : class {
            return beeDialogs.ShowTaskDialog(first as string, second as string, options, owner, third as string, fourth as string, flag, fifth as string);
        }

        internal static bool CheckCancellation<T0>(T0 source, int check1, char check2) where T0 : CancellationTokenSource {
            return source.IsCancellationRequested;
        }

        internal static void WaitForTask<T0>(T0 task, char check1, short check2) where T0 : Task {
            task.Wait();
        }

        internal static void SetDisplaySymbol<T0, T1>(T0 chart, T1 symbol, char check1, char check2) where T0 : AxSTOCKCHARTXLib.AxStockChartX where T1 : class {
            chart.DisplaySymbol = symbol as string;
        }

        internal static string CombinePaths<T0, T1>(T0 first, T1 second, int check1, short check2) where T0 : class where T1 : class {
            return Path.Combine(first as string, second as string);
        }

        internal static string ReadItemFontName<T0, T1>(T0 chart, T1 name, short check1, short check2) where T0 : AxSTOCKCHARTXLib.AxStockChartX where T1 : class {
            return chart.GetItemFontName(name as string);
        }

        internal static bool IsOverlay<T0>(T0 script, int check1, char check2) where T0 : IndicatorScript {
            return script.Overlay;
        }

        internal static double GetYValueAtPixel<T0>(T0 chart, int pixel, short check1, char check2) where T0 : AxSTOCKCHARTXLib.AxStockChartX {
            return chart.GetYValueByPixel(pixel);
        }

        internal static void EditDate<T0>(T0 chart, int record, double date, char check1, int check2) where T0 : AxSTOCKCHARTXLib.AxStockChartX {
            chart.EditJDate(record, date);
        }
    }
}
