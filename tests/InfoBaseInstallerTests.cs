/*
 * Exercises InfoBaseInstaller's custom actions on throwaway folders under the temp directory.
 * NewDir builds a folder of files whose text is "new " plus their relative path, Installer puts
 * SourceDir and TargetDir into an InstallContext, and InstallClosingMessageBoxes runs Install
 * while a WinForms timer closes and counts open forms. The tests expect Install to copy .pibx
 * files to the target root and images to a graphics subfolder, and to report a failure in one
 * message box. They also expect Uninstall and Rollback to delete the whole target tree and not to
 * throw when it is absent.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Windows.Forms;
using ReplaceInfoBase;
using Xunit;

public class InfoBaseInstallerTests
{
	static string NewDir(params string[] files)
	{
		// The trailing slash matters because every path here is built by plain concatenation, as
		// in dir + file.
		string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + "/";
		Directory.CreateDirectory(dir);
		foreach (string file in files)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(dir + file));
			File.WriteAllText(dir + file, "new " + file);
		}
		return dir;
	}

	static InfoBaseInstaller Installer(string source, string target)
	{
		InfoBaseInstaller installer = new InfoBaseInstaller();
		installer.Context = new InstallContext(null, new[] { "SourceDir=" + source, "TargetDir=" + target });
		return installer;
	}

	// Runs Install, closing and counting the message boxes it shows.
	static int InstallClosingMessageBoxes(string source, string target)
	{
		int shown = 0;
		Timer timer = new Timer { Interval = 200 };
		timer.Tick += delegate
		{
			// Copying OpenForms into an ArrayList first lets each form close without changing the
			// collection being enumerated.
			foreach (Form form in new ArrayList(Application.OpenForms))
			{
				form.Close();
				shown++;
			}
		};
		timer.Start();
		Installer(source, target).Install(new Hashtable());
		timer.Stop();
		return shown;
	}

	[Fact]
	public void InstallCopiesInfoBaseFilesAndImages()
	{
		string source = NewDir("a.pibx", "B.PIBX", "c.jpg", "d.GIF", "e.bmp", "notes.txt");
		string target = NewDir("graphics/old.gif");
		File.WriteAllText(target + "a.pibx", "old");

		Assert.Equal(0, InstallClosingMessageBoxes(source, target));
		Assert.Equal("new a.pibx", File.ReadAllText(target + "a.pibx"));
		Assert.True(File.Exists(target + "B.PIBX"));
		foreach (string image in new[] { "c.jpg", "d.GIF", "e.bmp" })
			Assert.True(File.Exists(target + "graphics/" + image));
		// Two root files are expected, a.pibx and B.PIBX, since notes.txt is not copied; graphics
		// holds old.gif plus the three images.
		Assert.Equal(2, Directory.GetFiles(target).Length);
		Assert.Equal(4, Directory.GetFiles(target + "graphics").Length);
	}

	[Fact]
	public void InstallShowsFailureInMessageBox()
	{
		Assert.Equal(1, InstallClosingMessageBoxes(NewDir("c.jpg"), NewDir()));
	}

	[Theory]
	[InlineData("Uninstall")]
	[InlineData("Rollback")]
	public void RemovesTargetDirWithSubfolders(string action)
	{
		string target = NewDir("a.pibx", "graphics/c.jpg", "graphics/x/y/z.txt", "noext");
		InfoBaseInstaller installer = Installer(NewDir(), target);

		if (action == "Uninstall") installer.Uninstall(new Hashtable());
		else installer.Rollback(new Hashtable());

		Assert.False(Directory.Exists(target));
	}

	[Fact]
	public void UninstallAndRollbackSwallowMissingTargetDir()
	{
		InfoBaseInstaller installer = Installer(NewDir(), NewDir() + "missing/");
		installer.Uninstall(new Hashtable());
		installer.Rollback(new Hashtable());
	}
}
