using System.IO;
using calneVo;
using System.Windows.Forms;

namespace DataFeed
{
    /// <summary>
    /// Reading and writing of the chart-source types, with a null flag ahead of each value as
    /// SerializationSupport writes them, and the proxy wrappers its callers name here (trailing
    /// char/int arguments are obfuscation and are ignored). Written from its callers.
    /// </summary>
    public static class IChartSourceSerializationSupport
    {
        internal static void Write(BinaryWriter bw, ChartSourceAssetElement value)
        {
            bw.Write(value == null);
            value?.WriteTo(bw);
        }

        internal static void Write(BinaryWriter bw, QuantityAmountSelection value)
        {
            bw.Write(value == null);
            value?.Save(bw);
        }

        internal static void Write(BinaryWriter bw, MultipleAssetsChartSelection value)
        {
            bw.Write(value == null);
            value?.Serialize(bw);
        }

        public static void Write(BinaryWriter bw, IChartSource value)
        {
            bw.Write(value == null);
            value?.WriteState(bw);
        }

        public static IChartSource ReadIChartSource(BinaryReader br)
        {
            if (br.ReadBoolean())
            {
                return null;
            }
            MemoryStream stream = new MemoryStream();
            br.Read(stream);
            stream.Seek(0L, SeekOrigin.Begin);
            // The source's own marker leads its state: it picks the loader.
            int magic = stream.Length >= 4 ? new BinaryReader(stream).ReadInt32() : 0;
            switch (magic)
            {
                case 587011323: return ChartSources.SingleAsset.LoadFromStream(stream);
                case 351571227: return ChartSources.CompositeAsset.Deserialize(stream);
                default: return null;
            }
        }

        internal static ChartSourceAssetElement ReadChartSourceAssetElement(BinaryReader br) => br.ReadBoolean() ? null : ChartSourceAssetElement.ReadFrom(br);

        internal static QuantityAmountSelection ReadQuantityAmountSelection(BinaryReader br) => br.ReadBoolean() ? null : QuantityAmountSelection.Load(br);

        internal static MultipleAssetsChartSelection ReadMultipleAssetsChartSelection(BinaryReader br) => br.ReadBoolean() ? null : MultipleAssetsChartSelection.Deserialize(br);

        internal static string GetUserEmail() => calneVo.UserInfo.EMail;

        internal static bool IsControlFocusable<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            // The selector is key1 ^ key2: 17 returns Disposing, 19 IsDisposed, any other pair Focus().
            switch (key1 ^ key2)
            {
                case 17: return control.Disposing;
                case 19: return control.IsDisposed;
                default: return control.Focus();
            }
        }

        internal static string ShowSaveDialog<T0, T1, T2>(T0 title, T1 initialDirectory, T2 filter, int key1, int key2) where T0 : class where T1 : class where T2 : class
            => beeUI.beeDialogs.ShowSaveFileDialog(title as string, initialDirectory as string, filter as string);
    }
}
