/*
 * Holds the entries read from one form's resource reader as property descriptors and answers
 * layout and style questions about its controls. CreateResources reads the reader twice: once to
 * index every key, then to sort entries into control, menu, tab control, toolbar and bitmap name
 * lists and to build the name-sorted descriptor collection. Most getters search that collection by
 * keys such as "button1.Size" or ">>button1.Type" and return defaults through ref parameters when
 * a key is missing. Colours, border styles, box flags and combo styles come instead from a
 * CAllResourceItems object attached through SetResourceItems, which needs SetResHolderNames to
 * have been called first with the form name. Style getters OR flags from CResNETSettings into a
 * value the caller accumulates, and the entries can be browsed through ICustomTypeDescriptor or
 * written back through WriteResources.
 */
namespace ResNET
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Collections;
	using System.Resources;
	using System.Collections.Specialized;
	using System.Runtime.InteropServices;
	using ILParserSharp;
	
	
	/// <summary>
	/// Marked not visible to COM; the expandable converter, together with the ICustomTypeDescriptor
	/// members below, lets property browsing open the holder and list each resource entry as a
	/// property.
	/// </summary>
	[ComVisible(false), TypeConverter(typeof (ExpandableObjectConverter))]
	public class CResHolder : Component, ICustomTypeDescriptor
	{
		/// <summary>
		/// Selector for GetResourceArrayItem. Its MENU is 0, while RES_ITEMS.MENU used by
		/// LoadResoruceArrayItem is 1, so each method must be passed a value from its own enum.
		/// </summary>
		public enum  GETRESOURCEARRAYITEM_INPUT_TYPE
		{
			MENU
			
		}
		/// <summary>
		/// Kinds accepted by LoadResoruceArrayItem; only MENU is handled there, and any other value
		/// does nothing.
		/// </summary>
		public enum RES_ITEMS
		{
			MENU = 1,
			TABCONTROLS,
			TOOLBARS
		}
		/// <summary>
		/// Every resource entry as a CResourceDescriptor named by its resource key. CreateResources
		/// leaves it sorted by name, and lookups use Find with ignoreCase false, so keys must match
		/// case exactly.
		/// </summary>
		PropertyDescriptorCollection m_propsCollection;
		/// <summary>
		/// Names of ordinary controls, with plain string entries appended after them by
		/// CreateResources.
		/// </summary>
		StringCollection m_controlCollection;
		/// <summary>
		/// Names of menu components with the "&gt;&gt;" prefix removed; once the list has entries,
		/// main and context menus are inserted ahead of menu items.
		/// </summary>
		StringCollection m_controlMenuCollection;
		/// <summary>
		/// Resource keys whose bitmap could be loaded through the resource manager.
		/// </summary>
		StringCollection m_controlBitmapCollection;
		/// <summary>
		/// The manager passed to CreateResources, kept for bitmap, ListView and TreeView lookups
		/// and released by CloseResourceManager.
		/// </summary>
		ResourceManager m_ResourceManager = null;
		/// <summary>
		/// Form name passed to every CAllResourceItems call; it must be set through
		/// SetResHolderNames before SetResourceItems accepts a parser.
		/// </summary>
		string szResHolderName = "";
		/// <summary>
		/// Filled only from the first "&gt;&gt;$this.Name" entry seen; later ones are ignored.
		/// </summary>
		string m_szResHolderFormName = "";//When .Name is set to "form1" I will store it here
		/// <summary>
		/// Set by Add, Delete, Rename and Rebuild; cleared by WriteResources and ClearMemory.
		/// </summary>
		internal bool m_dirty = false;
		/// <summary>
		/// Turns resource values into the numeric style values the getters return.
		/// </summary>
		CResNETSettings m_style = null;
		/// <summary>
		/// Source for data not stored in the resources. It is null until SetResourceItems succeeds,
		/// and the getters that call it swallow the exception that null then causes.
		/// </summary>
		CAllResourceItems m_ResourceItems = null;
		/// <summary>
		/// Stays null until LoadResoruceArrayItem(RES_ITEMS.MENU) fills it.
		/// </summary>
		ArrayList m_arrResourceMenu = null;//Menu resourceitems - set by the main dialog just after parsing the menu
		ArrayList m_arrResourceTabControls = null;//Contains all tabcontrol names that are found in the resource file
		ArrayList m_arrResourceToolbars = null; // contains all toolbar controls in the form
		/// <summary>
		/// Main menu names gathered by CreateResources; LoadResoruceArrayItem removes these from
		/// the parsed menu list.
		/// </summary>
		ArrayList m_arrResourceMainMenus = null;

		/// <summary>
		/// Creates the collections the other members read; m_arrResourceMenu and m_ResourceItems
		/// stay null until loaded.
		/// </summary>
		public CResHolder()
		{
			this.m_propsCollection = new PropertyDescriptorCollection(null);
			this.m_controlCollection = new StringCollection();
			this.m_controlMenuCollection = new StringCollection();
			this.m_controlBitmapCollection = new StringCollection();
			this.m_arrResourceTabControls = new ArrayList();
			this.m_arrResourceToolbars = new ArrayList();
			this.m_arrResourceMainMenus = new ArrayList();
			this.m_style = new CResNETSettings();
		}
		/// <summary>
		/// Returns the field itself, so changes the caller makes affect the holder.
		/// </summary>
		public PropertyDescriptorCollection GetPropsCollection()
		{
			return m_propsCollection;
		}
		//Collect all controls
		public StringCollection GetControlCollection()
		{
			return m_controlCollection;
		}
		/// <summary>
		/// Returns false only for the form itself ("$this"). For any other name it returns true
		/// even when no parent is found, leaving szParent empty.
		/// </summary>
		public bool GetControlParent(string szItemName, ref string szParent)
		{
			if (szItemName == "$this")
			{
				return false;
			}
			// The ">>name.Parent" entry wins; the parser is asked only when that entry is absent.
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(">>" + szItemName + ".Parent", false);
			szParent = "";
			if (res != null)
			{
				szParent = res.ResourceValue.ToString();
				res = null;
			}
			else if (m_ResourceItems != null)
			{
				try
				{
					// Parser failures are swallowed, so a missing parent just yields an empty
					// string.
					m_ResourceItems.SearchControlParent(szResHolderName, szItemName, ref szParent);
				}
				catch (System.Exception)
				{
				}
			}
			// A control placed directly on the form reports an empty parent rather than "$this".
			if (szParent == "$this")
			{
				szParent = "";
			}
			return true;
		}
		/// <summary>
		/// Counts every menu name, including those without a ".Text" entry that
		/// GetControlMenuCollection drops.
		/// </summary>
		public int GetMenuCollectionCount()
		{
			return m_controlMenuCollection.Count;
		}
		public int GetControlCollectionCount()
		{
			// The collection is null after ClearMemory.
			if (m_controlCollection == null)
			{
				return 0;
			}
			return m_controlCollection.Count;
		}
		public int GetTabControlsCount()
		{
			return m_arrResourceTabControls.Count;
		}
		public int GetToolbarControlsCount()
		{
			return m_arrResourceToolbars.Count;
		}
		public string GetMenuCollectionItemName(int iIndex)
		{
			// An out-of-range index returns null instead of throwing.
			if (iIndex >= m_controlMenuCollection.Count || iIndex < 0)
			{
				return null;
			}
			return m_controlMenuCollection[iIndex];
		}
		//Collect all menu controls
		public string[] GetMenuCollectionItems()
		{
			// Returns null when the resources held no menu names or the parsed menu list has not
			// been loaded. The names returned come from the parsed CResourceItem list, not from
			// m_controlMenuCollection.
			if (m_controlMenuCollection.Count <= 0)
			{
				return null;
			}
			//Return an array from the selected menuresourceitem, it contains all the information,
			//We need for that resourceitem for a menu
			if (m_arrResourceMenu == null)
			{
				return null;
			}
			string[] menustr = new string[m_arrResourceMenu.Count];
			for (int i = 0; i < m_arrResourceMenu.Count; i++)
			{
				menustr[i] = ((CResourceItem) m_arrResourceMenu[i]).GetItemName();
			}
			return menustr;
		}
		//Collect all menu controls
		public string[] GetControlMenuCollection()
		{
			if (m_controlMenuCollection.Count <= 0)
			{
				return null;
			}
			// Keeps only menu names that have a ".Text" entry. With "mainMenu1" and "menuItem1"
			// where only "menuItem1.Text" exists, the result is just "menuItem1".
			StringCollection realmenucontrols = new StringCollection();
			for (int i = 0; i < m_controlMenuCollection.Count; i++)
			{
				CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(m_controlMenuCollection[i] + ".Text", false);
				if (res != null)
				{
					realmenucontrols.Add(m_controlMenuCollection[i]);
				}
			}
			string[] menucontrols = new string[realmenucontrols.Count];
			realmenucontrols.CopyTo(menucontrols, 0);
			return menucontrols;
		}
		public string[] GetTabControlItemNames()
		{
			// Returns null rather than an empty array when no tab controls were found;
			// GetToolbarControlItemNames behaves the same.
			if (m_arrResourceTabControls.Count <= 0)
			{
				return null;
			}
			string[] controls = new string[m_arrResourceTabControls.Count];
			for (int i = 0; i < m_arrResourceTabControls.Count; i++)
			{
				controls[i] = m_arrResourceTabControls[i].ToString();
			}
			return controls;
		}
		public string[] GetToolbarControlItemNames()
		{
			if (m_arrResourceToolbars.Count <= 0)
			{
				return null;
			}
			string[] controls = new string[m_arrResourceToolbars.Count];
			for (int i = 0; i < m_arrResourceToolbars.Count; i++)
			{
				controls[i] = m_arrResourceToolbars[i].ToString();
			}
			return controls;
		}
		public bool IsTabControl(string szText)
		{
			if (szText == "")
			{
				return false;
			}
			// IndexOf compares with string equality, so the match is exact and case-sensitive.
			return m_arrResourceTabControls.IndexOf(szText) >= 0;
		}
		public CResourceItem GetResourceArrayItem(string szName, int iType)
		{
			// Only the menu kind is searched and any other iType returns null; m_arrResourceMenu
			// must have been loaded first.
			if (iType == (int) GETRESOURCEARRAYITEM_INPUT_TYPE.MENU)
			{
				if (m_arrResourceMenu.Count <= 0)
				{
					return null;
				}
				for (int i = 0; i < m_arrResourceMenu.Count; i++)
				{
					// The first exact name match wins.
					if (((CResourceItem) m_arrResourceMenu[i]).GetItemName().Equals(szName))
					{
						return (CResourceItem) m_arrResourceMenu[i];
					}
				}
			}
			return null;
		}
		public void LoadResoruceArrayItem(int iType)
		{
			try
			{
				int i;
				switch (iType)
				{
					
					case (int) RES_ITEMS.MENU: 
						if (m_ResourceItems != null)
						{
							// Pruning runs only when GetInfoAllMenuItems returns false.
							if (!m_ResourceItems.GetInfoAllMenuItems(ref m_arrResourceMenu))
							{
								//Perform a search thru the arr and delete all mainmenus, since
								//we will not need them anymore, we dont need the menu_separator id
								for (i = 1; i < m_arrResourceMenu.Count; i++)
								{
									// The loop starts at index 1, so the first parsed item is kept
									// even if its name is a main menu name.
									if (m_arrResourceMainMenus.Contains(((CResourceItem) m_arrResourceMenu[i]).GetItemName()))
									{
										m_arrResourceMenu.RemoveAt(i);
										// Stepping back after RemoveAt re-checks the item that
										// slid into position i.
										i--;
									}
								}
							}
						}
						break;
				}
			}
			catch (System.Exception)
			{
				// Any failure clears the menu name list, so GetMenuCollectionItems and
				// GetControlMenuCollection then return null.
				m_controlMenuCollection.Clear();
			}
			return;
		}
		public bool IsDirty
		{
			get
			{
				return m_dirty;
			}
			set
			{
				this.m_dirty = value;
			}
			
		}
		public bool SetResourceItems(CAllResourceItems ResourceItems)
		{
			try
			{
				// The form name must already be set. With a null parser or an empty name, the old
				// parser is kept and false is returned.
				if (ResourceItems != null && szResHolderName != "")
				{
					this.m_ResourceItems = ResourceItems;
					// SetForm tells the parser which form later queries refer to.
					this.m_ResourceItems.SetForm(szResHolderName);
					return true;
				}
			}
			catch (System.Exception)
			{
			}
			return false;
		}
		public bool SetResourceItem(string szItemName)
		{
			try
			{
				// Registers a new parser item carrying only its name; returns false when no parser
				// is attached or AddItem throws.
				CResourceItem resItem = new CResourceItem();
				if (resItem == null)
				{
					return false;
				}
				if (m_ResourceItems == null)
				{
					return false;
				}
				resItem.SetItemName(szItemName);
				m_ResourceItems.AddItem(resItem);
				resItem = null;
				return true;
			}
			catch (System.Exception)
			{
			}
			return false;
		}
		/// <summary>
		/// Chains to the default constructor so the collections exist before CreateResources fills
		/// them; without a manager no bitmaps are loaded.
		/// </summary>
		public CResHolder(IResourceReader rrdr):this()
		{
			CreateResources(rrdr, null);
		}
		public CResHolder(IResourceReader rrdr, ResourceManager rm):this()
		{
			CreateResources(rrdr, rm);
		}
		/// <summary>
		/// Builds the name lists and the descriptor collection from one reader in two passes.
		/// Repeated calls add to the name lists rather than replacing them, except the main menu
		/// list, which is cleared, and the descriptor collection, which is replaced.
		/// </summary>
		public void CreateResources(IResourceReader rrdr, ResourceManager rm)
		{
			PropertyDescriptorCollection properties = new PropertyDescriptorCollection(null);
			PropertyDescriptorCollection tmpproperties = new PropertyDescriptorCollection(null);
			// Two enumerators over the same reader: the first pass indexes every key so the second
			// can look up a control's ">>name.Type" entry wherever it appears in the reader's
			// order.
			IDictionaryEnumerator e = rrdr.GetEnumerator();
			IDictionaryEnumerator e1 = rrdr.GetEnumerator();
			
			while (e1.MoveNext())
			{
				// Null keys or values and empty keys are skipped in both passes.
				if (e1.Key != null && e1.Value != null)
				{
					if (!((string) e1.Key == ""))
					{
						tmpproperties.Add(new CResourceDescriptor(this,(string) e1.Key, e1.Value));
					}
				}
			}
			string controlname;
			ArrayList arrcontrols = new ArrayList();
			StringCollection arrStringControls = new StringCollection();
			m_arrResourceMainMenus.Clear();

			while (e.MoveNext())
			{
				//Avoid coloring the any Children's as Controls etc... ;
				if (e.Key != null && e.Value != null)
				{
					if (!((string) e.Key == ""))
					{
						//Remove all child values in name that has a ".", the first segment is always the control nae
						int iDot = e.Key.ToString().IndexOf(".");
						// The control name is the key up to its first dot; a key with no dot, or
						// one starting with a dot, is used whole. For example "button1.Location"
						// gives "button1" and ">>button1.Type" gives ">>button1".
						if (iDot <= 0)
						{
							controlname = e.Key.ToString();
						}	
						else
						{
							controlname = e.Key.ToString().Substring(0, iDot);
						}
						//Collect Method name - that is, a controls methodname
						bool bStringName = false;
						//We need to check if the controlname is stored, if it doesnt exist continue
						//This parsing will only find controls, methods are not collected
						try
						{
							// Names already recorded as controls skip this check. A name with a
							// ">>name.Type" entry is recorded as a control. Without one, a string
							// value switches to the whole key and marks it as a string entry:
							// "greeting.Text" holding text becomes the name "greeting.Text". A
							// non-string value keeps the short name and is listed as a control.
							if (arrcontrols.Contains(controlname) == false)
							{
								//Check if the container name exist using the Type descriptor, its
								//the only way to know if it is a Method name
								string tmpstring = controlname;
								if (controlname.StartsWith(">>") == false)
								{
									tmpstring = ">>" + controlname;
								}
								CResourceDescriptor resTypefind = (CResourceDescriptor) tmpproperties.Find(tmpstring + ".Type", false);
								if (resTypefind == null)
								{
									//We need to save certain metis
									if (e.Value.GetType().ToString() == "System.String")
									{
										controlname = e.Key.ToString();
										bStringName = true;
									}
								}
								else
								{
									if (arrcontrols.Contains(controlname) == false)
									{
										arrcontrols.Add(controlname);
									}
								}
							}
							m_ResourceManager = rm;
							bool bBitmap = false;
							Image bitmapImage = null;
							// Bitmap values are recognised by their string form being the Bitmap
							// type name. The image is then fetched again through the manager by
							// key; a failed fetch is shown in a message box and the reader's value
							// is kept.
							if (e.Value.ToString().Equals("System.Drawing.Bitmap"))
							{
								if(rm != null)
								{
									try
									{
										bitmapImage = (Image) rm.GetObject(e.Key.ToString());
									}
									catch (System.Exception exc)
									{
										MessageBox.Show(exc.Message);
									}
									finally
									{
										if (bitmapImage != null)
										{
											//Add the control collection containing the Bitmap to a secondary arraycollection
											m_controlBitmapCollection.Add(e.Key.ToString());
											bBitmap = true;
										}
									}
								}
							}
							// Only the first form name entry is kept.
							if (e.Key.ToString().Equals(">>$this.Name"))
							{
								if (m_szResHolderFormName.Equals(""))
								{
									m_szResHolderFormName = e.Value.ToString();
								}
							}
							bool bmenu = false;
							// Type entries sort components: menu types go to the menu list, while
							// "TabControl," and "ToolBar," prefixes go to their own lists, each
							// with the ">>" prefix stripped. The comma keeps longer type names
							// from matching.
							if(e.Key.ToString().EndsWith(".Type"))
							{
								if(e.Value.ToString().StartsWith("System.Windows.Forms.MainMenu") ||
									e.Value.ToString().StartsWith("System.Windows.Forms.MenuItem") ||
									e.Value.ToString().StartsWith("System.Windows.Forms.ContextMenu"))
								{
									bmenu = true;
									// Strips ">>", so ">>mainMenu1" is stored as "mainMenu1".
									controlname = controlname.Remove(0,2);
									if(e.Value.ToString().StartsWith("System.Windows.Forms.MainMenu") ||
									   e.Value.ToString().StartsWith("System.Windows.Forms.ContextMenu"))
									{
										// When entries are already present, a main or context menu
										// goes to the front and is recorded as a main menu. When
										// the list is empty, either kind is added but only a
										// MainMenu is recorded.
										if(m_controlMenuCollection.Count > 0)
										{
											m_controlMenuCollection.Insert(0,controlname);
											m_arrResourceMainMenus.Add(controlname);
										}
										else
										{
											m_controlMenuCollection.Add(controlname);
											if(e.Value.ToString().StartsWith("System.Windows.Forms.MainMenu") )
											{
												m_arrResourceMainMenus.Add(controlname);
											}
										}
									}
									else
									{
										m_controlMenuCollection.Add(controlname);
										if(e.Value.ToString().StartsWith("System.Windows.Forms.MainMenu") )
										{
											m_arrResourceMainMenus.Add(controlname);
										}
									}
								}		
								else if(e.Value.ToString().StartsWith("System.Windows.Forms.TabControl,"))
								{
									m_arrResourceTabControls.Add(controlname.Remove(0,2));
								}
								else if(e.Value.ToString().StartsWith("System.Windows.Forms.ToolBar,"))
								{
									m_arrResourceToolbars.Add(controlname.Remove(0,2));
								}
							}
							//Insert it to the collection
							if (!m_controlCollection.Contains(controlname) && 
								!(controlname.StartsWith(">>")) && !bmenu)//Remove $this
							{
								// Names with the ">>" prefix, such as ">>$this", and menu
								// components stay out of the control list, and duplicates are
								// skipped. Names that pass go to the string list or straight to
								// the control list.
								if (bStringName)
								{
									arrStringControls.Add(controlname);
								}
								else
								{
									m_controlCollection.Add(controlname);
								}
							}
							// A loaded bitmap replaces the reader's value in the descriptor.
							if (bBitmap)
							{
								properties.Add(new CResourceDescriptor(this,(string) e.Key ,bitmapImage));
							}
							else
							{
								properties.Add(new CResourceDescriptor(this,(string) e.Key , e.Value));
							}
						}
						catch (System.NullReferenceException E)
						{
							// Only null references are caught here and reported in a message box;
							// processing of that entry stops there.
							MessageBox.Show(E.Message);
						}
					}
				}
			}
			//Insert all plain string names at the bottom of the collection
			for (int i = 0; i < arrStringControls.Count; i++)
			{
				// String entries go after all controls, so controls come first in the list.
				m_controlCollection.Add(arrStringControls[i]);
			}
			//Erase all matching controls thats allready found in the menucollection
			for (int i = 0; i < m_controlMenuCollection.Count; i++)
			{
				// A name found both as a control and as a menu is kept only in the menu list.
				if (m_controlCollection.Contains(m_controlMenuCollection[i]))
				{
					m_controlCollection.Remove(m_controlMenuCollection[i]);
				}
			}
			// Sort orders the descriptors by name.
			m_propsCollection = properties.Sort();
		}
		/// <summary>
		/// Appends without checking for duplicates or marking the holder dirty; returns the new
		/// index.
		/// </summary>
		public int AddObjectToCollection(string szValue, object oObject)
		{			
			return m_propsCollection.Add(new CResourceDescriptor(this,szValue,oObject));
		}

		public void Add(string name, Type type)
		{

			// Skips a name that already exists exactly or differs only in case; only a real
			// addition marks the holder dirty.
			if (m_propsCollection[name] != null || CheckProperties(name))
			{
				return ;
			}
			m_propsCollection.Add(new CResourceDescriptor(this,name, type));
			m_dirty = true;

		}
		public void Delete(PropertyDescriptor pd)
		{

			// Rebuilds the collection without pd, comparing by reference, so an equal but distinct
			// descriptor stays; the order of the rest is kept.
			PropertyDescriptorCollection col = m_propsCollection;

			m_propsCollection = new PropertyDescriptorCollection(null);

			IEnumerator e = col.GetEnumerator();
			while (e.MoveNext())
			{
				if (e.Current != pd)
				{
					m_propsCollection.Add((PropertyDescriptor) e.Current);
				}
			}

			m_dirty = true;

		}
		public void Rename(string name)
		{
			m_dirty = true;
		}
		public void Rebuild()
		{

			// Copies into a fresh collection in the same order and marks the holder dirty.
			PropertyDescriptorCollection col = m_propsCollection;

			m_propsCollection = new PropertyDescriptorCollection(null);

			IEnumerator e = col.GetEnumerator();
			while (e.MoveNext())
			{
				m_propsCollection.Add((PropertyDescriptor) e.Current);
			}

			m_dirty = true;

		}


		public int ResCount
		{
			get
			{
				return m_propsCollection.Count;
			}
		}


		public bool CheckProperties(string lookfor)
		{
			// Case-insensitive linear scan; every entry must be a CResourceDescriptor or the cast
			// throws.
			IEnumerator e = m_propsCollection.GetEnumerator();
			while (e.MoveNext())
			{

				CResourceDescriptor cd = (CResourceDescriptor) e.Current;

				if (cd.ResourceName.ToLower() == lookfor.ToLower())
				{
					return true;
				}
			}
			return false;
		}

		public void DumpResources()
		{

		}

		public void WriteResources(IResourceWriter rwtr)
		{
			try
			{
				IEnumerator e = m_propsCollection.GetEnumerator();
				while (e.MoveNext())
				{

					CResourceDescriptor cd = (CResourceDescriptor) e.Current;

					// Entries with a null value are not written.
					if (cd.ResourceValue != null)
					{
						rwtr.AddResource(cd.ResourceName, cd.ResourceValue);
					}
				}
			}
			finally
			{
				// The flag is cleared even if the writer throws.
				m_dirty = false;
			}
		}
		/* Implements ICustomTypeDesciptor - passup all calls */
		AttributeCollection ICustomTypeDescriptor.GetAttributes()
		{
			return new AttributeCollection(null);
		}

		string ICustomTypeDescriptor.GetClassName()
		{
			return null;
		}

		string ICustomTypeDescriptor.GetComponentName()
		{
			return null;
		}

		TypeConverter ICustomTypeDescriptor.GetConverter()
		{
			return null;
		}

		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
		{
			return null;
		}

		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
		{
			return null;
		}

		object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
		{
			return null;
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			return new EventDescriptorCollection(null);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
		{
			return new EventDescriptorCollection(null);
		}

		/// <summary>
		/// Property browsing sees the resource entries instead of the class's own properties; the
		/// attribute filter in the overload below is ignored.
		/// </summary>
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			return m_propsCollection;
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
		{
			return m_propsCollection;
		}

		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
		{
			// Each descriptor is applied to this holder.
			return this;
		}
		public void SetResHolderNames(string szResHolderName)
		{
			this.szResHolderName = szResHolderName;
		}
		public string GetResHolderName()
		{
			return szResHolderName;
		}
		/// <summary>
		/// Drops the holder's data. Afterwards the getters that read these collections or m_style
		/// throw, so call it only when the holder is no longer needed.
		/// </summary>
		public void ClearMemory()
		{
			if (m_propsCollection != null)
			{
				m_propsCollection.Clear();
				m_propsCollection = null;
			}
			if (m_controlCollection != null)
			{
				m_controlCollection.Clear();
				m_controlCollection = null;
			}
			if (m_controlMenuCollection != null)
			{
				m_controlMenuCollection.Clear();
				m_controlMenuCollection = null;
			}
			if (m_controlBitmapCollection != null)
			{
				m_controlBitmapCollection.Clear();
				m_controlBitmapCollection = null;
			}
			szResHolderName="";
			m_szResHolderFormName="";//When .Name is set to "form1" I will store it here
			m_dirty = false;
			m_ResourceItems = null;
			m_style = null;
			if (m_arrResourceMenu != null)
			{
				m_arrResourceMenu.Clear();
				m_arrResourceMenu = null;
			}
			if (m_arrResourceTabControls != null)
			{
				m_arrResourceTabControls.Clear();
				m_arrResourceTabControls = null;
			}
		}
		/************************************RESOURCEITEM API EXPOSURE*********************************************/

		public void GetResourceRGBColor(string szResourceName, int iType, ref SRGBColorStruct sColor)
		{
			// Reports -1 for all three channels when the form's code sets no such colour.
			sColor.iRColor = sColor.iGColor = sColor.iBColor = -1;
			try
			{
				Color color = Color.Empty;
				// With no parser attached, the call throws and is swallowed, leaving all three
				// channels at -1.
				if (m_ResourceItems.GetControlColor(szResHolderName, szResourceName, iType, ref color))
				{
					sColor.iRColor = color.R;
					sColor.iGColor = color.G;
					sColor.iBColor = color.B;
				}
			}
			catch (System.Exception)
			{
			}
		}
		public void GetResourceFormBorderStyle(ref int iBorderStyle)
		{
			try
			{
				// A negative value from the parser means unset and becomes Sizable; if the parser
				// call throws, the caller's value is kept.
				m_ResourceItems.GetFormBorderStyle(szResHolderName, ref iBorderStyle);
				if (iBorderStyle < 0)
				{
					iBorderStyle = (int) FormBorderStyle.Sizable;//Set default border if nothing set
				}
			}
			catch (System.Exception)
			{
			}
		}
		public void GetResourceControlBorderStyle(string szResourceName, ref int iBorderStyle, int iControlType)
		{
			// Presets a border value by control type before asking the parser; buttons, pictures
			// and other types keep the caller's value.
			switch (iControlType)
			{
				
				case (int) typControl.STATIC: 
				case (int) typControl.PANEL: 
				case (int) typControl.LINKLABEL: 
				{
					iBorderStyle = 0;
					break;
				}
				
				case (int) typControl.EDIT: 
				case (int) typControl.LISTBOX: 
				case (int) typControl.LISTVIEW: 
				case (int) typControl.SPINBUTTON: 
				{
					iBorderStyle = 2;
					break;
				}
				
				case (int) typControl.BUTTON: 
				case (int) typControl.PICTURE: 
				default:
				{
					break;
				}
				
			}
			// The parser is consulted only for a value of 0 or above, so a caller passing -1 for a
			// button gets -1 back untouched.
			if (iBorderStyle > -1)
			{
				try
				{
					m_ResourceItems.GetControlBorderStyle(szResHolderName, szResourceName, ref iBorderStyle);
				}
				catch (System.Exception)
				{
				}
			}
		}

		public void GetResourceSize(string szResourceName, ref int iWidth, ref int iHeight, ref bool bSizePresent)
		{
			// ".Size" is preferred over ".ClientSize"; with neither, 0 by 0 is returned and
			// bSizePresent is false.
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".ClientSize", false);
			CResourceDescriptor res2 = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".Size", false);
			Size size = new Size(0, 0);
			bSizePresent = false;
			
			if (res2 != null)
			{
				size = (Size) res2.ResourceValue;
				bSizePresent = true;
				res2 = null;
			}
			else if (res != null)
			{
				size = (Size) res.ResourceValue;
				bSizePresent = true;
				res = null;
			}
			
			iWidth = size.Width;
			iHeight = size.Height;
		}
		public void GetResourceItemSize(string szResourceName, ref int iWidth, ref int iHeight, ref bool bSizePresent)
		{
			// Same pattern for ".ItemSize", with the presence flag.
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".ItemSize", false);
			Size size = new Size(0, 0);
			bSizePresent = false;
			if (res != null)
			{
				size = (Size) res.ResourceValue;
				bSizePresent = true;
				res = null;
			}
			iWidth = size.Width;
			iHeight = size.Height;
		}
		public void GetResourceScrollMargin(string szResourceName, ref int iWidth, ref int iHeight)
		{
			// The margin, scroll minimum, minimum, button and maximum size getters return 0 by 0
			// when the key is missing and have no presence flag, so a stored zero cannot be told
			// apart from an absent entry.
			CResourceDescriptor res =  (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".AutoScrollMargin", false);
			Size size = new Size(0, 0);
			if (res != null)
			{
				size = (Size) res.ResourceValue;
				res = null;
			}
			iWidth = size.Width;
			iHeight = size.Height;
		}
		public void GetResourceScrollMinSize(string szResourceName, ref int iWidth, ref int iHeight)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".AutoScrollMinSize" , false);
			Size size = new Size(0, 0);
			if (res != null)
			{
				size = (Size) res.ResourceValue;
				res = null;
			}
			iWidth = size.Width;
			iHeight = size.Height;
		}
		public void GetResourceMinSize(string szResourceName, ref int iWidth, ref int iHeight)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".MinimumSize" , false);
			Size size = new Size(0, 0);
			if (res != null)
			{
				size = (Size) res.ResourceValue;
				res = null;
			}
			iWidth = size.Width;
			iHeight = size.Height;
		}
		public void GetResourceButtonSize(string szResourceName, ref int iWidth, ref int iHeight)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".ButtonSize" , false);
			Size size = new Size(0, 0);
			if (res != null)
			{
				size = (Size) res.ResourceValue;
				res = null;
			}
			iWidth = size.Width;
			iHeight = size.Height;
		}
		public void GetResourceUpDownDomain(string szItemName, ref int iVal)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szItemName + ".UpDownAlign", false);
			
			if(res != null)
			{
				// iVal is left as passed in when the entry is missing.
				iVal = (int) res.ResourceValue;
				res = null;
			}
		}
		public void GetResourceMaxSize(string szResourceName, ref int iWidth, ref int iHeight)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".MaximumSize", false);
			Size size = new Size(0, 0);
			if (res != null)
			{
				size = (Size) res.ResourceValue;
				res = null;
			}
			iWidth = size.Width;
			iHeight = size.Height;
		}
		public void GetResourceLocation(string szResourceName, ref int iX, ref int iY, ref bool bPosPresent)
		{
			// A missing location gives (0,0) with bPosPresent false.
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".Location", false);
			Point point = new Point(0, 0);
			bPosPresent = false;
			if (res != null)
			{
				point = (Point) res.ResourceValue;
				bPosPresent = true;
				res = null;
			}
			iX = point.X;
			iY = point.Y;
		}
		public void GetResourcePadding(string szResourceName, ref int iX, ref int iY)
		{
			// The padding entry is read as a Point; a missing one gives (0,0).
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".Padding", false);
			Point point = new Point(0, 0);
			if (res != null)
			{
				point = (Point) res.ResourceValue;
				res = null;
			}
			iX = point.X;
			iY = point.Y;
		}
		public void GetResourceTextAlignment(string szResourceName, string szType, ref long lAlignment)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".TextAlign", false);
			lAlignment = -1;
			if (res != null)
			{
				// These four types keep the stored number as it is, and every other type maps the
				// value's name through SetTextStyle; -1 means absent. szType is compared as a bare
				// type name.
				if (szType == "System.Windows.Forms.ToolBar" || szType == "System.Windows.Forms.TextBox" || 
				    szType == "System.Windows.Forms.DomainUpDown" || szType == "System.Windows.Forms.NumericUpDown")
				{
					lAlignment = (int) res.ResourceValue;
				}
				else
				{
					lAlignment = m_style.SetTextStyle(res.ResourceValue.ToString());
				}
			}
			res = null;
		}
		public void GetResourceCheckAlign(string szResourceName, ref long lCheckAlignment)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".CheckAlign", false);
			lCheckAlignment = -1;
			if (res != null)
			{
				// Mapped from the name like text alignment; -1 when absent.
				lCheckAlignment = m_style.SetTextStyle(res.ResourceValue.ToString());
				res = null;
			}
		}
		public void GetResourceText(string szResourceName, ref string szString, ref bool bTextPresent)
		{
			// ".Text" wins over ".CaptionText"; bTextPresent is true even when the text found is
			// empty.
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".Text", false);
			CResourceDescriptor res2 = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".CaptionText", false);
			szString = "";
			bTextPresent = false;
			if (res != null)
			{
				szString = res.ResourceValue.ToString();
				bTextPresent = true;
				res = null;
			}
			else if (res2 != null)
			{
				szString = res2.ResourceValue.ToString();
				bTextPresent = true;
				res2 = null;
			}
		}
		public void GetResourceName(string szResourceName, ref string szName)
		{
			CResourceDescriptor res = null;
			// The form's name is stored under ">>$this.Name", other controls' names under
			// "name.Name".
			if (szResourceName == "$this")
			{
				res = (CResourceDescriptor) m_propsCollection.Find(">>" + szResourceName + ".Name", false);
			}
			else
			{
				res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".Name", false);
			}
			szName = "";
			if (res != null)
			{
				szName = res.ResourceValue.ToString();
				res = null;
			}
		}
		public void GetResourceOrientation(string szResourceName, ref int iOrientation)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".Orientation", false);
			// 0 when absent, otherwise mapped from the value's name.
			iOrientation = 0;
			if (res != null)
			{
				iOrientation = (int) m_style.SetOrientation(res.ResourceValue.ToString());
				res = null;
			}
		}
		public void GetResourceImageAlignment(string szResourceName, ref long lAlignment)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".ImageAlign", false);
			// The default is 0 here, unlike the -1 of text alignment.
			lAlignment = 0;
			if (res != null)
			{
				lAlignment = m_style.SetTextStyle(res.ResourceValue.ToString());
				res = null;
			}
		}
		public void GetResourceDock(string szResourceName, ref long lDockStyle)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".Dock", false);
			lDockStyle = 0;
			if (res != null)
			{
				// The stored value is a DockStyle.
				lDockStyle = m_style.SetDockStyle((System.Windows.Forms.DockStyle) res.ResourceValue);
				res = null;
			}
		}
		public void GetResourceRightToLeft(string szResourceName, ref int iRightToLeft, ref bool bDirectionPresent)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".RightToLeft", false);
			iRightToLeft = 0;
			bDirectionPresent = false;
			if (res != null)
			{
				// bDirectionPresent tells a stored 0 apart from an absent entry.
				iRightToLeft = m_style.SetRightToLeftStyle((RightToLeft) res.ResourceValue);
				bDirectionPresent = true;
				res = null;
			}
		}
		public void GetResourceToolTipText(string szResourceName, ref string szToolTipText)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".ToolTipText", false);
			szToolTipText = "";
			if (res != null)
			{
				szToolTipText = res.ResourceValue.ToString();
				res = null;
			}
		}
		public void GetResourceMenu(string szResourceName, ref string szMenu)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".Menu", false);
			szMenu = "";
			if (res != null)
			{
				szMenu = res.ResourceValue.ToString();
				res = null;
			}
		}
		public void GetResourceEnabled(string szResourceName, ref long lStyle)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".Enabled", false);
			if (res != null)
			{
				// ORed into the caller's style so flags from several getters accumulate; the style
				// is unchanged when the key is missing. GetResourceVisible behaves the same.
				lStyle = lStyle | m_style.SetControlStyle("Enabled", res.ResourceValue.ToString(), false, false);
				res = null;
			}
		}
		/// <summary>
		/// The parser gives the maximize, minimize and control boxes. Only the first two feed the
		/// style, and on an exception all three stay false.
		/// </summary>
		public void GetResourceForm(ref long lStyle, ref bool bMinimize, ref bool bMaximize, ref bool bControlBox)
		{
			//We need to get the MaximizeBox, MinimizeBox and ControlBox
			bMaximize = false;
			bMinimize = false;
			bControlBox = false;
			try
			{
				m_ResourceItems.GetMaxMinBox(szResHolderName, (int) CAllResourceItems.GETMAXMINBOX_INPUT.MAXIMIZEBOX, ref bMaximize);
				m_ResourceItems.GetMaxMinBox(szResHolderName, (int) CAllResourceItems.GETMAXMINBOX_INPUT.MINIMIZEBOX, ref bMinimize);
				m_ResourceItems.GetMaxMinBox(szResHolderName, (int) CAllResourceItems.GETMAXMINBOX_INPUT.CONTROLBOX, ref bControlBox);
				lStyle = lStyle | m_style.SetControlStyle("Form", "", bMaximize, bMinimize);
			}
			catch (System.Exception)
			{
			}
		}
		public void GetResourceVisible(string szResourceName, ref long lStyle)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".Visible", false);
			if (res != null)
			{
				lStyle = lStyle | m_style.SetControlStyle("Visible", res.ResourceValue.ToString(), false, false);
				res = null;
			}
		}
		public void GetResourceScrollBars(string szResourceName, ref long lScrollBars)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".ScrollBars", false);
			// 0 when absent; the stored value is a ScrollBars value.
			lScrollBars = 0;
			if (res != null)
			{
				lScrollBars = m_style.SetScrollBars((System.Windows.Forms.ScrollBars) res.ResourceValue);
				res = null;
			}
		}
		public void GetResourceToolTip(string szResourceName, ref string szToolTip)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".ToolTip", false);
			szToolTip = "";
			if (res != null)
			{
				szToolTip = res.ResourceValue.ToString();
				res = null;
			}
		}
		public void GetResourceLanguage(string szResourceName, ref string szLanguage)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".Language", false);
			szLanguage = "";
			if (res != null)
			{
				szLanguage = res.ResourceValue.ToString();
				res = null;
			}
		}
		public void GetResourcePasswordChar(string szResourceName, ref string szPasswordChar)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".PasswordChar", false);
			szPasswordChar = "";
			if (res != null)
			{
				szPasswordChar = res.ResourceValue.ToString();
				res = null;
			}
		}
		public void GetResourceShowToolTips(string szResourceName, ref bool bShowToolTips)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".ShowToolTips", false);
			// This and the boolean getters that follow return false when the key is missing and
			// cast the stored value directly to bool.
			bShowToolTips = false;
			if (res != null)
			{
				bShowToolTips = (bool) res.ResourceValue;
				res = null;
			}
		}
		public void GetResourceAutoSize(string szResourceName, ref bool bAutoSize)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".AutoSize", false);
			bAutoSize = false;
			if (res != null)
			{
				bAutoSize = (bool) res.ResourceValue;
				res = null;
			}
		}
		public void GetResourceLabelWrap(string szResourceName, ref bool bLabelWrap)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".LabelWrap", false);
			bLabelWrap = false;
			if (res != null)
			{
				bLabelWrap = (bool) res.ResourceValue;
				res = null;
			}
		}
		public void GetResourceMultiline(string szResourceName, ref bool bMultiline)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".Multiline", false);
			bMultiline = false;
			if (res != null)
			{
				bMultiline = (bool) res.ResourceValue;
				res = null;
			}
		}
		public void GetResourceShowAlwaysVisible(string szResourceName, ref bool bShowVisible)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".ScrollAlwaysVisible", false);
			bShowVisible = false;
			if (res != null)
			{
				bShowVisible = (bool) res.ResourceValue;
				res = null;
			}
		}
		public void GetResourceWordWrap(string szResourceName, ref bool bWordWrap)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".WordWrap", false);
			bWordWrap = false;
			if (res != null)
			{
				bWordWrap = (bool) res.ResourceValue;
				res = null;
			}
		}
		public void GetResourceWrappable(string szResourceName, ref bool bWrappable)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".Wrappable", false);
			bWrappable = false;
			if (res != null)
			{
				bWrappable = (bool) res.ResourceValue;
				res = null;
			}
		}
		public void GetResourceTabIndex(string szResourceName, ref int iTabIndex)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".TabIndex", false);
			// TabIndex and MaxLength read the stored int directly and default to -1.
			iTabIndex = -1;
			if (res != null)
			{
				iTabIndex = (int) res.ResourceValue;
				res = null;
			}
		}
		public void GetResourceMaxLength(string szResourceName, ref int iMaxLength)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".MaxLength", false);
			iMaxLength = -1;
			if (res != null)
			{
				iMaxLength = (int) res.ResourceValue;
				res = null;
			}
		}
		public void GetResourceMaxDropDownItems(string szResourceName, ref int iMaxDropDownItems)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".MaxDropDownItems", false);
			iMaxDropDownItems = -1;
			if (res != null)
			{
				// Convert.ToInt32 accepts any convertible numeric or string value here.
				iMaxDropDownItems = System.Convert.ToInt32(res.ResourceValue);
				res = null;
			}
		}
		public void GetResourceAlignment(string szResourceName, ref long lAlignment, ref bool bDirectionPresent)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".Alignment", false);
			lAlignment = 0;
			bDirectionPresent = false;
			if (res != null)
			{
				lAlignment = m_style.SetTabAlignment(res.ResourceValue.ToString());
				bDirectionPresent = true;
				res = null;
			}
		}
		public void GetResourceToolBarButtonStyle(string szResourceName, ref int iButtonStyle)
		{
			try
			{
				// The caller's value stays when the parser is absent or throws.
				m_ResourceItems.GetToolBarButtonStyle(szResHolderName, szResourceName, ref iButtonStyle);
			}
			catch (System.Exception)
			{
			}
		}
		public void GetResourceSizeMode(string szResourceName, ref long lStyle)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".SizeMode", false);
			if (res != null)
			{
				// The stored size mode number is mapped by SetMode and ORed in; the style is
				// unchanged when absent.
				int tmpstyle = (int) res.ResourceValue;
				lStyle = lStyle | m_style.SetMode(tmpstyle);
				res = null;
			}
		}
		public void GetResourceTabMultiline(string szResourceName, ref long lStyle)
		{
			try
			{
				bool bMultiline = false;
				m_ResourceItems.GetTabControlMultiline(szResHolderName, szResourceName, ref bMultiline);
				// Only a multiline tab control adds a flag.
				if (bMultiline)
				{
					lStyle = lStyle | m_style.SetTabMultiline(bMultiline);
				}
			}
			catch (System.Exception)
			{
			}
		}
		public void GetResourceZOrder(string szResourceName, ref int iZOrder)
		{
			// Z-order is read from the ">>"-prefixed key, like types and parents; 0 when absent.
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(">>" + szResourceName + ".ZOrder", false);
			iZOrder = 0;
			if (res != null)
			{
				iZOrder = System.Convert.ToInt32(res.ResourceValue);
				res = null;
			}
		}
		public void GetResourceAppearance(string szResourceName, ref long lAppearance, int iType)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".Appearance", false);
			// 0 when absent.
			lAppearance = 0;
			if (res != null)
			{
				// A tab control takes the TabAppearance number as is. Other types are mapped from
				// the value's name through SetFlatStyle.
				if (iType == (int) eResTyp.TABCONTROL)
				{
					lAppearance = (long) ((TabAppearance) res.ResourceValue);
				}
				else
				{
					lAppearance = m_style.SetFlatStyle(res.ResourceValue.ToString());
				}
				res = null;
			}
		}
		public void GetResourceFlatStyle(string szResourceName, ref long lFlatStyle)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".FlatStyle", false);
			lFlatStyle = 0;
			if (res != null)
			{
				lFlatStyle = m_style.SetFlatStyle(res.ResourceValue.ToString());
				res = null;
			}
		}
		public void GetResourceFont(string szResourceName, ref SFontStruct font, ref bool bFontPresent)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".Font", false);
			// A stored font is converted by SetFont into the caller's struct; bFontPresent is set
			// true in both branches.
			if (res != null)
			{
				Font resourceFont = (Font) res.ResourceValue;
				m_style.SetFont(resourceFont, ref font);
				bFontPresent = true;
				res = null;
			}
			else
			{
				m_style.SetFont(null, ref font);
				bFontPresent = true; //Since we return the default font in sfont, we need to set this to true;
			}
		}
		public void GetResourceComboStyle(string szResourceName, ref long lStyle)
		{
			try
			{
				int iType = 0;
				// If the parser leaves iType at 0, that value is still mapped as a ComboBoxStyle;
				// on failure the style is unchanged.
				m_ResourceItems.GetComboDropDownStyle(szResHolderName, szResourceName, ref iType);
				lStyle = lStyle | m_style.SetComboStyle((ComboBoxStyle) iType);
			}
			catch (System.Exception)
			{
			}
		}
		public void GetResourceAnchor(string szResourceName, ref int iAnchor, ref bool bAnchorPresent)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".Anchor", false);
			iAnchor = 0;
			bAnchorPresent = false;
			if (res != null)
			{
				// The anchor is returned as the raw stored number.
				iAnchor = (int) res.ResourceValue;
				bAnchorPresent = true;
				res = null;
			}
		}
		public void GetResourceImageIndex(string szResourceName, ref int iImageIndex)
		{
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".ImageIndex", false);
			iImageIndex = 0;
			if (res != null)
			{
				// Converted through its string form; 0 when absent.
				iImageIndex = System.Convert.ToInt32(res.ResourceValue.ToString());
				res = null;
			}
		}
		public StringCollection GetBitmapCollection()
		{
			return m_controlBitmapCollection;
		}
		public int GetBitmapCollectionCount()
		{
			return m_controlBitmapCollection.Count;
		}
		public string GetBitmapCollectionItemName(int iIndex)
		{
			// An out-of-range index returns null.
			if (iIndex >= m_controlBitmapCollection.Count || iIndex < 0)
			{
				return null;
			}
			return m_controlBitmapCollection[iIndex];
		}
		public bool HasControlData(string szResourceName, bool bIsTreeView)
		{
			CResourceDescriptor res = null;
			if (bIsTreeView)
			{
				// Only the first key, ".Nodes" or ".Items", is checked.
				res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".Nodes", false);
			}
			else
			{
				res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".Items", false);
			}
			if (res != null)
			{
				return true;//At least one item exists
			}
			return false;
		}
		public string[] GetControlItems(string szResourceName, bool bIsTreeView)
		{
			ArrayList arrtmp = new ArrayList();
			CResourceDescriptor res = null;
			if (bIsTreeView)
			{
				res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".Nodes", false);
			}
			else
			{
				res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".Items", false);
			}
			int i = 0;
			// Probes "name.Items", "name.Items1", "name.Items2" and so on, stopping at the first
			// gap: with Items, Items1 and Items3 present, two names are returned. Returns the
			// descriptor names, or null if none.
			while (res != null)
			{
				arrtmp.Add(res.Name);
				i++;
				if (bIsTreeView)
				{
					res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".Nodes" + i.ToString(), false);
				}
				else
				{
					res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".Items" + i.ToString(), false);
				}
			}
			if (arrtmp.Count > 0)
			{
				return (string[]) arrtmp.ToArray(typeof (System.String));
			}
			else
			{
				return null;
			}
		}
		public string GetControlItemData(string szControlItem)
		{
			//Return current value that is found in the controlItem
			//The name is taken from the Name property
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szControlItem, false);
			// Null when no entry has exactly this key.
			if (res != null)
			{
				return res.ResourceValue.ToString();
			}
			return null;
		}
		public void CloseResourceManager()
		{
			// Does nothing when CreateResources was given no manager.
			if (m_ResourceManager != null)
			{
				m_ResourceManager.ReleaseAllResources();
			}
		}
		public ListViewItem GetListViewItemData(string szControlItem)
		{
			if (m_ResourceManager == null)
			{
				return null;
			}
			// Null without a manager; the fetched object is cast, so the key must hold a
			// ListViewItem, and the TreeView version below needs a TreeNode.
			return (ListViewItem) m_ResourceManager.GetObject(szControlItem);
		}
		public TreeNode GetTreeViewItemData(string szControlItem)
		{
			if (m_ResourceManager == null)
			{
				return null;
			}
			return (TreeNode) m_ResourceManager.GetObject(szControlItem);
		}
		public string[] GetTooltipItems(string szResourceName)
		{
			ArrayList arrtmp = new ArrayList();
			CResourceDescriptor res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".ToolTip", false);
			int i = 0;
			// Same probing as GetControlItems over ".ToolTip", ".ToolTip1" and so on; descriptors
			// with an empty name are skipped without ending the scan.
			while (res != null)
			{
				if (res.Name != "")
				{
					arrtmp.Add(res.Name);
				}
				i++;
				res = (CResourceDescriptor) m_propsCollection.Find(szResourceName + ".ToolTip" + i.ToString(), false);
			}
			if (arrtmp.Count > 0)
			{
				return (string[]) arrtmp.ToArray(typeof (System.String));
			}
			else
			{
				return null;
			}
		}
	}
}
