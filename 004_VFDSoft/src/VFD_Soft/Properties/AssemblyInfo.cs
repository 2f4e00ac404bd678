using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("GSoft2")]
[assembly: AssemblyProduct("GSoft2")]
[assembly: AssemblyCompany("ZalsaTra")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("3.0.1.0")]
[assembly: AssemblyFileVersion("3.0.1.0")]
