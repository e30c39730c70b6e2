using veltaNix;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Les informations générales relatives à un assemblage dépendent de
// l'ensemble d'attributs suivant. Changez les valeurs de ces attributs pour modifier les informations
// associées à un assemblage.
[assembly: AssemblyTitle("Bee WelraRen")]
[assembly: AssemblyDescription("Bee Alerts To Manage And Propagate Simple Variables Alerts")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("veltaNix")]
[assembly: AssemblyCopyright("Copyright ©  2020")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]


// L'affectation de la valeur False à ComVisible rend les types invisibles dans cet assemblage
// à des composants COM.  Si vous devez accéder à un type dans cet assemblage à partir 
// de COM, affectez la valeur True à l'attribut ComVisible pour ce type.
[assembly: ComVisible(false)]

// Le GUID suivant concerne l'ID de la typelib si ce projet est exposé à COM
[assembly: Guid("4d4564d3-b682-4388-bae3-b208247c1c09")]

// Les informations de version pour un assemblage se composent des quatre valeurs suivantes :
//
//      Version principale
//      Version secondaire 
//      Numéro de build
//      Révision
//

[assembly: AssemblyVersion("1.10.14.20")]
[assembly: AssemblyFileVersion("3.2.0.0")]
