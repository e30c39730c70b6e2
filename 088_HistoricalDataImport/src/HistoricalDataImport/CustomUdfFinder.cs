/*
 * Lets NPOI formula evaluation resolve three registered function names, all to a
 * NotAvailableFunction handler, by adjusting each requested name before matching it and giving
 * null for names not registered.
 */
namespace HistoricalDataImport {
    internal sealed class CustomUdfFinder : NPOI.SS.Formula.UDF.UDFFinder {
        private readonly System.Collections.Generic.Dictionary<string, NPOI.SS.Formula.Functions.FreeRefFunction> functions = new System.Collections.Generic.Dictionary<string, NPOI.SS.Formula.Functions.FreeRefFunction>();
        public CustomUdfFinder() {
            // Dictionary.Add throws on a repeated key, so the three names must differ.
            functions.Add(SystemHelpers.DecodeString(4, 1001190833, null), new NotAvailableFunction());
            functions.Add(SystemHelpers.DecodeString(0, 1001190835, null), new NotAvailableFunction());
            functions.Add(SystemHelpers.DecodeString(1, 1001190984, null), new NotAvailableFunction());
        }
        public override NPOI.SS.Formula.Functions.FreeRefFunction FindFunction(string name) {
            NPOI.SS.Formula.Functions.FreeRefFunction function;
            // Two transforms run in turn on the name, so stored keys must equal the transformed
            // form.
            name = SystemHelpers.ReflectionHelpers.TextHelpers.TransformString<string>(SystemHelpers.ReflectionHelpers.TextHelpers.TransformString<string>(name, 157, 157), 437, 436);
            if (functions.TryGetValue(name, out function)) {
                return function;
            }
            // Null means this finder has no match for the name.
            return null;
        }
    }
}
