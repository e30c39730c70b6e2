// Lets tests/Tests.csproj reach the internal strategy dialogs.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
