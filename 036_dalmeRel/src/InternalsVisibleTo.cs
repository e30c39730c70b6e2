// Lets tests/Tests.csproj reach the watchlist's internal rules (the regression behind the beta column).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
