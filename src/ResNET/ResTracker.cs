using System;
using System.Runtime.InteropServices;

namespace ResNET {
	#region Enums

	/// <summary>
	/// Structure for special update control values
	/// </summary>
	[StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 4 )]
	public struct SUpdateControlSpecial {
		// Database id
		public int iControlDatabaseID;

		// Control type
		public int iControlType;

		// Right to left option
		public int iRightToLeft;
		/// <summary>
		/// Kept as plain ints rather than enums so the field size stays fixed at four bytes for
		/// marshalling.
		/// </summary>
		public int iAlignment;
		public int iAnchor;

		// Control name
		[MarshalAs( UnmanagedType.BStr )]
		public string strControlName;

		// Control text
		[MarshalAs( UnmanagedType.BStr )]
		public string strControlText;

		// Font information
		public SFontStruct sFont;

		/// <summary>
		/// Layout is sequential with Pack 4, so moving or retyping any field here changes the
		/// offsets the unmanaged side reads.
		/// </summary>
		public SPoint location;
		public SSize size;
		public SSize buttonSize;
	}

	/// <summary>
	/// The Alignment structure for specialised Aligning
	/// </summary>
	[ComVisible( false )]
	public struct sCONTROL_ALIGNMENT {
		/// <summary>
		/// Each command is one more than the previous, so the values run 0 to 11 in declaration
		/// order; inserting or reordering one shifts every later value.
		/// </summary>
		public const int CENTER_CENTER = 0;									/// <summary>Center the control in the parent control</summary>
		public const int CENTER_VERTICAL = CENTER_CENTER + 1;				/// <summary>Center the control vertically in the parent control</summary>
		public const int CENTER_HORIZONTAL = CENTER_VERTICAL + 1;			/// <summary>Center the control horizontally in the parent control</summary>
		public const int MOVE_LEFT = CENTER_HORIZONTAL + 1;					/// <summary>Move the control to the left</summary>
		public const int MOVE_TOP = MOVE_LEFT + 1;							/// <summary>Move the control to the top</summary>
		public const int MOVE_RIGHT = MOVE_TOP + 1;							/// <summary>Move the control to the right</summary>
		public const int MOVE_BOTTOM = MOVE_RIGHT + 1;						/// <summary>Move the control to the bottom</summary>
		public const int SIZE_WIDTH = MOVE_BOTTOM + 1;						/// <summary>Resize the control width</summary>
		public const int SIZE_HEIGHT = SIZE_WIDTH + 1;						/// <summary>Resize the control height</summary>
		public const int SIZE_BOTH = SIZE_HEIGHT + 1;						/// <summary>Resize the control height and width</summary>
		public const int SPACEEVENLY_HORIZONTAL = SIZE_BOTH + 1;			/// <summary>Space the controls evenly horizontal</summary>
		public const int SPACEEVENLY_VERTICAL = SPACEEVENLY_HORIZONTAL + 1;	/// <summary>Space the controls evenly vertical</summary>
	}
	#endregion
}

namespace Track {
	#region Enums
	/// <summary>
	/// Enum for track point type
	/// </summary>
	[ComVisible( false )]
	public enum eType {
		/// <summary>
		/// The eight handles run clockwise from the top-left corner; MOVE and NONE follow them, so
		/// code that walks only the handles can stop before MOVE.
		/// </summary>
		LEFT_TOP,
		TOP,
		RIGHT_TOP,
		RIGHT,
		RIGHT_BOTTOM,
		BOTTOM,
		LEFT_BOTTOM,
		LEFT,
		MOVE,
		NONE
	}
	#endregion

	#region Structures
	/// <summary>
	/// Structure for track grabs
	/// </summary>
	[ComVisible( false )]
	[StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 4 )]
	public struct sTRACK_GRAB {
		/// <summary>
		/// These flags follow the same clockwise order as the first eight eType values.
		/// </summary>
		public bool bLEFT_TOP;
		public bool bTOP;
		public bool bRIGHT_TOP;
		public bool bRIGHT;
		public bool bRIGHT_BOTTOM;
		public bool bBOTTOM;
		public bool bLEFT_BOTTOM;
		public bool bLEFT;
	}
	#endregion
}
