namespace miraFen.Resources
{
    /// <summary>
    /// String decoders and resource texts the chart code calls (the class was not in the source);
    /// their string table and resources are not in the source, so they return no text.
    /// </summary>
    internal static partial class frmOrderCancelOrder
    {
        internal static string LogFormat()
        {
            return string.Empty;
        }

        internal static string GetLogFormat()
        {
            return string.Empty;
        }

        internal static bool CompareGuids(System.Guid first, System.Guid second, int keyA, int keyB)
        {
            return first == second;
        }

        internal static global::DataFeed.SymbolSelection GetSymbolSelection<T0>(T0 request, int key1, int key2) where T0 : global::DataFeed.OrderRequest
        {
            return request.SymbolSelection;
        }

        internal static void SetColumnSpan2<T0, T1>(T0 table, T1 control, int span, char key1, char key2) where T0 : global::System.Windows.Forms.TableLayoutPanel where T1 : global::System.Windows.Forms.Control
        {
            table.SetColumnSpan(control, span);
        }
    }
}
