using System;
using System.Runtime.InteropServices;

namespace ResNET {
	#region Enums
	/// <summary>
	/// Enum for resource type
	/// </summary>
	[ComVisible( false )]
	public enum eResTyp {
		/// <summary>
		/// Starts explicitly at 0 and counts up by one, so UNKNOWN is 11; new kinds placed before
		/// it renumber it.
		/// </summary>
		DIALOG = 0,
		CONTROL,
		MENU,
		MENUITEM,
		TOOLBAR,
		MESSAGE,
		STRING,
		CONTROLDATA,
		TABCONTROL,
		VERINFOSTRING,
		BITMAP,
		UNKNOWN
	}
	/// <summary>
	/// Enum for control type
	/// </summary>
	[ComVisible( false )]
	public enum typControl {
		/// <summary>
		/// Values are implicit from 0, so UNKNOWN sits at 17 between real types, not at the end;
		/// reordering changes stored numbers.
		/// </summary>
		STATIC, EDIT, BUTTON, LISTBOX, LISTVIEW, CHECKBOX,
		COMBOBOX, GROUPBOX, RADIOBUTTON, TOOLBARBUTTON, TABCONTROLPAGE,
		TRACKBAR, STATUSBAR, DATAGRID, PROGRESSBAR, SPINBUTTON, SCROLLBAR,
		/// <summary>
		/// USERCONTROL is pinned at 24, so 22 and 23 are unused; CHECKEDLISTBOX and TREEVIEW
		/// continue from it as 25 and 26.
		/// </summary>
		UNKNOWN, TOOLBAR, PANEL, PICTURE, LINKLABEL, USERCONTROL = 24, CHECKEDLISTBOX,
		TREEVIEW
	}
	#endregion Enums

	// Structs

	#region Structures

	/// <summary>
	/// Structure for ListView control specific properties
	/// </summary>
	public struct sListViewStruct {
		// Alignment mode
		public long lAlignment;

		// Multi-line caption
		public bool bLabelWrap;
	}

	/// <summary>
	/// Structure for ComboBox control specific properties
	/// </summary>
	public struct sComboBoxStruct {
		// Maximum no of dropdown items
		public int iMaxDropDownItems;

		// Height of item
		public int iItemHeight;

		// Maximum length
		public int iMaxLength;
	}

	/// <summary>
	/// Structure for CheckBox control specific properties
	/// </summary>
	public struct sCheckBoxStruct {
		// Box style
		public long lAppearance;

		// Alignment
		public long lCheckAlignment;
	}

	/// <summary>
	/// Structure for ListBox control specific properties
	/// </summary>
	public struct sListBoxStruct {
		// Horizontal scrollbar
		public bool bHorizontalScrollbar;

		// Scrollbar always shown
		public bool bScrollAlwaysVisible;

		// Width of column
		public int iColumnWidth;

		// Height of items
		public int iItemHeight;
	}

	/// <summary>
	/// Structure for TextBox control specific properties
	/// </summary>
	public struct sTextBoxStruct {
		// Maximum no of chars
		public int iMaxLength;

		// Multi-line?
		public bool bMultiline;

		// Scrollbars
		public long lScrollBars;

		// Passwprd char
		[MarshalAs( UnmanagedType.BStr )]
		public string szPasswordChar;

		// Word wraping enable
		public bool bWordWrap;
	}

	/// <summary>
	/// Structure of Trackbar control specific properties
	/// </summary>
	public struct sTrackBarStruct {
		// Orientation
		public int iOrientation;
	}

	#endregion Structures
}
