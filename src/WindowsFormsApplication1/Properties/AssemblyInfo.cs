using System.Reflection;
using System.Runtime.InteropServices;

// Program.setAppInfoContainer reads all four; the version 1.0.0.0 is 1000, the VERSION stored in user.db.
[assembly: AssemblyTitle("Kybernetes")]
[assembly: AssemblyDescription("タスクプランナー")]
[assembly: AssemblyCopyright("Copyright © rennebex")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: ComVisible(false)]
