/*
 * Holds six double values; Underlying starts as NaN instead of 0, both on construction and before
 * serialized data is read, so it stays NaN if no value is supplied.
 */
using System.Runtime.Serialization;

namespace galdaLio
{
    public partial class GreeksComposition
    {
        public double Delta { get; set; }
        public double Theta { get; set; }

        public double Vega { get; set; }
        public double Rho { get; set; }

        public double Gamma { get; set; }
        public double Underlying { get; set; }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            // Runs before any member is read, because the constructor may be skipped during
            // deserialization.
            ResetFields();
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            Validate();
        }

        private void ResetFields()
        {
            Underlying = double.NaN;
        }

        private void Validate()
        {
        }

        public GreeksComposition()
        {
            // NaN marks Underlying as unset; the other properties stay 0.
            Underlying = double.NaN;
        }
    }
}
