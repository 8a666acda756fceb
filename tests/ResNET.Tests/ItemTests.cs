/*
 * These tests load the sample module through SampleModule.Load and check how its one form is read:
 * item lists by kind, the fields of single items, and the error code each bad name or index leaves
 * in GetError. Other tests change items, bitmaps, list and tree data and tooltips, then read them
 * back. Some changes are read back only after SaveResources, because list and tree data are read
 * from the saved file. ReadSaved opens the saved file directly to check what was written.
 */
using System.Collections;
using System.Drawing;
using System.IO;
using System.Resources;
using ResNET;
using Xunit;

// Jobs 4-7 and 13-17 on the loaded sample form.
public class ItemTests
{
	[Fact]
	public void ListsTheFormItems()
	{
		CResNET resNet = SampleModule.Load();
		// The sample holds one form, so its holder is found at index 0 and any other name gives
		// -1.
		Assert.Equal(1, resNet.GetResourcesCount());
		Assert.Equal(0, resNet.FindResHolderIndex("Form1"));
		Assert.Equal(-1, resNet.FindResHolderIndex("Other"));
		Assert.True(resNet.GetItemsCount(0) > 50);
		string[] controls = resNet.GetResourceControlNames(0);
		Assert.Contains("$this", controls);
		Assert.Contains("label1", controls);
		Assert.Contains("MessageText", controls);
		// Menu items come only from the menu list and never appear among the controls.
		Assert.DoesNotContain("menuItem1", controls);
		Assert.Equal(new[] { "mainMenu1", "menuItem1", "menuItem2" }, resNet.GetResourceControlMenuNames(0));
		// The RESX variant leaves out mainMenu1. The result is sorted first, so the test does not
		// depend on its order.
		string[] withText = resNet.GetResourceControlMenuNamesRESX(0);
		System.Array.Sort(withText);
		Assert.Equal(new[] { "menuItem1", "menuItem2" }, withText);
		Assert.Equal(new[] { "toolBar1" }, resNet.GetResourceToolbarControlNames(0));
		Assert.Equal(new[] { "tabControl1" }, resNet.GetResourceTabControlNames(0));
		// Bitmaps are listed by their full resource key, property included.
		Assert.Equal(new[] { "pictureBox1.Image" }, resNet.GetResourceBitmapNames(0));
	}

	[Fact]
	public void ReadsFormControlsAndColours()
	{
		CResNET resNet = SampleModule.Load();
		SItems form = SampleModule.Item(resNet, "$this");
		Assert.Equal(0, form.ertType);
		Assert.Equal("Sample Form", form.szString);
		Assert.Equal(480, form.m_SDialog.size.Width);
		// Colours are R, G, B triples, and -1 in the red part means no colour was set.
		Assert.Equal(new[] { 240, 230, 220 }, new[] { form.sBkColor.iRColor, form.sBkColor.iGColor, form.sBkColor.iBColor });
		Assert.Equal(-1, form.sFkColor.iRColor);
		// The form has no maximize box and keeps its minimize box.
		Assert.Equal(0x20000, form.lControlStyles & 0x30000);

		SItems label = SampleModule.Item(resNet, "label1");
		Assert.Equal(1, label.ertType);
		Assert.Equal("System.Windows.Forms.Label", label.szType);
		Assert.Equal("Your &name:", label.szString);
		Assert.Equal("groupBox1", label.szParent);
		// A control's point and size live in m_SControl, with the height field spelled Hight.
		Assert.Equal(new[] { 8, 20, 100, 20 }, new[] { label.m_SControl.point.X, label.m_SControl.point.Y, label.m_SControl.size.Width, label.m_SControl.size.Hight });
		Assert.Equal(new[] { 255, 0, 0 }, new[] { label.sFkColor.iRColor, label.sFkColor.iGColor, label.sFkColor.iBColor });
		// A colour the control does not set comes from its parent, the group box, which sets none.
		Assert.Equal(-1, label.sBkColor.iRColor);

		SItems button = SampleModule.Item(resNet, "button1");
		Assert.Equal(new[] { 0, 128, 255 }, new[] { button.sBkColor.iRColor, button.sBkColor.iGColor, button.sBkColor.iBColor });
		Assert.Equal((int) typControl.BUTTON, button.m_SControl.iConrolType);
	}

	[Fact]
	public void ReadsToolbarTabMenuAndStringItems()
	{
		CResNET resNet = SampleModule.Load();
		Assert.Equal(4, SampleModule.Item(resNet, "toolBar1").ertType);
		SItems toolButton = SampleModule.Item(resNet, "toolBarButton1");
		Assert.Equal((int) typControl.TOOLBARBUTTON, toolButton.m_SControl.iConrolType);
		Assert.Equal("toolBar1", toolButton.szParent);
		Assert.Equal(8, SampleModule.Item(resNet, "tabControl1").ertType);
		Assert.Equal("tabControl1", SampleModule.Item(resNet, "tabPage2").szParent);

		SItems menu = SampleModule.Item(resNet, "menuItem2");
		Assert.Equal(3, menu.ertType);
		Assert.Equal("E&xit", menu.szString);
		// Menu items name the top menu as their parent; the styles give the nesting.
		Assert.Equal("mainMenu1", menu.m_SMenu.szParent);
		Assert.Equal(0x80, menu.m_SMenu.iItemStyle);
		// The two menu items' styles differ only in bit 0x10.
		Assert.Equal(0x90, SampleModule.Item(resNet, "menuItem1").m_SMenu.iItemStyle);
		Assert.Equal("&File", resNet.GetMenuItemValue("menuItem1", 0));

		SItems text = SampleModule.Item(resNet, "MessageText");
		Assert.Equal(6, text.ertType);
		Assert.Equal("Hello", text.szString);
		// The item's szIDName carries the form prefix, while its listed name is plain MessageText.
		Assert.Equal("Form1.MessageText", text.szIDName);

		SFontStruct font = new SFontStruct();
		resNet.GetDefaultFont(ref font);
		Assert.Equal(-1, font.iFontUnit);
		Assert.False(string.IsNullOrEmpty(font.lfFaceName));
	}

	// The reader of the disassembled code that the items rest on.
	[Fact]
	public void ReadsNamesConstantsAndScopesOfTheCode()
	{
		// The parser takes raw IL text with lines ending in CRLF.
		ILParserSharp.CILFileParser parser = new ILParserSharp.CILFileParser("x\r\n  ldc.i4.m1\r\n  ret\r\n");
		string name = "";
		// The form name is the part before "::".
		Assert.True(parser.GetFormName("Form1::get_menuItem1()", ref name));
		Assert.Equal("Form1", name);
		int value = 0;
		// The shorthand ldc.i4.m1 is read as the constant -1.
		Assert.True(parser.GetLdci4UniConstant("IL_0001:  ldc.i4.m1", ref value));
		Assert.Equal(-1, value);
		// No line before holds a scope's opening brace.
		Assert.Equal(-1, parser.GetScopeStart(18));
	}

	[Fact]
	public void UnknownItemsAndIndexesFail()
	{
		CResNET resNet = SampleModule.Load();
		SItems item = new SItems();
		Assert.False(resNet.GetItem(ref item, "noSuchControl", 0));
		// Holder 3 does not exist; GetError keeps only the last failure, so 100 here comes from
		// this call.
		Assert.False(resNet.GetItem(ref item, "label1", 3));
		Assert.Equal(100, resNet.GetError());
		// A bad index yields 0 rather than failing outright, but it still sets the error.
		Assert.Equal(0, resNet.GetItemsCount(1));
		Assert.Equal(100, resNet.GetError());
		// Different getters report a bad index with different codes: 110 here and 114 for tab
		// controls.
		Assert.Null(resNet.GetResourceBitmapNames(-1));
		Assert.Equal(110, resNet.GetError());
		Assert.Null(resNet.GetResourceTabControlNames(2));
		Assert.Equal(114, resNet.GetError());
		item.iResHolderIndex = 0;
		item.szIDName = "noSuchControl";
		Assert.False(resNet.UpdateItem(item, false));
		Assert.Equal(108, resNet.GetError());
		// SaveResources returns 0 for a missing holder, where 1 means success.
		Assert.Equal(0, resNet.SaveResources("x.resources", 1));
		Assert.Equal(115, resNet.GetError());
	}

	[Fact]
	public void UpdatedItemIsReadAndSaved()
	{
		CResNET resNet = SampleModule.Load();
		SItems label = SampleModule.Item(resNet, "label1");
		label.szString = "Ihr &Name:";
		label.m_SControl.point.X = 12;
		label.sFont.iFontUnit = -1;
		// Changes take effect in memory at once, so GetItem returns them before anything is saved.
		Assert.True(resNet.UpdateItem(label, false));
		SItems changed = SampleModule.Item(resNet, "label1");
		Assert.Equal("Ihr &Name:", changed.szString);
		Assert.Equal(12, changed.m_SControl.point.X);

		SItems text = SampleModule.Item(resNet, "MessageText");
		text.szString = "Hallo";
		text.sFont.iFontUnit = -1;
		Assert.True(resNet.UpdateItem(text, false));
		Assert.Equal("Hallo", SampleModule.Item(resNet, "MessageText").szString);
		// An item without a type entry takes a font too.
		text.sFont = label.sFont;
		text.sFont.iFontUnit = 0;
		Assert.True(resNet.UpdateItem(text, false));

		// The file is written into the module directory, where ReadSaved looks for it.
		Assert.Equal(1, resNet.SaveResources("Saved.resources", 0));
		Hashtable values = ReadSaved(resNet);
		Assert.Equal("Ihr &Name:", values["label1.Text"]);
		// Only X was changed, so Y keeps the original 20.
		Assert.Equal(new Point(12, 20), values["label1.Location"]);
		Assert.Equal("Hallo", values["MessageText"]);
	}

	[Fact]
	public void ReadsAndReplacesBitmaps()
	{
		CResNET resNet = SampleModule.Load();
		SItems image = new SItems();
		// The call fills the item (type 10, width 16) and returns the image bytes. A key that is
		// not an image gives null.
		byte[] data = resNet.GetImageItem(ref image, "pictureBox1.Image", 0);
		Assert.Equal(10, image.ertType);
		Assert.Equal(16, image.m_SBitmap.nWidth);
		SItems notImage = new SItems();
		Assert.Null(resNet.GetImageItem(ref notImage, "label1.Text", 0));

		string file = SampleModule.Scratch() + "red.png";
		Bitmap red = new Bitmap(24, 12);
		using (Graphics g = Graphics.FromImage(red))
			g.Clear(Color.Red);
		// The red 24x12 bitmap is written as PNG, and OpenBitmap reads back both its format and
		// its width.
		Assert.True(resNet.SaveBitmap(ImageBytes(red), file, (int) BitmapFormat.ePng));
		SItems opened = new SItems();
		byte[] redData = resNet.OpenBitmap(ref opened, file);
		Assert.Equal((int) BitmapFormat.ePng, opened.m_SBitmap.nBitmapFormat);
		Assert.Equal(24, opened.m_SBitmap.nWidth);

		// After the replacement, the stored image reports the new width of 24. A non-image key
		// such as label1.Text is refused.
		Assert.True(resNet.UpdateImageItem(image, redData));
		SItems replaced = new SItems();
		resNet.GetImageItem(ref replaced, "pictureBox1.Image", 0);
		Assert.Equal(24, replaced.m_SBitmap.nWidth);
		SItems label = SampleModule.Item(resNet, "label1");
		label.szIDName = "label1.Text";
		Assert.False(resNet.UpdateImageItem(label, redData));
	}

	static byte[] ImageBytes(Image image)
	{
		MemoryStream stream = new MemoryStream();
		image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
		return stream.ToArray();
	}

	[Fact]
	public void ReadsAndChangesListData()
	{
		CResNET resNet = SampleModule.Load();
		Assert.True(SampleModule.Item(resNet, "comboBox1").m_bHasControlData);
		// List entries are keyed by the control name plus Items, with a number from the second
		// entry on, so Items7 does not exist and its update fails.
		Assert.Equal(new[] { "comboBox1.Items", "comboBox1.Items1" }, resNet.GetControlItems("comboBox1", 0, false));
		Assert.Equal("Green", resNet.GetControlItemData("comboBox1.Items1", 0));
		Assert.True(resNet.UpdateControlDataItem("comboBox1.Items1", "Gruen", 0));
		Assert.Equal("Gruen", resNet.GetControlItemData("comboBox1.Items1", 0));
		Assert.False(resNet.UpdateControlDataItem("comboBox1.Items7", "x", 0));

		Assert.Equal(new[] { "listView1.Items", "listView1.Items1" }, resNet.GetControlItems("listView1", 0, false));
		// A list view row comes back as one item per column. The update names the row by its first
		// column's text, "Beta", and passes the other cells.
		SItems[] row = resNet.GetChildControlData("listView1.Items1", 0, false);
		Assert.Equal(new[] { "Beta", "Second" }, new[] { row[0].szString, row[1].szString });
		row[1].szString = "Zweite";
		Assert.True(resNet.UpdateControlDataListViewItem("listView1.Items1", "Beta", 0, new[] { row[1] }));
		// The list and tree data are read from the saved resources.
		Assert.Equal(1, resNet.SaveResources("Sample.Form1.resources", 0));
		Assert.Equal("Zweite", resNet.GetChildControlData("listView1.Items1", 0, false)[1].szString);
	}

	[Fact]
	public void ReadsAndChangesTreeData()
	{
		CResNET resNet = SampleModule.Load();
		// The flag set to true selects tree data; tree nodes are stored under the single key
		// treeView1.Nodes.
		Assert.Equal(new[] { "treeView1.Nodes" }, resNet.GetControlItems("treeView1", 0, true));
		SItems[] nodes = resNet.GetChildControlData("treeView1.Nodes", 0, true);
		Assert.Equal("Root", nodes[0].szString);
		// The root gets id 0; its children are given with their parent's id.
		SItems child = new SItems();
		child.szString = "Blatt";
		child.m_SControlData.nId = 1;
		// The root is renamed to Wurzel, and one child with parent id 1 is passed along.
		Assert.True(resNet.UpdateControlDataTreeViewItem("treeView1.Nodes", "Wurzel", 0, 0, new[] { child }));
		Assert.Equal(1, resNet.SaveResources("Sample.Form1.resources", 0));
		Assert.Equal("Wurzel", resNet.GetChildControlData("treeView1.Nodes", 0, true)[0].szString);
		// Holder index 4 does not exist, so the call returns null and sets error 100.
		Assert.Null(resNet.GetChildControlData("treeView1.Nodes", 4, true));
		Assert.Equal(100, resNet.GetError());
	}

	[Fact]
	public void ReadsAndChangesToolTips()
	{
		CResNET resNet = SampleModule.Load();
		Assert.Equal(new[] { "button1.ToolTip" }, resNet.GetTooltipItems("button1", 0));
		// A control without a tooltip gives null rather than an empty array.
		Assert.Null(resNet.GetTooltipItems("label1", 0));
		Assert.Equal("Find the name", resNet.GetTooltipItemData("button1.ToolTip", 0));
		Assert.True(resNet.UpdateTooltipItemData("button1.ToolTip", 0, "Namen suchen"));
		Assert.Equal("Namen suchen", resNet.GetTooltipItemData("button1.ToolTip", 0));
	}

	static Hashtable ReadSaved(CResNET resNet)
	{
		Hashtable values = new Hashtable();
		// The module directory is private, so it is read by reflection.
		string dir = (string) typeof(CResNET).GetField("m_szModuleDirectory", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(resNet);
		using (ResourceReader reader = new ResourceReader(dir + "Saved.resources"))
			foreach (DictionaryEntry entry in reader)
				values[entry.Key] = entry.Value;
		return values;
	}
}
