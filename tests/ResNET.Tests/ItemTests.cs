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
		Assert.Equal(1, resNet.GetResourcesCount());
		Assert.Equal(0, resNet.FindResHolderIndex("Form1"));
		Assert.Equal(-1, resNet.FindResHolderIndex("Other"));
		Assert.True(resNet.GetItemsCount(0) > 50);
		string[] controls = resNet.GetResourceControlNames(0);
		Assert.Contains("$this", controls);
		Assert.Contains("label1", controls);
		Assert.Contains("MessageText", controls);
		Assert.DoesNotContain("menuItem1", controls);
		Assert.Equal(new[] { "mainMenu1", "menuItem1", "menuItem2" }, resNet.GetResourceControlMenuNames(0));
		string[] withText = resNet.GetResourceControlMenuNamesRESX(0);
		System.Array.Sort(withText);
		Assert.Equal(new[] { "menuItem1", "menuItem2" }, withText);
		Assert.Equal(new[] { "toolBar1" }, resNet.GetResourceToolbarControlNames(0));
		Assert.Equal(new[] { "tabControl1" }, resNet.GetResourceTabControlNames(0));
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
		Assert.Equal(new[] { 240, 230, 220 }, new[] { form.sBkColor.iRColor, form.sBkColor.iGColor, form.sBkColor.iBColor });
		Assert.Equal(-1, form.sFkColor.iRColor);

		SItems label = SampleModule.Item(resNet, "label1");
		Assert.Equal(1, label.ertType);
		Assert.Equal("System.Windows.Forms.Label", label.szType);
		Assert.Equal("Your &name:", label.szString);
		Assert.Equal("groupBox1", label.szParent);
		Assert.Equal(new[] { 8, 20, 100, 20 }, new[] { label.m_SControl.point.X, label.m_SControl.point.Y, label.m_SControl.size.Width, label.m_SControl.size.Hight });
		Assert.Equal(new[] { 255, 0, 0 }, new[] { label.sFkColor.iRColor, label.sFkColor.iGColor, label.sFkColor.iBColor });
		// A colour the control does not set comes from its parent, the group box, which sets none.
		Assert.Equal(-1, label.sBkColor.iRColor);

		SItems button = SampleModule.Item(resNet, "button1");
		Assert.Equal(new[] { 0, 128, 255 }, new[] { button.sBkColor.iRColor, button.sBkColor.iGColor, button.sBkColor.iBColor });
		Assert.Equal((int) ToolStripItemType.BUTTON, button.m_SControl.iConrolType);
	}

	[Fact]
	public void ReadsToolbarTabMenuAndStringItems()
	{
		CResNET resNet = SampleModule.Load();
		Assert.Equal(4, SampleModule.Item(resNet, "toolBar1").ertType);
		SItems toolButton = SampleModule.Item(resNet, "toolBarButton1");
		Assert.Equal((int) ToolStripItemType.TOOLBARBUTTON, toolButton.m_SControl.iConrolType);
		Assert.Equal("toolBar1", toolButton.szParent);
		Assert.Equal(8, SampleModule.Item(resNet, "tabControl1").ertType);
		Assert.Equal("tabControl1", SampleModule.Item(resNet, "tabPage2").szParent);

		SItems menu = SampleModule.Item(resNet, "menuItem2");
		Assert.Equal(3, menu.ertType);
		Assert.Equal("E&xit", menu.szString);
		// Menu items name the top menu as their parent; the styles give the nesting.
		Assert.Equal("mainMenu1", menu.m_SMenu.szParent);
		Assert.Equal(0x80, menu.m_SMenu.iItemStyle);
		Assert.Equal(0x90, SampleModule.Item(resNet, "menuItem1").m_SMenu.iItemStyle);
		Assert.Equal("&File", resNet.GetMenuItemValue("menuItem1", 0));

		SItems text = SampleModule.Item(resNet, "MessageText");
		Assert.Equal(6, text.ertType);
		Assert.Equal("Hello", text.szString);
		Assert.Equal("Form1.MessageText", text.szIDName);

		SFontStruct font = new SFontStruct();
		resNet.GetDefaultFont(ref font);
		Assert.Equal(-1, font.iFontUnit);
		Assert.False(string.IsNullOrEmpty(font.lfFaceName));
	}

	[Fact]
	public void UnknownItemsAndIndexesFail()
	{
		CResNET resNet = SampleModule.Load();
		SItems item = new SItems();
		Assert.False(resNet.GetItem(ref item, "noSuchControl", 0));
		Assert.False(resNet.GetItem(ref item, "label1", 3));
		Assert.Equal(100, resNet.GetError());
		Assert.Equal(0, resNet.GetItemsCount(1));
		Assert.Equal(100, resNet.GetError());
		Assert.Null(resNet.GetResourceBitmapNames(-1));
		Assert.Equal(110, resNet.GetError());
		Assert.Null(resNet.GetResourceTabControlNames(2));
		Assert.Equal(114, resNet.GetError());
		item.iResHolderIndex = 0;
		item.szIDName = "noSuchControl";
		Assert.False(resNet.UpdateItem(item, false));
		Assert.Equal(108, resNet.GetError());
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
		Assert.True(resNet.UpdateItem(label, false));
		SItems changed = SampleModule.Item(resNet, "label1");
		Assert.Equal("Ihr &Name:", changed.szString);
		Assert.Equal(12, changed.m_SControl.point.X);

		SItems text = SampleModule.Item(resNet, "MessageText");
		text.szString = "Hallo";
		text.sFont.iFontUnit = -1;
		Assert.True(resNet.UpdateItem(text, false));
		Assert.Equal("Hallo", SampleModule.Item(resNet, "MessageText").szString);

		Assert.Equal(1, resNet.SaveResources("Saved.resources", 0));
		Hashtable values = ReadSaved(resNet);
		Assert.Equal("Ihr &Name:", values["label1.Text"]);
		Assert.Equal(new Point(12, 20), values["label1.Location"]);
		Assert.Equal("Hallo", values["MessageText"]);
	}

	static Hashtable ReadSaved(CResNET resNet)
	{
		Hashtable values = new Hashtable();
		string dir = (string) typeof(CResNET).GetField("m_szModuleDirectory", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(resNet);
		using (ResourceReader reader = new ResourceReader(dir + "Saved.resources"))
			foreach (DictionaryEntry entry in reader)
				values[entry.Key] = entry.Value;
		return values;
	}
}
