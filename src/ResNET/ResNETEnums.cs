/*
 * The shared codes that CResNET, CResHolder, CPreviewForm and the host exchange as plain ints:
 * resource item kinds (the host reads them as eResTyp), colour kinds, array item kinds and control
 * types (the codes CResNETSettings.SetControlType returns).
 */
using System.Runtime.InteropServices;

namespace ResNET
{
	[ComVisible(false)]
	public enum SourceResourceSharedType
	{
		dialogBox = 0,
		userControl = 1,
		toolBar = 4,
		alien = 6,
		tabControl = 8
	}

	[ComVisible(false)]
	public enum SourceResourceDataType
	{
		A = 1,
		B = 2,
		C = 3
	}

	[ComVisible(false)]
	public enum SourceResourceItemType
	{
		Menu = 1
	}

	[ComVisible(false)]
	public enum ToolStripItemType
	{
		LABEL = 0,
		TEXTBOX = 1,
		BUTTON = 2,
		LISTBOX = 3,
		LISTVIEW = 4,
		CHECKBOX = 5,
		COMBOBOX = 6,
		GROUPBOX = 7,
		RADIOBUTTON = 8,
		TOOLBARBUTTON = 9,
		TABPAGE = 10,
		TRACKBAR = 11,
		STATUSBAR = 12,
		DATAGRID = 13,
		PROGRESSBAR = 14,
		DOMAINUPDOWN = 15,
		SCROLLBAR = 16,
		LINKLABEL = 17,
		PANEL = 19,
		PICTUREBOX = 20
	}

	[ComVisible(false)]
	public enum EResourceTypes
	{
		RT_RTOOLBAR_BUTTON = 9,
		RT_RDIALOG_PICTURE_CONTROL = 20
	}
}
