/*
 * Loads a copy of the sample module for update, changes label1's text through UpdateItem and saves
 * the first resource file, then writes the change back in one of several ways: a rebuilt assembly,
 * plain or signed, a satellite assembly built with the al linker, or a .resx or binary .resources
 * file. LoadForUpdate is the shared first step. SetTargetFile, followed by RefreshApplicationFile,
 * RefreshSatelliteAssemblies or RefreshResourceFile, only runs after SaveResources, so the written
 * output holds the saved edit. Each test uses its own CResNET and fresh scratch folders.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using ResNET;
using Xunit;

// Jobs 8-10 and 12: writing the changed resources back into a module.
public class RebuildTests
{
	/// <summary>
	/// The fourth argument is false for a .dll module and true otherwise, so .resx and .resources
	/// modules get true. The returned file list lets a caller edit and save again, as the title
	/// test does.
	/// </summary>
	static string[] LoadForUpdate(CResNET resNet, string module)
	{
		string[] files = resNet.InitialiseUpdateResources(module, SampleModule.Sdk, SampleModule.Scratch(), !module.EndsWith(".dll"));
		Assert.NotNull(files);
		SItems label = SampleModule.Item(resNet, "label1");
		label.szString = "Ihr &Name:";
		label.sFont.iFontUnit = -1;
		Assert.True(resNet.UpdateItem(label, false));
		Assert.Equal(1, resNet.SaveResources(files[0], 0));
		return files;
	}

	/// <summary>
	/// Collects every entry of a binary .resources stream by key; a repeated key keeps its last
	/// value.
	/// </summary>
	static Hashtable Read(Stream stream)
	{
		Hashtable values = new Hashtable();
		using (ResourceReader reader = new ResourceReader(stream))
			foreach (DictionaryEntry entry in reader)
				values[entry.Key] = entry.Value;
		return values;
	}

	// Rebuilds the sample with the changed label and creates its form from the rebuilt module.
	static string Rebuild(bool signed)
	{
		CResNET resNet = new CResNET();
		LoadForUpdate(resNet, SampleModule.Assembly(signed));
		// Without an argument the check is on the loaded module, and with the target path it is on
		// the rebuilt file, so a signed input must give a signed output.
		Assert.Equal(signed, resNet.IsModuleSigned());
		if (signed)
		{
			// Only the key the sample was signed with is accepted; other.snk is rejected.
			Assert.False(resNet.IsRightSNKFile(SampleModule.Generated("other.snk")));
			Assert.True(resNet.IsRightSNKFile(SampleModule.Generated("sample.snk")));
		}
		string target = SampleModule.Scratch() + "Sample.dll";
		resNet.SetTargetFile(target);
		Assert.True(resNet.RefreshApplicationFile("Sample.dll"));
		Assert.Equal(signed, resNet.IsModuleSigned(target));
		Assembly rebuilt = Assembly.Load(File.ReadAllBytes(target));
		using (Form form = (Form) Activator.CreateInstance(rebuilt.GetType("Sample.Form1")))
		{
			// label1 shows the edited text while button1 keeps its resource text, so only the
			// updated item changed.
			Assert.Equal("Ihr &Name:", form.Controls.Find("label1", true)[0].Text);
			Assert.Equal("Fi&nd", form.Controls.Find("button1", true)[0].Text);
		}
		return target;
	}

	[Fact]
	public void RebuildsTheAssemblyWithTheNewText()
	{
		Rebuild(false);
	}

	[Fact]
	public void RebuildsASignedAssemblyWithTheMatchingKey()
	{
		string target = Rebuild(true);
		Assert.NotEmpty(AssemblyName.GetAssemblyName(target).GetPublicKey());
		// An exit code of 0 from the strong-name verifier is taken as a signature that checks out.
		using (Process sn = Process.Start(new ProcessStartInfo("mono", "/usr/lib/mono/4.5/sn.exe -q -vf " + target) { UseShellExecute = false }))
		{
			sn.WaitForExit();
			Assert.Equal(0, sn.ExitCode);
		}
	}

	[Fact]
	public void BuildsASatelliteAssembly()
	{
		CResNET resNet = new CResNET();
		LoadForUpdate(resNet, SampleModule.Assembly());
		string folder = SampleModule.Scratch();
		// The plain Sample.dll is copied beside the "de" folder that will hold the satellite.
		File.Copy(Path.Combine(SampleModule.Root, "tests/Sample/bin/plain/Sample.dll"), folder + "Sample.dll");
		Directory.CreateDirectory(folder + "de");
		Assert.True(resNet.RefreshSatelliteAssemblies("de", folder + "de/Sample.resources.dll", "/usr/lib/mono/4.5/al.exe", resNet.GetFileVersion()));
		Assert.Equal(0, resNet.GetError());

		// The sample is loaded in this process already, so the satellite is read as the
		// ResourceManager reads it: the culture's resources under the culture's name.
		Assembly satellite = Assembly.LoadFile(folder + "de/Sample.resources.dll");
		Assert.Equal("de", satellite.GetName().CultureInfo.Name);
		Assert.Equal("Ihr &Name:", Read(satellite.GetManifestResourceStream("Sample.Form1.de.resources"))["label1.Text"]);
	}

	[Fact]
	public void FailingLinkerIsReported()
	{
		CResNET resNet = new CResNET();
		LoadForUpdate(resNet, SampleModule.Assembly());
		// The linker path points into a new, empty scratch folder, so no al.exe exists there and
		// the call fails with error 123; an unknown culture name fails with 124.
		Assert.False(resNet.RefreshSatelliteAssemblies("de", SampleModule.Scratch() + "x.dll", SampleModule.Scratch() + "al.exe", resNet.GetFileVersion()));
		Assert.Equal(123, resNet.GetError());
		Assert.False(resNet.RefreshSatelliteAssemblies("no-such-culture", SampleModule.Scratch() + "x.dll", "/usr/lib/mono/4.5/al.exe", resNet.GetEmptyFileVersion()));
		Assert.Equal(124, resNet.GetError());
	}

	[Fact]
	public void WritesAResxModuleBack()
	{
		CResNET resNet = new CResNET();
		string module = SampleModule.Copy(SampleModule.Generated("Form1.resx"));
		LoadForUpdate(resNet, module);
		string target = SampleModule.Scratch() + "Form1.de.resx";
		resNet.SetTargetFile(target);
		// Without ResGen beside the tools the module is not written, and its files stay.
		string noResGen = SampleModule.Scratch() + "ildasm";
		// An empty file named ildasm in a fresh folder, so the tool path resolves but nothing sits
		// beside it.
		File.WriteAllText(noResGen, "");
		Assert.False(resNet.RefreshResourceFile(noResGen));
		Assert.True(resNet.RefreshResourceFile(SampleModule.Sdk));
		Hashtable values = new Hashtable();
		using (ResXResourceReader reader = new ResXResourceReader(target))
			foreach (DictionaryEntry entry in reader)
				values[entry.Key] = entry.Value;
		Assert.Equal("Ihr &Name:", values["label1.Text"]);
		// After the successful write, the folder that held the copied module is left with no
		// files.
		Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(module)));
	}

	[Fact]
	public void WritesAResourcesModuleBackWithANewTitle()
	{
		CResNET resNet = new CResNET();
		string[] files = LoadForUpdate(resNet, SampleModule.Copy(SampleModule.Generated("Sample.Form1.resources")));
		// GetItem names the form by its name; UpdateItem finds it by its resource name.
		SItems form = SampleModule.Item(resNet, "$this");
		form.szIDName = "$this";
		form.szString = "Suchformular";
		form.sFont.iFontUnit = -1;
		// Here the form item is passed with true, where the label in LoadForUpdate was passed with
		// false.
		Assert.True(resNet.UpdateItem(form, true));
		Assert.Equal(1, resNet.SaveResources(files[0], 0));
		string target = SampleModule.Scratch() + "Sample.Form1.de.resources";
		resNet.SetTargetFile(target);
		Assert.True(resNet.RefreshResourceFile(SampleModule.Sdk));
		Hashtable values = Read(File.OpenRead(target));
		Assert.Equal("Suchformular", values["$this.Text"]);
		// The second save keeps the label edit from LoadForUpdate, so both changes reach the
		// target.
		Assert.Equal("Ihr &Name:", values["label1.Text"]);
	}
}
