using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace calneVo
{
	public static partial class LoadSave
	{
		/// <summary>
		/// Binds only the types that a file the program saves can hold: those of calneVo and of the
		/// assemblies of the given types, primitives, enums, strings, dates, Guids and colours, the
		/// generic collections and tuples of such types, and the holder a Type value is written with.
		/// Any other type named in the stream stops deserialization with a SerializationException.
		/// </summary>
		public sealed class SavedTypesBinder : SerializationBinder
		{
			private readonly Assembly[] assemblies;

			public SavedTypesBinder(params Type[] savedTypes)
			{
				assemblies = savedTypes.Select(t => t.Assembly).Concat(new[] { typeof(LoadSave).Assembly }).ToArray();
			}

			public override Type BindToType(string assemblyName, string typeName)
			{
				Type type = Type.GetType(typeName + ", " + assemblyName, false);
				if (type != null && IsAllowed(type))
					return type;
				throw new SerializationException("Unexpected type in saved file: " + typeName);
			}

			private bool IsAllowed(Type type)
			{
				if (type.IsArray)
					return IsAllowed(type.GetElementType());
				if (type.IsGenericType && !type.IsGenericTypeDefinition)
					return IsAllowed(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(IsAllowed);
				return assemblies.Contains(type.Assembly)
					|| type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid) || type == typeof(Color)
					|| type.Namespace == "System.Collections.Generic" || type.Namespace == "System.Collections.Concurrent"
					|| type == typeof(Nullable<>) || type.FullName.StartsWith("System.Tuple`") || type.FullName == "System.UnitySerializationHolder";
			}
		}
	}
}
