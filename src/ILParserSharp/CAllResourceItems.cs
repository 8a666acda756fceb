/*
 * Reads form, control and menu settings out of IL text held by a CILFileParser. Most public
 * getters share one pattern. They load the parser buffer on first use and locate
 * ::InitializeComponent. They search for a property token, take the ldc.i4 constant from the line
 * before each hit and the owner from the line before that, and compare its form and field names
 * with the caller's. GetInfoAllMenuItems builds m_arrMenuMatrix from get_MenuItems() blocks, then
 * OrderItems and HandleNode rebuild m_arrResourceItems as a depth-first ordered menu with styles
 * and IDs. The parser's current position is shared state that many methods move, and several
 * helpers save and restore it.
 */
namespace ILParserSharp
{
	using System;
	using System.Collections;
	using System.Collections.Specialized;
	using System.Drawing;

	/// <summary>
	/// Summary description for CAllResourceItems.
	/// </summary>
	public class CAllResourceItems
	{
		/// <summary>
		/// MENU_ARRAY_TOKEN and MENU_ITEM_INDEX are the search tokens GetInfoAllMenuItems and
		/// GetIndexOfMenuItem use to find a menu's child list and each item's set_Index call.
		/// </summary>
		public	 const string MENU_ARRAY_TOKEN	= "get_MenuItems()";
		public	 const string MENU_ITEM_INDEX	= "set_Index(";
		private const string DROPDOWN_TOKEN		= "DropDownStyle";
		private const string FORMBORDERSTYLE_TOKEN      = "set_FormBorderStyle";
		private const string CONTROLBORDERSTYLE_TOKEN   = "set_BorderStyle";
		private	const string INIT_COMPONENT		= "::InitializeComponent";
		private	const string ADDRANGE_TOKEN		= "AddRange";
		private const string NEWARR_TOKEN		= "newarr";
		private const string MAXIMIZEBOX_TOKEN  = "MaximizeBox";
		private const string MINIMIZEBOX_TOKEN  = "MinimizeBox";
		private const string TICKSTYLE_TOKEN  = "set_TickStyle";
		private const string FORECOLOR_TOKEN  = "ForeColor";
		private const string BACKCOLOR_TOKEN  = "BackColor";
		private const string LINKCOLOR_TOKEN  = "LinkColor";
		private const string FROMARGB_TOKEN  = "FromArgb";
		private const string CONTROLBOX_TOKEN  = "ControlBox";
		private const string TOOLBARBUTTONSTYLE_TOKEN  = "ToolBarButtonStyle";
		/// <summary>
		/// Matched verbatim, byte block included, so only exact textual occurrences of this
		/// attribute line count.
		/// </summary>
		private const string LOCALIZABLEATTRIBUTE_TOKEN  = ".custom instance void [System]System.ComponentModel.LocalizableAttribute::.ctor(bool) = ( 01 00 01 00 00 )";
		private const string PROPERTYSTRING_TOKEN  = ".property instance string";

		/// <summary>
		/// Form name set through SetForm. The range-limited getters pass it to
		/// GetStartEndPositionOfInitializeComponents, and GetInfoAllMenuItems compares owner form
		/// names with it, independently of any form name passed as an argument.
		/// </summary>
		private string				m_strForm = "";
		/// <summary>
		/// CResourceItem list filled through AddItem; OrderItems clears it and rebuilds it in menu
		/// order.
		/// </summary>
		private ArrayList			m_arrResourceItems = null;
		private CILFileParser		m_FileParser  = null;
		private ArrayList			m_arrControlItems = null;
		/// <summary>
		/// Rows of the form [parent name, child names...]. When a numeric child count was read,
		/// slot k+1 holds the child whose set_Index is k, and unfilled slots stay "".
		/// </summary>
		private ArrayList           m_arrMenuMatrix = null;
		/// <summary>
		/// Rows of the form [form name, owner name, child names...], one per control or
		/// toolbar-button AddRange, filled on first use by GetInfoAllArray.
		/// </summary>
		public ArrayList            m_arrArrayMatrix = null;
		/// <summary>
		/// Running ID for menu entries. OrderItems resets it to 1, and it is shared across all
		/// top-level items, so IDs keep counting from one menu into the next.
		/// </summary>
		private int					m_iMenuItemCounter;
		/// <summary>
		/// ID handed to the next top-level node built by OrderItems, starting at 1.
		/// </summary>
		private int					m_iLastMainItem;
		private const int			SUBARRAYMATRIX_POSITION = 1;
		/// <summary>
		/// Style written by GetFormBorderStyle when a border-style hit belongs to another form.
		/// </summary>
		private const int			SIZABLE_POSITION = 4;
		/// <summary>
		/// Top-level item whose subtree HandleNode is currently adding; every node added in that
		/// subtree, nested or not, records it as its parent.
		/// </summary>
		private string				m_strSuperParent;
		/// <summary>
		/// Style values written into menu items by HandleNode and by the flat numbering in
		/// GetInfoAllMenuItems.
		/// </summary>
		private const int			MAIN_MENU_VALUE = 0x10; //16;
		private const int			MAIN_LAST_ITEM = 0x90; //144;
		private const int			LAST_ITEM = 0x80; //128;
		private const int			COMBO_DEFAULT_IL_VAULE = 1;
		private const int			DEFAULT_IL_VALUE_COMBOBUTTONSTYLE = 1;
		public const int			FORECOLOR_INPUT_TYPE = 1;
		public const int			BACKCOLOR_INPUT_TYPE = 2;
		public const int			LINKCOLOR_INPUT_TYPE = 3;
		/// <summary>
		/// Number of lines IsRgb steps back from a color setter before testing for FromArgb.
		/// </summary>
		private const int			COUNT_OF_RGB_VALUES = 3;


		/// <summary>
		/// The integer value of these members selects which token GetMaxMinBox searches for.
		/// </summary>
		public enum GETMAXMINBOX_INPUT {MAXIMIZEBOX, MINIMIZEBOX, CONTROLBOX};


		public string GetForm()
		{
			return m_strForm;
		}

		public void SetForm(string strNewForm)
		{
			m_strForm = strNewForm;
		}

		public ArrayList GetListOfItems()
		{
			return m_arrResourceItems;
		}


		/// <summary>
		/// CAllResourceItems
		/// </summary>
		public CAllResourceItems()
		{
			// Creates the parser without a buffer argument; each getter calls ReadBuffer when
			// GetBuffer is still empty.
			m_FileParser		= new CILFileParser();
			m_arrResourceItems	= new ArrayList();
			m_arrControlItems	= new ArrayList();
			m_arrMenuMatrix     = new ArrayList();
			m_arrArrayMatrix	= new ArrayList();
		}


		/// <summary>
		/// CAllResourceItems
		/// </summary>
		public CAllResourceItems(string strBuffer)
		{
			// strBuffer goes straight to the parser; m_strForm stays "" until SetForm is called.
			m_FileParser		= new CILFileParser(strBuffer);
			m_arrResourceItems	= new ArrayList();
			m_arrControlItems	= new ArrayList();
			m_arrMenuMatrix     = new ArrayList();
			m_arrArrayMatrix     = new ArrayList();
			m_strSuperParent    = "";
		}


		/// <summary>
		/// AddItem
		/// </summary>
		public void AddItem(CResourceItem newItem)
		{
			m_arrResourceItems.Add(newItem);
		}

		/// <summary>
		/// GetFormBorderStyle
		/// </summary>
		public bool GetFormBorderStyle(string strFormName, ref int iStyle)
		{
			// Reading GetBuffer and calling ReadBuffer when it is empty is the lazy-load step
			// repeated across the getters.
			string		strBuffer  = m_FileParser.GetBuffer();
			string		strToken   = FORMBORDERSTYLE_TOKEN;

			if (strBuffer == "")
			{
				m_FileParser.ReadBuffer();
				strBuffer = m_FileParser.GetBuffer();
			}
			
			// Without any InitializeComponent in the buffer no setting can be tied to a form, so
			// the call fails early.
			int		iInitFormPos = m_FileParser.GetBuffer().IndexOf(INIT_COMPONENT);
			if (iInitFormPos < 0)
			{
				return false;
			}

			if (strBuffer != "" && strFormName != "")
			{
				int iPosition = 0;
				
				do
				{
					// Searches the whole buffer rather than one InitializeComponent range, so hits
					// from every form are visited in order.
					iPosition = strBuffer.IndexOf(strToken, iPosition);

					if (iPosition >= 0)
					{
						string		strResult     = m_FileParser.GetPreviousLine(iPosition);
						string		strSearch	  = strFormName + "::";
						int			iPos		  = 0;
						int			iTempInitPos = 0;

						// The line just before the setter call supplies the ldc.i4 value, which is
						// written to iStyle before the owning form is known.
						m_FileParser.GetLdci4UniConstant(strResult, ref iStyle);
						m_FileParser.SetPosition(iPosition);

						// Walks backwards line by line, relying on each GetPreviousLine call
						// moving the parser position, until the header containing
						// ::InitializeComponent. The hit belongs to strFormName only if that
						// header contains strFormName followed by "::".
						do
						{
							strResult = m_FileParser.GetPreviousLine(m_FileParser.GetPosition());
							iTempInitPos = strResult.IndexOf(INIT_COMPONENT);
							if (iTempInitPos >= 0)
							{
								iPos = strResult.IndexOf(strSearch);
								if (iPos >= 0)
								{
									return true;
								}
								else
								{
									// A hit inside another form's InitializeComponent resets
									// iStyle to SIZABLE_POSITION, and scanning continues with the
									// next hit.
									iStyle = SIZABLE_POSITION; //sizable window
									break;
								}
							}
						} while (m_FileParser.GetCurrentLineStart(
							m_FileParser.GetPosition()) > 1);
					}
					
					if (iPosition != -1)
						iPosition++;
				}
				while (iPosition >= 0);
				// Reached after the last hit. iStyle keeps the caller's value when there was no
				// hit and holds SIZABLE_POSITION when every hit belonged to another form; either
				// way the result is true.
				return true;
			}
			return false;
		}


		/// <summary>
		/// GetTrackBarTickStyle
		/// </summary>
		public bool GetTrackBarTickStyle(string strForm, string strControlName, ref int iStyle)
		{
			// Scans the whole buffer for set_TickStyle. On each hit, the line before gives the
			// value and the line before that gives form and field name, which must equal strForm
			// and strControlName. Every match overwrites iStyle, so the last one in the buffer
			// wins.
			string		strBuffer  = m_FileParser.GetBuffer();
			string		strToken   = TICKSTYLE_TOKEN;
			bool		bItemFound = false;

			if (strBuffer == "")
			{
				m_FileParser.ReadBuffer();
				strBuffer = m_FileParser.GetBuffer();
			}
			
			int		iInitFormPos = m_FileParser.GetBuffer().IndexOf(INIT_COMPONENT);
			if (iInitFormPos < 0)
			{
				return false;
			}
			
			if (strBuffer != "" && strForm != "")
			{
				int iPosition = 0;
				int iStartPosition = 0;

				string		strPrevLine    = "";
				string		strCurrentLine = "";
				string		strResultForm  = "";
				string		strToken1      = "";

				do
				{
					m_FileParser.SetPosition(iStartPosition + 1);
					strResultForm  = "";
					strToken1 = "";

					if ((iPosition = strBuffer.IndexOf(strToken, iPosition)) >= 0)
					{
						iStartPosition = iPosition;
						m_FileParser.SetPosition(iPosition);

						strPrevLine = m_FileParser.GetPreviousLine(
							m_FileParser.GetPosition());
						strCurrentLine = m_FileParser.GetPreviousLine(
							m_FileParser.GetPosition());
						m_FileParser.GetFormName(strCurrentLine, ref strResultForm);
						m_FileParser.ResolveToken(strCurrentLine, ref strToken1);

						if (strForm == strResultForm && strControlName == strToken1)
						{
							m_FileParser.GetLdci4UniConstant(strPrevLine, 
								ref iStyle);
							bItemFound = true;
						}
					}
					if (iPosition < 0)
					{
						break;
					}
					// Stepping one character past the hit lets IndexOf find the next occurrence; a
					// miss leaves iPosition at -1 and ends the loop above.
					iPosition++;
				}
				while (true);

				return bItemFound;
			}
			return false;
		}


		/// <summary>
		/// GetControlBorderStyle
		/// </summary>
		public bool GetControlBorderStyle(string strForm, string strControlName, ref int iStyle)
		{
			// Same scan as GetTrackBarTickStyle but over set_BorderStyle, and only inside the
			// InitializeComponent range found for m_strForm.
			string		strBuffer  = m_FileParser.GetBuffer();
			string		strToken   = CONTROLBORDERSTYLE_TOKEN;
			bool		bItemFound = false;

			if (strBuffer == "")
			{
				m_FileParser.ReadBuffer();
				strBuffer = m_FileParser.GetBuffer();
			}
			int		iInitFormPos = 0;
			int		iInitEndPos = 0;
			
			iInitFormPos = m_FileParser.GetBuffer().IndexOf(INIT_COMPONENT);
			if (iInitFormPos >= 0)
			{
				// Narrows iInitFormPos..iInitEndPos to m_strForm's InitializeComponent. The
				// searches below pass a count of iInitEndPos - iPosition + 1 so the end position
				// itself is included; for example, iPosition 100 and iInitEndPos 250 search 151
				// characters.
				m_FileParser.GetStartEndPositionOfInitializeComponents(m_strForm, 
					ref iInitFormPos, ref iInitEndPos);
			}
			else
			{
				return false;
			}

			if (strBuffer != "" && strForm != "")
			{
				int iPosition = 0;
				// iStartPosition only feeds SetPosition; the text search itself advances through
				// iPosition.
				int iStartPosition = iInitFormPos;

				string		strPrevLine    = "";
				string		strCurrentLine = "";
				string		strResultForm  = "";
				string		strToken1      = "";

				do
				{
					m_FileParser.SetPosition(iStartPosition + 1);
					strResultForm  = "";
					strToken1 = "";

					if ((iPosition = strBuffer.IndexOf(strToken, iPosition, 
						 (iInitEndPos - iPosition + 1))) >= 0)
					{
						iStartPosition = iPosition;
						m_FileParser.SetPosition(iPosition);

						strPrevLine = m_FileParser.GetPreviousLine(
							m_FileParser.GetPosition());
						strCurrentLine = m_FileParser.GetPreviousLine(
							m_FileParser.GetPosition());
						m_FileParser.GetFormName(strCurrentLine, ref strResultForm);
						m_FileParser.ResolveToken(strCurrentLine, ref strToken1);

						if (strForm == strResultForm && strControlName == strToken1)
						{
							m_FileParser.GetLdci4UniConstant(strPrevLine, 
								ref iStyle);
							bItemFound = true;
						}
					}
					if (iPosition < 0)
					{
						break;
					}
					iPosition++;
				}
				while (true);
				return bItemFound;
			}
			return false;
		}


		/// <summary>
		/// GetComboDropDownStyle
		/// </summary>
		public bool GetComboDropDownStyle(string strForm, string strControlName, ref int iStyle)
		{
			// Same range-limited scan for DropDownStyle, except that a missing setting is not
			// reported as failure.
			string		strBuffer  = m_FileParser.GetBuffer();
			string		strToken   = DROPDOWN_TOKEN;

			if (strBuffer == "")
			{
				m_FileParser.ReadBuffer();
				strBuffer = m_FileParser.GetBuffer();
			}

			int		iInitFormPos = 0;
			int		iInitEndPos = 0;
			
			iInitFormPos = m_FileParser.GetBuffer().IndexOf(INIT_COMPONENT);
			if (iInitFormPos >= 0)
			{
				m_FileParser.GetStartEndPositionOfInitializeComponents(m_strForm, 
					ref iInitFormPos, ref iInitEndPos);
			}
			else
			{
				return false;
			}

			if (strBuffer != "" && strForm != "")
			{
				int iPosition = 0;
				int iStartPosition = iInitFormPos;

				string		strPrevLine    = "";
				string		strCurrentLine = "";
				string		strResultForm  = "";
				string		strToken1      = "";
				bool		bItemFound     = false;

				do
				{
					m_FileParser.SetPosition(iStartPosition + 1);
					strResultForm  = "";
					strToken1 = "";

					if ((iPosition = strBuffer.IndexOf(strToken, iPosition, 
						(iInitEndPos - iPosition + 1))) >= 0)
					{
						iStartPosition = iPosition;
						m_FileParser.SetPosition(iPosition);

						strPrevLine = m_FileParser.GetPreviousLine(
							m_FileParser.GetPosition());
						strCurrentLine = m_FileParser.GetPreviousLine(
							m_FileParser.GetPosition());
						m_FileParser.GetFormName(strCurrentLine, ref strResultForm);
						m_FileParser.ResolveToken(strCurrentLine, ref strToken1);

						if (strForm == strResultForm && strControlName == strToken1)
						{
							m_FileParser.GetLdci4UniConstant(strPrevLine, 
								ref iStyle);
							bItemFound = true;
						}
					}
					if (iPosition < 0)
					{
						break;
					}
					iPosition++;
				}
				while (true);

				// With no match, iStyle is set to COMBO_DEFAULT_IL_VAULE and the method still
				// returns true.
				if (!bItemFound)
				{
					iStyle = COMBO_DEFAULT_IL_VAULE; //default
				}
				return true;
			}
			return false;
		}


		/// <summary>
		/// Walks forward from iPos with GetNextLine to the first line containing
		/// ::InitializeComponent and reports whether that line contains strCurrentForm. Any
		/// exception thrown during the walk yields false.
		/// </summary>
		private bool IsCurrentForm(int iPos, string strCurrentForm)
		{
			string		strCurrentLine = "";
			bool		bStop = false;
			int			iPosition = 0;
			int			iPos2 = 0;
			
			m_FileParser.SetPosition(iPos);
			try
			{
				do
				{
					strCurrentLine = m_FileParser.GetNextLine(
						m_FileParser.GetPosition());
					iPosition = strCurrentLine.IndexOf(INIT_COMPONENT);
					if (iPosition >= 0)
					{
						bStop = true;
						iPos2 = strCurrentLine.IndexOf(strCurrentForm);
						if (iPos2 >= 0)
						{
							return true;
						}
					}
				} while (!bStop);

				return false;
			}
			catch (Exception)
			{}
			return false;
		}


		/// <summary>
		/// GetControlColor
		/// </summary>
		/// 
		public bool GetControlColor(string strFormIn, string strControlName, 
			int iColorType, ref Color cRGB)
		{
			// The token follows iColorType. IsRgb classifies each hit as a named color or a
			// FromArgb call, and the owner line sits at a different distance above the hit in each
			// case.
			string		strToken    = "";
			string		strPrevLine    = "";
			string		strCurrentLine = "";
			string		strResultForm  = "";
			string		strToken1      = "";
			string		strBuffer  = m_FileParser.GetBuffer();

			if (iColorType == FORECOLOR_INPUT_TYPE)
			{
				strToken   = FORECOLOR_TOKEN;
			}
			if (iColorType == BACKCOLOR_INPUT_TYPE)
			{
				strToken   = BACKCOLOR_TOKEN;
			}
			if (iColorType == LINKCOLOR_INPUT_TYPE)
			{
				strToken   = LINKCOLOR_TOKEN;
			}

			if (strBuffer == "")
			{
				m_FileParser.ReadBuffer();
				strBuffer = m_FileParser.GetBuffer();
			}

			int		iInitFormPos = 0;
			int		iInitEndPos = 0;
			
			iInitFormPos = m_FileParser.GetBuffer().IndexOf(INIT_COMPONENT);
			if (iInitFormPos >= 0)
			{
				m_FileParser.GetStartEndPositionOfInitializeComponents(m_strForm, 
					ref iInitFormPos, ref iInitEndPos);
			}
			else
			{
				return false;
			}

			if (strBuffer != "" && strFormIn != "")
			{
				int iPosition = iInitFormPos;
				int iStartPosition = 0;
				do
				{
					m_FileParser.SetPosition(iStartPosition + 1);
					if ((iPosition = strBuffer.IndexOf(strToken, iPosition, 
						(iInitEndPos - iPosition + 1))) >= 0)
					{
						iStartPosition = iPosition;
						m_FileParser.SetPosition(iPosition);
						strCurrentLine = m_FileParser.GetCurrentLine(iPosition);
						int iArgbType = 0;
						// IsRgb leaves the parser position as it found it and returns the line
						// distance to the owner in iArgbType.
						if (IsRgb(iPosition, ref iArgbType) == false)
						{
							strPrevLine = m_FileParser.GetPreviousLine(
								m_FileParser.GetPosition());
							strCurrentLine = m_FileParser.GetPreviousLine(
								m_FileParser.GetPosition());
							m_FileParser.GetFormName(strCurrentLine, 
								ref strResultForm);
							m_FileParser.ResolveToken(strCurrentLine, 
								ref strToken1);

							// Both resolved names being empty is the case treated as the form's
							// own property. It counts only when the caller passed the form name as
							// control name and IsCurrentForm confirms that the next
							// InitializeComponent line names that form.
							if (strToken1 == strResultForm && strToken1 == "" &&
								strFormIn == strControlName)
							{
								if (IsCurrentForm(iPosition, strFormIn))
								{
									string		strColorName = "";
									// The line just above the setter holds the color name; for
									// example, "Red" is turned into Color.Red by
									// ColorConverter.ConvertFromString.
									m_FileParser.ResolveToken(strPrevLine, 
										ref strColorName);

									// Create a ColorConverter object.
									ColorConverter colConv = new ColorConverter();

									// Create and return a Color object from a string
									cRGB = (Color)(colConv.ConvertFromString(strColorName));
									return true;
								}
							}
							else if (strToken1 == strControlName && 
								strResultForm == strFormIn)
							{
								string		strColorName = "";
								m_FileParser.ResolveToken(strPrevLine, 
									ref  strColorName);

								// Create a ColorConverter object.
								ColorConverter colConv = new ColorConverter();

								// Create and return a Color object from a string
								cRGB = (Color)colConv.ConvertFromString(strColorName);
								return true;
							}
						}
						else	//color rgb
						{
							// GetRGBTokenAndForm moves the parser, so the position is saved and
							// restored around it.
							int iCurrentPosition = m_FileParser.GetPosition();
							GetRGBTokenAndForm(iPosition, iArgbType, ref strToken1, 
								ref strResultForm);
							m_FileParser.SetPosition(iCurrentPosition);
							
							if (strToken1 == strResultForm && strToken1 == "" &&
								strFormIn == strControlName)
							{
								if (IsCurrentForm(iPosition, strFormIn))
								{
									GetRGBColor(iPosition, iArgbType, ref cRGB);
									return true;
								}
							}
							else if (strToken1 == strControlName && 
								strResultForm == strFormIn)
							{
								GetRGBColor(iPosition, iArgbType, ref cRGB);								
								return true;
							}
						}
					}
					if (iPosition < 0)
					{
						break;
					}
					iPosition++;
				}
				while (true);
			}
			return false;
		}


		/// <summary>
		/// Skips 3 lines (type 7) or 4 (type 9) above the setter, then reads blue, green and red,
		/// plus alpha for type 9, from the next earlier lines through GetLdci4UniConstant. With the
		/// owner line this spans 3+3+1 = 7 or 4+4+1 = 9 lines, which is why the same type values
		/// serve as line counts in GetRGBTokenAndForm.
		/// </summary>
		private bool GetRGBColor(int iPos, int iArgbType, ref Color cRGB)
		{
			string		strCurrentLine = "";

			m_FileParser.SetPosition(iPos);
			strCurrentLine = m_FileParser.GetCurrentLine(iPos);
			
			int			iNumberOfLines = 0;
			if (iArgbType == 9)
			{
				iNumberOfLines = 4;
			}
			else
			{
				iNumberOfLines = 3;
			}

			for (int i = 0; i < iNumberOfLines; i++)
			{
				strCurrentLine = m_FileParser.GetPreviousLine(
					m_FileParser.GetPosition());
			}
			int iBlue		= 0;
			int iGreen		= 0;
			int iRed		= 0;
			int iAlpha		= 0;

			//get blue
			strCurrentLine = m_FileParser.GetPreviousLine(
				m_FileParser.GetPosition());
			m_FileParser.GetLdci4UniConstant(strCurrentLine, ref iBlue);

			//get green
			strCurrentLine = m_FileParser.GetPreviousLine(
				m_FileParser.GetPosition());
			m_FileParser.GetLdci4UniConstant(strCurrentLine, ref iGreen);
			
			//get red
			strCurrentLine = m_FileParser.GetPreviousLine(
				m_FileParser.GetPosition());
			m_FileParser.GetLdci4UniConstant(strCurrentLine, ref iRed);
						
			if (iArgbType == 9)
			{
				strCurrentLine = m_FileParser.GetPreviousLine(
					m_FileParser.GetPosition());
				m_FileParser.GetLdci4UniConstant(strCurrentLine, ref iAlpha);
			}

			if (iArgbType == 9)
			{
				// Example: ldc.i4 255, 10, 20, 30 read backwards gives iBlue=30, iGreen=20,
				// iRed=10, iAlpha=255, so FromArgb(255, 10, 20, 30).
				cRGB = Color.FromArgb(iAlpha, iRed, iGreen, iBlue);
			}
			else
			{
				// The three-argument Color.FromArgb gives an opaque color.
				cRGB = Color.FromArgb(iRed, iGreen, iBlue);
			}
			return true;
		}


		/// <summary>
		/// Steps back iArgbType lines from the setter to the owner line, then resolves its field
		/// name and form name from that line.
		/// </summary>
		private void GetRGBTokenAndForm(int iPos, int iArgbType, ref string strToken, 
			ref string strForm)
		{
			string		strCurrentLine = "";

			m_FileParser.SetPosition(iPos);
			strCurrentLine = m_FileParser.GetCurrentLine(iPos);
			
			for (int i = 0; i < iArgbType; i++)
			{
				strCurrentLine = m_FileParser.GetPreviousLine(
					m_FileParser.GetPosition());
			}
			m_FileParser.ResolveToken(strCurrentLine, ref strToken);
			m_FileParser.GetFormName(strCurrentLine, ref strForm);
		}


		/// <summary>
		/// Saves the parser position and tests the third line above iPos for FromArgb, giving type
		/// 7, then the fourth line, giving type 9. The saved position is restored on every path.
		/// </summary>
		private bool IsRgb(int iPos, ref int iType)
		{
			string		strCurrentLine = "";
			int			iPosition      = 0;
			int			iPosOrg        = 0;

			iPosOrg = m_FileParser.GetPosition();
			m_FileParser.SetPosition(iPos);
			strCurrentLine = m_FileParser.GetCurrentLine(iPos);
			
			for (int i = 0; i < COUNT_OF_RGB_VALUES; i++)
			{
				strCurrentLine = m_FileParser.GetPreviousLine(
					m_FileParser.GetPosition());
			}
			iPosition = strCurrentLine.IndexOf(FROMARGB_TOKEN);

			if (iPosition >= 0)	//RGB
			{
				m_FileParser.SetPosition(iPosOrg);
				iType = 7;
				return true;
			}
			else
			{
				int iCurrentPosition      = m_FileParser.GetPosition();
				strCurrentLine			  = "";
				strCurrentLine            = m_FileParser.GetPreviousLine(
										    m_FileParser.GetPosition());
				iPosition                 = strCurrentLine.IndexOf(FROMARGB_TOKEN);

				if (iPosition >= 0)	//RGBA
				{
					m_FileParser.SetPosition(iPosOrg);
					iType = 9;
					return true;
				}
			}

			m_FileParser.SetPosition(iPosOrg);
			return false;
		}


		/// <summary>
		/// GetToolBarButtonStyle
		/// </summary>
		public bool GetToolBarButtonStyle(string strForm, string strControlName, 
											 ref int iStyle)
		{
			// Scans the whole buffer for ToolBarButtonStyle with the usual value-line and
			// owner-line pair; the first matching hit returns immediately.
			string		strPrevLine    = "";
			string		strCurrentLine = "";
			string		strResultForm  = "";
			string		strToken		= "";
			string		strControlToken = "";
			
			string		strBuffer = m_FileParser.GetBuffer();

			if (strBuffer == "")
			{
				m_FileParser.ReadBuffer();
				strBuffer = m_FileParser.GetBuffer();
			}

			int iPosition = 0;
			
			iPosition = m_FileParser.GetBuffer().IndexOf(INIT_COMPONENT);
			if (iPosition < 0)
			{
				return false;
			}

			strToken = TOOLBARBUTTONSTYLE_TOKEN;
			if (strBuffer != "" && strForm != "" && strControlName != "")
			{
				int iStartPosition = 0;
				
				do
				{
					m_FileParser.SetPosition(iStartPosition);
					iStartPosition = strBuffer.IndexOf(strToken, iStartPosition);
					iPosition = iStartPosition;
					
					if (iStartPosition >= 0)
					{
						m_FileParser.SetPosition(iPosition);
						strPrevLine = m_FileParser.GetPreviousLine(
							m_FileParser.GetPosition());
						strCurrentLine = m_FileParser.GetPreviousLine(
							m_FileParser.GetPosition());
						m_FileParser.ResolveToken(strCurrentLine, ref strControlToken);
						m_FileParser.GetFormName(strCurrentLine, ref strResultForm);
					
						if (strControlToken == strControlName && 
							strResultForm == strForm)
						{
							m_FileParser.GetLdci4UniConstant(strPrevLine, 
								ref iStyle);
							return true;
							
						}
					}
					// Reaching the end of the buffer without a match sets
					// DEFAULT_IL_VALUE_COMBOBUTTONSTYLE and still returns true.
					if (iStartPosition < 0)
					{
						iStyle = DEFAULT_IL_VALUE_COMBOBUTTONSTYLE;
						return true;
					}
					iStartPosition++;
				}
				while (true);
			}
			return false;
		}


		/// <summary>
		/// GetTabControlMultiline
		/// </summary>
		public bool GetTabControlMultiline(string strForm, 
			string strControlName, ref bool bMultiline)
		{
			// Same whole-buffer scan as GetToolBarButtonStyle over set_Multiline, converting the
			// constant to a bool.
			string		strPrevLine    = "";
			string		strCurrentLine = "";
			string		strResultForm  = "";
			string		strToken		= "";
			string		strControlToken = "";
			
			string		strBuffer = m_FileParser.GetBuffer();

			if (strBuffer == "")
			{
				m_FileParser.ReadBuffer();
				strBuffer = m_FileParser.GetBuffer();
			}

			int iPosition = 0;
			
			iPosition = m_FileParser.GetBuffer().IndexOf(INIT_COMPONENT);
			if (iPosition < 0)
			{
				return false;
			}

			strToken = "set_Multiline";
			if (strBuffer != "" && strForm != "" && strControlName != "")
			{
				int iStartPosition = 0;
				
				do
				{
					m_FileParser.SetPosition(iStartPosition);
					iStartPosition = strBuffer.IndexOf(strToken, iStartPosition);
					iPosition = iStartPosition;
					
					if (iStartPosition >= 0)
					{
						m_FileParser.SetPosition(iPosition);
						strPrevLine = m_FileParser.GetPreviousLine(
							m_FileParser.GetPosition());
						strCurrentLine = m_FileParser.GetPreviousLine(
							m_FileParser.GetPosition());
						m_FileParser.ResolveToken(strCurrentLine, ref strControlToken);
						m_FileParser.GetFormName(strCurrentLine, ref strResultForm);
					
						if (strControlToken == strControlName && 
							strResultForm == strForm)
						{
							int			iResult = 0;
							m_FileParser.GetLdci4UniConstant(strPrevLine, 
								ref iResult);
							// A constant of 0 gives false and 1 gives true; any other constant
							// leaves bMultiline as passed but still returns true.
							if (iResult == 0)
							{
								bMultiline = false;
							}
							else if (iResult == 1)
							{
								bMultiline = true;
							}
							return true;
							
						}
					}
					// No match at all reports bMultiline false with a true result.
					if (iStartPosition < 0)
					{
						bMultiline = false;
						return true;
					}
					iStartPosition++;
				}
				while (true);
			}
			return false;
		}


		/// <summary>
		/// IsControl
		/// </summary>
		public bool IsControl(string strToken)
		{
			string		strBuffer = m_FileParser.GetBuffer();

			if (strBuffer == "")
			{
				m_FileParser.ReadBuffer();
				strBuffer = m_FileParser.GetBuffer();
			}

			string		strTokenPart1   = "";
			string		strTokenPart2   = "";
			int			iPosition = 0;
			int			iPosTemp = 0;
			
			// The token must contain a dot with text on both sides, so ".Text", "button1." and
			// "button1" all fail here.
			iPosition = strToken.IndexOf(".");
			if (iPosition <   1 || 
				iPosition == strToken.Length - 1)
			{
				return false;
			}
		
			// Splits at the first dot: "button1.Text" gives "button1" and "Text", while "a.b.c"
			// gives "a" and "b.c".
			strTokenPart1 = strToken.Substring(0, iPosition);
			strTokenPart2 = strToken.Substring(iPosition + 1, 
				strToken.Length - iPosition - 1);
			
			iPosition = 0;
			if (strBuffer != "")
			{
				// Each part is only checked for appearing somewhere in the buffer; the two need
				// not be on the same line or near each other.
				iPosition = strBuffer.IndexOf(strTokenPart1);

				//test if strTokenPart1 is control
				if (iPosition >= 0) 
				{
					iPosTemp = strBuffer.IndexOf(strTokenPart2);
					if (iPosTemp >= 0)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			return false;
		}


		/// <summary>
		/// SearchControlParent
		/// </summary>
		public bool SearchControlParent(string strForm, string strItemName, ref string strRet)
		{
			// m_arrArrayMatrix is built on first use and reused afterwards.
			if (m_arrArrayMatrix.Count == 0)
			{
				GetInfoAllArray();
			}
			ArrayList	arrSubList = null;
			
			for (int i = 0; i < m_arrArrayMatrix.Count; i++)
			{
				arrSubList = (ArrayList)m_arrArrayMatrix[i];
				// IndexOf > 1 skips slots 0 and 1, so only child entries match. The owner in slot
				// 1 is returned when strForm equals either slot 0 or slot 1; for example, row
				// ["Form1", "panel1", "button1"] with item "button1" and form "Form1" gives
				// "panel1".
				int iPosition = arrSubList.IndexOf(strItemName);
				if (iPosition > 1)
				{
					if ((string)arrSubList[0] == strForm || 
						(string)arrSubList[1] == strForm)
					{
						strRet = (string)arrSubList[1];
						return true;
					}
				}
			}
			return false;
		}


		/// <summary>
		/// GetInfoAllArray
		/// </summary>
		private ArrayList GetInfoAllArray()
		{			
			string		strBuffer = m_FileParser.GetBuffer();

			if (strBuffer == "")
			{
				m_FileParser.ReadBuffer();
				strBuffer = m_FileParser.GetBuffer();
			}
			
			if (strBuffer != "")
			{
				// Use the IndexOf method to find the string.
				int iPosition = 0;
				int iNumberOfItems = 0;
				int iTempPosition = 0;
				int iTempCounter = 0;
				int iArrayCounter = 0;
				string		strResult     = "";
				string		strResultForm = "";
				bool		bResult       = false;

				do
				{
					m_FileParser.SetPosition(iTempCounter + 1);
					bResult = false;
					// An AddRange counts only when its line contains ControlCollection or
					// ToolBarButtonCollection. Others are stepped over with continue, which in
					// this do-while(true) goes straight to the next search.
					if ((iPosition = strBuffer.IndexOf(ADDRANGE_TOKEN, iPosition)) >= 0)
					{
						string		 strCurrentLine = m_FileParser.GetCurrentLine(iPosition);
						int			 iTempCounter2 = 0;
						iTempCounter2 = strCurrentLine.IndexOf("ControlCollection");
						if (iTempCounter2 == -1)
						{
							iTempCounter2 = strCurrentLine.IndexOf("ToolBarButtonCollection");
							if (iTempCounter2 < 0)
							{
								iPosition++;
								continue;
							}
						}
						
						iTempCounter = iPosition;
						m_FileParser.SetPosition(iPosition);
						// Walks back to the newarr line. The line before it gives the element
						// count via ldc.i4, and two lines further back is the line naming the
						// collection owner.
						do
						{
							strResult = m_FileParser.GetPreviousLine(
								m_FileParser.GetPosition());
							iTempPosition = strResult.IndexOf(NEWARR_TOKEN);
						}
						while (iTempPosition < 0);

						strResult = m_FileParser.GetPreviousLine(
							m_FileParser.GetPosition());
						m_FileParser.GetLdci4UniConstant(strResult, ref iNumberOfItems);
						strResult = m_FileParser.GetPreviousLine(
							m_FileParser.GetPosition());
						iTempPosition = m_FileParser.GetPosition();
						strResult = m_FileParser.GetPreviousLine(iTempPosition);

						// New row: slot 0 takes the form name and slot 1 the owner field name,
						// both read from the same line.
						ArrayList arrSubList = new ArrayList();
						m_arrArrayMatrix.Add(arrSubList);
						m_FileParser.GetFormName(strResult, ref strResultForm);
						((ArrayList)m_arrArrayMatrix[iArrayCounter]).Add(strResultForm);
						m_FileParser.ResolveToken(strResult, ref strResultForm);
						m_FileParser.SetPosition(iTempPosition);
						((ArrayList)m_arrArrayMatrix[iArrayCounter]).Add(strResultForm);

						// An empty owner name leaves bResult false, which lets the child loop
						// overwrite slot 1 with the form name read from each child line.
						if (strResultForm != "")
						{
							bResult = true;
						}
						iArrayCounter++;
						// Reads forward until iNumberOfItems lines containing "::" have been seen.
						// Lines without it are skipped without counting, and each counted line
						// adds one resolved field name.
						for (int i=0; i < iNumberOfItems;)
						{
							strResult = m_FileParser.GetNextLine(m_FileParser.GetPosition());
							iTempPosition = strResult.IndexOf("::");
							if (iTempPosition < 0)
							{
								continue;
							}
							if (bResult == false)
							{
								m_FileParser.GetFormName(strResult, 
									ref strResultForm);
								((ArrayList)m_arrArrayMatrix[iArrayCounter - 1])[1] = strResultForm;
							}
							m_FileParser.ResolveToken(strResult, ref strResultForm);
							((ArrayList)m_arrArrayMatrix[iArrayCounter - 1]).Add(strResultForm);
							i++;
						}
					}
					if (iPosition < 0)
					{
						break;
					}
					iPosition++;
				}
				while (true);
			}
			return m_arrArrayMatrix;
		}


		/// <summary>
		/// GetMaxMinBox
		/// </summary>
		public bool GetMaxMinBox(string strFormName, int iType, ref bool	bEnabled)
		{
			// Only a hit with constant 0 whose enclosing InitializeComponent header names
			// strFormName turns the box off. Every other outcome, including no hit at all, reports
			// enabled.
			string		strBuffer = m_FileParser.GetBuffer();
			string		strToken  = "";

			// ----------------
			if (iType == (int)GETMAXMINBOX_INPUT.MAXIMIZEBOX)
			{
				strToken = MAXIMIZEBOX_TOKEN;
			}

			if (iType == (int)GETMAXMINBOX_INPUT.MINIMIZEBOX)
			{
				strToken = MINIMIZEBOX_TOKEN;
			}

			if (iType == (int)GETMAXMINBOX_INPUT.CONTROLBOX)
			{
				strToken = CONTROLBOX_TOKEN;
			}

			// ----------------
			if (strToken == "")
			{
				return false;
			}

			// ----------------
			int iInitFormPos = 0;
			int iInitEndPos = 0;

			// This search and the range lookup use the parser buffer as it stands, before the lazy
			// load further down.
			iInitFormPos = m_FileParser.GetBuffer().IndexOf(INIT_COMPONENT);
			if (iInitFormPos >= 0)
			{
				m_FileParser.GetStartEndPositionOfInitializeComponents(m_strForm, 
					ref iInitFormPos, ref iInitEndPos);
			}
			else
			{
				return false;
			}


			// ----------------
			if (strBuffer == "")
			{
				m_FileParser.ReadBuffer();
				strBuffer = m_FileParser.GetBuffer();
			}
			// ----------------

			if (strBuffer != "" && strFormName != "")
			{
				int iPosition = iInitFormPos;

				do
				{
					iPosition = strBuffer.IndexOf(strToken, iPosition, 
						(iInitEndPos - iPosition + 1));
					if (iPosition >= 0)
					{
						string		strResult     = m_FileParser.GetPreviousLine(iPosition);
						string		strSearch	  = strFormName + "::";
						int			iPos		  = 0;
						int			iTempInitPos  = 0;
						int			iStyle		  = 0;

						m_FileParser.GetLdci4UniConstant(strResult, ref iStyle);
						// Only a zero constant is examined further; nonzero hits are passed over.
						if (iStyle == 0)
						{
							m_FileParser.SetPosition(iPosition);
							do
							{
								strResult = m_FileParser.GetPreviousLine(
									m_FileParser.GetPosition());
								iTempInitPos = strResult.IndexOf(INIT_COMPONENT);
								if (iTempInitPos >= 0)
								{
									iPos = strResult.IndexOf(strSearch);
									if (iPos >= 0)
									{
										bEnabled = false;
										return true;
									}
									else
									{
										break;
									}
								}
							} while (m_FileParser.GetCurrentLineStart(
								m_FileParser.GetPosition()) > 1);
						}
					}
					
					if (iPosition != -1)
						iPosition++;
				}
				while (iPosition >= 0);
				bEnabled = true;
				return true;
			}
			return false;
		}


		/// <summary>
		/// GetInfoAllMenuItems
		/// </summary>
		public bool GetInfoAllMenuItems(ref ArrayList arrReturnList)
		{
			// Builds the parent/child menu matrix from get_MenuItems() blocks in m_strForm's
			// InitializeComponent, then reorders m_arrResourceItems through OrderItems. Without
			// such blocks it falls back to flat numbering and returns false.
			int			iNumberOfItems = 0;

			if (m_arrArrayMatrix.Count == 0)
			{
				GetInfoAllArray();
			}
			// Proceeds only when ReadBuffer returns a positive value; otherwise control falls
			// through to the flat numbering below with iNumberOfItems still 0.
			if (m_FileParser.ReadBuffer() > 0)
			{
				int			iMenuIndex = 0;
				int			iPosition1 = 0;
				string		strMenuParent    = "";
				string		strResultForm = "";
				int			iMenuArrayCount = 0;
				int			iNamePos   = 0;

				// m_strForm must be set through SetForm first, because its InitializeComponent
				// range bounds the menu search.
				if (m_strForm == "")
				{
					return false;
				}
				
				int			iPos = 0;
				int			iTempInitPos = 0;

				iPos = m_FileParser.GetBuffer().IndexOf(INIT_COMPONENT);
				if (iPos >= 0)
				{
					m_FileParser.GetStartEndPositionOfInitializeComponents(m_strForm, ref iPos, 
						ref iTempInitPos);
				}
				else
				{
					// Flat numbering. With four items, item 1 gets MAIN_LAST_ITEM and ID 0, item 2
					// gets style 0 and ID 1, and item 3 gets LAST_ITEM and ID 2; item 0 is
					// untouched.
					if (m_arrResourceItems.Count > 1)
					{
						((CResourceItem)m_arrResourceItems[1]).SetItemStyle(MAIN_LAST_ITEM);
						((CResourceItem)m_arrResourceItems[1]).SetItemID(iNumberOfItems);
						for (int i=2; i < m_arrResourceItems.Count-1; i++)
						{
							iNumberOfItems++;
							((CResourceItem)m_arrResourceItems[i]).SetItemStyle(0);
							((CResourceItem)m_arrResourceItems[i]).SetItemID(iNumberOfItems);
						}
						((CResourceItem)m_arrResourceItems[m_arrResourceItems.Count-1]).SetItemStyle(LAST_ITEM);
						((CResourceItem)m_arrResourceItems[m_arrResourceItems.Count-1]).SetItemID(iNumberOfItems+1);
					}
					arrReturnList = m_arrResourceItems;
					return false;
				}

				string		strToken    = MENU_ARRAY_TOKEN;

				do
				{
					strMenuParent = "";

					if ((iPosition1 = m_FileParser.GetBuffer().IndexOf(strToken, 
						 iPosition1, (iTempInitPos - iPosition1 + 1))) >= 0)
					{
						string		strCurrentLine    = m_FileParser.GetPreviousLine(iPosition1);		

						int			iTempLength            = 0;
						int			iNumberOfChr           = 0;

						// Keeps the longest item name found on the line, so "menuItem10" wins over
						// "menuItem1" when both are substrings.
						for (int i = 0; i < m_arrResourceItems.Count; i++)
						{
							iNamePos = strCurrentLine.IndexOf(((CResourceItem)m_arrResourceItems[i]).GetItemName());
							if (iNamePos >= 0)
							{
								if (iTempLength < ((CResourceItem)m_arrResourceItems[i]).GetItemName().Length)
								{
									iTempLength    = ((CResourceItem)m_arrResourceItems[i]).GetItemName().Length;
									iNumberOfChr   = i;
								}
							}
						}

						if (iTempLength > 0)
						{
							m_FileParser.GetFormName(strCurrentLine, ref strResultForm);
							if (strResultForm == m_strForm)
							{
								strMenuParent = ((CResourceItem)m_arrResourceItems[iNumberOfChr]).GetItemName();

								// Finds or adds the matrix row for this parent, so repeated
								// get_MenuItems() blocks for one parent share a single row.
								iMenuIndex = -1;
								for (int i=0; i < m_arrMenuMatrix.Count; i++)
								{
									if ((string)((ArrayList)m_arrMenuMatrix[i])[0] == strMenuParent)
									{
										iMenuIndex = i;
										break;
									}
								}

								if (iMenuIndex == -1)
								{
									iMenuIndex = m_arrMenuMatrix.Count;
									ArrayList arrSubList = new ArrayList();
									m_arrMenuMatrix.Add(arrSubList);
									((ArrayList)m_arrMenuMatrix[iMenuIndex]).Add(strMenuParent);
								}
							}
						}
						// Children are collected only when the owner form matched m_strForm and a
						// parent name was found.
						if (strResultForm == m_strForm && strMenuParent != "")
						{
							iMenuArrayCount++;
							//now take an int
							string		strTemp = m_FileParser.GetNextLine(
								iPosition1);
							bool		bFound = false;
							// The line after the match supplies the child count. If no constant
							// can be read, the block is treated as one child appended to the row
							// rather than placed by index.
							if (m_FileParser.GetLdci4UniConstant(strTemp, ref iNumberOfItems) == false)
							{
								bFound = true;
								iNumberOfItems = 1;
							}
							int	i;
							if (bFound == false)
							{
								// Pre-fills one "" slot per child so GetIndexOfMenuItem results
								// can be written at index + 1.
								for (i = 0; i < iNumberOfItems; i++)
								{
									((ArrayList)m_arrMenuMatrix[iMenuIndex]).Add("");
								}
							}
							int			iChildCount = 0;
							// Lines naming no resource item are skipped without counting; a line
							// naming the parent itself still counts but adds nothing.
							while (iChildCount < iNumberOfItems)
							{
								iTempLength  = 0;
								iNumberOfChr = 0;
								strTemp = m_FileParser.GetNextLine(
									m_FileParser.GetPosition());
								
								for (int j = 0; j < m_arrResourceItems.Count; j++)
								{
									iNamePos = strTemp.IndexOf(((CResourceItem)m_arrResourceItems[j]).GetItemName());
									if (iNamePos >= 0)
									{
										if (iTempLength < ((CResourceItem)m_arrResourceItems[j]).GetItemName().Length)
										{
											iTempLength    = ((CResourceItem)m_arrResourceItems[j]).GetItemName().Length;
											iNumberOfChr   = j;
										}
									}
								}
								
								if (iTempLength > 0)
								{
									string strValue = ((CResourceItem)m_arrResourceItems[iNumberOfChr]).GetItemName();
									if (strMenuParent != strValue)
									{
										if (bFound == true)
										{
											((ArrayList)m_arrMenuMatrix[iMenuIndex]).Add(strValue);
										}
										else
										{
											// A child whose set_Index constant is 2 lands in slot
											// 3, since slot 0 holds the parent; a child with no
											// set_Index found leaves its slot empty.
											int			iMenuItemIndex = GetIndexOfMenuItem(strValue);
											if (iMenuItemIndex >= 0)
											{
												((ArrayList)m_arrMenuMatrix[iMenuIndex])[iMenuItemIndex + 1] = strValue;
											}
										}
										((CResourceItem)m_arrResourceItems[iNumberOfChr]).SetItemParent(strMenuParent);
									}
								}
								if (iTempLength == 0)
								{
									continue;
								}
								iChildCount++;
							}
						}
					}
					if (iPosition1 < 0)
					{
						break;
					}
					iPosition1++;
				}
				while (true);

				OrderItems();
			}
			// iNumberOfItems holds the count from the last processed block, or 1. Zero means no
			// block was processed or its count was 0, so flat numbering applies, and a list of one
			// item or none is cleared.
			if (iNumberOfItems == 0)
			{
				if (m_arrResourceItems.Count > 1)
				{
					((CResourceItem)m_arrResourceItems[1]).SetItemStyle(MAIN_LAST_ITEM);
					((CResourceItem)m_arrResourceItems[1]).SetItemID(iNumberOfItems);
					for (int i=2; i < m_arrResourceItems.Count-1; i++)
					{
						iNumberOfItems++;
						((CResourceItem)m_arrResourceItems[i]).SetItemStyle(0);
						((CResourceItem)m_arrResourceItems[i]).SetItemID(iNumberOfItems);
					}
					((CResourceItem)m_arrResourceItems[m_arrResourceItems.Count-1]).SetItemStyle(LAST_ITEM);
					((CResourceItem)m_arrResourceItems[m_arrResourceItems.Count-1]).SetItemID(iNumberOfItems+1);
				}
				else
				{
					m_arrResourceItems.Clear();
				}
				arrReturnList = m_arrResourceItems;
				return false;
			}
			arrReturnList = m_arrResourceItems;
			return true;
		}


		/// <summary>
		/// GetIndexOfMenuItem
		/// </summary>
		private int GetIndexOfMenuItem(string strItemName)
		{
			// Scans the whole buffer from the start for "set_Index(". The line above a hit gives
			// the index constant, and the line above that must name the item as checked by
			// FindItemInLine. The first match returns, the parser position is restored, and -1
			// means no match.
			string		 strTokenNameOfMenuItem = strItemName;
			string		 strToken = "";
			string		 strResult = "";
			string		 strResult1 = "";
			int			 iPosition1 = 0;
			bool		 bFound = false;

			int iPosOrg = m_FileParser.GetPosition();
			m_FileParser.SetPosition(0);
			iPosition1 = 0;
			
			strToken = MENU_ITEM_INDEX;
			do
			{
				if ((iPosition1 = m_FileParser.GetBuffer().IndexOf(strToken, 
					iPosition1)) >= 0)
				{
					m_FileParser.SetPosition(iPosition1);
					strResult = m_FileParser.GetPreviousLine(
											  m_FileParser.GetPosition());
					strResult1 = strResult;
					strResult = m_FileParser.GetPreviousLine(
										m_FileParser.GetPosition());
					bFound = FindItemInLine(strResult, strTokenNameOfMenuItem);
					if (bFound == true)
					{
						int iIdexOfItem = 0;

						m_FileParser.GetLdci4UniConstant(strResult1, ref iIdexOfItem);

						m_FileParser.SetPosition(iPosOrg);
						return iIdexOfItem;
					}
				}
				if (iPosition1 < 0)
				{
					break;
				}
				iPosition1++;
			}
			while (true);
			m_FileParser.SetPosition(iPosOrg);
			return -1;
		}


		/// <summary>
		/// FindItemInLine
		/// </summary>
		private bool FindItemInLine(string strLine, string strItem)
		{
			// Item and m_strForm must both occur after the first character, and the text after the
			// first occurrence of the item must be empty or "()". Item "menuItem2" matches
			// "...Form1::menuItem2" but not "...Form1::menuItem20", whose rest is "0".
			int iIdexOfChar = 0;
			int iIdexOfChar1 = 0;
			int iLengthOfSubString = strItem.Length;

			iIdexOfChar = strLine.IndexOf(strItem);
			iIdexOfChar1 = strLine.IndexOf(m_strForm);

			if (iIdexOfChar > 0 && iIdexOfChar1 > 0)
			{
				string strValue = strLine.Substring(iIdexOfChar + 
					iLengthOfSubString, strLine.Length - iIdexOfChar - 
					iLengthOfSubString);
				if (strValue == "" || strValue == "()")
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			return false;
		}


		/// <summary>
		/// OrderItems
		/// </summary>
		private ArrayList OrderItems()
		{
			//create list of all main items
			ArrayList	arrMainItems = new ArrayList();
			// Counters restart on each call; top-level items, those with an empty parent, keep
			// their original relative order.
			m_iMenuItemCounter = 1;
			m_iLastMainItem = 1;
			
			for (int i = 0; i < m_arrResourceItems.Count; i++)
			{
				if (((CResourceItem)m_arrResourceItems[i]).GetItemParent() == "")
				{
					arrMainItems.Add(((CResourceItem)m_arrResourceItems[i]).GetItemName());
				}
			}
			
			//for sort menu items and submenu items
			m_arrResourceItems.Clear();
			// The original CResourceItem objects are dropped; the rebuilt list holds new nodes
			// that carry only the name, parent, ID and style set here.
			ArrayList	arrAllParents    = new ArrayList();

			for (int i = 0; i < m_arrMenuMatrix.Count; i++)
			{
				arrAllParents.Add((string)((ArrayList)m_arrMenuMatrix[i])[0]);
			}
		
			for (int i = 0; i < arrMainItems.Count; i++)
			{
				m_strSuperParent = (string)arrMainItems[i];
				CResourceItem	cTempNode = new CResourceItem();
				cTempNode.SetItemName(m_strSuperParent);
				cTempNode.SetItemID(m_iLastMainItem);
				// Top-level nodes get style -1 and consecutive IDs starting at 1.
				cTempNode.SetItemStyle(-1);
				m_arrResourceItems.Add(cTempNode);
				m_iLastMainItem++;
				cTempNode = null;

				for (int j = 0; j < m_arrMenuMatrix.Count; j++)
				{
					if ((string)((ArrayList)m_arrMenuMatrix[j])[0] == m_strSuperParent && 
						((ArrayList)m_arrMenuMatrix[j]).Count > 1)
					{
						// Children start at slot 1 because slot 0 holds the parent's name.
						HandleNode(j, 1, arrAllParents);
					}
				}
			}
			return m_arrResourceItems;
		}


		/// <summary>
		/// Adds the node for row x, slot y, recurses into its own submenu row first, then into the
		/// next sibling, so the list comes out depth-first. Recursion depth grows with the number
		/// of siblings in a row.
		/// </summary>
		private void HandleNode(int x, int y, ArrayList arrAllParents)
		{
			int iTargetPosition = 0;
			int iIdexOfItemStyle = 0;
			CResourceItem	cTempNode = new CResourceItem();

			iTargetPosition = arrAllParents.IndexOf((string)((ArrayList)m_arrMenuMatrix[x])[y]);
			cTempNode.SetItemName((string)((ArrayList)m_arrMenuMatrix[x])[y]);
			cTempNode.SetItemParent(m_strSuperParent);
			m_arrResourceItems.Add(cTempNode);
			cTempNode = null;

			// A submenu parent gets MAIN_MENU_VALUE and ID 0, unless it is the last sibling, where
			// the else branch below overwrites both.
			if (iTargetPosition >= 0) //has nested level
			{
				SetMenuItemStyle((string)((ArrayList)m_arrMenuMatrix[x])[y], MAIN_MENU_VALUE);
				SetMenuItemID   ((string)((ArrayList)m_arrMenuMatrix[x])[y],  0);
				if (((ArrayList)m_arrMenuMatrix[iTargetPosition]).Count > 1)
				{
					HandleNode(iTargetPosition, 1, arrAllParents);
				}
			}

			// Count >= y + 2 means slot y+1 exists. For row ["File","New","Open"] without
			// submenus, New gets style 0 and the next counter ID, then Open, the last slot, gets
			// LAST_ITEM and the following ID.
			if (((ArrayList)m_arrMenuMatrix[x]).Count >= y + 2)
			{
				if (iTargetPosition < 0)
				{
					SetMenuItemStyle((string)((ArrayList)m_arrMenuMatrix[x])[y], 0);
					SetMenuItemID   ((string)((ArrayList)m_arrMenuMatrix[x])[y], 
						m_iMenuItemCounter);
					m_iMenuItemCounter++;
				}
				HandleNode(x, y + 1, arrAllParents);
			}
			else
			{
				iIdexOfItemStyle = LAST_ITEM;
				if (iTargetPosition >= 0)
				{
					iIdexOfItemStyle = MAIN_LAST_ITEM;
					SetMenuItemStyle((string)((ArrayList)m_arrMenuMatrix[x])[y], iIdexOfItemStyle);
					SetMenuItemID   ((string)((ArrayList)m_arrMenuMatrix[x])[y], 
						m_iMenuItemCounter);
					m_iMenuItemCounter++;
				}
				else
				{
					SetMenuItemStyle((string)((ArrayList)m_arrMenuMatrix[x])[y], iIdexOfItemStyle);
					SetMenuItemID   ((string)((ArrayList)m_arrMenuMatrix[x])[y], 
						m_iMenuItemCounter);
					m_iMenuItemCounter++;
				}
				return;
			}
		}
		
		/// <summary>
		/// Applies to the first list entry with that name, found through GetArrayPosition; names
		/// not yet in the list are ignored.
		/// </summary>
		private void SetMenuItemID(string strMenuItem, int iNewID)
		{
			int		iPosition = 0;
			
			iPosition = GetArrayPosition(strMenuItem);
			if (iPosition >= 0)
			{
				((CResourceItem)m_arrResourceItems[iPosition]).SetItemID(iNewID);
			}
		}


		private void SetMenuItemStyle(string strMenuItem, int iNewStyle)
		{
			int iPosition = 0;

			iPosition = GetArrayPosition(strMenuItem);
			if (iPosition >= 0)
			{
				((CResourceItem)m_arrResourceItems[iPosition]).SetItemStyle(iNewStyle);
			}
		}

		
		/// <summary>
		/// Linear first-match lookup by name; with duplicate names only the earliest entry is ever
		/// found.
		/// </summary>
		private int GetArrayPosition(string strMenuItem)
		{
			for (int i = 0; i < m_arrResourceItems.Count; i++)
			{
				if (((CResourceItem)m_arrResourceItems[i]).GetItemName() == strMenuItem)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// GetAutoScale
		/// </summary>
		public bool GetAutoScale(string strFormName, ref bool	bEnabled)
		{
			// Same scan as GetMaxMinBox over set_AutoScale: a zero constant inside strFormName's
			// InitializeComponent reports false, and everything else reports true.
			string		strBuffer = m_FileParser.GetBuffer();
			string		strToken  = "";

			// ----------------
			strToken = "set_AutoScale";
			string		strToken2 = "set_AutoScaleBaseSize";

			// ----------------
			if (strToken == "")
			{
				return false;
			}

			// ----------------
			int iInitFormPos = 0;
			int iInitEndPos = 0;

			iInitFormPos = m_FileParser.GetBuffer().IndexOf(INIT_COMPONENT);
			if (iInitFormPos >= 0)
			{
				m_FileParser.GetStartEndPositionOfInitializeComponents(m_strForm, 
					ref iInitFormPos, ref iInitEndPos);
			}
			else
			{
				return false;
			}


			// ----------------
			if (strBuffer == "")
			{
				m_FileParser.ReadBuffer();
				strBuffer = m_FileParser.GetBuffer();
			}
			// ----------------

			if (strBuffer != "" && strFormName != "")
			{
				int iPosition = iInitFormPos;

				do
				{
					iPosition = strBuffer.IndexOf(strToken, iPosition, 
						(iInitEndPos - iPosition + 1));
					if (iPosition >= 0)
					{
						string		strResult     = m_FileParser.GetPreviousLine(iPosition);
						string		strCurrentLine = m_FileParser.GetCurrentLine(iPosition);
						// "set_AutoScale" is a prefix of "set_AutoScaleBaseSize", so the search
						// also lands on that setter; reaching one ends the whole scan and reports
						// enabled.
						if (strCurrentLine.IndexOf(strToken2) > 0)
						{
							break;
						}
						string		strSearch	  = strFormName + "::";
						int			iPos		  = 0;
						int			iTempInitPos  = 0;
						int			iStyle		  = 0;

						m_FileParser.GetLdci4UniConstant(strResult, ref iStyle);
						if (iStyle == 0)
						{
							m_FileParser.SetPosition(iPosition);
							do
							{
								strResult = m_FileParser.GetPreviousLine(
									m_FileParser.GetPosition());
								iTempInitPos = strResult.IndexOf(INIT_COMPONENT);
								if (iTempInitPos >= 0)
								{
									iPos = strResult.IndexOf(strSearch);
									if (iPos >= 0)
									{
										bEnabled = false;
										return true;
									}
									else
									{
										break;
									}
								}
							} while (m_FileParser.GetCurrentLineStart(
								m_FileParser.GetPosition()) > 1);
						}
					}
					
					if (iPosition != -1)
						iPosition++;
				}
				while (iPosition >= 0);
				bEnabled = true;
				return true;
			}
			return false;
		}


		/// <summary>
		/// GetLcalizableUserProperties
		/// </summary>
		/// <returns></returns> 
		public string[] GetLcalizableUserProperties()
		{
			// Collects the names of string properties marked with the localizable attribute line.
			// For each occurrence, GetScopeStart gives a position whose preceding line must be the
			// ".property instance string" declaration.
			string		strToken, strBuffer;

			strBuffer = m_FileParser.GetBuffer();

			// Load the file into the file parser, if it's not already there.
			if (m_FileParser.GetBuffer() == "")
			{
				m_FileParser.ReadBuffer();
				strBuffer = m_FileParser.GetBuffer();
			}

			StringCollection	properties = new StringCollection();
			strToken = LOCALIZABLEATTRIBUTE_TOKEN;
			int iPosition = 0;
			
			do
			{
				iPosition = strBuffer.IndexOf(strToken, iPosition);
				if (iPosition == -1)
				{
					break;
				}

				// Advancing past the hit before the scope lookup lets the next IndexOf move on.
				// The loop ends only through the break on -1, because iPosition is never 0 at the
				// loop test.
				iPosition++;

				int iStart = m_FileParser.GetScopeStart(iPosition);
				if (iStart != -1)
				{
					string propName = m_FileParser.GetPreviousLine(iStart);
					iStart = propName.IndexOf(PROPERTYSTRING_TOKEN);
					if (iStart != -1)
					{
						iStart = propName.IndexOf("(");
						if (iStart != -1)
						{
							// ".property instance string Title()" is cut before "(" and after the
							// last space, giving "Title"; names already collected are skipped.
							propName = propName.Substring(0,iStart);
							iStart = propName.LastIndexOf(" ");
							if (iStart != -1)
							{
								propName = propName.Substring(iStart+1);
								if (!properties.Contains(propName) )
								{
									properties.Add(propName);
								}
							}
						}
					}
				}
			}
			while (iPosition != 0);

			// Returns null rather than an empty array when no property was found.
			if (properties.Count <= 0)
				return null;

			string[]	propArray = new string[properties.Count];
			properties.CopyTo(propArray, 0);

			return propArray;
		}
	}
}
