/*
 * Copies files from the SourceDir install parameter into TargetDir when an installer tool runs
 * this class during setup, overwriting any existing copies. .PIBX files go directly into
 * TargetDir, while .JPG, .GIF and .BMP files go into its graphics subfolder. Rollback and
 * Uninstall both recursively delete TargetDir, including the folder itself, and ignore any error.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Windows.Forms;

namespace ReplaceInfoBase
{
	/// <summary>
	/// Summary description for InfoBaseInstaller.
	/// </summary>
	[RunInstaller(true)]
	public class InfoBaseInstaller : System.Configuration.Install.Installer
	{
		public InfoBaseInstaller()
		{
		

		}

		// Override the 'Install' method to replace the .PIBX file that came with the repurposing solution
		// and replace it with the user's personalized Info Base file.
		public override void Install(IDictionary stateSaver)
		{
			try {
				base.Install(stateSaver);
				string sDir = Context.Parameters["SourceDir"];
				string tDir = Context.Parameters["TargetDir"];
				DirectoryInfo dirInfo = new DirectoryInfo(sDir);
				FileInfo[] files = dirInfo.GetFiles("*.*");
				foreach(FileInfo file in files)
				{
					string extension = file.Extension;
					// The comparison ignores case, so "info.pibx" matches too.
					if (extension.ToUpper() == ".PIBX")
					{
						// Plain concatenation, so TargetDir must end with a separator, e.g.
						// "C:\App\" + "a.pibx".
						string savePath = tDir + file.Name;
						File.Copy(file.FullName, savePath, true);
					}
					else if (extension.ToUpper() == ".JPG" || extension.ToUpper() == ".GIF" || extension.ToUpper() == ".BMP")
					{
						// File.Copy does not create folders, so the graphics subfolder must
						// already exist.
						string savePath = tDir + "graphics\\" + file.Name;
						File.Copy(file.FullName, savePath, true);
					}
				}
			}
			catch (Exception ex) {
				// The error is shown but not rethrown, so setup carries on as if the install
				// succeeded.
				MessageBox.Show(ex.Message);
			}
		}
		
		public override void Commit(IDictionary savedState)
		{
			base.Commit(savedState);
				
		}

		public override void Rollback(IDictionary savedState)
		{
			try {
				base.Rollback(savedState);
				string tDir = Context.Parameters["TargetDir"];
				DirectoryInfo dirInfo = new DirectoryInfo(tDir);
				RemoveDirFiles(dirInfo);
			}
			catch{}

		}

		public override void Uninstall(IDictionary savedState)
		{
			try {
				base.Uninstall(savedState);
				string tDir = Context.Parameters["TargetDir"];
				DirectoryInfo dirInfo = new DirectoryInfo(tDir);
				RemoveDirFiles(dirInfo);
			}
			catch{}
		}

		// Delete the user's custom Info Base Wizard files
		public void RemoveDirFiles(DirectoryInfo dirInfo)
		{
			// Subfolders are emptied and removed first, because Directory.Delete without the
			// recursive flag fails on a non-empty folder.
			DirectoryInfo[] dirs = dirInfo.GetDirectories();
			if (dirs.Length > 0)
			{
				foreach(DirectoryInfo subD in dirs)
				{
					RemoveDirFiles(subD);
				}
			}
			FileInfo[] files = dirInfo.GetFiles("*.*");
			foreach(FileInfo file in files)
			{
				File.Delete(file.FullName);
			}
			Directory.Delete(dirInfo.FullName);
		}
	}
}
