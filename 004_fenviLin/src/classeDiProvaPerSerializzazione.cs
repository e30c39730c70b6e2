/*
 * Holds six public doubles and implements ISerializable and ICloneable by passing itself to
 * helpers in Tools, so which fields are written, restored and copied depends on those helpers.
 */
using System;
using System.Runtime.Serialization;

namespace fenviLin
{
    [Serializable]
    public class ClasseDiProvaPerSerializzazione : ISerializable, ICloneable
    {
        public double _u;
        public double _u2;
        public double _u3;
        public double _u4;
        public double _u5;
        public double _u6;

        #region ISEDIALIZABLE
        /// <summary>
        /// Deserialization constructor used by the ISerializable pattern; it must stay paired with
        /// GetObjectData so both sides agree on the stored values.
        /// </summary>
        public ClasseDiProvaPerSerializzazione(SerializationInfo info, StreamingContext context)
        {
            Tools.SerializzationHelpers.ISerializzableCostructorHelper(info, context, this);
        }
        #endregion
        /// <summary>
        /// Sets only _u; the other five fields keep 0.
        /// </summary>
        public ClasseDiProvaPerSerializzazione(double a)
        {
            _u = a;
        }
        public ClasseDiProvaPerSerializzazione()
        {

        }
        public object Clone()
        {
            var clone = Tools.Clone(this);

            return clone;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Tools.SerializzationHelpers.GetObjectDataHelper(info, context, this);
        }
    }

}
