// Lets tests/Tests.csproj reach the internal chart dialogs and panels.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
