// Not in the source: helpers the workflow files call that no file of the tree holds.
using System;
using System.IO;
using System.IO.Compression;
using calneVo;

namespace IxroLio.Workflow
{
    // The resource texts' file is not in the source: the texts are empty.
    internal static class Resources
    {
        internal static string ExecWorkflowImmediateHedge_ToString => "";
        internal static string ExecWorkflowNotificationSound_ToString => "";

        internal static class ExecWorkflowManager
        {
            internal static string UnknowSecurity => "";
            internal static string UnknowExternalSecurity => "";
        }
    }

    // The resource texts' file is not in the source: the texts and the number format are empty.
    internal static class Strings
    {
        internal static string TriggerActions => "";
        internal static string FlatingTradesSecurity => "";
        internal static string FormatPrice => "";
        internal static string StrategyName => "";
        internal static string Minimum => "";
        internal static string MaxRisk => "";
        internal static string ConfirmSecurityAction => "";
        internal static string CommandConfirmation => "";
        internal static string AddFutureAction => "";
        internal static string AddOptionAction => "";
    }

    // The resource texts' file is not in the source: the texts are empty.
    internal static class LocalizeDisplay
    {
        internal static string OptionNotFixed => "";
        internal static string QuestionTitleNotEmpty => "";
        internal static string No => "";
        internal static string Yes => "";
        internal static string NotFixAgain => "";
        internal static string IgnorableMessageBox02 => "";
        internal static string NeverShowMeAgain => "";
    }

    internal static class NumericInputExtentions
    {
        // Keeps the input's value inside its bounds after every change.
        internal static void AddNumericValueCheck(DevComponents.Editors.IntegerInput input, DevComponents.Editors.eTriggerType trigger)
        {
            input.ValueChangedTrigger = trigger;
            input.ValueChanged += (sender, e) => CheckNumericValue(input);
        }

        internal static void CheckNumericValue(DevComponents.Editors.IntegerInput input)
        {
            if (input.Value < input.MinValue)
                input.Value = input.MinValue;
            else if (input.Value > input.MaxValue)
                input.Value = input.MaxValue;
        }
    }

    // Sends a request as an HTTP GET and reports whether the server answered it.
    internal sealed class HttpHelper
    {
        internal static readonly HttpHelper Instance = new HttpHelper();

        internal string GetRequest(string url, out bool success, string contentType, int retries, int retryDelayMs, int a, int timeoutMs, int b)
        {
            success = false;
            for (int i = 0; i <= retries && !success; i++)
            {
                try
                {
                    System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
                    request.Timeout = timeoutMs;
                    if (contentType != null)
                        request.ContentType = contentType;
                    using (System.Net.WebResponse response = request.GetResponse())
                    using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    {
                        success = true;
                        return reader.ReadToEnd();
                    }
                }
                catch (System.Net.WebException)
                {
                    System.Threading.Thread.Sleep(retryDelayMs);
                }
            }
            return null;
        }
    }

    internal static class QuickUI
    {
        // The date a date field holds before anything sets it.
        internal static readonly DateTime DefaultDateTime = DateTime.MinValue;
    }

    // A record block stored deflated: its compressed length, then the compressed bytes.
    internal static class RawDeflate
    {
        internal static void CompressAndWriteData(BinaryWriter bw, MemoryStream ms)
        {
            using (MemoryStream packed = new MemoryStream())
            {
                using (DeflateStream ds = new DeflateStream(packed, CompressionMode.Compress, true))
                    ds.Write(ms.GetBuffer(), 0, (int)ms.Length);
                bw.Write((int)packed.Length);
                bw.Write(packed.GetBuffer(), 0, (int)packed.Length);
            }
        }

        internal static void ReadAndDecompressData(BinaryReader br, MemoryStream ms)
        {
            int length = br.ReadInt32();
            using (MemoryStream packed = new MemoryStream(br.ReadBytes(length)))
            using (DeflateStream ds = new DeflateStream(packed, CompressionMode.Decompress))
                ds.CopyTo(ms);
        }
    }

    internal static class WorkflowExtensions
    {
        internal static bool IsZero(this double value)
        {
            return Math.Abs(value) < double.Epsilon;
        }

        // Sets the flag to value only when it holds expected; true when it was set.
        internal static bool CompareExchange(this ThreadSafeBool flag, bool expected, bool value)
        {
            lock (flag)
            {
                if (flag.Value != expected)
                    return false;
                flag.Value = value;
                return true;
            }
        }
    }
}
