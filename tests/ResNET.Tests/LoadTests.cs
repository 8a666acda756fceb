/*
 * These tests load modules in each accepted form: a signed or unsigned assembly, a compiled
 * .resources file, and a .resx file converted through ResGen. They also check the error code that
 * each kind of bad input leaves. The loadable inputs are copied first, since loading removes the
 * module from its folder.
 */
using System.IO;
using ResNET;
using Xunit;

// Jobs 1-3, 11, 12, 16 and 22: loading a module.
public class LoadTests
{
	[Fact]
	public void LoadsAnAssemblyAndItsVersion()
	{
		CResNET resNet = SampleModule.Load();
		Assert.Contains("button1", resNet.GetResourceControlNames(0));
		SFileVersionString version = resNet.GetFileVersion();
		Assert.Equal("Sample Company", version.szCompanyName);
		Assert.Equal("1.2.3.4", version.szFileVersion);
		Assert.Equal("Sample Product", version.szProductName);
		// An empty version has "" in every field that is checked, not null.
		Assert.Equal("", resNet.GetEmptyFileVersion().szCompanyName);
		Assert.Equal(new[] { "Caption" }, resNet.GetAllLocalizableUserProperties());
		// User properties are addressed as control name plus property, such as
		// captionLabel1.Caption.
		Assert.True(resNet.ExistsResourceItem("captionLabel1.Caption", 0));
		Assert.False(resNet.ExistsResourceItem("captionLabel1.Title", 0));
		Assert.Equal("A caption", resNet.GetUserPropertyData("captionLabel1.Caption", 0));
		Assert.False(resNet.IsModuleSigned());
		resNet.CloseResourceManagers();
		resNet.Dispose();
		// After disposal, no resource holders remain.
		Assert.Equal(0, resNet.GetResourcesCount());
	}

	[Fact]
	public void LoadsAResourcesFile()
	{
		CResNET resNet = new CResNET();
		string module = SampleModule.Copy(SampleModule.Generated("Sample.Form1.resources"));
		// A resource file input yields exactly one holder, named after the file itself.
		Assert.Equal(new[] { "Sample.Form1.resources" }, resNet.InitialiseResources(module, SampleModule.Sdk, SampleModule.Scratch(), true, true));
		Assert.Contains("listView1", resNet.GetResourceControlNames(0));
		Assert.Equal("Hello", SampleModule.Item(resNet, "MessageText").szString);
	}

	[Fact]
	public void LoadsAResxFileThroughResGen()
	{
		CResNET resNet = new CResNET();
		string module = SampleModule.Copy(SampleModule.Generated("Form1.resx"));
		// ResGen converts the .resx file, and the holder takes the .resources name.
		Assert.Equal(new[] { "Form1.resources" }, resNet.InitialiseResources(module, SampleModule.Sdk, SampleModule.Scratch(), true, true));
		Assert.Equal("Fi&nd", SampleModule.Item(resNet, "button1").szString);
		Assert.Equal(new[] { "pictureBox1.Image" }, resNet.GetResourceBitmapNames(0));
	}

	[Fact]
	public void MissingModuleOrDisassemblerFails()
	{
		CResNET resNet = new CResNET();
		// A module that does not exist gives 104; a missing disassembler gives 121, both when
		// loading to read and when loading to update.
		Assert.Null(resNet.InitialiseResources(SampleModule.Scratch() + "None.dll", SampleModule.Sdk, SampleModule.Scratch(), true, false));
		Assert.Equal(104, resNet.GetError());
		Assert.Null(resNet.InitialiseResources(SampleModule.Assembly(), SampleModule.Scratch() + "ildasm", SampleModule.Scratch(), true, false));
		Assert.Equal(121, resNet.GetError());
		Assert.Null(resNet.InitialiseUpdateResources(SampleModule.Assembly(), SampleModule.Scratch() + "ildasm", SampleModule.Scratch(), false));
		Assert.Equal(121, resNet.GetError());
		CResNET unloaded = new CResNET();
		// Refreshing without any loaded module fails with 110.
		Assert.False(unloaded.RefreshApplicationFile("Sample.dll"));
		Assert.Equal(110, unloaded.GetError());
	}

	[Fact]
	public void BrokenModuleReportsTheDisassemblerFailure()
	{
		CResNET resNet = new CResNET();
		string module = SampleModule.Scratch() + "Broken.dll";
		File.WriteAllText(module, "not an assembly");
		// A file that is not an assembly makes the disassembler fail, which is reported as 105.
		Assert.Null(resNet.InitialiseResources(module, SampleModule.Sdk, SampleModule.Scratch(), true, false));
		Assert.Equal(105, resNet.GetError());
	}

	[Fact]
	public void LanguagesOfAnLcid()
	{
		CResNET resNet = new CResNET();
		// LCID 1031 yields the specific culture name first and then the neutral one. An invalid
		// LCID still returns two entries.
		Assert.Equal(new[] { "de-DE", "de" }, resNet.GetLanguages(1031));
		Assert.Equal(2, resNet.GetLanguages(-5).Length);
	}
}
