/*
 * Resolves deserialized type names against a fixed list, matching on full type name while ignoring
 * the assembly name, and throws SerializationException for any name not listed.
 */
namespace beeOptimizer
{
    internal sealed class RestrictedTypeBinder : System.Runtime.Serialization.SerializationBinder
    {
        private readonly System.Type[] AllowedTypes;

        public RestrictedTypeBinder(params System.Type[] allowedTypes)
        {
            // A null array becomes empty, so every lookup throws.
            AllowedTypes = allowedTypes ?? new System.Type[0];
        }

        public override System.Type BindToType(string assemblyName, string typeName)
        {
            foreach (System.Type t in AllowedTypes)
            {
                if (t.FullName == typeName)
                    return t;
            }
            throw new System.Runtime.Serialization.SerializationException("Type not allowed: " + typeName);
        }
    }
}
