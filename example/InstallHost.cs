// Stand-in for the setup program that runs InfoBaseInstaller's custom actions.
using System;
using System.Collections;
using System.Configuration.Install;
using System.Linq;
using ReplaceInfoBase;

class InstallHost
{
	/// <summary>
	/// Takes the action name from the first argument and passes every later argument to
	/// InstallContext, so "SourceDir=..." and "TargetDir=..." pairs become context parameters.
	/// </summary>
	static void Main(string[] args)
	{
		InfoBaseInstaller installer = new InfoBaseInstaller();
		installer.Context = new InstallContext(null, args.Skip(1).ToArray());
		// With no arguments the action is the empty string, which falls to the usage message; each
		// action gets a fresh empty Hashtable as saved state.
		switch (args.Length > 0 ? args[0] : "")
		{
			case "Install": installer.Install(new Hashtable()); break;
			case "Commit": installer.Commit(new Hashtable()); break;
			case "Rollback": installer.Rollback(new Hashtable()); break;
			case "Uninstall": installer.Uninstall(new Hashtable()); break;
			default:
				Console.WriteLine("usage: mono InstallHost.exe <Install|Commit|Rollback|Uninstall> SourceDir=<folder>/ TargetDir=<folder>/");
				break;
		}
	}
}
