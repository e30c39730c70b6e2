// The test project reads the internal reply records.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
