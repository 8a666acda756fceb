using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ResNET;
using Xunit;

// Jobs 13 and 18-21: the preview of the sample form, driven as the host drives it.
public class PreviewTests : IDisposable
{
	delegate IntPtr WindowProc(IntPtr hWnd, int msg, int wParam, int lParam);

	[DllImport("user32.dll")]
	static extern void RegisterWindowProc(WindowProc proc);

	static readonly string[] Names = { "$this", "toolBar1", "toolBarButton1", "groupBox1", "label1", "button1", "button2",
		"textBox1", "checkBox1", "radioButton1", "comboBox1", "listBox1", "tabControl1", "tabPage1", "tabPage2", "pictureBox1", "listView1" };

	readonly CResNET resNet = SampleModule.Load();
	readonly Form host = new Form();
	readonly ArrayList messages = new ArrayList();
	readonly WindowProc proc;
	SUpdateControl reported;

	public PreviewTests()
	{
		// The host's part: on a font change it reads the change and lets the preview go on.
		proc = delegate(IntPtr hWnd, int msg, int wParam, int lParam)
		{
			messages.Add(msg + ":" + wParam);
			if (msg == 0x401 && wParam == 100)
			{
				reported = resNet.UpdateControlInitialize();
				resNet.GetUpdateControlInfo(ref reported, "");
				resNet.EndUpdateSendMessageFlag(1);
			}
			return IntPtr.Zero;
		};
		RegisterWindowProc(proc);
	}

	public void Dispose()
	{
		RegisterWindowProc(null);
		resNet.Dispose();
		host.Dispose();
	}

	// The items as the host hands them over: read by GetItem, shown and enabled after their
	// styles, top-level controls under the form, every control allowed to move and resize.
	SItems[] Items()
	{
		SItems[] items = resNet.PreviewFormInitialise(Names.Length);
		for (int i = 0; i < Names.Length; i++)
		{
			items[i] = SampleModule.Item(resNet, Names[i]);
			items[i].iControlDatabaseID = i + 1;
			items[i].uInheritedInfo = 4 | 8;
			items[i].bVisible = (items[i].lControlStyles & 0x10000000) != 0;
			items[i].bEnable = (items[i].lControlStyles & 0x08000000) == 0;
			if (i > 0 && items[i].szParent == "")
				items[i].szParent = items[0].szIDName;
		}
		return items;
	}

	// Every top-level control at tab order 1.
	static SItems[] SameTabOrder(SItems[] items)
	{
		for (int i = 1; i < items.Length; i++)
			if (items[i].szParent == items[0].szIDName)
				items[i].iTabOrder = 1;
		return items;
	}

	// Closes the error boxes that the library shows, so that a failing step returns.
	static Timer CloseErrorBoxes()
	{
		Timer timer = new Timer();
		timer.Interval = 100;
		timer.Tick += delegate
		{
			foreach (Form form in Application.OpenForms)
				if (form.GetType().Name == "MessageBoxForm")
				{
					form.Close();
					return;
				}
		};
		timer.Start();
		return timer;
	}

	CPreviewForm Open()
	{
		int handle = resNet.PreviewForm(Items(), host.Handle.ToInt32(), false, true);
		Assert.NotEqual(0, handle);
		resNet.InvalidatePreview(true);
		// The parent window is the host's to place and show.
		return (CPreviewForm) Control.FromHandle(new IntPtr(handle)).Controls[0];
	}

	SUpdateControl Info(string name)
	{
		SUpdateControl info = resNet.UpdateControlInitialize();
		info.iAnchor = 100;
		info.strControlName = name;
		resNet.GetUpdateControlInfo(ref info, "");
		return info;
	}

	static Control Find(Control parent, string name)
	{
		return parent.Controls.Find(name, true)[0];
	}

	[Fact]
	public void BuildsEveryControlAtItsPlace()
	{
		CPreviewForm preview = Open();
		// Shown as the host shows it: the layout stays that of the resources.
		preview.Parent.Show();
		Application.DoEvents();
		Control label = Find(preview, "label1");
		Assert.Equal("groupBox1", label.Parent.Name);
		Assert.Equal(new Point(8, 20), label.Location);
		Assert.Equal("Fi&nd", Find(preview, "button1").Text);
		Assert.Equal(2, ((TabControl) Find(preview, "tabControl1")).TabPages.Count);
		SUpdateControl info = Info("button2");
		Assert.Equal(new[] { 392, 324, 80, 24 }, new[] { info.location.X, info.location.Y, info.size.Width, info.size.Hight });
		Assert.Equal(7, info.iControlDatabaseID);
		SUpdateControlSpecial special = resNet.UpdateControlInitializeSpecial();
		special.iAnchor = 100;
		special.strControlName = "textBox1";
		resNet.GetUpdateControlInfoSpecial(ref special);
		Assert.Equal(new[] { 240, 36 }, new[] { special.location.X, special.location.Y });
		Assert.True(preview.Visible);
		Assert.True(label.Visible);
		Assert.Equal(0, resNet.PreviewForm(null, 1, false, true));
	}

	[Fact]
	public void BuildsControlsOfOneTabOrderAndWithoutABorderStyle()
	{
		SItems[] items = SameTabOrder(Items());
		items[items.Length - 1].m_SControl.iBorderStyle = -1;
		using (CloseErrorBoxes())
			Assert.NotEqual(0, resNet.PreviewForm(items, host.Handle.ToInt32(), false, true));
		// The list view comes after a toolbar button, which makes no control of its own.
		Assert.Equal(12u, Info("listView1").uInheritedInfo);
	}

	[Fact]
	public void UpdateControlChangesTheControl()
	{
		CPreviewForm preview = Open();
		SUpdateControl update = resNet.UpdateControlInitialize();
		update.strControlName = "button2";
		update.strControlText = "Schlie&ssen";
		update.location.X = 300;
		update.location.Y = 310;
		update.size.Width = 90;
		update.size.Hight = 26;
		update.sFont.iFontUnit = 0;
		update.sFont.lfWidth = 12;
		resNet.UpdateControl(update, true);

		Control button = Find(preview, "button2");
		Assert.Equal("Schlie&ssen", button.Text);
		Assert.Equal(12f, button.Font.SizeInPoints);
		// The host heard of the font change and read it back.
		Assert.Equal("button2", reported.strControlName);
		Assert.Equal(12, reported.sFont.lfWidth);
		SUpdateControl info = Info("button2");
		Assert.Equal(new[] { 300, 310, 90, 26 }, new[] { info.location.X, info.location.Y, info.size.Width, info.size.Hight });
		Assert.Equal(new[] { "button2" }, resNet.GetSelectedControlNames());
	}

	[Fact]
	public void KeyMoveStopsAtTheParentEdge()
	{
		CPreviewForm preview = Open();
		SUpdateControl select = resNet.UpdateControlInitialize();
		select.strControlName = "label1";
		resNet.UpdateControl(select, false);
		resNet.KeyControlMove((int) Keys.Right);
		Assert.Equal(9, Info("label1").location.X);
		resNet.KeyControlMove((int) Keys.Left);
		resNet.KeyControlMove(0);
		for (int i = 0; i < 25; i++)
			resNet.KeyControlMove((int) Keys.Up);
		Assert.Equal(new[] { 8, 1 }, new[] { Info("label1").location.X, Info("label1").location.Y });
		// The selected control is reported by its name.
		select.strControlName = "label1";
		resNet.GetUpdateControlInfo(ref select, "");
		Assert.Equal(1, select.location.Y);
		Assert.True(messages.Contains("1025:0"));
	}

	[Fact]
	public void AlignsSizesAndSpacesSelectedControls()
	{
		CPreviewForm preview = Open();
		SUpdateControl select = resNet.UpdateControlInitialize();
		select.strControlName = "textBox1";
		resNet.UpdateControl(select, false);
		resNet.SetControlKeyStatus(true);
		select.strControlName = "checkBox1";
		resNet.UpdateControl(select, false);
		resNet.SetControlKeyStatus(false);
		Assert.Equal(new[] { "checkBox1", "textBox1" }, resNet.GetSelectedControlNames());

		resNet.SetControlAlignment(sCONTROL_ALIGNMENT.SIZE_WIDTH);
		Assert.Equal(Find(preview, "textBox1").Width, Find(preview, "checkBox1").Width);
		resNet.SetControlAlignment(sCONTROL_ALIGNMENT.MOVE_RIGHT);
		Assert.Equal(Find(preview, "textBox1").Right, Find(preview, "checkBox1").Right);
		resNet.SetControlAlignment(sCONTROL_ALIGNMENT.CENTER_HORIZONTAL);
		Control box = Find(preview, "checkBox1");
		Assert.Equal(preview.ClientSize.Width / 2 - box.Width / 2, box.Left);

		// Four controls spaced evenly keep their order with equal gaps: 36+20, 72+24, 112+24, 152.
		resNet.SetControlKeyStatus(true);
		foreach (string name in new[] { "radioButton1", "listBox1" })
		{
			select.strControlName = name;
			resNet.UpdateControl(select, false);
		}
		resNet.SetControlKeyStatus(false);
		resNet.SetControlAlignment(sCONTROL_ALIGNMENT.SPACEEVENLY_VERTICAL);
		Assert.Equal(new[] { 72, 112 }, new[] { Find(preview, "checkBox1").Top, Find(preview, "radioButton1").Top });
	}

	[Fact]
	public void DuplicateKeysAndFontMetrics()
	{
		CPreviewForm preview = Open();
		preview.Parent.Show();
		Application.DoEvents();
		resNet.ShowDuplicateAccelerators(true);
		Assert.Equal("DuplicateAccelerator", Find(preview, "label1").AccessibleDescription);
		Assert.Equal("DuplicateAccelerator", Find(preview, "button1").AccessibleDescription);
		Assert.Equal("", Find(preview, "tabPage1").AccessibleDescription);
		// A key at the start of a text counts too.
		SUpdateControl update = resNet.UpdateControlInitialize();
		update.strControlName = "tabPage1";
		update.strControlText = "&General";
		resNet.UpdateControl(update, true);
		update.strControlName = "label1";
		update.strControlText = "&Quantity:";
		resNet.UpdateControl(update, true);
		update.strControlName = "button1";
		update.strControlText = "&Quick wrap";
		resNet.UpdateControl(update, true);
		resNet.ShowDuplicateAccelerators(true);
		Assert.Equal("DuplicateAccelerator", Find(preview, "label1").AccessibleDescription);
		Assert.Equal("DuplicateAccelerator", Find(preview, "button1").AccessibleDescription);
		Assert.Equal("", Find(preview, "tabPage1").AccessibleDescription);
		// A marked control gets a red frame while the display is on.
		Assert.Equal(Color.Red.ToArgb(), TopLeftPixel(Find(preview, "button1")));
		resNet.ShowDuplicateAccelerators(false);
		Assert.NotEqual(Color.Red.ToArgb(), TopLeftPixel(Find(preview, "button1")));

		SUpdateControl text = resNet.UpdateControlInitialize();
		text.strControlName = "label1";
		text.strControlText = "Your &name:";
		SSize size = resNet.GetFontTextSize(text);
		Assert.True(size.Width > 20 && size.Hight > 5);
		Assert.True(resNet.GetFontAcent("label1") > resNet.GetFontDescent("label1"));
		Assert.Equal(0f, resNet.GetFontAcent("noSuchControl"));
		// The given text wraps in the 100 pixel label with its spaces, a double one too. Lines
		// with no tall or low glyphs measure lower than lines with them.
		text.strControlText = "a a a a a a  a a a a a a a";
		SSize plain = resNet.GetFontTextSize(text);
		text.strControlText = "T a a a a a a a a a a a a a a a a a a g";
		Assert.True(plain.Width <= 100 && plain.Hight < resNet.GetFontTextSize(text).Hight);
	}

	// The control's top left pixel as the shown window has it.
	static int TopLeftPixel(Control control)
	{
		Application.DoEvents();
		using (Bitmap bitmap = new Bitmap(1, 1))
		using (Graphics graphics = Graphics.FromImage(bitmap))
		{
			graphics.CopyFromScreen(control.PointToScreen(Point.Empty), Point.Empty, bitmap.Size);
			return bitmap.GetPixel(0, 0).ToArgb();
		}
	}

	[Fact]
	public void MouseDragSelectsAndMovesAControl()
	{
		CPreviewForm preview = Open();
		// Screen positions need the window on the screen.
		preview.Parent.Show();
		Application.DoEvents();
		Control button = Find(preview, "button2");
		Point place = button.Location;
		Cursor.Position = button.PointToScreen(new Point(10, 10));
		Raise(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
		Assert.Equal(new[] { "button2" }, resNet.GetSelectedControlNames());
		Point start = button.PointToScreen(new Point(10, 10));
		Cursor.Position = new Point(start.X - 20, start.Y - 14);
		Raise(button, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, -10, -4, 0));
		Raise(button, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, -10, -4, 0));
		Assert.Equal(new Point(place.X - 20, place.Y - 14), button.Location);

		// With the grid shown, a move lands on the grid.
		resNet.SetPreview(true, 10, 10);
		Cursor.Position = new Point(start.X - 7, start.Y + 13);
		Raise(button, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 13, 27, 0));
		Assert.Equal(new[] { 0, 0 }, new[] { button.Left % 10, button.Top % 10 });
		Assert.NotEqual(new Point(place.X - 20, place.Y - 14), button.Location);

		// A band dragged in the group box has its side strips level with each other.
		Control group = Find(preview, "groupBox1");
		Raise(group, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 20, 50, 0));
		Raise(group, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 30, 60, 0));
		Raise(group, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 60, 70, 0));
		Control left = Find(group, "Left"), right = Find(group, "Right");
		Assert.Equal(new[] { left.Top, left.Bottom }, new[] { right.Top, right.Bottom });
	}

	static void Raise(Control control, string method, MouseEventArgs e)
	{
		control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
	}

	[Fact]
	public void PreviewsABitmap()
	{
		SItems image = new SItems();
		byte[] data = resNet.GetImageItem(ref image, "pictureBox1.Image", 0);
		int handle = resNet.PreviewBitmap(data, host.Handle.ToInt32(), false);
		Form bitmap = (Form) Control.FromHandle(new IntPtr(handle));
		Assert.Equal(new Size(16, 16), bitmap.Size);
		Assert.Equal(0, resNet.PreviewBitmap(null, 0, false));
	}

	[Fact]
	public void TestFormClosesOnEscape()
	{
		Timer timer = new Timer();
		timer.Interval = 300;
		int built = -1;
		timer.Tick += delegate
		{
			foreach (Form form in Application.OpenForms)
				if (form is CPreviewTestForm && form.Visible)
				{
					timer.Stop();
					built = form.Controls.Find("listView1", true).Length;
					form.GetType().GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(Keys.Escape) });
					return;
				}
		};
		timer.Start();
		// All of the form is built although its top-level controls share one tab order.
		using (CloseErrorBoxes())
			Assert.NotEqual(0, resNet.PreviewTestForm(SameTabOrder(Items())));
		Assert.Equal(1, built);
	}
}
