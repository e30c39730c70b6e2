// The test project reads the internal contract serializers.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
