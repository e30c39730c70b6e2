// Lets tests/Tests.csproj reach the internal account views.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
