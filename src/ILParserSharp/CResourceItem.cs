/*
 * Holds one resource entry's ID, style, name, parent name and index in private fields, read and
 * written only through paired Get and Set methods that store whatever value they are given.
 */
namespace ILParserSharp
{
	public class CResourceItem
	{
		public int GetIndex()
		{
			return(this.m_iIndex);}

		/// <param name="iNewIndex">New index</param>
		public void SetIndex(int iNewIndex)
		{
			this.m_iIndex = iNewIndex;
		}

		private int m_iItemID;

		private int m_iItemStyle;

		private string m_strItemName;

		private string m_strParent;

		private int m_iIndex;


		public int GetItemStyle()
		{
			return(this.m_iItemStyle);
		}

		public void SetItemStyle(int newStyle)
		{
			this.m_iItemStyle = newStyle;
		}

		public int GetItemID()
		{
			return(this.m_iItemID);
		}

		public void SetItemID(int newID)
		{
			this.m_iItemID = newID;
		}

		public CResourceItem()
		{
			// Name and parent start as empty strings, so their getters return "" until set, while
			// ID, style and index start at zero; passing null to a setter stores null as given.
			this.m_strItemName = "";
			this.m_strParent = "";
		}

		public void SetItemName(string strNewName)
		{
			this.m_strItemName = strNewName;
		}

		public string GetItemName()
		{
			return this.m_strItemName;
		}


		public void SetItemParent(string strNewMainResource)
		{
			this.m_strParent = strNewMainResource;
		}

		public string GetItemParent()
		{
			return this.m_strParent;
		}
	}
}
