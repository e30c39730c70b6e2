// The tests reach the MetaStock record readers and writers, which are internal.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
