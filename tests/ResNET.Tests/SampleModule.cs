using System;
using System.IO;
using ResNET;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The sample form assembly of tests/Sample, copied into a scratch folder for each use, as the host
// copies the module it hands to the library.
static class SampleModule
{
	public static readonly string Root = FindRoot();
	public static readonly string Sdk = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sdk", "ildasm");

	static string FindRoot()
	{
		string dir = AppDomain.CurrentDomain.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "ResNET.slnx")))
			dir = Path.GetDirectoryName(dir);
		return dir;
	}

	public static string Scratch()
	{
		string dir = Path.Combine(Path.GetTempPath(), "resnet-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir + "/";
	}

	// A file that the sample's build writes: Sample.Form1.resources, Form1.resx, sample.snk, other.snk.
	public static string Generated(string name)
	{
		return Path.Combine(Root, "tests/Sample/obj/generated", name);
	}

	public static string Copy(string source)
	{
		string target = Scratch() + Path.GetFileName(source);
		File.Copy(source, target);
		return target;
	}

	public static string Assembly(bool signed = false)
	{
		return Copy(Path.Combine(Root, "tests/Sample/bin", signed ? "signed" : "plain", "Sample.dll"));
	}

	public static CResNET Load(bool signed = false)
	{
		CResNET resNet = new CResNET();
		string[] files = resNet.InitialiseResources(Assembly(signed), Sdk, Scratch(), true, false);
		Assert.Equal(new[] { "Sample.Form1.resources" }, files);
		return resNet;
	}

	public static SItems Item(CResNET resNet, string name)
	{
		SItems item = new SItems();
		Assert.True(resNet.GetItem(ref item, name, 0), name);
		return item;
	}
}
