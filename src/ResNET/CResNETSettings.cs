/*
 * Converts Windows Forms property values into numeric Win32 style bits and program-specific codes,
 * and converts alignment, flat style, docking, right-to-left and font weight values back. Each
 * public method is a stateless lookup: a switch or a chain of equality tests maps one input to one
 * constant from the private constant holders, with a fixed fallback when nothing matches. Each
 * result covers a single property, so a full style word needs several results combined. SetFont is
 * the only method that writes outside its return value; it fills a caller-owned font record
 * through a ref parameter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime;

namespace ResNET
{
     /// <summary>
     /// Holds no fields, so one instance can serve any number of conversions in any order.
     /// </summary>
     public class CResNETSettings
     {
        public CResNETSettings()
        {
        }
        /// <summary>
        /// Draw-text (DT_) and static-control (SS_) constants with their Win32 values. Left and top
        /// are both zero, so a top-left alignment encodes as 0.
        /// </summary>
        private struct StylesIndexText
        {
            public const long DT_TOP = 0x0;
            public const long DT_LEFT = 0x0;
            public const long DT_CENTER = 0x1;
            public const long DT_RIGHT = 0x2;
            public const long DT_VCENTER = 0x4;
            public const long DT_BOTTOM = 0x8;
            public const long DT_WORDBREAK = 0x10;
            public const long DT_SINGLELINE = 0x20;
            public const long DT_EXPANDTABS = 0x40;
            public const long DT_TABSTOP = 0x80;
            public const long DT_NOCLIP = 0x100;
            public const long DT_EXTERNALLEADING = 0x200;
            public const long DT_CALCRECT = 0x400;
            public const long DT_NOPREFIX = 0x800;
            public const long DT_INTERNAL = 0x10;

            public const long SS_LEFT = 0x0;
            public const long SS_CENTER = 0x1;
            public const long SS_RIGHT = 0x2;
            public const long SS_ICON = 0x3;
            public const long SS_BLACKRECT = 0x4;
            public const long SS_GRAYRECT = 0x5;
            public const long SS_WHITERECT = 0x6;
            public const long SS_BLACKFRAME = 0x7;
            public const long SS_GRAYFRAME = 0x8;
            public const long SS_WHITEFRAME = 0x9;
            public const long SS_USERITEM = 0xa;
            public const long SS_SIMPLE = 0xb;
            public const long SS_LEFTNOWORDWRAP = 0xc;
            public const long SS_OWNERDRAW = 0xd;
            public const long SS_BITMAP = 0xe;
            public const long SS_ENHMETAFILE = 0xf;
            public const long SS_ETCHEDHORZ = 0x10;
            public const long SS_ETCHEDVERT = 0x11;
            public const long SS_ETCHEDFRAME = 0x12;
            public const long SS_TYPEMASK = 0x1f;
            public const long SS_NOTIFY = 0x100;
            public const long SS_CENTERIMAGE = 0x200;
            public const long SS_RIGHTJUST = 0x400;
            public const long SS_REALSIZEIMAGE = 0x800;
            public const long SS_SUNKEN = 0x1000;
            public const long SS_ENDELLIPSIS = 0x4000;
            public const long SS_PATHELLIPSIS = 0x8000;
            public const long SS_WORDELLIPSIS = 0xc000;
            public const long SS_ELLIPSISMASK = 0xc000;
        }
        /// <summary>
        /// Button style (BS_) constants. The first group are mutually exclusive type codes in the
        /// low bits, while the later values are flags that can be combined.
        /// </summary>
        private struct StylesIndexButton
        {
            public const long BS_PUSHBUTTON = 0x0;
            public const long BS_DEFPUSHBUTTON = 0x1;
            public const long BS_CHECKBOX = 0x2;
            public const long BS_AUTOCHECKBOX = 0x3;
            public const long BS_RADIOBUTTON = 0x4;
            public const long BS_3STATE = 0x5;
            public const long BS_AUTO3STATE = 0x6;
            public const long BS_GROUPBOX = 0x7;
            public const long BS_USERBUTTON = 0x8;
            public const long BS_AUTORADIOBUTTON = 0x9;
            public const long BS_OWNERDRAW = 0xb;
            public const long BS_LEFTTEXT = 0x20;

            public const long BS_TEXT = 0x0;
            public const long BS_ICON = 0x40;
            public const long BS_BITMAP = 0x80;

            public const long BS_LEFT = 0x100;
            public const long BS_RIGHT = 0x200;
            public const long BS_CENTER = 0x300;
            public const long BS_TOP = 0x400;
            public const long BS_BOTTOM = 0x800;
            public const long BS_VCENTER = 0xc00;
            public const long BS_PUSHLIKE = 0x1000;
            public const long BS_MULTILINE = 0x2000;
            public const long BS_NOTIFY = 0x4000;
            public const long BS_FLAT = 0x8000;
        }
        /// <summary>
        /// Combo box type codes are alternatives, not flags, so SetComboStyle returns exactly one
        /// of them.
        /// </summary>
        private struct StylesIndexComboBox
        {
            public const long CBS_SIMPLE = 0x1;
            public const long CBS_DROPDOWN = 0x2;
            public const long CBS_DROPDOWNLIST = 0x3;
        }
        /// <summary>
        /// Window style (WS_) bits. As in Win32, WS_MINIMIZEBOX and WS_MAXIMIZEBOX reuse the bits
        /// of WS_GROUP and WS_TABSTOP, so which meaning applies depends on the kind of window.
        /// WS_POPUP holds the positive value 2147483648 because these constants are long rather
        /// than int.
        /// </summary>
        private struct StylesIndexControl
        {
            public const long WS_OVERLAPPED = 0x0;
            public const long WS_POPUP = 0x80000000;
            public const long WS_CHILD = 0x40000000;
            public const long WS_MINIMIZE = 0x20000000;
            public const long WS_VISIBLE = 0x10000000;
            public const long WS_DISABLED = 0x8000000;
            public const long WS_CLIPSIBLINGS = 0x4000000;
            public const long WS_CLIPCHILDREN = 0x2000000;
            public const long WS_MAXIMIZE = 0x1000000;
            public const long WS_CAPTION = 0xc00000;
            public const long WS_BORDER = 0x800000;
            public const long WS_DLGFRAME = 0x400000;
            public const long WS_VSCROLL = 0x200000;
            public const long WS_HSCROLL = 0x100000;
            public const long WS_SYSMENU = 0x80000;
            public const long WS_THICKFRAME = 0x40000;
            public const long WS_GROUP = 0x20000;
            public const long WS_TABSTOP = 0x10000;
            public const long WS_MINIMIZEBOX = 0x20000;
            public const long WS_MAXIMIZEBOX = 0x10000;
        }
        /// <summary>
        /// Toolbar button style codes returned by SetToolBarButtonStyle.
        /// </summary>
        private struct StylesIndexControlToolBarButton
        {
            public const long TBSTYLE_BUTTON = 0x0;
            public const long TBSTYLE_SEP = 0x1;
            public const long TBSTYLE_DROPDOWN = 0x8;
        }
        /// <summary>
        /// Extended window style (WS_EX_) bits. The zero-valued members name the default side of
        /// each left/right, reading-order or scroll bar pair.
        /// </summary>
        private struct StylesIndexControlExt
        {
            public const long WS_EX_DLGMODALFRAME = 0x1;
            public const long WS_EX_NOPARENTNOTIFY = 0x4;
            public const long WS_EX_TOPMOST = 0x8;
            public const long WS_EX_ACCEPTFILES = 0x10;
            public const long WS_EX_TRANSPARENT = 0x20;
            public const long WS_EX_MDICHILD = 0x40;
            public const long WS_EX_TOOLWINDOW = 0x80;
            public const long WS_EX_WINDOWEDGE = 0x100;
            public const long WS_EX_CLIENTEDGE = 0x200;
            public const long WS_EX_CONTEXTHELP = 0x400;
            public const long WS_EX_RIGHT = 0x1000;
            public const long WS_EX_LEFT = 0x0;
            public const long WS_EX_RTLREADING = 0x2000;
            public const long WS_EX_LTRREADING = 0x0;
            public const long WS_EX_LEFTSCROLLBAR = 0x4000;
            public const long WS_EX_RIGHTSCROLLBAR = 0x0;
            public const long WS_EX_CONTROLPARENT = 0x10000;
            public const long WS_EX_STATICEDGE = 0x20000;
            public const long WS_EX_APPWINDOW = 0x40000;
        }

        /// <summary>
        /// Docking codes local to this program rather than Win32 values. SetDockStyle and
        /// GetDockStyle use the same table in both directions, so every defined DockStyle
        /// round-trips.
        /// </summary>
        private struct StylesIndexDock
        {
            public const long NONE = 0x0;
            public const long TOP = 0x1;
            public const long BOTTOM = 0x2;
            public const long LEFT = 0x3;
            public const long RIGHT = 0x4;
            public const long ALL = 0x5;
        }
        /// <summary>
        /// Trackbar style (TBS_) bits. Several members share a value, such as TBS_TOP and TBS_LEFT,
        /// because the same bit means top or left depending on whether TBS_VERT is set.
        /// </summary>
        private struct StylesIndexOrientation
        {
            public const long TBS_AUTOTICKS = 0x1;
            public const long TBS_VERT = 0x2;
            public const long TBS_HORZ = 0x0;
            public const long TBS_TOP = 0x4;
            public const long TBS_BOTTOM = 0x0;
            public const long TBS_LEFT = 0x4;
            public const long TBS_RIGHT = 0x0;
            public const long TBS_BOTH = 0x8;
            public const long TBS_NOTICKS = 0x10;
            public const long TBS_ENABLESELRANGE = 0x20;
            public const long TBS_FIXEDLENGTH = 0x40;
            public const long TBS_NOTHUMB = 0x80;
            public const long TBS_TOOLTIPS = 0x100;
        }
        /// <summary>
        /// Scroll bar style (SBS_) bits. The alignment pairs share bits in the same way, and their
        /// meaning follows SBS_VERT.
        /// </summary>
        private struct StylesIndexScrollBar
        {
            public const long SBS_HORZ = 0x0;
            public const long SBS_VERT = 0x1;
            public const long SBS_TOPALIGN = 0x2;
            public const long SBS_LEFTALIGN = 0x2;
            public const long SBS_BOTTOMALIGN = 0x4;
            public const long SBS_RIGHTALIGN = 0x4;
            public const long SBS_SIZEBOXTOPLEFTALIGN = 0x2;
            public const long SBS_SIZEBOXBOTTOMRIGHTALIGN = 0x4;
            public const long SBS_SIZEBOX = 0x8;
        }
        /// <summary>
        /// Font weights on the 0 to 900 LOGFONT scale, in steps of 100.
        /// </summary>
        private struct StylesIndexFontWeight
        {
            public const long FW_DONTCARE = 0;
            public const long FW_THIN = 100;
            public const long FW_EXTRALIGHT = 200;
            public const long FW_LIGHT = 300;
            public const long FW_NORMAL = 400;
            public const long FW_MEDIUM = 500;
            public const long FW_SEMIBOLD = 600;
            public const long FW_BOLD = 700;
            public const long FW_EXTRABOLD = 800;
            public const long FW_HEAVY = 900;
        }
        /// <summary>
        /// Tab control style (TCS_) bits. The zero-valued members name the defaults, so 0 means
        /// tabs, single line and top alignment. TCS_BOTTOM and TCS_RIGHT share 0x2, read as bottom
        /// or right depending on TCS_VERTICAL.
        /// </summary>
        private struct StylesIndexTabControl
        {
            public const long TCS_SCROLLOPPOSITE = 0x1;
            public const long TCS_BOTTOM = 0x2;
            public const long TCS_RIGHT = 0x2;
            public const long TCS_MULTISELECT = 0x4;
            public const long TCS_FLATBUTTONS = 0x8;
            public const long TCS_FORCEICONLEFT = 0x10;
            public const long TCS_FORCELABELLEFT = 0x20;
            public const long TCS_HOTTRACK = 0x40;
            public const long TCS_VERTICAL = 0x80;
            public const long TCS_TABS = 0x0;
            public const long TCS_BUTTONS = 0x100;
            public const long TCS_SINGLELINE = 0x0;
            public const long TCS_MULTILINE = 0x200;
            public const long TCS_RIGHTJUSTIFY = 0x0;
            public const long TCS_FIXEDWIDTH = 0x400;
            public const long TCS_RAGGEDRIGHT = 0x800;
            public const long TCS_FOCUSONBUTTONDOWN = 0x1000;
            public const long TCS_OWNERDRAWFIXED = 0x2000;
            public const long TCS_TOOLTIPS = 0x4000;
            public const long TCS_FOCUSNEVER = 0x8000;
        }

        /// <summary>
        /// Maps a numeric button style to a TBSTYLE_ value: 1 gives a plain button, 3 a separator
        /// and 4 a drop-down, matching the numeric values of ToolBarButtonStyle PushButton,
        /// Separator and DropDownButton. Any other input, including 2, falls through to 0, which is
        /// the plain button value.
        /// </summary>
        public long SetToolBarButtonStyle(int iValue)
        {
            long lRetVal = 0;
            switch (iValue)
            {
                case 1: lRetVal = StylesIndexControlToolBarButton.TBSTYLE_BUTTON;
                    break;
                case 3: lRetVal = StylesIndexControlToolBarButton.TBSTYLE_SEP;
                    break;
                case 4: lRetVal = StylesIndexControlToolBarButton.TBSTYLE_DROPDOWN;
                    break;
            }
            return lRetVal;
        }
        /// <summary>
        /// Maps a numeric tab size mode to TCS_ width bits: 1 gives ragged-right tabs, 2 gives
        /// fixed-width tabs, and anything else gives 0. These match TabSizeMode FillToRight and
        /// Fixed, while Normal (0) adds no bits.
        /// </summary>
        public long SetMode(int iSizeMode)
        {
            long lRetVal = 0;
            switch (iSizeMode)
            {
                case 1: lRetVal = StylesIndexTabControl.TCS_RAGGEDRIGHT;
                    break;
                case 2: lRetVal = StylesIndexTabControl.TCS_FIXEDWIDTH;
                    break;
            }
            return lRetVal;
        }
        public long SetTabMultiline(bool bVal)
        {
            if (bVal == true)
            {
                return StylesIndexTabControl.TCS_MULTILINE;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Returns the fixed value 55000 when auto-scaling is on and 0 otherwise; no other value is
        /// ever produced.
        /// </summary>
        public long GetAutoScale(bool bAutoscale)
        {
            return bAutoscale == true ? 55000 : 0;
        }
        /// <summary>
        /// Turns one property, named by szStyle and given as text in szValue, into the style bits
        /// it implies. Unlisted property names and non-matching values yield 0. Values are compared
        /// ordinally with the typBoolean names, so only the exact strings "True" and "False" match,
        /// and "true" gives 0.
        /// </summary>
        public long SetControlStyle(string szStyle, string szValue, bool bMaximize, bool bMinimize)
        {
            long lRetVal = 0;
            switch (szStyle)
            {
                // Only a disabled control adds a bit. Enabled = True adds nothing, because a
                // window counts as enabled unless WS_DISABLED is set.
                case "Enabled": if (szValue == typBoolean.False.ToString()) 
                        lRetVal = StylesIndexControl.WS_DISABLED;
                    break;
                case "Visible": if (szValue == typBoolean.True.ToString())
                        lRetVal = StylesIndexControl.WS_VISIBLE;
                    break;
                case "HorizontalScrollbar": 
                    if (szValue == typBoolean.True.ToString())
                        lRetVal = StylesIndexControl.WS_HSCROLL;
                    break;
                // Returns a scroll bar bit rather than a window bit: SBS_VERT (1) when true,
                // otherwise 0, which equals SBS_HORZ.
                case "Vertical": 
                    lRetVal = 0;
                    if (szValue == typBoolean.True.ToString())
                        lRetVal = StylesIndexScrollBar.SBS_VERT;
                    break;
                case "Form":
                    // The flags occupy distinct bits, so their sum equals their OR: 0x80000000 +
                    // 0xC00000 + 0x80000 = 0x80C80000. WS_OVERLAPPED adds nothing; the box bits
                    // follow the two parameters.
                    lRetVal = StylesIndexControl.WS_OVERLAPPED + StylesIndexControl.WS_POPUP + StylesIndexControl.WS_CAPTION + StylesIndexControl.WS_SYSMENU;

                    if (bMaximize == true)
                        lRetVal |= StylesIndexControl.WS_MAXIMIZEBOX;
                    if (bMinimize == true)
                        lRetVal |= StylesIndexControl.WS_MINIMIZEBOX;

                    break;
            }
            return lRetVal;
        }
        /// <summary>
        /// Converts a ContentAlignment name into a horizontal DT_ bit plus a vertical DT_ bit.
        /// Because DT_LEFT and DT_TOP are 0, "TopLeft" gives 0, and so does any unrecognized or
        /// null string. Example: "BottomRight" gives 2 + 8 = 10.
        /// </summary>
        public long SetTextStyle(string szValue)
        {
            long lRetVal = 0;

            switch(szValue)
            {
                case "TopLeft": lRetVal = StylesIndexText.DT_LEFT + StylesIndexText.DT_TOP;
                    break;
                case "TopCenter": lRetVal = StylesIndexText.DT_CENTER + StylesIndexText.DT_TOP;
                    break;
                case "TopRight": lRetVal = StylesIndexText.DT_RIGHT + StylesIndexText.DT_TOP;
                    break;
                case "BottomCenter": lRetVal = StylesIndexText.DT_CENTER + StylesIndexText.DT_BOTTOM;
                    break;
                case "BottomLeft": lRetVal = StylesIndexText.DT_LEFT + StylesIndexText.DT_BOTTOM;
                    break;
                case "BottomRight": lRetVal = StylesIndexText.DT_RIGHT + StylesIndexText.DT_BOTTOM;
                    break;
                case "MiddleCenter": lRetVal = StylesIndexText.DT_CENTER + StylesIndexText.DT_VCENTER;
                    break;
                case "MiddleLeft": lRetVal = StylesIndexText.DT_LEFT + StylesIndexText.DT_VCENTER;
                    break;
                case "MiddleRight": lRetVal = StylesIndexText.DT_RIGHT+ StylesIndexText.DT_VCENTER;
                    break;
            }
            return lRetVal;
        }
        /// <summary>
        /// Inverse of SetTextStyle, using exact equality rather than bit tests, so a value carrying
        /// any extra flag matches none of the pairs. Example: 10 (DT_RIGHT + DT_BOTTOM) returns
        /// BottomRight.
        /// </summary>
        public ContentAlignment GetTextStyle(long lTextStyle)
        {
            // DT_TOP is 0, so a bare horizontal value means an alignment in the top row.
            if (lTextStyle == StylesIndexText.DT_CENTER) 
                return System.Drawing.ContentAlignment.TopCenter;

            if (lTextStyle == StylesIndexText.DT_RIGHT) 
                return System.Drawing.ContentAlignment.TopRight;

            if (lTextStyle == StylesIndexText.DT_CENTER + StylesIndexText.DT_BOTTOM) 
                return System.Drawing.ContentAlignment.BottomCenter;

            if (lTextStyle == StylesIndexText.DT_LEFT + StylesIndexText.DT_BOTTOM) 
                return System.Drawing.ContentAlignment.BottomLeft;

            if (lTextStyle == StylesIndexText.DT_RIGHT + StylesIndexText.DT_BOTTOM) 
                return System.Drawing.ContentAlignment.BottomRight;

            if (lTextStyle == StylesIndexText.DT_CENTER + StylesIndexText.DT_VCENTER) 
                return System.Drawing.ContentAlignment.MiddleCenter;

            if (lTextStyle == StylesIndexText.DT_LEFT + StylesIndexText.DT_VCENTER) 
                return System.Drawing.ContentAlignment.MiddleLeft;

            if (lTextStyle == StylesIndexText.DT_RIGHT + StylesIndexText.DT_VCENTER) 
                return System.Drawing.ContentAlignment.MiddleRight;

            // 0 means top-left. Every value not matched above, such as 3 or 12, falls back to
            // MiddleLeft.
            if (lTextStyle == 0) 
                return System.Drawing.ContentAlignment.TopLeft;
            else
                return System.Drawing.ContentAlignment.MiddleLeft;
        }

        /// <summary>
        /// Maps a full Windows Forms type name to a numeric control kind. The match is exact and
        /// ordinal, and any other name, including null, keeps the default UNKNOWN. Types that share
        /// a code (DomainUpDown with NumericUpDown, VScrollBar with HScrollBar) cannot be told
        /// apart from the result alone. Direction bits come from SetControlStyle's "Vertical" case
        /// and from SetScrollBars.
        /// </summary>
        public int SetControlType(string szType)
        {
            int Val = (int) typControl.UNKNOWN;
            switch(szType)
            {
                case "System.Windows.Forms.TextBox": Val = (int) typControl.EDIT;
                    break;
                case "System.Windows.Forms.Label": Val = (int) typControl.STATIC;
                    break;
                case "System.Windows.Forms.LinkLabel": Val = (int) typControl.LINKLABEL;
                    break;
                case "System.Windows.Forms.Button": Val = (int) typControl.BUTTON;
                    break;
                case "System.Windows.Forms.ListBox": Val = (int) typControl.LISTBOX;
                    break;
                case "System.Windows.Forms.ListView": Val = (int) typControl.LISTVIEW;
                    break;
                case "System.Windows.Forms.CheckBox": Val = (int) typControl.CHECKBOX;
                    break;
                case "System.Windows.Forms.ComboBox": Val = (int) typControl.COMBOBOX;
                    break;
                case "System.Windows.Forms.GroupBox": Val = (int) typControl.GROUPBOX;
                    break;
                case "System.Windows.Forms.RadioButton": Val = (int) typControl.RADIOBUTTON;
                    break;
                case "System.Windows.Forms.ToolBarButton": Val = (int) typControl.TOOLBARBUTTON;
                    break;
                case "System.Windows.Forms.TabPage": Val = (int) typControl.TABCONTROLPAGE;
                    break;
                case "System.Windows.Forms.TrackBar": Val = (int) typControl.TRACKBAR;
                    break;
                case "System.Windows.Forms.StatusBar": Val = (int) typControl.STATUSBAR;
                    break;
                case "System.Windows.Forms.DataGrid": Val = (int) typControl.DATAGRID;
                    break;
                case "System.Windows.Forms.ProgressBar": Val = (int) typControl.PROGRESSBAR;
                    break;
                case "System.Windows.Forms.DomainUpDown":
                case "System.Windows.Forms.NumericUpDown": Val = (int) typControl.SPINBUTTON;
                    break;
                case "System.Windows.Forms.VScrollBar":
                case "System.Windows.Forms.HScrollBar": Val = (int) typControl.SCROLLBAR; 
                    break;
                case "System.Windows.Forms.ToolBar": Val = (int) typControl.TOOLBAR; 
                    break;
                case "System.Windows.Forms.Panel": Val = (int) typControl.PANEL;
                    break;
                case "System.Windows.Forms.PictureBox": Val = (int) typControl.PICTURE;
                    break;
                case "System.Windows.Forms.CheckedListBox": Val = (int) typControl.CHECKEDLISTBOX; 
                    break;
                case "System.Windows.Forms.TreeView": Val = (int) typControl.TREEVIEW;
                    break;
            }
            return Val;
        }
        /// <summary>
        /// Reads back a flat style code by exact match: BS_FLAT (0x8000) gives Flat and WS_POPUP
        /// (0x80000000) gives Popup. Every other value gives Standard, including 0 and the
        /// BS_PUSHLIKE value that SetFlatStyle returns for "Button".
        /// </summary>
        public FlatStyle GetFlatStyle(long lFlatStyle)
        {
            FlatStyle flatStyle = FlatStyle.Standard;
            switch(lFlatStyle)
            {
                case StylesIndexButton.BS_FLAT:
                    flatStyle = FlatStyle.Flat;
                    break;
                case StylesIndexControl.WS_POPUP: 
                    flatStyle = FlatStyle.Popup;
                    break;
            }
            return flatStyle;
        }
        /// <summary>
        /// Converts a style name into one style value. "System", "Standard", "Normal" and any
        /// unknown name give 0. "Popup" reuses the WS_POPUP bit, which is the value GetFlatStyle
        /// checks for.
        /// </summary>
        public long SetFlatStyle(string szValue)
        {
            long lRetVal =0;
            switch (szValue)
            {
                case "Flat": lRetVal = StylesIndexButton.BS_FLAT;
                    break;
                case "Button": lRetVal = StylesIndexButton.BS_PUSHLIKE;
                    break;
                case "Popup": lRetVal = StylesIndexControl.WS_POPUP;
                    break;
                case "System":
                case "Standard":
                case "Normal":
                    break;
            }
            return lRetVal;
        }
        /// <summary>
        /// Only "Underneath" produces a nonzero value (TBS_BOTH, 8). "Right" maps to TBS_RIGHT,
        /// which is 0, the same result as an unknown name.
        /// </summary>
        public long SetToolbarStyle(string szValue)
        {
            long lRetVal =0;
            switch (szValue)
            {
                case "Right": lRetVal = StylesIndexOrientation.TBS_RIGHT; 
                    break;
                case "Underneath": lRetVal = StylesIndexOrientation.TBS_BOTH;
                    break;
            }
            return lRetVal;
        }
        /// <summary>
        /// Maps tab alignment to TCS_ bits: "Bottom" gives 0x2, "Left" gives 0x80, "Right" gives
        /// 0x2 + 0x80 = 0x82, and "Top" or an unknown name gives 0.
        /// </summary>
        public long SetTabAlignment(string szValue)
        {
            long lRetVal =0;
            switch (szValue)
            {
                case "Bottom": lRetVal = StylesIndexTabControl.TCS_BOTTOM; 
                    break;
                case "Left": lRetVal = StylesIndexTabControl.TCS_VERTICAL; 
                    break;
                case "Right": 
                    lRetVal = StylesIndexTabControl.TCS_RIGHT + StylesIndexTabControl.TCS_VERTICAL;
                    break;
                case "Top":
                    break;
            }
            return lRetVal;
        }
        /// <summary>
        /// Only "Vertical" sets a bit (TBS_VERT, 2); "Horizontal" and unknown names both give 0.
        /// </summary>
        public long SetOrientation(string szValue)
        {
            long lRetVal =0;
            switch (szValue)
            {
                case "Horizontal": lRetVal = StylesIndexOrientation.TBS_HORZ; 
                    break;
                case "Vertical": lRetVal = StylesIndexOrientation.TBS_VERT; 
                    break;
            }
            return lRetVal;
        }
        /// <summary>
        /// Encodes a DockStyle into the local codes 0 to 5. DockStyle.None and any undefined enum
        /// value give 0.
        /// </summary>
        public long SetDockStyle(DockStyle szValue)
        {
            long lRetVal =0;
            switch (szValue)
            {
                case DockStyle.Bottom: lRetVal = StylesIndexDock.BOTTOM; 
                    break;
                case DockStyle.Fill: lRetVal = StylesIndexDock.ALL; 
                    break;
                case DockStyle.Left: lRetVal = StylesIndexDock.LEFT; 
                    break;
                case DockStyle.Right: lRetVal = StylesIndexDock.RIGHT; 
                    break;
                case DockStyle.Top: lRetVal = StylesIndexDock.TOP; 
                    break;
            }
            return lRetVal;
        }

        /// <summary>
        /// Starts from CBS_SIMPLE, so ComboBoxStyle.Simple and any undefined value yield 1,
        /// DropDown yields 2 and DropDownList yields 3. The two tests exclude each other, so their
        /// order does not matter.
        /// </summary>
        public long SetComboStyle(ComboBoxStyle cbValue)
        {
            long lRetVal = StylesIndexComboBox.CBS_SIMPLE;
            if (cbValue == ComboBoxStyle.DropDown)
            {
                lRetVal = StylesIndexComboBox.CBS_DROPDOWN;
            }
            if (cbValue == ComboBoxStyle.DropDownList)
            {
                lRetVal = StylesIndexComboBox.CBS_DROPDOWNLIST;
            }
            return lRetVal;
        }

        /// <summary>
        /// Encodes RightToLeft as 0 for No and 1 for Yes. Inherit and any other value keep -1,
        /// which GeRightToLeftStyle turns back into Inherit.
        /// </summary>
        public int SetRightToLeftStyle(RightToLeft rtlValue)
        {
            int iRetVal = -1;
            switch(rtlValue)
            {
                case RightToLeft.No :
                    iRetVal = 0;
                    break;
                case RightToLeft.Yes:
                    iRetVal = 1;
                    break;
            }
            return iRetVal;
        }
        /// <summary>
        /// Inverse of SetRightToLeftStyle. Every value other than 0 and 1 means Inherit, so all
        /// three settings round-trip.
        /// </summary>
        public RightToLeft GeRightToLeftStyle(int iValue)
        {
            switch(iValue)
            {
                case 0: return RightToLeft.No;
                case 1: return RightToLeft.Yes;
                default: return RightToLeft.Inherit;
            }
        }

        /// <summary>
        /// Inverse of SetDockStyle; 0 and any value outside 1 to 5 give DockStyle.None. Example: 5
        /// returns Fill.
        /// </summary>
        public DockStyle GetDockStyle(long lValue)
        {
            if (lValue == StylesIndexDock.BOTTOM)
                return DockStyle.Bottom;

            if (lValue == StylesIndexDock.ALL)
                return DockStyle.Fill;

            if (lValue == StylesIndexDock.LEFT)
                return DockStyle.Left;

            if (lValue == StylesIndexDock.RIGHT)
                return DockStyle.Right;

            if (lValue == StylesIndexDock.TOP)
                return DockStyle.Top;

            return DockStyle.None;
        }
        /// <summary>
        /// Returns 1 only for ScrollBars.Vertical, matching SBS_VERT. Horizontal, Both and None all
        /// give 0.
        /// </summary>
        public long SetScrollBars(ScrollBars sbScrollBars)
        {
            if (sbScrollBars == ScrollBars.Horizontal)
                return StylesIndexScrollBar.SBS_HORZ;
            if (sbScrollBars == ScrollBars.Vertical)
                return StylesIndexScrollBar.SBS_VERT;

            return 0;
        }
        /// <summary>
        /// Casts the integer directly with no range check, so bits outside the four anchor flags
        /// survive in the result. Example: 5 gives Top | Left, since Top is 1 and Left is 4.
        /// </summary>
        public AnchorStyles GetAnchorStyle(int iAnchor)
        {
            return (AnchorStyles) iAnchor;
        }
        /// <summary>
        /// Fills the caller's font record in place. A null font is replaced by Control.DefaultFont
        /// and marked with iFontUnit -1, while a supplied font gets iFontUnit 0.
        /// </summary>
        public void SetFont(System.Drawing.Font font, ref SFontStruct sFont)
        {
            if (font == null)
            { 
                sFont.iFontUnit = -1;
                font = System.Windows.Forms.Control.DefaultFont;
            }
            else
            
            sFont.iFontUnit = 0;
            // The unbraced else covers only the iFontUnit assignment, so everything from here on
            // runs for both supplied and default fonts. lfHeight is always 0.
            sFont.lfHeight = 0;

            // Takes the smaller of Size and SizeInPoints, rounded by Convert.ToInt64 to the
            // nearest integer with halves going to even. For a point-sized font the two are equal,
            // so 8.25 points gives 8. For an 11-pixel font at 96 DPI, SizeInPoints is 8.25, which
            // also becomes 8.
            if (font.Size > font.SizeInPoints)
            {
                sFont.lfWidth = Convert.ToInt64(font.SizeInPoints);
            }
            else
            {
                sFont.lfWidth = Convert.ToInt64(font.Size);
            }
            
            // lfWeight is written only for bold fonts (700). For any other font it keeps whatever
            // value the caller's record already held.
            if (font.Bold)
            {
                sFont.lfWeight = GetWeightFontProperty(System.Drawing.FontStyle.Bold);
            }

            sFont.lfItalic = font.Italic;
            sFont.lfUnderline = font.Underline;
            sFont.lfStrikeOut = font.Strikeout;
            // GdiCharSet is the byte character set stored with the font.
            sFont.lfCharSet = font.GdiCharSet;
            sFont.lfFaceName = font.Name;
           
        }
        /// <summary>
        /// Matches the whole FontStyle value: exactly Bold gives 700, and anything else, including
        /// Bold combined with Italic, gives 400.
        /// </summary>
        private long GetWeightFontProperty(System.Drawing.FontStyle fsFontStyle)
        {
            long lRetVal = StylesIndexFontWeight.FW_NORMAL;
            switch(fsFontStyle)
            {
                case System.Drawing.FontStyle.Bold: lRetVal = StylesIndexFontWeight.FW_BOLD; 
                    break;
            }
            return lRetVal;
        }

        /// <summary>
        /// Reads a weight back: 700 (bold) and heavier give Bold, while 400 gives Regular.
        /// </summary>
        public System.Drawing.FontStyle SetWeightFontProperty(long lFontStyle)
        {
            System.Drawing.FontStyle fsStyle  = FontStyle.Regular;
            if (lFontStyle >= StylesIndexFontWeight.FW_BOLD)
            {
                fsStyle = FontStyle.Bold;
            }
            return fsStyle;
        }
        /// <summary>
        /// Its member names, through ToString, supply the "True" and "False" strings that
        /// SetControlStyle compares against.
        /// </summary>
        private enum typBoolean
        {
            True,
            False
        }
     }
}
