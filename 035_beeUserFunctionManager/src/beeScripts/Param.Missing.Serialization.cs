// A parameter is ISerializable and ICloneable (022's ResultAnalyzer holds parameters
// under those two types). The values are written under the fields' own names, so a parameter
// written before by its fields reads back the same.
using System;
using System.Runtime.Serialization;

namespace beeScripts
{
    public partial class Param : ISerializable, ICloneable
    {
        protected Param(SerializationInfo info, StreamingContext context)
        {
            Name = info.GetString("Name");
            ValueObj = info.GetValue("ValueObj", typeof(object));
            Description = info.GetString("Description");
            Min = info.GetDouble("Min");
            Max = info.GetDouble("Max");
            Step = info.GetDouble("Step");
            Optimize = info.GetBoolean("Optimize");
            Group = info.GetString("Group");
            ValueType = (Type)info.GetValue("ValueType", typeof(Type));
            ParamName = info.GetString("ParamName");
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", Name);
            info.AddValue("ValueObj", ValueObj, typeof(object));
            info.AddValue("Description", Description);
            info.AddValue("Min", Min);
            info.AddValue("Max", Max);
            info.AddValue("Step", Step);
            info.AddValue("Optimize", Optimize);
            info.AddValue("Group", Group);
            info.AddValue("ValueType", ValueType, typeof(Type));
            info.AddValue("ParamName", ParamName);
        }

        public object Clone() => new Param(this);
    }
}
