// Writes the sample form's resources as the designer does for a localizable form:
// <dir>/Sample.Form1.resources (the classic format) and <dir>/Form1.resx.
using System;
using System.Collections;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

/// <summary>
/// Builds one table of form resources in memory, then writes that same table in two formats.
/// </summary>
class MakeResources
{
	/// <summary>
	/// Appended to short control type names to form assembly-qualified type names for the
	/// "&gt;&gt;name.Type" entries.
	/// </summary>
	const string Forms = ", System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089";
	/// <summary>
	/// Keys without "&gt;&gt;" hold property values; keys starting with "&gt;&gt;" hold the form
	/// layout's name, type, parent and z-order. As a Hashtable, it is enumerated in hash order, not
	/// insertion order.
	/// </summary>
	static Hashtable res = new Hashtable();
	/// <summary>
	/// Shared counter used by each Control call, so the call order in Main sets TabIndex and
	/// ZOrder: toolBar1 gets 0, groupBox1 1, label1 2.
	/// </summary>
	static int zorder = 0;

	/// <summary>
	/// Every control gets the same top-left anchor and is visible and enabled. Text is written only
	/// when it is not null.
	/// </summary>
	static void Control(string name, string type, string parent, string text, int x, int y, int w, int h)
	{
		if (text != null)
			res[name + ".Text"] = text;
		res[name + ".Location"] = new Point(x, y);
		res[name + ".Size"] = new Size(w, h);
		res[name + ".TabIndex"] = zorder;
		res[name + ".Anchor"] = AnchorStyles.Top | AnchorStyles.Left;
		res[name + ".Visible"] = true;
		res[name + ".Enabled"] = true;
		res[">>" + name + ".Name"] = name;
		// A type containing a comma is taken as already qualified, e.g. "Sample.CaptionLabel,
		// Sample". "Button" becomes "System.Windows.Forms.Button" plus the Forms suffix.
		res[">>" + name + ".Type"] = type.Contains(",") ? type : "System.Windows.Forms." + type + Forms;
		res[">>" + name + ".Parent"] = parent;
		// The post-increment stores the same number as TabIndex, but as a string, then advances
		// the counter.
		res[">>" + name + ".ZOrder"] = (zorder++).ToString();
	}

	/// <summary>
	/// Components get no layout, parent or z-order entries and don't advance zorder; their type is
	/// always prefixed.
	/// </summary>
	static void Component(string name, string type, string text)
	{
		if (text != null)
			res[name + ".Text"] = text;
		res[">>" + name + ".Name"] = name;
		res[">>" + name + ".Type"] = "System.Windows.Forms." + type + Forms;
	}

	static void Main(string[] args)
	{
		res["$this.Text"] = "Sample Form";
		res["$this.ClientSize"] = new Size(480, 360);
		res[">>$this.Name"] = "Form1";
		res[">>$this.Type"] = "System.Windows.Forms.Form" + Forms;
		Component("mainMenu1", "MainMenu", null);
		Component("menuItem1", "MenuItem", "&File");
		Component("menuItem2", "MenuItem", "E&xit");
		Component("toolBarButton1", "ToolBarButton", "New");
		res["toolBarButton1.ToolTipText"] = "Create a file";
		Component("toolBarButton2", "ToolBarButton", "Save");
		Component("toolTip1", "ToolTip", null);
		Control("toolBar1", "ToolBar", "$this", null, 0, 0, 480, 28);
		res["toolBar1.ButtonSize"] = new Size(40, 22);
		Control("groupBox1", "GroupBox", "$this", "Search", 8, 36, 220, 80);
		Control("label1", "Label", "groupBox1", "Your &name:", 8, 20, 100, 20);
		Control("button1", "Button", "groupBox1", "Fi&nd", 120, 20, 80, 24);
		res["button1.ToolTip"] = "Find the name";
		Control("button2", "Button", "$this", "&Close", 392, 324, 80, 24);
		Control("textBox1", "TextBox", "$this", "Some text", 240, 36, 160, 20);
		Control("checkBox1", "CheckBox", "$this", "&Check me", 240, 64, 160, 24);
		Control("radioButton1", "RadioButton", "$this", "&Radio", 240, 92, 160, 24);
		Control("comboBox1", "ComboBox", "$this", null, 8, 124, 160, 21);
		// A list's second item uses the key suffix "1", following "Items".
		res["comboBox1.Items"] = "Red";
		res["comboBox1.Items1"] = "Green";
		Control("listBox1", "ListBox", "$this", null, 8, 152, 160, 56);
		res["listBox1.Items"] = "One";
		res["listBox1.Items1"] = "Two";
		Control("listView1", "ListView", "$this", null, 176, 124, 150, 84);
		res["listView1.Items"] = new ListViewItem(new string[] { "Alpha", "First" });
		res["listView1.Items1"] = new ListViewItem(new string[] { "Beta", "Second" });
		Control("treeView1", "TreeView", "$this", null, 336, 124, 136, 84);
		TreeNode root = new TreeNode("Root");
		root.Nodes.Add("Leaf");
		res["treeView1.Nodes"] = root;
		Control("tabControl1", "TabControl", "$this", null, 8, 216, 240, 100);
		// Both pages share one location and size because they overlap inside tabControl1.
		Control("tabPage1", "TabPage", "tabControl1", "General", 4, 22, 232, 74);
		Control("tabPage2", "TabPage", "tabControl1", "Advanced", 4, 22, 232, 74);
		Control("pictureBox1", "PictureBox", "$this", null, 256, 216, 48, 48);
		Bitmap image = new Bitmap(16, 16);
		using (Graphics g = Graphics.FromImage(image))
			g.Clear(Color.Blue);
		res["pictureBox1.Image"] = image;
		Control("captionLabel1", "Sample.CaptionLabel, Sample", "$this", null, 312, 216, 120, 20);
		res["captionLabel1.Caption"] = "A caption";
		// A plain string resource that belongs to no control.
		res["MessageText"] = "Hello";

		// args[0] is the output directory and is used unchecked. Both files are finished when
		// their writers are disposed at the end of the using block.
		using (ResourceWriter writer = new ResourceWriter(System.IO.Path.Combine(args[0], "Sample.Form1.resources")))
		using (ResXResourceWriter resx = new ResXResourceWriter(System.IO.Path.Combine(args[0], "Form1.resx")))
		{
			foreach (DictionaryEntry entry in res)
			{
				// The cast holds because every key added above is a string.
				writer.AddResource((string) entry.Key, entry.Value);
				resx.AddResource((string) entry.Key, entry.Value);
			}
		}
	}
}
