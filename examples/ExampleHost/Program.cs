// An example host: does the localization host program's part with CResNET.
//   ExampleHost <module>                                         lists the forms and their items
//   ExampleHost <module> --set <resource file> <item> <text> --out <file>
//                                                                changes a text and writes the module
//   ExampleHost <module> --preview                               previews the first form
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ResNET;

/// <summary>
/// Main picks one of three paths from the arguments, and each path builds its own CResNET on a
/// scratch copy of the module. Fail turns a failed call into exit code 1 and prints the library's
/// last error.
/// </summary>
static class Program
{
	/// <summary>
	/// This is the only message the preview's window procedure acts on; it returns zero for every
	/// message.
	/// </summary>
	const int WM_NETCONTROLSELECTED = 0x0401;

	delegate IntPtr WindowProc(IntPtr hWnd, int msg, int wParam, int lParam);

	// The window manager stand-in (stubs/user32.c) hands the library's messages to this procedure.
	[DllImport("user32.dll")]
	static extern void RegisterWindowProc(WindowProc proc);

	/// <summary>
	/// The engine looks for the IL assembler in the same folder as this disassembler, so both tools
	/// must sit under sdk.
	/// </summary>
	static readonly string Sdk = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sdk", "ildasm");

	[STAThread]
	static int Main(string[] args)
	{
		if (args.Length == 0)
		{
			Console.WriteLine("usage: ExampleHost <module> [--set <resource file> <item> <text> --out <file>] [--preview]");
			return 2;
		}
		string module = Path.GetFullPath(args[0]);
		// Index 0 is the module, so --set counts only when it comes after it; the three arguments
		// that follow it are the resource file, the item and the text.
		int set = Array.IndexOf(args, "--set");
		if (set > 0)
			return Set(module, args[set + 1], args[set + 2], args[set + 3], args[Array.IndexOf(args, "--out") + 1]);

		CResNET resNet = new CResNET();
		// Returns the module's resource file names, and their positions are the indexes that every
		// getter takes. Null means failure, and GetError holds the reason.
		string[] files = resNet.InitialiseResources(ScratchCopy(module), Sdk, Scratch(), true, IsResourceFile(module));
		if (files == null)
			return Fail(resNet, "InitialiseResources");
		if (Array.IndexOf(args, "--preview") > 0)
			return Preview(resNet);

		for (int i = 0; i < files.Length; i++)
		{
			Console.WriteLine("resource file " + files[i]);
			Print("controls", resNet.GetResourceControlNames(i));
			Print("menus", resNet.GetResourceControlMenuNames(i));
			Print("toolbars", resNet.GetResourceToolbarControlNames(i));
			Print("tab controls", resNet.GetResourceTabControlNames(i));
			// Menu items are kept apart from controls, so Names joins both lists before each item
			// is read.
			foreach (string name in Names(resNet, i))
			{
				SItems item = new SItems();
				if (resNet.GetItem(ref item, name, i))
					Console.WriteLine("  {0}: type {1} {2}, text \"{3}\", location {4},{5}, size {6}x{7}", name, item.ertType, item.szType,
						item.szString, Location(item).X, Location(item).Y, Size(item).Width, Size(item).Hight);
			}
		}
		return 0;
	}

	static int Set(string module, string resourceFile, string itemName, string text, string output)
	{
		CResNET resNet = new CResNET();
		string[] files = resNet.InitialiseUpdateResources(ScratchCopy(module), Sdk, Scratch(), IsResourceFile(module));
		if (files == null)
			return Fail(resNet, "InitialiseUpdateResources");
		// The name must match a returned one exactly, such as Sample.Form1.resources; its position
		// is the holder index for GetItem and SaveResources.
		int index = Array.IndexOf(files, resourceFile);
		SItems item = new SItems();
		if (index < 0 || !resNet.GetItem(ref item, itemName, index))
			return Fail(resNet, "GetItem " + resourceFile + " " + itemName);
		Console.WriteLine("{0}: \"{1}\" -> \"{2}\"", itemName, item.szString, text);
		// UpdateItem finds the item by its resource name, which GetItem gives the form by another.
		item.szIDName = itemName;
		item.szString = text;
		// The tests set the same -1 before a text-only update; the test that hands over a font
		// sets 0.
		item.sFont.iFontUnit = -1;
		// The flag is true only for the form itself. SaveResources reports success with 1, and any
		// other value counts as failure.
		if (!resNet.UpdateItem(item, item.ertType == (int) eResTyp.DIALOG) || resNet.SaveResources(resourceFile, index) != 1)
			return Fail(resNet, "UpdateItem / SaveResources");
		resNet.SetTargetFile(Path.GetFullPath(output));
		// An assembly is rebuilt under its own file name; a .resources or .resx input needs only
		// the SDK path.
		bool done = IsResourceFile(module) ? resNet.RefreshResourceFile(Sdk) : resNet.RefreshApplicationFile(Path.GetFileName(module));
		if (!done)
			return Fail(resNet, "Refresh");
		Console.WriteLine("wrote " + output);
		return 0;
	}

	static int Preview(CResNET resNet)
	{
		List<SItems> items = new List<SItems>();
		foreach (string name in Names(resNet, 0))
		{
			SItems item = new SItems();
			// Menus, plain strings and tree views have no control in the preview.
			if (resNet.GetItem(ref item, name, 0) && item.ertType != 2 && item.ertType != 3 && item.ertType != 6 &&
				item.szType != "System.Windows.Forms.TreeView")
			{
				// Shown and enabled after the window styles; every control may move and resize.
				item.bVisible = item.ertType == 0 || (item.lControlStyles & 0x10000000) != 0;
				item.bEnable = (item.lControlStyles & 0x08000000) == 0;
				item.uInheritedInfo = 4 | 8;
				// "$this" is put first wherever it shows up in the names, so list[0] is the form
				// that the parent fill-in, the title and the size below rely on.
				items.Insert(name == "$this" ? 0 : items.Count, item);
			}
		}
		SItems[] list = items.ToArray();
		// A control with no parent is placed on the form: a button with szParent "" gets the
		// form's szIDName.
		for (int i = 1; i < list.Length; i++)
			if (list[i].szParent == "")
				list[i].szParent = list[0].szIDName;

		Form host = new Form();
		host.Text = "ResNET preview - " + list[0].szString;
		// The host has room for the form plus half its width again, and 60 more pixels of height.
		// A form 480 wide gives a host 720 wide.
		host.ClientSize = new System.Drawing.Size(list[0].m_SDialog.size.Width * 3 / 2, list[0].m_SDialog.size.Hight + 60);
		// Each selection reads the first selected control's details, and an empty name is passed
		// when nothing is selected. With wParam 100 it prints the font and calls
		// EndUpdateSendMessageFlag(1); any other wParam prints the selection's position and size.
		WindowProc proc = delegate(IntPtr hWnd, int msg, int wParam, int lParam)
		{
			if (msg == WM_NETCONTROLSELECTED)
			{
				SUpdateControl info = resNet.UpdateControlInitialize();
				string[] selected = resNet.GetSelectedControlNames();
				resNet.GetUpdateControlInfo(ref info, selected.Length > 0 ? selected[0] : "");
				if (wParam == 100)
				{
					Console.WriteLine("font of {0}: {1} {2}pt", info.strControlName, info.sFont.lfFaceName, info.sFont.lfWidth);
					resNet.EndUpdateSendMessageFlag(1);
				}
				else
					Console.WriteLine("selected {0}: {1},{2} {3}x{4}", string.Join(", ", selected),
						info.location.X, info.location.Y, info.size.Width, info.size.Hight);
			}
			return IntPtr.Zero;
		};
		RegisterWindowProc(proc);
		// PreviewForm returns the built form's handle, or 0 on failure. The handle is wrapped back
		// into a Form and embedded as a child of the host.
		int handle = resNet.PreviewForm(list, host.Handle.ToInt32(), false, true);
		if (handle == 0)
			return Fail(resNet, "PreviewForm");
		Form preview = (Form) Control.FromHandle(new IntPtr(handle));
		preview.TopLevel = false;
		preview.Location = new System.Drawing.Point(10, 10);
		host.Controls.Add(preview);
		preview.Show();
		resNet.InvalidatePreview(true);
		Application.Run(host);
		// This keeps the registered delegate reachable until the message loop ends; otherwise the
		// collector could free it while native code still calls it.
		GC.KeepAlive(proc);
		return 0;
	}

	static List<string> Names(CResNET resNet, int index)
	{
		// A null list becomes empty, so a resource file without menus still yields its controls.
		List<string> names = new List<string>(resNet.GetResourceControlNames(index) ?? new string[0]);
		names.AddRange(resNet.GetResourceControlMenuNames(index) ?? new string[0]);
		return names;
	}

	static SPoint Location(SItems item)
	{
		// Types 0, 4 and 8 (form, toolbar, tab control) keep their position in their own parts;
		// every other type uses m_SControl. Size picks its part the same way.
		switch (item.ertType)
		{
			case 0: return item.m_SDialog.point;
			case 4: return item.m_SToolBar.point;
			case 8: return item.m_STabControl.point;
			default: return item.m_SControl.point;
		}
	}

	static SSize Size(SItems item)
	{
		switch (item.ertType)
		{
			case 0: return item.m_SDialog.size;
			case 4: return item.m_SToolBar.size;
			case 8: return item.m_STabControl.size;
			default: return item.m_SControl.size;
		}
	}

	static void Print(string what, string[] names)
	{
		Console.WriteLine("  {0}: {1}", what, names == null ? "-" : string.Join(", ", names));
	}

	static bool IsResourceFile(string module)
	{
		// The check is case-sensitive, so Form1.RESX is treated as an assembly.
		return module.EndsWith(".resources") || module.EndsWith(".resx");
	}

	static int Fail(CResNET resNet, string call)
	{
		Console.WriteLine("{0} failed, error {1}", call, resNet.GetError());
		return 1;
	}

	static string Scratch()
	{
		// Each call makes a fresh folder, so the module copy and the library's work folder never
		// share one. The trailing "/" lets callers append file names directly.
		string dir = Path.Combine(Path.GetTempPath(), "resnet-example-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir + "/";
	}

	// The host hands the library a copy: loading deletes the module from its folder. A module that
	// does not exist is handed on as it is, for the library to report.
	static string ScratchCopy(string module)
	{
		string copy = Scratch() + Path.GetFileName(module);
		if (File.Exists(module))
			File.Copy(module, copy);
		return copy;
	}
}
