using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyVersion("1.0.4.0")]
[assembly: AssemblyFileVersion("1.0.4.0")]
