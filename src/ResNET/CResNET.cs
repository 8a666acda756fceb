using System;
using System.Collections;
using System.Resources;
using System.Reflection;
using System.IO;
using System.Globalization;
using System.Diagnostics;
using System.ComponentModel.Design.Serialization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using ILParserSharp;

namespace ResNET
{
	[ClassInterface(ClassInterfaceType.AutoDual), Guid("F4BB53F1-318D-11d6-89CE-0050044F6BE0")]
	[ComVisible(true)]
	public class CResNET : IResNET
	{
		/// <summary>
		/// Result of InitialiseItem. The method returns 1 (OK) on success and the literal 0 on
		/// every failure, which is the same value as BAD.
		/// </summary>
		public enum INITIALIZEITEM_RETURN
		{
			/// <summary>
			/// Returned as a literal 0 from InitialiseItem whenever allocation fails or the count
			/// is 0 or less.
			/// </summary>
			BAD = 0,
			OK = 1
		}

		/// <summary>
		/// Written into lfWeight by the default-font builders, but only when Control.DefaultFont is
		/// bold; otherwise lfWeight stays 0.
		/// </summary>
		private	const	int		DEFAULT_FONT_WEIGHT					=	700;
		/// <summary>
		/// Written as lfPitchAndFamily by every default-font builder, whatever the real default
		/// font is.
		/// </summary>
		private const   int		DEFAULT_FONT_PITCHANDFAMILY			=	32;
		/// <summary>
		/// Key prefix of the root form in designer-serialized resources. Keys such as
		/// "&gt;&gt;$this.Name", "&gt;&gt;$this.Type", "$this.Font" and "$this.AutoScaleBaseSize"
		/// are built from it, and FindResourceItem treats an item with exactly this name as the
		/// form itself.
		/// </summary>
		private const	string	FORM_CONSTANT						=	"$this";
		/// <summary>
		/// Splits resource file names so a culture can be inserted before the extension, and joins
		/// the holder-name prefix that FindResourceItem puts on plain string ids and UpdateItem
		/// strips off again.
		/// </summary>
		private const	char	CHAR_SEPARATOR						=	'.';

		// ***********************************************************************
		// private variables
		// ***********************************************************************
		private CPreviewTestForm			m_pPreviewTestForm				= null;
		/// <summary>
		/// Parent window of the form preview. Most preview-forwarding methods do nothing while it
		/// is null. PreviewForm replaces it and Dispose releases it.
		/// </summary>
		private	CPreviewParentForm			m_PreviewForm					= null;
		/// <summary>
		/// Window for a single-image preview, created by PreviewBitmap, refreshed by
		/// InvalidatePreview and released by Dispose.
		/// </summary>
		private CPreviewBitmap				m_PreviewBitmap					= null;
		/// <summary>
		/// Preview template hosted inside m_PreviewForm. Selection, alignment, grid, font-measuring
		/// and update calls are forwarded to it, so it must be non-null for them to have any
		/// effect.
		/// </summary>
		private CPreviewForm				m_pPreviewTemplate				= null;
		/// <summary>
		/// Names of the resource streams returned by the last successful initialisation.
		/// RefreshSatelliteAssemblies builds one embed argument per name, so initialisation must
		/// come first.
		/// </summary>
		private	string[]					m_alResourceFiles				= null;
		/// <summary>
		/// Created in the constructor and emptied by Dispose.
		/// </summary>
		private	SortedList					m_slAssemblyCollection			= null;
		/// <summary>
		/// Cache of parent items filled by FindResourceItem, so that looking up many children of
		/// one parent resolves that parent once. A lookup of the form ($this) clears it and leaves
		/// just the form item in it.
		/// </summary>
		public	ArrayList					m_ar							= null;


		/// <summary>
		/// Number of slots in m_resHolder. Every index-checked method compares against it, so it
		/// must match the array; InitialiseItem sets it and Dispose sets it to 0.
		/// </summary>
		private int					m_iResourcesCount							= 0;
		/// <summary>
		/// The values stored here are ERRORS members or codes returned by CEngine.
		/// RefreshApplicationFile leaves the engine's success value 1 in it, so 0 does not mean
		/// success after that call.
		/// </summary>
		private	int					m_iInternalError							= 0;		// contains the error code 
		/// <summary>
		/// Always stored with a trailing backslash, because file paths are built by plain
		/// concatenation with file names.
		/// </summary>
		private string				m_szModuleDirectory							= null;
		private string				m_szModuleName								= null;
		/// <summary>
		/// Output file for RefreshApplicationFile and for the conversion or copy in
		/// RefreshResourceFile; set only through SetTargetFile and cleared by Dispose.
		/// </summary>
		private string				m_szTargetFileName							= null;
		/// <summary>
		/// Null until an initialisation method creates it; RefreshApplicationFile and
		/// RefreshSatelliteAssemblies test it to report ERR_RESNET_IS_NOT_INITIALISED.
		/// </summary>
		private	CEngine				m_engine									= null;
		/// <summary>
		/// One holder per loaded resource stream, indexed 0..m_iResourcesCount-1. InitialiseItem
		/// allocates the slots empty, so a slot stays null until LoadResources or LoadResourcesX
		/// fills it.
		/// </summary>
		private	CResHolder[]		m_resHolder									= null;
		/// <summary>
		/// Created by InitialiseItem and cleared by Dispose; the methods here that translate values
		/// create their own local CResNETSettings instead.
		/// </summary>
		private	CResNETSettings		m_ResNETSettings							= null;

		/// <summary>
		/// Public key of the loaded assembly, filled through a ref argument by
		/// CAssemblyLoader.StartLoad. A non-empty key makes IsModuleSigned() true, and it is passed
		/// on to the rebuild methods together with m_strSNKFile.
		/// </summary>
		private	byte[]				m_bytePublicKey								= null;
		/// <summary>
		/// Path of a key file that IsRightSNKFile accepted. Each call to IsRightSNKFile first
		/// resets it to null, so a failed check also removes an earlier accepted file.
		/// </summary>
		private	string				m_strSNKFile								= null;

		/// <summary>
		/// Directory probed by MyResolveEventHandler. It is set only while the AssemblyResolve
		/// handler is attached during initialisation and is reset to null in the finally blocks, so
		/// the handler does nothing at other times.
		/// </summary>
		private string				m_szWorkingDir								= null;

		/// <summary>
		/// Only the two collections are created here. The engine, holders and preview windows stay
		/// null until an initialisation or preview call creates them.
		/// </summary>
		public CResNET()
		{
			// init structures
			m_ar								= new ArrayList ( );
			m_slAssemblyCollection				= new SortedList();
        }

        #region Exposed Functions

        /// <summary>
        /// Returns a error code 0 for No Error
        /// </summary>
        public int GetError()
		{
			// Returns the code left by the most recent call that touched it; many methods reset it
			// to 0 on entry, so it has to be read before the next call.
			return m_iInternalError;
		}

		/// <summary>
		/// Sets the target file
		/// </summary>
		public void		SetTargetFile		( [MarshalAs(UnmanagedType.BStr), In] string szFileName		)
		{
			// Stored without checks; the path is used later as the output of
			// RefreshApplicationFile and RefreshResourceFile.
			m_szTargetFileName						=	szFileName;
		}

		/// <summary>
		/// Initialises the Preview Items
		/// </summary>
		public SItems[] PreviewFormInitialise ( [MarshalAs(UnmanagedType.I4), In] int iItemsCount )
		{
			// The array holds structures with default field values (null strings, zeros), not the
			// -1 markers set by GetEmptyItem. A negative count makes the array allocation throw
			// OverflowException.
			return new SItems [ iItemsCount ] ;
		}

		/// <summary>
		/// Returns the preview window handle cast to int, or 0 when the list is null, when the
		/// items cannot be ordered or when SetEngine rejects them. The items are reordered before
		/// the windows are built, because the template receives them in that order. iHandle is
		/// given to both the parent window and the template.
		/// </summary>
		public int	PreviewForm		( [MarshalAs(UnmanagedType.SafeArray), In] SItems[] aItemList, [MarshalAs(UnmanagedType.I4), In] int iHandle, [MarshalAs(UnmanagedType.Bool), In] bool bSourcePreview, [MarshalAs(UnmanagedType.Bool), In] bool bCanChangeDialogBox)
		{
			// return to default
			if ( aItemList != null )
			{
				// Only one form preview exists at a time, so the previous parent window is
				// released before a new one is built.
				if ( m_PreviewForm != null )
					m_PreviewForm.Dispose ( );

				// OrderItems rebuilds the list from the first entry by following szParent links.
				// Any item that cannot be reached from that root is dropped, the counts no longer
				// match, and the call fails with ERR_PREPARE_BEFORE_CREATING.
				if ( SortSItemsByParent ( ref aItemList )   ==  false )
					return 0;
				
				// New parent window, created before the template, because the template constructor
				// takes it as its host.
				m_PreviewForm						= new CPreviewParentForm( iHandle );
				m_pPreviewTemplate					= new CPreviewForm ( iHandle, m_PreviewForm, bSourcePreview, bCanChangeDialogBox );
				
				// On failure the template is dropped but m_PreviewForm stays assigned; later
				// preview calls, which check both fields, then do nothing.
				if ( m_pPreviewTemplate.SetEngine(this, aItemList, bCanChangeDialogBox) == false )
				{
					m_pPreviewTemplate.Dispose ( );
					m_pPreviewTemplate				= null;
					return 0;
				}

				// A failure while attaching the template is only traced; the handle is still
				// returned and the preview may be empty.
				try
				{
					m_PreviewForm.AddTemplate ( m_pPreviewTemplate );
				}
				catch ( Exception e )
				{
					Trace.WriteLine ( e.Message );
				}
				
				// The window handle is truncated to int for the COM caller.
				return (int) m_PreviewForm.Handle;
			}
			else
				return 0;
		}

		/// <summary>
		/// Reorders the caller's array in place so that every parent comes before its children.
		/// Example: items [btn (parent Form1, tab 1), lbl (parent Form1, tab 0), Form1 (DIALOG)]
		/// become [Form1, lbl, btn]. An empty array fails in OrderItems when it reads entry 0.
		/// </summary>
		[ComVisible(false)]
		private bool SortSItemsByParent	( ref SItems[] aItemList			)
		{
			// Working list; the caller's array is changed only after the ordering has been
			// checked.
			ArrayList			arNewList	= new ArrayList ( );

			for ( int i = 0 ; i < aItemList.Length; i++ )
			{
				// Dialog entries (DIALOG) are pushed to the front so that OrderItems takes the
				// form as the root. If several are present, the last one met ends up first.
				if ( aItemList [ i ].ertType == (int) eResTyp.DIALOG )
					arNewList.Insert ( 0, aItemList [ i ] );
				else
					arNewList.Add ( aItemList [ i ] );
			}

			// OrderItems walks parent links starting from entry 0 of this list, which after the
			// loop above is a dialog entry whenever there is one.
			OrderItems ( ref arNewList );

			// The counts also differ when one id belongs to several entries, because children are
			// then listed once under each copy.
			if ( arNewList.Count == aItemList.Length )
			{
				for ( int i = 0 ; i < aItemList.Length; i++ )
				{
					// Written into the caller's array through the ref parameter, so the sorted
					// order reaches PreviewForm and PreviewTestForm.
					aItemList [ i ]			= ( SItems ) arNewList[i];
				}

				return true;
			}
			else
			{
				m_iInternalError					= (int) ERRORS.ERR_PREPARE_BEFORE_CREATING;
				return false;
			}
		}

		/// <summary>
		/// Shows duplicated Accelerators
		/// </summary>
		public void		ShowDuplicateAccelerators		( [MarshalAs(UnmanagedType.Bool), In] bool bShowDuplicateAccelerators		)
		{
			// Forwarded only while a form preview exists; otherwise the request is dropped and not
			// remembered for a later preview.
			if ( m_PreviewForm != null && m_pPreviewTemplate != null )
				m_pPreviewTemplate.ShowDuplicateAccelerators ( bShowDuplicateAccelerators );

		}

		/// <summary>
		/// Returns 0 when there is no preview; otherwise the template measures the named control's
		/// font.
		/// </summary>
		public float	GetFontAcent	( [MarshalAs(UnmanagedType.BStr)] string szControlName )
		{
			if ( m_PreviewForm == null || m_pPreviewTemplate == null )
				return 0.0f;

			return m_pPreviewTemplate.GetFontAcent ( szControlName );
		}

		/// <summary>
		/// Returns 0 when there is no preview, like GetFontAcent.
		/// </summary>
		public float	GetFontDescent		( [MarshalAs(UnmanagedType.BStr)] string szControlName )
		{
			if ( m_PreviewForm == null || m_pPreviewTemplate == null )
				return 0.0f;

			return m_pPreviewTemplate.GetFontDescent ( szControlName );
		}

		/// <summary>
		/// With a preview, the named control inside it is measured. Without one, a temporary
		/// Control is built from the passed text and bounds, given the described font when
		/// iFontUnit is above -1, and its text is measured with FontClass.CalcTextSize. The result
		/// is rounded to whole units.
		/// </summary>
		public SSize	GetFontTextSize		( SUpdateControl sControl )
		{
			SSize	size	= new SSize ( );
			size.Width	= size.Hight = 0;

			if ( m_PreviewForm != null && m_pPreviewTemplate != null )
				return m_pPreviewTemplate.GetFontTextSize ( sControl.strControlName, sControl.strControlText );
			else
			{
				// create test control
				Control		control	= new Control ( sControl.strControlText, sControl.location.X, sControl.location.Y,
													sControl.size.Width, sControl.size.Hight );
				// An iFontUnit of -1, as set by UpdateControlInitialize, means no font was given,
				// so the temporary control's default font is measured.
				if ( sControl.sFont.iFontUnit > -1 )
				{
					// create new font
					FontStyle	newFontStyle	= 0;
					// Only used to decide whether lfWeight counts as bold.
					CResNETSettings	ResNETSettings	= new CResNETSettings();

					if ( ResNETSettings.SetWeightFontProperty(sControl.sFont.lfWeight) == FontStyle.Bold )
						newFontStyle				|= FontStyle.Bold;

					if ( sControl.sFont.lfItalic == true )
						newFontStyle				|= FontStyle.Italic;

					if ( sControl.sFont.lfUnderline == true )
						newFontStyle				|= FontStyle.Underline;

					if ( sControl.sFont.lfStrikeOut == true )
						newFontStyle				|= FontStyle.Strikeout;

					// lfWidth is passed as the em size in points, because the default-font
					// builders store the point size there and leave lfHeight at 0.
					control.Font						= new Font ( sControl.sFont.lfFaceName, sControl.sFont.lfWidth , newFontStyle );
				}

				FontClass		font					= new FontClass ( );
				// Reading Handle creates the window of the temporary control. The Graphics object
				// and the control are both released before returning.
				Graphics		graph					= Graphics.FromHwnd ( control.Handle );

				SizeF	sizeF							= font.CalcTextSize ( control.Font, graph, control.Text, control.ClientRectangle, control.GetType().ToString() );

				// Convert.ToInt32 rounds halves to the nearest even value, so a width of 12.5
				// gives 12 and 13.5 gives 14.
				size.Width								= Convert.ToInt32 ( sizeF.Width );
				size.Hight								= Convert.ToInt32 ( sizeF.Height );
				graph.Dispose ( );
				control.Dispose ( );

				return size;
			}
		}

		/// <summary>
		/// Forwarded to the template only while a form preview exists.
		/// </summary>
		public void		KeyControlMove			( int iKeyCode )
		{
			if ( m_PreviewForm != null && m_pPreviewTemplate != null )
				m_pPreviewTemplate.KeyControlMove ( iKeyCode );
		}

		public void		SetControlAlignment	( int iAlignmentType )
		{
			if ( m_PreviewForm != null )
			{
				m_pPreviewTemplate.SetControlAlignment ( iAlignmentType );
			}
		}

		/// <summary>
		/// The form preview and the bitmap preview are refreshed independently, so either can exist
		/// alone.
		/// </summary>
		public void		InvalidatePreview		( bool bSetVisible			)
		{
			if ( m_PreviewForm != null && m_pPreviewTemplate != null )
			{
				// The template's tracking overlay is invalidated first, so that the following
				// Refresh repaints it together with the form.
				m_pPreviewTemplate.InvalidateTrack ( bSetVisible );
				m_PreviewForm.Refresh ( );
			}

			if ( m_PreviewBitmap != null )
				m_PreviewBitmap.Refresh ( );
		}

		/// <summary>
		/// Grid settings go straight to the template and are not kept here, so they are lost when
		/// PreviewForm builds a new template.
		/// </summary>
		public void		SetPreview			( [MarshalAs(UnmanagedType.Bool), In] bool bShowGrid, [MarshalAs(UnmanagedType.I4), In] int iGridSizeWidth, [MarshalAs(UnmanagedType.I4), In] int iGridSizeHeight )
		{
			if ( m_PreviewForm != null && m_pPreviewTemplate != null )
				m_pPreviewTemplate.SetPreview ( bShowGrid, iGridSizeWidth, iGridSizeHeight );
		}

		/// <summary>
		/// Shows the ordered items in a modal test form. ShowDialog blocks until that form is
		/// closed, and the handle is read afterwards. Returns 0 for a null list or when ordering
		/// fails.
		/// </summary>
		public int	PreviewTestForm		( [MarshalAs(UnmanagedType.SafeArray), In] SItems[] aItemList )
		{
			// return to default
			if ( aItemList != null )
			{
				if ( SortSItemsByParent ( ref aItemList )   ==  false )
					return 0;

				m_pPreviewTestForm					= new CPreviewTestForm ( );
				
				// Unlike PreviewForm, the result of SetEngine is not checked here.
				m_pPreviewTestForm.SetEngine    ( this, aItemList );
				m_pPreviewTestForm.ShowInTaskbar	= false;
				m_pPreviewTestForm.ShowDialog ( );

				return (int) m_pPreviewTestForm.Handle;
			}
			else
				return 0;

		}

		/// <summary>
		/// Forwarded only when a template exists; the parent window is not checked here.
		/// </summary>
		public void		UpdateControl		( SUpdateControl sArrayFontChange, [MarshalAs(UnmanagedType.Bool), In] bool bUpdateText )
		{
			if ( m_pPreviewTemplate != null )
				m_pPreviewTemplate.UpdateControl ( sArrayFontChange, bUpdateText );
		}

		/// <summary>
		/// Returns null when there is no template, so callers must handle a null array.
		/// </summary>
		public string[]	GetSelectedControlNames (	)
		{
			if ( m_pPreviewTemplate != null )
				return m_pPreviewTemplate.GetSelectedControlNames();

			return null;
		}

		/// <summary>
		/// Leaves sControlInfo untouched when there is no template.
		/// </summary>
		public void		GetUpdateControlInfo		( ref SUpdateControl sControlInfo, string strControlName )
		{
			if ( m_pPreviewTemplate != null )
				m_pPreviewTemplate.GetUpdateControlInfo ( ref sControlInfo, strControlName );
		}


		public void		GetUpdateControlInfoSpecial		( ref SUpdateControlSpecial sControlInfo )
		{
			if ( m_pPreviewTemplate != null )
				m_pPreviewTemplate.GetUpdateControlInfoSpecial ( ref sControlInfo );
		}

		/// <summary>
		/// Rebuilds the application file from the disassembled resources. The engine reports
		/// success as 1, and that value stays in m_iInternalError, so GetError returns 1 after a
		/// successful call.
		/// </summary>
		public bool				RefreshApplicationFile			( [MarshalAs(UnmanagedType.BStr)] string szAppName	)
		{
			m_iInternalError									= 0;

			if ( m_engine == null )
			{
				m_iInternalError							= (int) ERRORS.ERR_RESNET_IS_NOT_INITIALISED;
				return false;
			}

			// The module directory, the target file and the signing data from LoadResources and
			// IsRightSNKFile are all passed on to the engine.
			if ( ( m_iInternalError = m_engine.IlAsmResources ( m_szModuleDirectory, m_szTargetFileName, szAppName, m_bytePublicKey, m_strSNKFile ) ) != 1 )
				return false;

			return true;
		}

		/// <summary>
		/// Builds one embed argument per loaded resource file with the culture inserted before its
		/// extension and asks the engine to link them. Unlike IlAsmResources, AlCreateResources
		/// reports success as 0. Any exception is caught and returns false with the error code as
		/// it was at that moment, for example 0 when m_alResourceFiles is still null.
		/// </summary>
		public bool		RefreshSatelliteAssemblies		( string strCulture, string strOutputFile, string strAlLinkerPath, SFileVersionString versionInfo	)
		{
			try
			{
				m_iInternalError									= 0;

				if ( m_engine == null )
				{
					m_iInternalError							= (int) ERRORS.ERR_RESNET_IS_NOT_INITIALISED;
					return false;
				}

				string		strResFiles			= "";	
				for ( int i = 0 ; i < m_alResourceFiles.Length ; i ++ )
				{
					string			strOutputResFile			= "";
					// Example: "MyApp.Form1.resources" with culture "de" splits into [MyApp,
					// Form1, resources], the loop rebuilds "MyApp.Form1.", and the final part
					// gives "MyApp.Form1.de.resources".
					string []		strNameParts				= m_alResourceFiles [ i ].Split ( CHAR_SEPARATOR );

					for ( int j = 0 ; j < strNameParts.Length - 1; j ++ )
						strOutputResFile						+= strNameParts [ j ] + CHAR_SEPARATOR.ToString ( );

					strOutputResFile							= strOutputResFile +  strCulture + CHAR_SEPARATOR.ToString ( ) + 
																  strNameParts [ strNameParts.Length - 1 ];
	
					// Each entry adds " /embed:<source>,<culture name>", e.g. "
					// /embed:MyApp.Form1.resources,MyApp.Form1.de.resources", so the string starts
					// with a space.
					strResFiles									= strResFiles + " /embed:" + m_alResourceFiles [ i ] + 
																  "," + strOutputResFile;
				}

				if ( ( m_iInternalError	= m_engine.AlCreateResources ( "lib", strResFiles, strCulture, strOutputFile, strAlLinkerPath, m_szModuleDirectory, versionInfo, m_bytePublicKey, m_strSNKFile ) )   != 0)
					return false;

				return true;
			}
			catch ( System.Exception )
			{
			}

			return false;
		}

		/// <summary>
		/// Returns the culture's name and its parent's name, e.g. LCID 1031 gives ["de-DE", "de"].
		/// When the LCID is rejected, both entries become the current culture's name. Both paths
		/// leave exactly two entries.
		/// </summary>
		public string[] GetLanguages		( int iLCID )
		{
			ArrayList		arLanguages		= new ArrayList ();
			
			try
			{
				// The CultureInfo constructor throws for an LCID it does not know, which leads to
				// the catch block.
				CultureInfo		ciInfo			= new CultureInfo ( iLCID );

				arLanguages.Add ( ciInfo.Name );
				arLanguages.Add ( ( ciInfo.Parent != null ) ? ciInfo.Parent.Name : ciInfo.Name );
			}
			catch (System.Exception)
			{
				// Pads up to two entries whatever was added before the exception.
				while ( arLanguages.Count != 2 )
				{
					arLanguages.Add ( Application.CurrentCulture.Name );
				}
			}

			if ( arLanguages.Count > 0 )
			{
				string[]		strLanguages		= new string [ arLanguages.Count ];
				arLanguages.CopyTo ( strLanguages );

				return strLanguages;
			}
			else
				return null;
			
		}

		/// <summary>
		/// Returns a empty version structure for file version info
		/// </summary>
		public SFileVersionString	GetEmptyFileVersion	(	)
		{
			SFileVersionString	strucVersionString;

			strucVersionString.szCompanyName 					= "";
			strucVersionString.szFileDescriptor 				= "";
			strucVersionString.szFileVersion 					= "";
			strucVersionString.szInternalName 					= "";
			strucVersionString.szLegalCopyright					= "";
			strucVersionString.szOriginalFilename 				= "";
			strucVersionString.szProductName 					= "";
			strucVersionString.szProductVersion 				= "";

			return strucVersionString;
		}

		/// <summary>
		/// Returns the empty structure until an engine exists; afterwards the engine's values
		/// replace it as a whole.
		/// </summary>
		public SFileVersionString	GetFileVersion	(	)
		{
			SFileVersionString	strucVersionString					= GetEmptyFileVersion();

			if ( m_engine != null )
				strucVersionString									= m_engine.GetFileVersion ( );

			return strucVersionString;

		}

		/// <summary>
		/// Returns a copy of the holder's control-name collection, so the caller's array is not
		/// tied to the holder.
		/// </summary>
		[return:MarshalAs(UnmanagedType.SafeArray)]
		public	string[]				GetResourceControlNames			( [MarshalAs(UnmanagedType.I4), In] int iResourceIndex	)
		{
			m_iInternalError							= 0;

			// ERR_RESNET_IS_NOT_INITIALISED covers an index outside 0..m_iResourcesCount-1 or a holder slot that was
			// never filled.
			if ( iResourceIndex>=m_iResourcesCount || iResourceIndex < 0 || m_resHolder [ iResourceIndex ] == null )
			{
				m_iInternalError	= (int) ERRORS.ERR_RESNET_IS_NOT_INITIALISED;
				return null;
			}

			// An empty control list is reported as ERR_NO_STANDARD_FORMPARENT_CONTROLS.
			if ( m_resHolder [ iResourceIndex ].GetControlCollectionCount() <= 0 )
			{
				m_iInternalError						= (int) ERRORS.ERR_NO_STANDARD_FORMPARENT_CONTROLS;
				return null;
			}
			
			// The array is sized from the collection's Count, which GetControlCollectionCount
			// checked above.
			string[]		strControlNames				= new string [ m_resHolder [ iResourceIndex ].GetControlCollection().Count ];
			m_resHolder [ iResourceIndex ].GetControlCollection().CopyTo ( strControlNames, 0 );

			return strControlNames;
		}

		/// <summary>
		/// No bitmaps yields null with error 0, while a bad index yields null with
		/// ERR_RESNET_IS_NOT_INITIALISED, so GetError tells the two apart.
		/// </summary>
		[return:MarshalAs(UnmanagedType.SafeArray)]
		public	string[]				GetResourceBitmapNames		( [MarshalAs(UnmanagedType.I4), In] int iResourceIndex	)
		{
			m_iInternalError							= 0;

			if ( iResourceIndex>=m_iResourcesCount || iResourceIndex < 0 || m_resHolder [ iResourceIndex ] == null )
			{
				m_iInternalError	= (int) ERRORS.ERR_RESNET_IS_NOT_INITIALISED;
				return null;
			}

			if ( m_resHolder [ iResourceIndex ].GetBitmapCollectionCount() <= 0 )
				return null;
			
			string[]		strControlNames				= new string [ m_resHolder [ iResourceIndex ].GetBitmapCollectionCount() ];
			m_resHolder [ iResourceIndex ].GetBitmapCollection().CopyTo ( strControlNames, 0 );

			return strControlNames;
		}

		/// <summary>
		/// Unlike the control and bitmap lookups, a bad index here reports ERR_NO_RESSOURCE_FOUND.
		/// The holder builds the array.
		/// </summary>
		[return:MarshalAs(UnmanagedType.SafeArray)]
		public	string[]				GetResourceControlMenuNames	( [MarshalAs(UnmanagedType.I4), In] int iResourceIndex	)
		{
			m_iInternalError					= 0;

			if ( iResourceIndex>=m_iResourcesCount || iResourceIndex < 0 || m_resHolder [ iResourceIndex ] == null )
			{
				m_iInternalError	= (int) ERRORS.ERR_NO_RESSOURCE_FOUND;
				return null;
			}

			return m_resHolder [ iResourceIndex ].GetMenuCollectionItems ( );
		}


		/// <summary>
		/// Same checks as GetResourceControlMenuNames, but returns the holder's control-menu
		/// collection instead of its menu items.
		/// </summary>
		[return:MarshalAs(UnmanagedType.SafeArray)]
		public	string[]				GetResourceControlMenuNamesRESX	( [MarshalAs(UnmanagedType.I4), In] int iResourceIndex	)
		{
			m_iInternalError					= 0;

			if ( iResourceIndex>=m_iResourcesCount || iResourceIndex < 0 || m_resHolder [ iResourceIndex ] == null )
			{
				m_iInternalError	= (int) ERRORS.ERR_NO_RESSOURCE_FOUND;
				return null;
			}

			return m_resHolder [ iResourceIndex ].GetControlMenuCollection ( );
		}

		/// <summary>
		/// Looks up the "&lt;name&gt;.Text" entry, e.g. "menuItem1" reads "menuItem1.Text". A
		/// missing entry returns "" with error 0, and a bad index returns "" with
		/// ERR_NO_RESSOURCE_FOUND.
		/// </summary>
		public string	GetMenuItemValue				( string szResourceName, int iResourceIndex	)
		{
			m_iInternalError					= 0;

			if ( iResourceIndex>=m_iResourcesCount || iResourceIndex < 0 || m_resHolder [ iResourceIndex ] == null )
			{
				m_iInternalError	= (int) ERRORS.ERR_NO_RESSOURCE_FOUND;
				return "";
			}

			// find the control value
			CResourceDescriptor	controlDesc			= ( CResourceDescriptor ) m_resHolder [ iResourceIndex ].GetPropsCollection ( ) . Find ( szResourceName+".Text", false );
			
			if ( controlDesc != null )
				return controlDesc.ResourceValue.ToString();

			return "";
		}

		/// <summary>
		/// A bad index is reported as ERR_NO_TABCONTROL_FOUND; the names come from the holder.
		/// </summary>
		[return:MarshalAs(UnmanagedType.SafeArray)]
		public	string[]				GetResourceTabControlNames		( [MarshalAs(UnmanagedType.I4), In] int iResourceIndex	)
		{
			m_iInternalError					= 0;

			if ( iResourceIndex>=m_iResourcesCount || iResourceIndex < 0 || m_resHolder [ iResourceIndex ] == null )
			{
				m_iInternalError	= (int) ERRORS.ERR_NO_TABCONTROL_FOUND;
				return null;
			}

			return m_resHolder [ iResourceIndex ].GetTabControlItemNames ( );
		}

		/// <summary>
		/// A bad index is reported as ERR_NO_TOOLBARS_FOUND; the names come from the holder.
		/// </summary>
		[return:MarshalAs(UnmanagedType.SafeArray)]
		public	string[]				GetResourceToolbarControlNames	( [MarshalAs(UnmanagedType.I4), In] int iResourceIndex	)
		{
			m_iInternalError					= 0;

			if ( iResourceIndex>=m_iResourcesCount || iResourceIndex < 0 || m_resHolder [ iResourceIndex ] == null )
			{
				m_iInternalError	= (int) ERRORS.ERR_NO_TOOLBARS_FOUND;
				return null;
			}

			return m_resHolder [ iResourceIndex ].GetToolbarControlItemNames ( );
		}

		/// <summary>
		/// A value of 1 sets the template's font-status flag directly; any other value calls the
		/// template's own end-update method. Nothing happens without a form preview.
		/// </summary>
		public void				EndUpdateSendMessageFlag		( int iTypeOfFlag	)
		{
			if ( m_PreviewForm != null && m_pPreviewTemplate != null )
			{
				if ( iTypeOfFlag == 1 )
					m_pPreviewTemplate.m_bSendMessageEndStatusFont	= true;
				else
					m_pPreviewTemplate.EndUpdateSendMessageFlag	( );
			}
		}

		/// <summary>
		/// Returns an update structure whose numeric fields are all -1, the marker the update and
		/// measuring code reads as "not set". The font part follows Control.DefaultFont, with the
		/// point size in lfWidth and iFontUnit -1, so the font is ignored until the caller sets
		/// iFontUnit.
		/// </summary>
		public	SUpdateControl	UpdateControlInitialize			()
		{
			SUpdateControl			sStruct		= new SUpdateControl ( );

			sStruct.sFont.lfHeight				= 0;
			// The smaller of Size and SizeInPoints is taken and rounded to a whole number. A
			// default font of 8.25 points gives 8; a font whose Size is 11 pixels with
			// SizeInPoints 8.25 also gives 8.
			sStruct.sFont.lfWidth				= (System.Windows.Forms.Control.DefaultFont.Size>System.Windows.Forms.Control.DefaultFont.SizeInPoints)
												? System.Convert.ToInt64(System.Windows.Forms.Control.DefaultFont.SizeInPoints)
												: System.Convert.ToInt64(System.Windows.Forms.Control.DefaultFont.Size);
			sStruct.sFont.lfEscapement			= sStruct.sFont.lfOrientation = 0;
			sStruct.sFont.lfItalic				= System.Windows.Forms.Control.DefaultFont.Italic;
			sStruct.sFont.lfUnderline			= System.Windows.Forms.Control.DefaultFont.Underline;
			sStruct.sFont.lfStrikeOut			= System.Windows.Forms.Control.DefaultFont.Strikeout;
			sStruct.sFont.lfCharSet				= System.Windows.Forms.Control.DefaultFont.GdiCharSet;
			sStruct.sFont.lfOutPrecision		= sStruct.sFont.lfClipPrecision = 0;
			sStruct.sFont.lfQuality				= 0;
			sStruct.sFont.lfWeight				= 0;
			if ( System.Windows.Forms.Control.DefaultFont.Bold )
				sStruct.sFont.lfWeight				= DEFAULT_FONT_WEIGHT;
			sStruct.sFont.lfPitchAndFamily		= DEFAULT_FONT_PITCHANDFAMILY;
			sStruct.sFont.lfFaceName			= System.Windows.Forms.Control.DefaultFont.Name;
			sStruct.sFont.iFontUnit				= -1;

			sStruct.location.X					= sStruct.location.Y = -1;
			sStruct.size.Width					= sStruct.size.Hight = -1;
			sStruct.buttonSize.Width			= sStruct.buttonSize.Hight = -1;
			sStruct.iAlignment					= -1;
			sStruct.iAnchor						= -1;
			sStruct.iControlDatabaseID			= -1;
			sStruct.iControlType				= -1;
			sStruct.iRightToLeft				= -1;
			sStruct.strControlName				= sStruct.strControlText = "";
			sStruct.uInheritedInfo				= 0;
			return sStruct;
        }

		/// <summary>
		/// Same defaults as UpdateControlInitialize for the special structure, which has no
		/// uInheritedInfo field to clear.
		/// </summary>
		public	SUpdateControlSpecial	UpdateControlInitializeSpecial			()
		{
			SUpdateControlSpecial			sStruct		= new SUpdateControlSpecial ( );

			sStruct.sFont.lfHeight				= 0;
			sStruct.sFont.lfWidth				= (System.Windows.Forms.Control.DefaultFont.Size>System.Windows.Forms.Control.DefaultFont.SizeInPoints)
												? System.Convert.ToInt64(System.Windows.Forms.Control.DefaultFont.SizeInPoints)
												: System.Convert.ToInt64(System.Windows.Forms.Control.DefaultFont.Size);
			sStruct.sFont.lfEscapement			= sStruct.sFont.lfOrientation = 0;
			sStruct.sFont.lfItalic				= System.Windows.Forms.Control.DefaultFont.Italic;
			sStruct.sFont.lfUnderline			= System.Windows.Forms.Control.DefaultFont.Underline;
			sStruct.sFont.lfStrikeOut			= System.Windows.Forms.Control.DefaultFont.Strikeout;
			sStruct.sFont.lfCharSet				= System.Windows.Forms.Control.DefaultFont.GdiCharSet;
			sStruct.sFont.lfOutPrecision		= sStruct.sFont.lfClipPrecision = 0;
			sStruct.sFont.lfQuality				= 0;
			sStruct.sFont.lfWeight				= 0;
			if ( System.Windows.Forms.Control.DefaultFont.Bold )
				sStruct.sFont.lfWeight				= DEFAULT_FONT_WEIGHT;
			sStruct.sFont.lfPitchAndFamily		= DEFAULT_FONT_PITCHANDFAMILY;
			sStruct.sFont.lfFaceName			= System.Windows.Forms.Control.DefaultFont.Name;
			sStruct.sFont.iFontUnit				= -1;

			sStruct.location.X					= sStruct.location.Y = -1;
			sStruct.size.Width					= sStruct.size.Hight = -1;
			sStruct.buttonSize.Width			= sStruct.buttonSize.Hight = -1;
			sStruct.iAlignment					= -1;
			sStruct.iAnchor						= -1;
			sStruct.iControlDatabaseID			= -1;
			sStruct.iControlType				= -1;
			sStruct.iRightToLeft				= -1;
			sStruct.strControlName				= sStruct.strControlText = "";
			
			return sStruct;
		}

		/// <summary>
		/// Fills the caller's font structure with the same defaults as the initialisers above, so
		/// every path describes the default font the same way.
		/// </summary>
		public	void	GetDefaultFont			( ref SFontStruct sDefaultFont		)
		{
			sDefaultFont.lfHeight				= 0;
			sDefaultFont.lfWidth				= (System.Windows.Forms.Control.DefaultFont.Size>System.Windows.Forms.Control.DefaultFont.SizeInPoints)
												? System.Convert.ToInt64(System.Windows.Forms.Control.DefaultFont.SizeInPoints)
												: System.Convert.ToInt64(System.Windows.Forms.Control.DefaultFont.Size);
			sDefaultFont.lfEscapement			= sDefaultFont.lfOrientation = 0;
			sDefaultFont.lfItalic				= System.Windows.Forms.Control.DefaultFont.Italic;
			sDefaultFont.lfUnderline			= System.Windows.Forms.Control.DefaultFont.Underline;
			sDefaultFont.lfStrikeOut			= System.Windows.Forms.Control.DefaultFont.Strikeout;
			sDefaultFont.lfCharSet				= System.Windows.Forms.Control.DefaultFont.GdiCharSet;
			sDefaultFont.lfOutPrecision			= sDefaultFont.lfClipPrecision = 0;
			sDefaultFont.lfQuality				= 0;
			sDefaultFont.lfWeight				= 0;
			if ( System.Windows.Forms.Control.DefaultFont.Bold )
				sDefaultFont.lfWeight				= DEFAULT_FONT_WEIGHT;
			sDefaultFont.lfPitchAndFamily		= DEFAULT_FONT_PITCHANDFAMILY;
			sDefaultFont.lfFaceName				= System.Windows.Forms.Control.DefaultFont.Name;
			sDefaultFont.iFontUnit				= -1;
		}

		/// <summary>
		/// Template item with every number at -1, every flag off and every string empty.
		/// FindResourceItem uses it as the parent of the form and of parentless items, so inherited
		/// values such as RightToLeft and font fields then stay -1.
		/// </summary>
		private SItems GetEmptyItem ( )
		{
			SItems				sItemControl	= new SItems ( );
			// default variables
			sItemControl.szType			= sItemControl.szIDName = sItemControl.szString = sItemControl.szToolTip =sItemControl.szParent = "";
			// Several fields share one chained assignment, so each of them starts at -1.
			sItemControl.iTabOrder		= sItemControl.ertType = sItemControl.iAnchor = -1;
			sItemControl.lControlStyles = sItemControl.lDock = -1;
			sItemControl.iRightToLeft	= sItemControl.iResHolderIndex = -1;
			sItemControl.bEnable		= sItemControl.bVisible		= true;
			sItemControl.iControlDatabaseID				= -1;
			// default font for control
			sItemControl.sFont.lfHeight					= 0;
			sItemControl.sFont.lfWidth					= (System.Windows.Forms.Control.DefaultFont.Size>System.Windows.Forms.Control.DefaultFont.SizeInPoints)
														? System.Convert.ToInt64(System.Windows.Forms.Control.DefaultFont.SizeInPoints)
														: System.Convert.ToInt64(System.Windows.Forms.Control.DefaultFont.Size);
			sItemControl.sFont.lfEscapement				= sItemControl.sFont.lfOrientation = 0;
			sItemControl.sFont.lfItalic					= System.Windows.Forms.Control.DefaultFont.Italic;
			sItemControl.sFont.lfUnderline				= System.Windows.Forms.Control.DefaultFont.Underline;
			sItemControl.sFont.lfStrikeOut				= System.Windows.Forms.Control.DefaultFont.Strikeout;
			sItemControl.sFont.lfCharSet				= System.Windows.Forms.Control.DefaultFont.GdiCharSet;
			sItemControl.sFont.lfOutPrecision			= sItemControl.sFont.lfClipPrecision = 0;
			sItemControl.sFont.lfQuality				= 0;
			sItemControl.sFont.lfWeight					= 0;
			if ( System.Windows.Forms.Control.DefaultFont.Bold )
				sItemControl.sFont.lfWeight					= DEFAULT_FONT_WEIGHT;
			sItemControl.sFont.lfPitchAndFamily			= DEFAULT_FONT_PITCHANDFAMILY;
			sItemControl.sFont.lfFaceName				= System.Windows.Forms.Control.DefaultFont.Name;
			sItemControl.sFont.iFontUnit				= -1;
			// A color of -1 in all three channels means "not set"; SetControlColor and
			// CreateObject test for it.
			sItemControl.sFkColor.iRColor				= sItemControl.sFkColor.iGColor = sItemControl.sFkColor.iBColor = -1;
			sItemControl.sBkColor.iRColor				= sItemControl.sBkColor.iGColor = sItemControl.sBkColor.iBColor = -1;
            sItemControl.sLinkColor.iRColor				= sItemControl.sLinkColor.iGColor = sItemControl.sLinkColor.iBColor = -1;

			// The dialog, control, toolbar, tab and menu sections are all reset, because each item
			// kind reads only its own section and the rest must not carry stale values.
			sItemControl.m_SDialog.size.Width			= sItemControl.m_SDialog.size.Hight = -1;
			sItemControl.m_SDialog.point.X				= sItemControl.m_SDialog.point.Y = -1;
			sItemControl.m_SDialog.autoScrollMargin.Hight = sItemControl.m_SDialog.autoScrollMargin.Width = -1;
			sItemControl.m_SDialog.autoScrollMinSize.Hight = sItemControl.m_SDialog.autoScrollMinSize.Width = -1;
			sItemControl.m_SDialog.MaximumSize.Hight	= sItemControl.m_SDialog.MaximumSize.Width = -1;
			sItemControl.m_SDialog.MinimumSize.Hight	= sItemControl.m_SDialog.MinimumSize.Width = -1;
			sItemControl.m_SDialog.szLanguage			= sItemControl.m_SDialog.szMenu = "";
			sItemControl.m_SDialog.bMaximize			= sItemControl.m_SDialog.bMinimize = sItemControl.m_SDialog.bControlBox = false;
			sItemControl.m_SDialog.iBorderStyle			= -1;
			sItemControl.m_SDialog.bAutoScale			= false;	

			sItemControl.m_SControl.iToolBarButtonStyle	= -1;
			sItemControl.m_SControl.size.Width			= sItemControl.m_SControl.size.Hight = -1;
			sItemControl.m_SControl.point.X				= sItemControl.m_SControl.point.Y = -1;
			sItemControl.m_SControl.lTextAlignment		= sItemControl.m_SControl.lImageAlignment = -1;
			sItemControl.m_SControl.iImageIndex			= sItemControl.m_SControl.iConrolType = -1;
			sItemControl.m_SControl.lFlatStyle			= -1;
			sItemControl.m_SControl.szToolTipText			= "";
			sItemControl.m_SControl.lDockStyle				= -1;
			sItemControl.m_SControl.sTextBox.bMultiline		= sItemControl.m_SControl.sTextBox.bWordWrap = false;
			sItemControl.m_SControl.sTextBox.lScrollBars	= sItemControl.m_SControl.sTextBox.iMaxLength = -1;
			sItemControl.m_SControl.sTextBox.szPasswordChar	= "";
			sItemControl.m_SControl.sListBox.bHorizontalScrollbar = sItemControl.m_SControl.sListBox.bScrollAlwaysVisible	= false;
			sItemControl.m_SControl.sListBox.iColumnWidth	= sItemControl.m_SControl.sListBox.iItemHeight = -1;
			sItemControl.m_SControl.sListView.lAlignment	= -1;
			sItemControl.m_SControl.sListView.bLabelWrap	= false;
			sItemControl.m_SControl.sCheckBox.lAppearance = sItemControl.m_SControl.sCheckBox.lCheckAlignment = -1;
			sItemControl.m_SControl.sRadioButton.lAppearance = sItemControl.m_SControl.sRadioButton.lCheckAlignment = -1;
			sItemControl.m_SControl.sComboBox.iMaxDropDownItems = sItemControl.m_SControl.sComboBox.iItemHeight = -1;
			sItemControl.m_SControl.sComboBox.iMaxLength	= sItemControl.m_SControl.sTrackBar.iOrientation = -1;
			sItemControl.m_SControl.iUpDownDomain			= sItemControl.m_SControl.iBorderStyle = -1;

			sItemControl.m_SToolBar.size.Width				= sItemControl.m_SToolBar.size.Hight = -1;
			sItemControl.m_SToolBar.point.X					= sItemControl.m_SToolBar.point.Y = -1;
			sItemControl.m_SToolBar.sizeButton.Width		= sItemControl.m_SToolBar.sizeButton.Hight = -1;
			sItemControl.m_SToolBar.bAutoSize				= sItemControl.m_SToolBar.bShowToolTips = false;
			sItemControl.m_SToolBar.bWrappable				= false;
			sItemControl.m_SToolBar.lTextAlignment			= sItemControl.m_SToolBar.lAppearance = -1;

			sItemControl.m_STabControl.size.Width			= sItemControl.m_STabControl.size.Hight = -1;
			sItemControl.m_STabControl.point.X				= sItemControl.m_STabControl.point.Y = -1;
			sItemControl.m_STabControl.bMultiline			= sItemControl.m_STabControl.bShowToolTips = false;
			sItemControl.m_STabControl.lSizeMode			= sItemControl.m_STabControl.lAlignment = sItemControl.m_STabControl.lAppearance = -1;
			sItemControl.m_STabControl.padding.X			= sItemControl.m_STabControl.padding.Y = -1;
			sItemControl.m_STabControl.sizeItem.Width		= sItemControl.m_STabControl.sizeItem.Hight = -1;

			sItemControl.m_SMenu.iItemID					= sItemControl.m_SMenu.iItemStyle = -1;
			sItemControl.m_SMenu.point.X					= sItemControl.m_SMenu.point.Y = -1;
			sItemControl.m_SMenu.szItemName					= sItemControl.m_SMenu.szParent = "";

			sItemControl.iActive						= -1;
			sItemControl.uInheritedInfo					= 0;

			sItemControl.bTextPresent					= sItemControl.bFontPresent = false;
			sItemControl.bPosPresent					= sItemControl.bSizePresent = false;
			sItemControl.bDirectionPresent				= sItemControl.bAnchorPresent = false;

			sItemControl.m_SBitmap.nDataId				= -1;
			sItemControl.m_SBitmap.nHeight				= sItemControl.m_SBitmap.nWidth = -1;
			sItemControl.m_SBitmap.nColorDepth			= sItemControl.m_SBitmap.nBitmapFormat = -1;
			sItemControl.m_SBitmap.szFormat				= sItemControl.m_SBitmap.szPixelFormat = "";
			
			sItemControl.m_bHasControlData				= false;
			sItemControl.m_SControlData.nId				= 0;
			sItemControl.m_SControlData.nParentId		= 0;

			return sItemControl;
		}

		/// <summary>
		/// Thin COM entry point; all work and error codes come from FindResourceItem.
		/// </summary>
		public bool		GetItem							( ref SItems sItemControl, string szResourceItemName, int iIndex	)
		{
			return FindResourceItem ( ref sItemControl, szResourceItemName, iIndex );
		}

		/// <summary>
		/// Replaces the image stored under item.szIDName with the image decoded from the given
		/// bytes. Only entries of type System.Drawing.Bitmap are replaced; a missing or differently
		/// typed entry returns false with error 0. Decoding errors are shown in a message box.
		/// </summary>
		public bool		UpdateImageItem					( [MarshalAs(UnmanagedType.Struct),In] SItems item, [MarshalAs(UnmanagedType.SafeArray),In] byte[] byteBitmapData )
		{
			m_iInternalError					= 0;

			if ( item.iResHolderIndex >= m_iResourcesCount || item.iResHolderIndex < 0 )
			{
				m_iInternalError				= (int) ERRORS.ERR_NO_RESSOURCE_FOUND;
				return false;
			}

			try
			{
				// find the bitmap resource
				CResourceDescriptor	controlDesc			= ( CResourceDescriptor ) m_resHolder [ item.iResHolderIndex ].GetPropsCollection ( ) . Find ( item.szIDName, false );
				if ( controlDesc == null )
					return false;

				if ( controlDesc.PropertyType.ToString() != "System.Drawing.Bitmap" )
				{
					return false;
				}

				// The stream is left open, since an Image created by Image.FromStream needs its
				// stream for as long as the image exists.
				MemoryStream		stream				= new MemoryStream ( byteBitmapData );
				Image				image				= Image.FromStream ( stream );

				controlDesc.SetValue ( null, image );
			}
			catch (System.Exception e)
			{
				MessageBox.Show ( e.Message );
				return false;
			}

			return true;
		}

		/// <summary>
		/// Fills sItem with the image's id, holder index, size, format and color depth and returns
		/// the image encoded in its own RawFormat. Unlike GetItem, an empty name or bad index sets
		/// ERR_NO_RESSOURCE_FOUND; a missing or non-Bitmap entry returns null with error 0.
		/// </summary>
		[return:MarshalAs(UnmanagedType.SafeArray)]
		public byte[]	GetImageItem					( ref SItems sItem, string szResourceName, int iResourceIndex	)
		{
			// initialize error code to 0
			m_iInternalError					= 0;

			if ( iResourceIndex>=m_iResourcesCount || szResourceName == "" || iResourceIndex < 0 )
			{
				m_iInternalError				= (int) ERRORS.ERR_NO_RESSOURCE_FOUND;
				return null;
			}

			try
			{
				// The id and index are written before the lookup, so they are set even when null
				// is returned.
				sItem.szIDName						= szResourceName;
				sItem.iResHolderIndex				= iResourceIndex;
				// extract the "correct" name from the resource control data
				CResourceDescriptor	controlDesc		= ( CResourceDescriptor ) m_resHolder [ iResourceIndex ].GetPropsCollection ( ) . Find (  szResourceName, false );
				
				// Only Bitmap-typed resources are returned. BITMAP marks the item as an image.
				if ( controlDesc == null || controlDesc.PropertyType.ToString() != "System.Drawing.Bitmap" )
					return null;

				sItem.ertType						= (int) eResTyp.BITMAP;
				sItem.szType						= controlDesc.PropertyType.ToString();

				MemoryStream		stream			= new MemoryStream( );
				Image				image			= ( Image ) controlDesc.ResourceValue;

				// Replaced by GetImageFormat; stays eOther for formats it does not list.
				BitmapFormat		bitmapFormat	= BitmapFormat.eOther;
				sItem.m_SBitmap.nHeight				= image.Height;
				sItem.m_SBitmap.nWidth				= image.Width;
				sItem.m_SBitmap.szFormat			= GetImageFormat ( image.RawFormat, ref bitmapFormat );
				sItem.m_SBitmap.szPixelFormat		= image.PixelFormat.ToString ( );
				// Bits per pixel, e.g. 32 for Format32bppArgb and 8 for Format8bppIndexed.
				sItem.m_SBitmap.nColorDepth			= Image.GetPixelFormatSize ( image.PixelFormat ) ;
				sItem.m_SBitmap.nBitmapFormat		= (int) bitmapFormat;
				// write memory stream
				image.Save ( stream, image.RawFormat );

                return stream.ToArray();
			}
			catch (System.Exception e)
			{
				MessageBox.Show ( e.Message );
				return null;
			}
		}

		/// <summary>
		/// Maps an image format to its display name and enum value by comparing Guids, e.g. PNG
		/// gives "Png" and ePng. A format not in the chain returns "other" and eOther.
		/// </summary>
		private string GetImageFormat ( ImageFormat imFormat, ref BitmapFormat eBmpFormat )
		{
			string			format		= "other";
			eBmpFormat					= BitmapFormat.eOther;

			if ( imFormat.Guid == ImageFormat.Bmp.Guid )
			{
				format						= ImageFormat.Bmp.ToString ( );
				eBmpFormat					= BitmapFormat.eBmp;
			}
			else
				if ( imFormat.Guid == ImageFormat.Emf.Guid )
				{
					format						= ImageFormat.Emf.ToString ( );
					eBmpFormat					= BitmapFormat.eEmf;
				}
				else
					if ( imFormat.Guid == ImageFormat.Exif.Guid )
					{
						format						= ImageFormat.Exif.ToString ( );
						eBmpFormat					= BitmapFormat.eExif;
					}
					else
						if ( imFormat.Guid == ImageFormat.Gif.Guid )
						{
							format						= ImageFormat.Gif.ToString ( );
							eBmpFormat					= BitmapFormat.eGif;
						}
						else
							if ( imFormat.Guid == ImageFormat.Icon.Guid )
							{
								format						= ImageFormat.Icon.ToString ( );
								eBmpFormat					= BitmapFormat.eIcon;
							}
							else
								if ( imFormat.Guid == ImageFormat.Jpeg.Guid )
								{
									format						= ImageFormat.Jpeg.ToString ( );
									eBmpFormat					= BitmapFormat.eJpg;
								}
								else
									if ( imFormat.Guid == ImageFormat.MemoryBmp.Guid )
									{
										format						= ImageFormat.MemoryBmp.ToString ( );
										eBmpFormat					= BitmapFormat.eMemoryBmp;
									}
									else
										if ( imFormat.Guid == ImageFormat.Png.Guid )
										{
											format						= ImageFormat.Png.ToString ( );
											eBmpFormat					= BitmapFormat.ePng;
										}
										else
											if ( imFormat.Guid == ImageFormat.Tiff.Guid )
											{
												format						= ImageFormat.Tiff.ToString ( );
												eBmpFormat					= BitmapFormat.eTiff;
											}
											else
												if ( imFormat.Guid == ImageFormat.Wmf.Guid )
												{
													format						= ImageFormat.Wmf.ToString ( );
													eBmpFormat					= BitmapFormat.eWmf;
												}

			return format;
		}

		/// <summary>
		/// Decodes the bytes, replaces any earlier bitmap preview with a CPreviewBitmap hosted
		/// under iHandle and returns its window handle, or 0 for null data.
		/// </summary>
		public int	PreviewBitmap		( [MarshalAs(UnmanagedType.SafeArray),In] byte[] byteBitmapData, [MarshalAs(UnmanagedType.I4),In] int iHandle, [MarshalAs(UnmanagedType.Bool),In] bool bSourcePreview	)
		{
			// return to default
			if ( byteBitmapData != null )
			{
				// The old window is released and cleared first, so a decoding exception below
				// leaves no stale preview behind.
				if ( m_PreviewBitmap != null )
				{
					m_PreviewBitmap.Dispose ( );
					m_PreviewBitmap			= null;
				}
				// create memory stream
				MemoryStream		stream				= new MemoryStream ( byteBitmapData );

				Image				image				= Image.FromStream ( stream );
				// create template
				m_PreviewBitmap						= new CPreviewBitmap ( iHandle, image );
				// resize dialog
				m_PreviewBitmap.ResizeDialog		( );

				return (int) m_PreviewBitmap.Handle;
			}
			else
				return 0;
		}

		/// <summary>
		/// Reads an image file, records its size, format and color depth in sItem and returns the
		/// bytes re-encoded in the file's own format. On failure a message box is shown and null is
		/// returned.
		/// </summary>
		[return:MarshalAs(UnmanagedType.SafeArray)]
		public	byte[] OpenBitmap	( ref SItems sItem, string strBitmpaFile		)
		{
			try
			{
				MemoryStream		stream				= new MemoryStream( );
				Image				image				= Image.FromFile ( strBitmpaFile );

				BitmapFormat		bitmapFormat		= BitmapFormat.eOther;
				sItem.m_SBitmap.nHeight					= image.Height;
				sItem.m_SBitmap.nWidth					= image.Width;
				sItem.m_SBitmap.szFormat				= GetImageFormat ( image.RawFormat, ref bitmapFormat );
				sItem.m_SBitmap.szPixelFormat			= image.PixelFormat.ToString ( );
				sItem.m_SBitmap.nColorDepth				= Image.GetPixelFormatSize ( image.PixelFormat ) ;
				sItem.m_SBitmap.nBitmapFormat			= (int) bitmapFormat;
				
				// write memory stream
				image.Save ( stream, image.RawFormat );
				// Disposing the image releases the file, which Image.FromFile otherwise keeps open
				// while the image exists.
				image.Dispose ( );

                return stream.ToArray();
			}
			catch (System.Exception e)
			{
				MessageBox.Show ( e.Message );
				return null;
			}
		}

		/// <summary>
		/// Writes the bytes to szFileName in the format chosen by eBitmapFormat. Null data returns
		/// true without writing anything.
		/// </summary>
		public bool		SaveBitmap			( [MarshalAs(UnmanagedType.SafeArray),In] byte[]	byteBitmapData, string szFileName, int eBitmapFormat )
		{
			try
			{
				// return to default
				if ( byteBitmapData != null )
				{
					// create memory stream
					MemoryStream		stream				= new MemoryStream ( byteBitmapData );

					Image				image				= Image.FromStream ( stream );

					ImageFormat			format				= ImageFormat.Bmp;
					// Only Bmp, Gif, Jpeg, Png and Tiff are chosen explicitly; every other value,
					// such as eEmf or eIcon, is saved as Bmp.
					switch ( ( BitmapFormat ) eBitmapFormat )
					{
						case BitmapFormat.eBmp:
							format				= ImageFormat.Bmp;
							break;
						case BitmapFormat.eGif:
							format				= ImageFormat.Gif;
							break;
						case BitmapFormat.eJpg:
							format				= ImageFormat.Jpeg;
							break;
						case BitmapFormat.ePng:
							format				= ImageFormat.Png;
							break;
						case BitmapFormat.eTiff:
							format				= ImageFormat.Tiff;
							break;
						default:
							format				= ImageFormat.Bmp;
							break;
					}
					image.Save ( szFileName, format );
				}
			}
			catch ( Exception e)
			{
				MessageBox.Show ( e.Message );
				return false;
			}

			return true;
		}

		/// <summary>
		/// True when the assembly loaded by LoadResources carried a non-empty public key.
		/// </summary>
		public bool		IsModuleSigned		( )
		{
			if ( m_bytePublicKey != null && m_bytePublicKey.Length > 0 )
				return true;

			return false;
		}

		/// <summary>
		/// Reads the key pair from the given key file and compares its public key byte by byte with
		/// the key of the loaded assembly. The path is kept in m_strSNKFile only when they match,
		/// and an unreadable file or missing loaded key is shown in a message box and returns
		/// false.
		/// </summary>
		public bool		IsRightSNKFile		( string strSNKFile )
		{
			try
			{
				m_strSNKFile								= null;
				FileStream			fileStream				= new FileStream ( strSNKFile, FileMode.Open, FileAccess.Read );
				StrongNameKeyPair	keyPair					= new System.Reflection.StrongNameKeyPair ( fileStream );
				fileStream.Close ( );
				byte[]				szPublicKey				= keyPair.PublicKey;

				bool				bMatch					= true;
				// The comparison runs over the key file's length. The file fails when the loaded
				// key is shorter, while bytes of a longer loaded key beyond that length are not
				// compared.
				for (int iByte = 0 ; iByte < szPublicKey.GetLength(0) ; iByte ++ )
				{
					if ( m_bytePublicKey.GetLength(0) > iByte )
					{
						if ( m_bytePublicKey [ iByte ] != szPublicKey [ iByte ])
						{
							bMatch						= false;
							break;
						}
					}
					else
						bMatch						= false;
				}

				if ( bMatch )
					m_strSNKFile						= strSNKFile;

				return bMatch;
			}
			catch ( Exception e)
			{
				MessageBox.Show ( e.Message );
				return false;
			}
		}

		/// <summary>
		/// Reads the file into memory and loads it with Assembly.Load(byte[]) to read its public
		/// key. The assembly stays loaded in the current application domain.
		/// </summary>
		public bool		IsModuleSigned		( string strModulePath )
		{
			try
			{
				FileInfo			file				= new FileInfo ( strModulePath );
				FileStream			fileStream			= new FileStream ( file.FullName, FileMode.Open, FileAccess.Read );
				byte[]				rgbMod				= new byte[file.Length];
				// The whole file is read in one Read call; its length must fit in an int.
				fileStream.Read ( rgbMod, 0, Convert.ToInt32 ( file.Length ) );
				fileStream.Close ( );

				Assembly			assModule			= Assembly.Load( rgbMod );
				byte[]				szPublicKey			= assModule.GetName().GetPublicKey();

				if ( szPublicKey != null && szPublicKey.Length > 0 )
					return true;
				else
					return false;
			}
			catch ( Exception e)
			{
				MessageBox.Show ( e.Message );
				return false;
			}
		}

		/// <summary>
		/// No index check: an invalid index throws, which is shown in a message box and returns
		/// null.
		/// </summary>
		public string[]	GetControlItems		( string szResourceName, int iResourceIndex, bool bIsTreeView	)
		{
			try
			{
				return m_resHolder [ iResourceIndex ].GetControlItems ( szResourceName, bIsTreeView );
			}
			catch ( Exception e)
			{
				MessageBox.Show ( e.Message );
				return null;
			}
		}

		/// <summary>
		/// Same pattern as GetControlItems: no index check, and exceptions are shown and return
		/// null.
		/// </summary>
		public string	GetControlItemData		( string szControlItem, int iResourceIndex	)
		{
			try
			{
				return m_resHolder [ iResourceIndex ].GetControlItemData ( szControlItem );
			}
			catch ( Exception e)
			{
				MessageBox.Show ( e.Message );
				return null;
			}
		}

		/// <summary>
		/// Replaces the value of the entry named szControlItem with the string szValue. A missing
		/// entry returns false with error 0.
		/// </summary>
		public bool		UpdateControlDataItem	( string szControlItem, string szValue, int iResHolderIndex )
		{
			m_iInternalError					= 0;

			if ( iResHolderIndex >= m_iResourcesCount || iResHolderIndex < 0 )
			{
				m_iInternalError				= (int) ERRORS.ERR_NO_RESSOURCE_FOUND;
				return false;
			}

			try
			{
				CResourceDescriptor	controlDesc		= ( CResourceDescriptor ) m_resHolder [ iResHolderIndex ].GetPropsCollection ( ) . Find ( szControlItem, false );
				if ( controlDesc == null )
					return false;

				controlDesc.SetValue ( controlDesc.ResourceName.GetType(), szValue );
			}
			catch ( Exception e)
			{
				MessageBox.Show ( e.Message );
				return false;
			}
				
			return true;
		}

		/// <summary>
		/// Flattens a tree view's nodes or a list view item's sub-items into SItems linked by nId
		/// and nParentId. Example tree: root R with children A (child A1) and B gives R(0,0),
		/// A(1,0), A1(2,1), B(3,0), each with iTabOrder set to its index among its siblings.
		/// Returns null with error 0 when no data is found.
		/// </summary>
		public SItems[]	GetChildControlData		( string szControlItem, int iResHolderIndex, bool bIsTreeView )
		{
			m_iInternalError					= 0;

			if ( iResHolderIndex >= m_iResourcesCount || iResHolderIndex < 0 )
			{
				m_iInternalError				= (int) ERRORS.ERR_NO_RESSOURCE_FOUND;
				return null;
			}

			try
			{
				if ( bIsTreeView )
				{
					TreeNode			rootNode	= m_resHolder [ iResHolderIndex ].GetTreeViewItemData ( szControlItem );
					if ( rootNode != null )
					{
						ArrayList		alItems		= new ArrayList ( );
						SItems			rootItem	= new SItems ( );

						rootItem.szIDName			= szControlItem;
						rootItem.szString			= rootNode.Text;
						// The root uses id 0 and parent 0; its children also get parent 0, since
						// they hang under the root.
						rootItem.m_SControlData.nId = 0;
						rootItem.m_SControlData.nParentId	= 0;
						rootItem.iTabOrder						= 0;

						alItems.Add ( rootItem );
						// Passed by ref, so numbering continues across the recursion and ids are
						// unique within the result.
						int					nId					= 1;

						AddTreeNodes ( rootNode.Nodes, ref alItems, ref nId , 0, szControlItem );

						return  ( SItems [] ) alItems.ToArray ( typeof (SItems ) );
					}
				}
				else
				{
					ListViewItem		listItem		= m_resHolder [ iResHolderIndex ].GetListViewItemData ( szControlItem );
					if ( listItem != null )
					{
						// Now put all into an array
						int					nParentId		= 0;
						// SubItems[0] is the item's own text, so element 0 of the result holds the
						// main text and the others hold the columns.
						SItems[]			aItems			= new SItems [ listItem.SubItems.Count ];
						for ( int j = 0 ; j < listItem.SubItems.Count ; j ++ )
						{
							aItems[j].szIDName				= szControlItem;
							aItems[j].szString				= listItem.SubItems[j].Text;
							aItems[j].m_SControlData.nId	= j;
							aItems[j].m_SControlData.nParentId = nParentId;
						}
						return aItems;
					}
				}
			}
			catch ( Exception e)
			{
				MessageBox.Show ( e.Message );
				return null;
			}

			return null;
		}

		/// <summary>
		/// Add the Nodes recursively to the tree and their ids and parent ids
		/// </summary>
		private void	AddTreeNodes	(TreeNodeCollection nodes, ref ArrayList arrItems, ref int nId, int nParentId, string szControlItem)
		{
			for (int i=0; i<nodes.Count; ++i)
			{
				SItems				node		= new SItems();
				node.szIDName					= szControlItem;
				node.szString					= nodes[i].Text;
				node.m_SControlData.nId			= nId;
				node.m_SControlData.nParentId	= nParentId;
				node.iTabOrder					= i;

				arrItems.Add ( node );
				++nId;
				
				if (nodes[i].Nodes.Count>0)
					AddTreeNodes(nodes[i].Nodes, ref arrItems, ref nId, node.m_SControlData.nId, szControlItem);
			}
		}

		/// <summary>
		/// Rebuilds a list view item whose main text is szValue. Entries of aItemList whose
		/// szIDName equals szControlItem are appended as sub-items in ascending iTabOrder. The new
		/// item replaces the stored value of the entry named szControlItem; a missing entry returns
		/// false.
		/// </summary>
		public bool		UpdateControlDataListViewItem	( string szControlItem, string szValue, int iResHolderIndex, SItems[] aItemList )
		{
			m_iInternalError					= 0;

			if ( iResHolderIndex >= m_iResourcesCount || iResHolderIndex < 0 )
			{
				m_iInternalError				= (int) ERRORS.ERR_NO_RESSOURCE_FOUND;
				return false;
			}

			try
			{
				ListViewItem			item		= new ListViewItem ( szValue );

				if ( aItemList != null && aItemList. Length>0)
				{
					ArrayList					arrChildList	= new ArrayList ( );
					for ( int i = 0 ; i < aItemList.Length ; i ++ )
					{
						arrChildList.Add ( aItemList [ i ]);
					}

					// Sub-items are added in tab order, so the caller's array order does not
					// matter.
					SortChildItems ( ref arrChildList );

					for ( int i = 0 ; i < arrChildList.Count ; i ++ )
					{
						SItems			sItem	= ( SItems ) arrChildList [ i ];
						if ( szControlItem == sItem.szIDName )
							item.SubItems.Add ( sItem.szString );
					}
				}

				CResourceDescriptor	controlDesc		= ( CResourceDescriptor ) m_resHolder [ iResHolderIndex ].GetPropsCollection ( ) . Find ( szControlItem, false );
				if ( controlDesc == null )
					return false;

				controlDesc.SetValue ( item.GetType(), item );
			}
			catch ( Exception e)
			{
				MessageBox.Show ( e.Message );
				return false;
			}
				
			return true;
		}
		
		/// <summary>
		/// Returns the entries whose nParentId matches, keeping their input order.
		/// </summary>
		private ArrayList	GetChildItems	( ArrayList sChildList, int nParentId )
		{
			ArrayList	arrChildList	= new ArrayList ( );
			for ( int i = 0 ; i < sChildList.Count ; i ++ )
			{
				SItems			sItem		= ( SItems ) sChildList [ i ];
				if ( sItem.m_SControlData.nParentId == nParentId )
					arrChildList.Add ( sItem );
			}
			
			return arrChildList;
		}

		/// <summary>
		/// Sorts in place by ascending iTabOrder with an exchange sort. Example: tab orders [2, 0,
		/// 1] become [0, 2, 1] after i=0 and [0, 1, 2] after i=1. Equal values are not guaranteed
		/// to keep their input order.
		/// </summary>
		private void		SortChildItems	( ref ArrayList sChildList )
		{
			for ( int i = 0 ; i < sChildList.Count ; i ++ )
			{
				for ( int j = i+1 ; j < sChildList.Count ; j ++ )
				{
					SItems		sChildItem1		= ( SItems ) sChildList[i];
					SItems		sChildItem2		= ( SItems ) sChildList[j];
				
					if ( sChildItem2.iTabOrder < sChildItem1.iTabOrder )
					{
						sChildList[i]				= sChildList[j];
						sChildList[j]				= sChildItem1;
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds a tree under a new root node whose text is szValue. Entries whose nParentId
		/// equals nId become its children, recursively, and the tree replaces the stored value of
		/// szControlItem.
		/// </summary>
		public bool		UpdateControlDataTreeViewItem	( string szControlItem, string szValue, int iResHolderIndex, int nId, SItems[] aItemList )
		{
			m_iInternalError					= 0;

			if ( iResHolderIndex >= m_iResourcesCount || iResHolderIndex < 0 )
			{
				m_iInternalError				= (int) ERRORS.ERR_NO_RESSOURCE_FOUND;
				return false;
			}

			try
			{
				TreeNode		rootNode			= new TreeNode ( szValue );

				if ( aItemList != null && aItemList.Length > 0 )
				{
					ArrayList					arrChildList							= new ArrayList ( );
					for ( int i = 0 ; i < aItemList.Length ; i ++ )
					{
						arrChildList.Add ( aItemList [ i ]);
					}

					CreateTreeNodes ( ref rootNode, nId, ref arrChildList );
				}

				CResourceDescriptor	controlDesc		= ( CResourceDescriptor ) m_resHolder [ iResHolderIndex ].GetPropsCollection ( ) . Find ( szControlItem, false );
				if ( controlDesc == null )
					return false;

				controlDesc.SetValue ( rootNode.GetType(), rootNode );
			}
			catch ( Exception e)
			{
				MessageBox.Show ( e.Message );
				return false;
			}
				
			return true;
		}

		/// <summary>
		/// Adds the children of nId in ascending iTabOrder, then recurses into each using its nId.
		/// The parent links must form a tree: an entry that is its own ancestor, including one
		/// whose nId equals the nId it is listed under, makes the recursion never end.
		/// </summary>
		private void	CreateTreeNodes	(ref TreeNode treeItem, int nId, ref ArrayList arrChildList)
		{
			ArrayList				arrChildTreeItems		= GetChildItems ( arrChildList, nId );
			SortChildItems ( ref arrChildTreeItems );
			
			for ( int j = 0 ; j < arrChildTreeItems.Count; j ++ )
			{
				SItems					sChildItem			= ( SItems ) arrChildTreeItems [ j ];
				TreeNode				newNode				= treeItem.Nodes.Add ( sChildItem.szString );
				
				CreateTreeNodes ( ref newNode, sChildItem.m_SControlData.nId, ref arrChildList );
			}
		}

		/// <summary>
		/// Asks each holder to close its resource manager; SaveResources does the same for a single
		/// holder before rewriting its file.
		/// </summary>
		public void		CloseResourceManagers		(	)
		{
			if ( m_resHolder != null )
			{
				for ( int i = 0 ; i < m_resHolder.Length ; i ++ )
				{
					m_resHolder [ i ].CloseResourceManager ( );
				}
			}
		}

		/// <summary>
		/// Loads one .resources file from the module directory into a single holder slot;
		/// InitialiseItem(1) replaces any previous holder array. Returns an array holding only
		/// szResName, or null after a message box on error.
		/// </summary>
		public string[]		LoadResourcesX	( string szResName, string szWorkingDir 	)
		{
			m_iInternalError					= 0;

			try
			{
				string[]			strFilesNames	= new string [ 1 ];
				strFilesNames[0]					= szResName;

				InitialiseItem ( 1 );

				FileInfo			fileInfo		= new FileInfo ( strFilesNames [ 0 ] );
				string				szExtension		= fileInfo.Extension.ToUpper ( );
				string				szResHolderName	= strFilesNames [ 0 ];
				// Strips the extension text to get the resource manager's base name, e.g.
				// "Form1.resources" becomes "Form1". Replace removes every occurrence of that
				// text, not only the final one.
				szResHolderName						= szResHolderName.Replace ( fileInfo.Extension.ToString ( ), "" );
				IResourceReader		rdr;

				ResourceManager		resManager		= ResourceManager.CreateFileBasedResourceManager ( szResHolderName, m_szModuleDirectory, null );
				
				// The reader takes the path as module directory plus name, so szResName must be
				// relative to that directory.
				rdr									= new ResourceReader ( m_szModuleDirectory + strFilesNames [ 0 ] );
				m_resHolder [ 0 ]					= new CResHolder ( rdr, resManager );
				// The reader is closed right after the holder is built, so the holder has to take
				// what it needs during construction.
				rdr.Close ( );
					
				m_resHolder [ 0 ].SetResHolderNames ( szResHolderName );

				fileInfo							= null;

				return strFilesNames;
			}
			catch ( Exception e)
			{
				MessageBox.Show ( e.Message );
			}

			return null;
		}
				
		/// <summary>
		/// Writes the edited resources to the target file and then empties the module directory. A
		/// .resx source is converted by ResGen.exe from the directory of szSDKPath, a .resources
		/// source is copied over the target, and any other extension is neither converted nor
		/// copied. Returns false on a ResGen error code or an exception.
		/// </summary>
		public bool		RefreshResourceFile			( string szSDKPath	)
		{
			try
			{
				string szSourceFileName					= m_szModuleDirectory + m_szModuleName;
				FileInfo sourceFileInfo					= new FileInfo ( szSourceFileName );
				if ( sourceFileInfo == null )
					return false;

				string szExtension						= sourceFileInfo.Extension.ToLower ( );
				if ( szExtension == ".resx" )
				{
					FileInfo resGenFileInfo					= new FileInfo ( szSDKPath );
					if ( !resGenFileInfo.Exists )
						return false;

					// szSDKPath must name an existing file; only its directory is used to find
					// ResGen.exe.
					string szResGenFilePath					= resGenFileInfo.DirectoryName  + "\\ResGen.exe";

					string						szSourceResFileName		= Path.ChangeExtension ( szSourceFileName, ".resources" );
					FileInfo					sourceResFileInfo		= new FileInfo ( szSourceResFileName );
					if ( sourceResFileInfo == null )
						return false;
					
					szSourceResFileName							= sourceResFileInfo.Name;

					sourceFileInfo								= null;
					resGenFileInfo								= null;
					sourceResFileInfo							= null;

					// The converter reads the .resources file next to the .resx, so SaveResources
					// must have written it first.
					m_iInternalError							= m_engine.ResGenConvert ( szSourceResFileName, m_szTargetFileName, m_szModuleDirectory, szResGenFilePath );
					if ( m_iInternalError != 0 )
						return false;
				}
				else if ( szExtension == ".resources" )
				{
					sourceFileInfo.CopyTo ( m_szTargetFileName, true );
				}

				// Runs after the conversion or copy, so the target file is written before the
				// directory is emptied. Only files are deleted; subdirectories stay.
				DirectoryInfo dInfo = new DirectoryInfo(m_szModuleDirectory);
				FileInfo[] fileInfos = dInfo.GetFiles();
				for (int iIndex = 0 ; iIndex < fileInfos.GetLength(0); iIndex ++ )
					fileInfos[iIndex].Delete();

			}
			catch ( Exception e )
			{
				MessageBox.Show ( e.Message );
				return false;
			}

			return true;
		}

		/// <summary>
		/// Forwards to the holder. The error code is not reset on entry here and is set only for a
		/// bad index.
		/// </summary>
		public string[]			GetTooltipItems ( string szResourceName, int iResHolderIndex )
		{
			if ( iResHolderIndex >= m_iResourcesCount || iResHolderIndex < 0 )
			{
				m_iInternalError				= (int) ERRORS.ERR_NO_RESSOURCE_FOUND;
				return null;
			}

			try
			{
				return m_resHolder [ iResHolderIndex ].GetTooltipItems ( szResourceName );
			}
			catch ( Exception e)
			{
				MessageBox.Show ( e.Message );
			}

			return null;
		}


		/// <summary>
		/// Returns the stored value as text, or "" when the index is bad or the entry is missing.
		/// </summary>
		public string			GetTooltipItemData ( string szResourceItem, int iResHolderIndex )
		{
			if ( iResHolderIndex >= m_iResourcesCount || iResHolderIndex < 0 )
			{
				m_iInternalError				= (int) ERRORS.ERR_NO_RESSOURCE_FOUND;
				return "";
			}

			try
			{
				// find the control value
				CResourceDescriptor	controlDesc		= ( CResourceDescriptor ) m_resHolder [ iResHolderIndex ].GetPropsCollection ( ) . Find ( szResourceItem, false );
			
				if ( controlDesc != null )
					return controlDesc.ResourceValue.ToString();
			}
			catch ( Exception e)
			{
				MessageBox.Show ( e.Message );
			}

			return "";
		}


		/// <summary>
		/// Replaces the stored value with szValue; false for a bad index, a missing entry or an
		/// exception.
		/// </summary>
		public bool			UpdateTooltipItemData ( string szResourceItem, int iResHolderIndex, string szValue )
		{
			if ( iResHolderIndex >= m_iResourcesCount || iResHolderIndex < 0 )
			{
				m_iInternalError				= (int) ERRORS.ERR_NO_RESSOURCE_FOUND;
				return false;
			}


			try
			{
				// find the control value
				CResourceDescriptor	controlDesc		= ( CResourceDescriptor ) m_resHolder [ iResHolderIndex ].GetPropsCollection ( ) . Find ( szResourceItem, false );
			
				if ( controlDesc != null )
					controlDesc.SetValue ( controlDesc.ResourceName.GetType(), szValue );
				else
					return false;
			}
			catch ( Exception e)
			{
				MessageBox.Show ( e.Message );
				return false;
			}

			return true;
		}

		/// <summary>
		/// Finds the first holder whose "&gt;&gt;$this.Name" value equals szResNetId, e.g. "Form1",
		/// and returns its index, or -1 when none matches. Every slot up to the count must be
		/// filled.
		/// </summary>
		public int		FindResHolderIndex	( string szResNetId  )
		{
			for ( int i = 0 ; i < GetResourcesCount() ; i ++ )
			{
				CResourceDescriptor	controlDesc			= ( CResourceDescriptor ) m_resHolder [ i ].GetPropsCollection ( ) . Find (  ">>" + FORM_CONSTANT + ".Name", false );
				if ( controlDesc != null)
				{
					if ( szResNetId == controlDesc.ResourceValue.ToString() )
						return i;
				}
			}

			return -1;
		}


		// internal functions ----------------------------------
		public void OrderItems ( ref ArrayList sItemsAllControls	)
		{
			// initialise variables
			ArrayList				arRoot			= ( ArrayList ) sItemsAllControls.Clone ( );
			// The caller's list is emptied and refilled from a shallow clone, so its items come
			// back in parent-first order and unreachable items are dropped.
			sItemsAllControls.Clear ( );

			// Entry 0 is the root of the walk; an empty list throws here.
			SItems					item			= ( SItems ) arRoot[0];
			HandleNode ( ref sItemsAllControls, arRoot, item );

		}

		/// <summary>
		/// Adds the item, then each of its children in ascending iTabOrder, recursing depth first.
		/// The parent links must form a tree: an item that is its own ancestor makes the recursion
		/// never end.
		/// </summary>
		[ComVisible(false)]
		private void HandleNode ( ref ArrayList sItemsAllControls, ArrayList arrAllControls, SItems item)
		{
			// add control to ordered list
			sItemsAllControls.Add ( item );
			// get all children
			ArrayList				arrChildrenItems	= new ArrayList ( );
			GetChildrenItems ( ref arrChildrenItems, arrAllControls, item );
			// go through them
			for ( int i = 0 ; i < arrChildrenItems.Count ; i ++ )
			{
				item							= ( SItems ) arrChildrenItems [ i ];
				HandleNode ( ref sItemsAllControls, arrAllControls, item );
			}
		}

		/// <summary>
		/// Collects the items whose szParent equals the parent's szIDName. Each one is inserted
		/// before the first collected child with a larger iTabOrder, so equal values keep input
		/// order. Example: tab orders 2, 0, 2', 1 are collected as [2], [0, 2], [0, 2, 2'], [0, 1,
		/// 2, 2'].
		/// </summary>
		[ComVisible(false)]
		private void GetChildrenItems ( ref ArrayList arrChildrenItems, ArrayList arrCompletedList, SItems parentItem )
		{
			// Cleared first, because HandleNode passes a fresh list but this method must not
			// depend on that.
			arrChildrenItems.Clear ( );						

			for (int i = 0 ; i < arrCompletedList.Count ; i ++ )
			{
				SItems				item	= ( SItems ) arrCompletedList[i];

				if (item.szParent == parentItem.szIDName )
				{
					bool	bInserted			= false;
					// put the children in the correct ZOrder
					for ( int j = 0 ; j < arrChildrenItems.Count ; j ++ )
					{
						if ( ((SItems) arrChildrenItems[j]).iTabOrder > item.iTabOrder )
						{
							arrChildrenItems.Insert ( j, item );
							bInserted				= true;
							break;
						}
					}

					if ( !bInserted )
						arrChildrenItems.Add  ( item );
				}
			}
		}

		/// <summary>
		/// Forwarded only while a form preview exists.
		/// </summary>
		public void SetControlKeyStatus	( bool bControlKeyStatus  )
		{
			if ( m_PreviewForm != null && m_pPreviewTemplate != null )
			{
				m_pPreviewTemplate.SetControlKeyStatus ( bControlKeyStatus );
			}
		}

		#endregion

		/// <summary>
		/// Replaces the holder array with iCount empty slots and creates a new settings object.
		/// Returns 1 on success and 0 on failure, with the cause in m_iInternalError. The slots
		/// stay null until LoadResources or LoadResourcesX fills them.
		/// </summary>
		public int			InitialiseItem	( int iCount	)
		{
			// clear all resources
			m_iInternalError					= 0;

			// A count of 0 or less leaves the existing holders untouched and fails with
			// ERR_PARAMETER_ALLOCATION.
			if ( iCount > 0 )
			{
				// The count is stored before the array is allocated.
				m_iResourcesCount				= iCount;

				try
				{
					m_resHolder						= new CResHolder [ iCount ];
					m_ResNETSettings				= new CResNETSettings ( );
				}
				catch ( Exception )
				{
					m_iInternalError			= (int) ERRORS.ERR_EXCEPTION_DURING_INITIALISATION;
					return 0;
				}
			}
			else
			{
				m_iInternalError				= (int) ERRORS.ERR_PARAMETER_ALLOCATION;
				return 0;
			}

			return (int) INITIALIZEITEM_RETURN.OK;
		}

		/// <summary>
		/// Reinitialises from a module. Existing state is released first, and an assembly is read
		/// with two engine passes before its resources are loaded. Returns the loaded resource file
		/// names, or null with the cause in m_iInternalError; a missing ResGen file returns null
		/// with error 0.
		/// </summary>
		public string[]		InitialiseUpdateResources			( [MarshalAs(UnmanagedType.BStr)] string szModuleName, 
																  [MarshalAs(UnmanagedType.BStr)] string szSDKPath, 
																  [MarshalAs(UnmanagedType.BStr)] string szWorkingDir,
																  [MarshalAs(UnmanagedType.Bool)] bool bIsResource)
		{
			// Writes the running CLR version to the trace output.
			Trace.WriteLine(Environment.Version.ToString());

			// clear
			m_iInternalError					= 0;

			if ( szModuleName == null )
			{
				m_iInternalError				= (int) ERRORS.ERR_EMPTY_STRING;
				return null;
			}

			// The file check runs before any state is released, so a wrong path leaves the
			// previous session intact.
			FileInfo						fileInfo		= new FileInfo ( szModuleName );
			if ( !fileInfo.Exists )
			{
				m_iInternalError				= (int) ERRORS.ERR_NO_FILE_EXIST;
				return null;
			}

			// clear members
			if ( m_engine != null )
				Dispose ( );
			
			// set the name
			m_szModuleDirectory					= fileInfo.DirectoryName + "\\";
			// The module name and directory are changed before the engine runs, so later calls use
			// the new paths even when loading fails.
			m_szModuleName						= fileInfo.Name;
			m_engine							= new CEngine();
			string szAppName					= m_szModuleName;
			
			if ( bIsResource )
			{
				string szExtension					= fileInfo.Extension.ToLower();
				fileInfo							= null;
				if ( szExtension == ".resx" )
				{
					FileInfo resGenFileInfo				= new FileInfo ( szSDKPath );
					if ( !resGenFileInfo.Exists )
						return null;

					string szResGenFilePath				= resGenFileInfo.DirectoryName  + "\\ResGen.exe";
					resGenFileInfo						= null;

					// After conversion, the generated .resources file next to the .resx is what
					// gets loaded.
					szAppName							= Path.ChangeExtension ( m_szModuleName, ".resources" );
					m_iInternalError					= m_engine.ResGenConvert ( m_szModuleName, szAppName, m_szModuleDirectory, szResGenFilePath );
				}
			}
			else
			{
				fileInfo							= null;

				// The second pass runs only when the first returns 1. Any other first result
				// decides the switch below directly: 0 goes on to load without the second pass,
				// and any other code fails.
				if ( (m_iInternalError = m_engine.IlDasmFileResources ( m_szModuleName, m_szModuleDirectory, szSDKPath) ) == 1 )
					m_iInternalError					= m_engine.IlDasmResources ( m_szModuleName, m_szModuleDirectory, szSDKPath, true);
			}

			// Only 0 leads to loading; every other engine code falls through and returns null with
			// that code kept.
			switch ( m_iInternalError )
			{
				case 0:
					// set new resource files - reset the variable first
					m_alResourceFiles					= null;
					// Set before the resolve handler is attached, because the handler reads it
					// while resources are deserialised.
					m_szWorkingDir						= szWorkingDir;

					// add events
					ResolveEventHandler					MyEventHandler	= new ResolveEventHandler ( MyResolveEventHandler );
					// Deserialising resource values can require assemblies the runtime cannot
					// find. The handler looks for them in szWorkingDir, and the finally block
					// detaches it and clears the directory even when loading fails.
					AppDomain.CurrentDomain.AssemblyResolve += MyEventHandler;
				
					try
					{
						if ( bIsResource == false )
						{
							if ( ( m_alResourceFiles		= LoadResources ( true, szWorkingDir ) ) == null )
								return null;
						}
						else
						{
							FileInfo			resFileInfo	= new FileInfo ( m_szModuleDirectory + szAppName );
							if ( resFileInfo == null )
								return null;

							if ( ( m_alResourceFiles		= LoadResourcesX ( resFileInfo.Name, szWorkingDir ) ) == null )
								return null;
						}

						return m_alResourceFiles;
					}
					finally
					{
						// remove events
						AppDomain.CurrentDomain.AssemblyResolve -= MyEventHandler;
						m_szWorkingDir						= null;
					}
			}

			return null;
		}

		/// <summary>
		/// Event handler to load management DLL on demand
		/// </summary>
		Assembly MyResolveEventHandler( object sender, ResolveEventArgs args )
		{
			if ( m_szWorkingDir != null )
			{
				string			szAssemblyName;

				int		iIndexOfComma		= args.Name.IndexOf(',');
				if ( iIndexOfComma < 0 )
					szAssemblyName			= m_szWorkingDir + args.Name + ".dll";
				else
					szAssemblyName			= m_szWorkingDir + args.Name.Substring(0, iIndexOfComma) + ".dll";

				if ( File.Exists ( szAssemblyName ) )
					return Assembly.LoadFrom(szAssemblyName);
			}

			return null;
		}

		/// <summary>
		/// Initialises from a module without first releasing the previous session. Both the module
		/// name and szSDKPath must be non-null, and an assembly is disassembled in a single pass
		/// with bGenerateILFile passed on. m_alResourceFiles changes only on success, so a failed
		/// call keeps the previous list.
		/// </summary>
		public string[]		InitialiseResources					( [MarshalAs(UnmanagedType.BStr)] string szModuleName, 
																  [MarshalAs(UnmanagedType.BStr)] string szSDKPath, 
																  [MarshalAs(UnmanagedType.BStr)] string szWorkingDir,
																  [MarshalAs(UnmanagedType.Bool)] bool bGenerateILFile,
																  [MarshalAs(UnmanagedType.Bool)] bool bIsResource)
		{
			Trace.WriteLine(Environment.Version.ToString());

			// clear
			m_iInternalError					= 0;

			if ( szModuleName == null || szSDKPath == null )
			{
				m_iInternalError				= (int) ERRORS.ERR_EMPTY_STRING;
				return null;
			}

			try
			{
				// Everything from here down runs inside try, so unexpected exceptions are shown in
				// a message box and return null.
				FileInfo						fileInfo		= new FileInfo ( szModuleName );
				if ( !fileInfo.Exists )
				{
					m_iInternalError				= (int) ERRORS.ERR_NO_FILE_EXIST;
					fileInfo						= null;
					return null;
				}

				// set the name
				m_szModuleName						= fileInfo.Name;
				m_szModuleDirectory					= fileInfo.DirectoryName + "\\";
				m_engine							= new CEngine();
			
				string szAppName					= m_szModuleName;
			
				if ( bIsResource )
				{
					string szExtension					= fileInfo.Extension.ToLower();
					fileInfo							= null;
					if ( szExtension == ".resx" )
					{
						FileInfo resGenFileInfo				= new FileInfo ( szSDKPath );
						if ( !resGenFileInfo.Exists )
							return null;

						string szResGenFilePath				= resGenFileInfo.DirectoryName  + "\\ResGen.exe";
						resGenFileInfo						= null;

						szAppName							= Path.ChangeExtension ( m_szModuleName, ".resources" );
						m_iInternalError					= m_engine.ResGenConvert ( m_szModuleName, szAppName, m_szModuleDirectory, szResGenFilePath );
					}
				}
				else
				{
					fileInfo							= null;
					// Engine result 0 means success; any other value falls through the switch and
					// returns null with the code kept.
					m_iInternalError					= m_engine.IlDasmResources ( m_szModuleName, m_szModuleDirectory, szSDKPath, bGenerateILFile);
				}

				switch ( m_iInternalError )
				{
					case 0:
						string[]							alResourceFiles		= null;
						m_szWorkingDir						= szWorkingDir;

						// add events
						ResolveEventHandler					MyEventHandler	= new ResolveEventHandler ( MyResolveEventHandler );
						AppDomain.CurrentDomain.AssemblyResolve += MyEventHandler;
				
						try
						{
							if ( bIsResource == false )
							{
								if ( ( alResourceFiles		= LoadResources ( true, szWorkingDir ) ) == null )
									return null;
							}
							else
							{
								FileInfo			resFileInfo	= new FileInfo ( m_szModuleDirectory + szAppName );
								if ( resFileInfo == null )
									return null;

								if ( ( alResourceFiles		= LoadResourcesX ( resFileInfo.Name, szWorkingDir ) ) == null )
									return null;
							}

							// Stored only on success, unlike InitialiseUpdateResources, which
							// clears the list before loading.
							return m_alResourceFiles = alResourceFiles;
						}
						finally
						{
							// remove events
							AppDomain.CurrentDomain.AssemblyResolve -= MyEventHandler;
							m_szWorkingDir						= null;
						}
				}
			
			}
			catch ( Exception e)
			{
				MessageBox.Show ( e.Message );
			}

			return null;
		}
		
		/// <summary>
		/// Extracts the resource streams of the module through CAssemblyLoader, stores the
		/// assembly's public key and builds one holder per stream, .resx streams with
		/// ResXResourceReader and .resources streams with ResourceReader plus a file-based
		/// ResourceManager. Returns the stream names, or null when the loader reports an error
		/// (error code 0) or an exception is shown.
		/// </summary>
		public string[]	LoadResources		( bool bDeleteStatus, string szWorkingDir )
		{
			m_iInternalError					= 0;

			CAssemblyLoader				asmLoader		= new CAssemblyLoader ( );

			try
			{
				string					szFileName	= m_szModuleDirectory + m_szModuleName;

				asmLoader.SetFileName				( szFileName );
				// Tells the loader whether to delete the module file it works on.
				asmLoader.SetDeleteModule			( bDeleteStatus );
				// start loading
				asmLoader.StartLoad					( ref m_bytePublicKey );
				// error code
				if ( asmLoader.IsError ( ) == false )
				{
					// get the names
					string[]					strFilesNames	= asmLoader.GetResourceNames ();
					// init structures
					InitialiseItem ( asmLoader.GetResourceCount () );
					// we got new assembly files so go through each one and load the resources - every Assembly can have many resources
					for ( int j = 0 ; j < asmLoader.GetResourceCount ( ) ; j ++ )
					{
						// get the reader
						Stream stream					= asmLoader.GetResourceFileStream (strFilesNames [ j ] ); 
						// When the loader has no stream for a name, the file of that name in
						// szWorkingDir is opened read-only with read sharing.
						if ( stream == null )
							stream							= new FileStream ( szWorkingDir + strFilesNames[j], FileMode.Open, FileAccess.Read, FileShare.Read);

						FileInfo					fileInfo		= new FileInfo ( strFilesNames [ j ] );
						string						szExtension		= fileInfo.Extension.ToUpper ( );
						string						szResHolderName	= strFilesNames [ j ];
						// Base name for the file-based ResourceManager: the name with its
						// extension text removed, e.g. "MyApp.Form1.resources" becomes
						// "MyApp.Form1".
						szResHolderName							= szResHolderName.Replace ( fileInfo.Extension.ToString ( ), "" );
						
						if ( szExtension.Equals ( ".RESX" ) )
						{
							ResXResourceReader				resReader			= new ResXResourceReader ( stream );
							m_resHolder [ j ]				= new CResHolder ( resReader );
							resReader.Close ( );
						}
						else if ( szExtension.Equals ( ".RESOURCES" ) )
						{
							ResourceManager					resManager			= ResourceManager.CreateFileBasedResourceManager ( szResHolderName, m_szModuleDirectory, null );
							
							IResourceReader					resReader			= new ResourceReader ( stream );
							m_resHolder [ j ]					= new CResHolder ( resReader, resManager );
							resReader.Close ( );
						}
						else
						{
							// Only .resx and .resources streams are supported. Any other extension
							// stops the whole load with ERR_NO_RESOURCES and returns null.
							m_iInternalError				= (int) ERRORS.ERR_NO_RESOURCES;
							stream.Close ( );
							return null;
						}
					
						// Holder name is the last dot-separated part, e.g.
						// "MyApp.Forms.Form1.resources" becomes "MyApp.Forms.Form1" and then
						// "Form1". A name whose only dot is at position 0 is kept whole, because
						// LastIndexOf must be above 0.
						string							szHolderName				= fileInfo.Name.Replace ( fileInfo.Extension, "" );
						int								iPos						= 0;
						if ( ( iPos = szHolderName.LastIndexOf (".") ) > 0 )
							szHolderName						= szHolderName.Remove ( 0, iPos+1 );

						// This name becomes the prefix that FindResourceItem adds to plain string
						// ids.
						m_resHolder [ j ].SetResHolderNames (szHolderName);

						// load data that CResHolder doesn't manage
						LoadILControl ( j );
						// free memory
						fileInfo						= null;
					}
	
					return strFilesNames;
				}
			}
			catch ( Exception e)
			{
				MessageBox.Show ( e.Message );
			}
			finally
			{
				// The loader is disposed on every path, including the early returns inside try.
				asmLoader.Dispose ( );
			}

			return null;
		}

		public int	GetResourcesCount ( )
		{
			// all ok return no error
			return m_iResourcesCount;
		}

		/// <summary>
		/// Rewrites one holder's resources as a binary .resources file in the module directory
		/// under szNewResourcename.
		/// </summary>
		public int	SaveResources ( [MarshalAs(UnmanagedType.BStr)]  string szNewResourcename, [MarshalAs(UnmanagedType.I4)] int iResIndex )
		{
			// initialise error code to no error
			m_iInternalError					= 0;

			// check validity
			if ( szNewResourcename == null || iResIndex >= m_iResourcesCount || iResIndex < 0 )
			{
				// ERR_SAVE_RESSOURCES covers a null name or an index outside
				// 0..m_iResourcesCount-1. The method returns 1 on success and 0 on any failure.
				m_iInternalError				= (int) ERRORS.ERR_SAVE_RESSOURCES;
				return 0;
			}

			try
			{
				// close the ResourceManager object 
				m_resHolder [ iResIndex ].CloseResourceManager	( );
				// filename
				string						szFileName		= m_szModuleDirectory + szNewResourcename;
				// delete old resource file
				FileInfo					fileInfo		= new FileInfo ( szFileName );
				// FileInfo.Delete does not throw when the file is absent, so saving under a new
				// name also works.
				fileInfo.Delete ( );
				fileInfo										= null;
				// create a resource writer object using the filename
				IResourceWriter		resWriter				= new ResourceWriter ( szFileName );
				// write the resources
				m_resHolder [ iResIndex ].WriteResources ( resWriter );
				// close writer
				resWriter.Close ( );
				// clean
				resWriter										= null;
			}
			catch ( Exception )
			{
				// Any exception while deleting or writing is reported only as
				// ERR_SAVING_RESOURCES, with no message.
				m_iInternalError	= (int) ERRORS.ERR_SAVING_RESOURCES;
				return 0;
			}

			// all ok return no error
			return 1;
		}


		/// <summary>
		/// Returns the holder's entry count, or 0 with ERR_NO_RESSOURCE_FOUND for a bad index.
		/// </summary>
		public int	GetItemsCount ( [MarshalAs(UnmanagedType.I4), In]  int iIndex	)
		{
			m_iInternalError					= 0;

			if ( iIndex >= m_iResourcesCount || iIndex < 0 )
			{
				m_iInternalError				= (int) ERRORS.ERR_NO_RESSOURCE_FOUND;
				return 0;
			}

			return m_resHolder [ iIndex ].ResCount;
		}

		/// <summary>
		/// Writes one edited item back into its holder. The id is normalised, the stored type
		/// decides the item kind (bDialog forces DIALOG for known types), a font is stored when
		/// iFontUnit is above -1, and the kind-specific writer runs. Returns false when the id or
		/// kind cannot be resolved.
		/// </summary>
		public bool		UpdateItem			( [MarshalAs(UnmanagedType.Struct),In] SItems item, [MarshalAs(UnmanagedType.Bool)] bool bDialog	)
		{
			// clear error code
			m_iInternalError					= 0;

			if ( item.iResHolderIndex >= m_iResourcesCount || item.iResHolderIndex < 0 )
			{
				m_iInternalError				= (int) ERRORS.ERR_NO_RESSOURCE_FOUND;
				return false;
			}

			// remove cached name
			item.szIDName						= item.szIDName.Substring(item.szIDName.IndexOf ( CHAR_SEPARATOR ) + 1 );

            // The designer marker ">>name.Name" is tried first; a plain entry with the id as key
            // is enough for string resources.
            CResourceDescriptor resourcePropName = (CResourceDescriptor)m_resHolder[item.iResHolderIndex].GetPropsCollection().Find(">>" + item.szIDName + ".Name", false);
            if (resourcePropName == null)
                resourcePropName = (CResourceDescriptor)m_resHolder[item.iResHolderIndex].GetPropsCollection().Find(item.szIDName, false);
			if ( resourcePropName == null )
			{
				m_iInternalError				= (int) ERRORS.ERR_NO_CONROL_NAME_IN_RESOURCE_COLLECTION;
				return false;
			}

			CResNETSettings			ResNETSettings		= new CResNETSettings ( );
            CResourceDescriptor controlDescTypeName = (CResourceDescriptor)m_resHolder[item.iResHolderIndex].GetPropsCollection().Find(">>" + item.szIDName + ".Type", false);
			if ( controlDescTypeName == null )
			{
				item.ertType						= (int) eResTyp.STRING;
			}
			else
			{
				// The type value has the form "Namespace.Type, Assembly, ...". When there is no
				// comma (i == -1) or the value starts with a comma (i == 0), the item is treated
				// as a string update (STRING).
				int									i					= controlDescTypeName.ResourceValue.ToString().IndexOf(",");
				if ( i <= 0 )
				{
					// normal update
					item.ertType					= (int) eResTyp.STRING;
				}
				else
				{
					item.szType						= controlDescTypeName.ResourceValue.ToString().Substring(0, i);
					// Example: "System.Windows.Forms.Button, System.Windows.Forms, Version=..."
					// keeps "System.Windows.Forms.Button", which maps to CONTROL. Unlisted types
					// also become CONTROL, with the control type from SetControlType.
					switch ( item.szType )
					{
                        case "System.Windows.Forms.LinkLabel":
                        case "System.Windows.Forms.Label":
                        case "System.Windows.Forms.Button":
                        case "FocusControl.CDomainUpDownNET":
                        case "System.Windows.Forms.RadioButton":
                        case "System.Windows.Forms.CheckBox":
                        case "System.Windows.Forms.TabPage":
                        case "FocusControl.CTextBoxNET":
                        case "System.Windows.Forms.ListBox":
                        case "System.Windows.Forms.ListView":
                        case "FocusControl.CComboBoxResNET":
                        case "System.Windows.Forms.GroupBox":
                        case "System.Windows.Forms.ToolBarButton":
                        case "System.Windows.Forms.TrackBar":
                        case "System.Windows.Forms.StatusBar":
                        case "System.Windows.Forms.DataGrid":
                        case "System.Windows.Forms.ProgressBar":
                        case "System.Windows.Forms.VScrollBar":
                        case "System.Windows.Forms.Panel":
                        case "System.Windows.Forms.PictureBox":
                            item.ertType = (int) eResTyp.CONTROL;
                            item.m_SControl.iConrolType = ResNETSettings.SetControlType(item.szType);
                            break;
						case "System.Windows.Forms.Form" :
						case "System.Windows.Forms.UserControl" :
							item.ertType					= (int) eResTyp.DIALOG;
							break;
						case "System.Windows.Forms.MainMenu" :
						case "System.Windows.Forms.ContextMenu" :
							item.ertType					= (int) eResTyp.MENU;
							break;
						case "System.Windows.Forms.MenuItem" :
							item.ertType					= (int) eResTyp.MENUITEM;
							break;
						case "System.Windows.Forms.ToolBar" :
							item.ertType					= (int) eResTyp.TOOLBAR;
							break;
						case "System.Windows.Forms.TabControl" :
							item.ertType					= (int) eResTyp.TABCONTROL;
							break;
						default :
							item.ertType					= (int) eResTyp.CONTROL;
							item.m_SControl.iConrolType		= ResNETSettings.SetControlType(item.szType);
							break;
					}

					// Applies only when the type was found and parsed; items handled as strings
					// stay STRING.
					if ( bDialog )
						item.ertType						= (int) eResTyp.DIALOG;
				}
			}

            controlDescTypeName = null;

			if ( item.sFont.iFontUnit > -1 )
			{
				// add the font resource
				CResourceDescriptor	controlDesc		= ( CResourceDescriptor ) m_resHolder [ item.iResHolderIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".Font", false );
				Font					newFont			= null;
				FontStyle 				newFontStyle 	= 0 ;

				if ( ResNETSettings.SetWeightFontProperty(item.sFont.lfWeight) == FontStyle.Bold )
					newFontStyle				|= FontStyle.Bold;

				if ( item.sFont.lfItalic == true )
					newFontStyle				|= FontStyle.Italic;

				if ( item.sFont.lfUnderline == true )
					newFontStyle				|= FontStyle.Underline;

				if ( item.sFont.lfStrikeOut == true )
					newFontStyle				|= FontStyle.Strikeout;

			    // The point size is taken from lfWidth, as in GetFontTextSize.
			    newFont								= new Font ( item.sFont.lfFaceName, item.sFont.lfWidth , newFontStyle );
				// check for autoscale
				if ( item.szIDName == FORM_CONSTANT)
				{
					// sets autoscale
					CResourceDescriptor	autoScaleSize	= ( CResourceDescriptor ) m_resHolder [ item.iResHolderIndex ].GetPropsCollection ( ) . Find ( FORM_CONSTANT + ".AutoScaleBaseSize", false );
					if ( autoScaleSize != null)
					{
						SizeF				autoScaleFontSize				= Form.GetAutoScaleSize (newFont );
						// Math.Round rounds halves to even, so an average width of 5.5 gives 6 and
						// 6.5 gives 6.
						Size				autoScaleSizeValue				= new Size ( ( int ) Math.Round( autoScaleFontSize.Width ), ( int ) Math.Round ( autoScaleFontSize.Height ) );
						autoScaleSize.SetValue ( autoScaleSize.ResourceName.GetType(), autoScaleSizeValue );
						autoScaleSize								= null;
					}
				}

				if ( controlDesc != null )
				{
					controlDesc.SetValue ( controlDesc.ResourceName.GetType(), newFont );
					controlDesc									= null;
				}
				else
				{
					// Toolbar buttons never get a new font entry. A toolbar gets one only when its
					// font differs from the form's in face name, rounded point size or style.
					bool				bAddValue		= true;
					// check for ToolBarButton
					if ( item.szType == "System.Windows.Forms.ToolBarButton" || item.szType == "System.Windows.Forms.ToolBar" )
					{
						bAddValue						= false;

						// if we have toolstrip
						if ( item.szType == "System.Windows.Forms.ToolBar" )
						{
							CResourceDescriptor	toolStripFont		= ( CResourceDescriptor ) m_resHolder [ item.iResHolderIndex ].GetPropsCollection ( ) . Find ( FORM_CONSTANT + ".Font", false );
							if ( toolStripFont != null)
							{
								Font				fonToolStrip		= ( Font ) toolStripFont.ResourceValue;
								// The sizes compare the requested lfWidth with the form font's
								// SizeInPoints rounded to a whole number.
								if ( fonToolStrip.Name != item.sFont.lfFaceName ||
									item.sFont.lfWidth != ( int ) Math.Round ( fonToolStrip.SizeInPoints ) ||
									newFontStyle != fonToolStrip.Style )
								{
									bAddValue						= true;
								}

								fonToolStrip.Dispose ( );
							}

							toolStripFont						= null;
						}
					}

					if ( bAddValue )
						m_resHolder [ item.iResHolderIndex ].AddObjectToCollection ( item.szIDName + ".Font", newFont );
				}
				
				newFont.Dispose ( );

			}

			// These ertType values are those set above. Any other value makes the update report
			// failure.
			switch ( item.ertType )
			{
				case (int) eResTyp.TOOLBAR :
				{
					UpdateItemControlToolBars ( ref item, item.iResHolderIndex );
					break;
				}
				// DIALOG items are written by UpdateItemForms, which uses ClientSize rather than
				// Size.
				case (int) eResTyp.DIALOG :
					UpdateItemForms ( ref item, item.iResHolderIndex );
					break;
				case (int) eResTyp.STRING :
				{
					UpdateItemControlString ( ref item, item.iResHolderIndex );
					break;
				}
				// Controls and both menu kinds share UpdateItemControl, which writes only the keys
				// that already exist for the item.
				case (int) eResTyp.CONTROL :
				case (int) eResTyp.MENU :
				case (int) eResTyp.MENUITEM :
				{
					UpdateItemControl ( ref item, item.iResHolderIndex );
					break;
				}
				case (int) eResTyp.TABCONTROL :
				{
					UpdateItemTabControl ( ref item, item.iResHolderIndex );
					break;
				}
				default :
					return false;
			}

			ResNETSettings							= null;

			return true;
		}

		/// <summary>
		/// Releases the session: holders are cleared and disposed from the last slot down,
		/// collections are emptied, the engine, settings and paths are dropped, the count is set to
		/// 0 and both preview windows are disposed. InitialiseUpdateResources calls it before
		/// reinitialising.
		/// </summary>
		[ComVisible(true)]
		public void Dispose ( )
		{
			for ( int i = m_iResourcesCount - 1 ; i >= 0 ; i -- )
			{
				if ( m_resHolder[i] != null )
				{
					// clear memory
					m_resHolder[i].ClearMemory ( );
					// finaly
					m_resHolder[i].Dispose ( );
				}
			}

			// The parent cache m_ar is a separate list and is not emptied here.
			m_slAssemblyCollection.Clear ( );
			m_engine			= null;
			m_ResNETSettings	= null;
			m_szModuleDirectory	= null;
			m_szModuleName		= null;
			m_szTargetFileName	= null;
			m_iResourcesCount	= 0;
			
			if ( m_PreviewForm != null )
			{
				m_PreviewForm.Dispose ( );
				m_PreviewForm		= null;
			}

			if ( m_PreviewBitmap != null )
			{
				m_PreviewBitmap.Dispose ( );
				m_PreviewBitmap		= null;
			}
		}

		/// <summary>
		/// A null name is ignored, so the previous module name stays.
		/// </summary>
		public void SetModuleName ( [MarshalAs(UnmanagedType.BStr), In] string szModuleName )
		{
			if ( szModuleName != null )
				m_szModuleName						= szModuleName;
		}

		/// <summary>
		/// Reads the item's fore, back and link colors from its holder. A control without its own
		/// fore or back color takes its parent's, except for the types listed in the conditions,
		/// which keep -1. A missing link color becomes (0, 0, 255).
		/// </summary>
		public void SetControlColor ( ref SItems item, ref SItems itemParent, string szResourceName, string szControlType, int iResourceIndex )
		{
			if ( item.szType == "System.Windows.Forms.Form")
			{
				// find the name
				string						strResourceName		= "";
				// For a form, colors are read under the name that GetResourceName gives for the
				// resource, not under the key passed in.
				m_resHolder [ iResourceIndex ].GetResourceName ( szResourceName, ref strResourceName );
				// get foregound colour
				m_resHolder [ iResourceIndex ].GetResourceRGBColor ( strResourceName, CAllResourceItems.FORECOLOR_INPUT_TYPE, ref item.sFkColor );
			}
			else
				m_resHolder [ iResourceIndex ].GetResourceRGBColor ( szResourceName, CAllResourceItems.FORECOLOR_INPUT_TYPE, ref item.sFkColor );

			// update fore colour
			if ( item.sFkColor.iRColor == -1 && item.sFkColor.iGColor == -1 && item.sFkColor.iBColor == -1 &&
							item.szType != "System.Windows.Forms.ToolBar" &&
							item.szType != "System.Windows.Forms.TextBox" && 
							item.szType != "System.Windows.Forms.ListBox" &&
							item.szType != "System.Windows.Forms.CheckedListBox" &&
							item.szType != "System.Windows.Forms.ComboBox" &&
							item.szType != "System.Windows.Forms.HScrollBar" &&
							item.szType != "System.Windows.Forms.VScrollBar" &&
							item.szType != "System.Windows.Forms.DomainUpDown" &&
							item.szType != "System.Windows.Forms.NumericUpDown" )
			{
                
                // The parent's color can itself be -1, e.g. when the parent is the placeholder
                // from GetEmptyItem.
                item.sFkColor.iRColor				= itemParent.sFkColor.iRColor;
				item.sFkColor.iGColor				= itemParent.sFkColor.iGColor;
				item.sFkColor.iBColor				= itemParent.sFkColor.iBColor;
			}

			// get colours
			if ( item.szType == "System.Windows.Forms.Form")
			{
				// find the name
				string						strResourceName		= "";
				m_resHolder [ iResourceIndex ].GetResourceName ( szResourceName, ref strResourceName );
				// get background colour
				m_resHolder [ iResourceIndex ].GetResourceRGBColor ( strResourceName, CAllResourceItems.BACKCOLOR_INPUT_TYPE, ref item.sBkColor );
			}
			else
				m_resHolder [ iResourceIndex ].GetResourceRGBColor ( szResourceName, CAllResourceItems.BACKCOLOR_INPUT_TYPE, ref item.sBkColor );

			// update back colour
			if ( item.sBkColor.iRColor == -1 && item.sBkColor.iGColor == -1 && item.sBkColor.iBColor == -1 &&
							item.szType != "System.Windows.Forms.TabControl" &&
							item.szType != "System.Windows.Forms.ToolBar" &&
							item.szType != "System.Windows.Forms.TextBox"			&& 
							item.szType != "System.Windows.Forms.ListBox"			&&
							item.szType != "System.Windows.Forms.CheckedListBox"	&&
							item.szType != "System.Windows.Forms.ComboBox"			&&
							item.szType != "System.Windows.Forms.HScrollBar"		&&
							item.szType != "System.Windows.Forms.VScrollBar"		&&
							item.szType != "System.Windows.Forms.DomainUpDown"		&&
							item.szType != "System.Windows.Forms.NumericUpDown" )
			{
				item.sBkColor.iRColor				= itemParent.sBkColor.iRColor;
				item.sBkColor.iGColor				= itemParent.sBkColor.iGColor;
				item.sBkColor.iBColor				= itemParent.sBkColor.iBColor;
			}

			// Link color is always read under the key passed in, even for forms.
			m_resHolder [ iResourceIndex ].GetResourceRGBColor ( szResourceName, CAllResourceItems.LINKCOLOR_INPUT_TYPE, ref item.sLinkColor );
			if ( item.sLinkColor.iRColor == -1 && item.sLinkColor.iGColor == -1 && item.sLinkColor.iBColor == -1 )
			{
				item.sLinkColor.iRColor					= 0;
				item.sLinkColor.iGColor					= 0;
				item.sLinkColor.iBColor					= 255;
			}

		}

		private void LoadInheritedResources ( string szResourceName, string szParent, int iResourceIndex )
		{

		}

		/// <summary>
		/// Fills item from the holder's entries for szResourceName and returns true when the item
		/// can be shown. Parents are resolved first, through m_ar or recursion, so inherited
		/// right-to-left, font and color values are ready. Failures and exceptions return false;
		/// only a bad index or empty name sets an error.
		/// </summary>
		public bool		FindResourceItem		( ref SItems item, string szResourceName, int iResourceIndex )
		{
			// init
			m_iInternalError					= 0;

			// An empty name is rejected together with a bad index.
			if ( iResourceIndex >= m_iResourcesCount || szResourceName == "" || iResourceIndex < 0 )
			{
				m_iInternalError				= (int) ERRORS.ERR_NO_RESSOURCE_FOUND;
				return false;
			}

			try
			{
				// The id and index are written first, so they are set even when false is returned.
				item.szIDName						= szResourceName;
				item.iResHolderIndex				= iResourceIndex;

				// extract the "correct" name from the resource control data
				CResourceDescriptor	controlDescName		= ( CResourceDescriptor ) m_resHolder [ iResourceIndex ].GetPropsCollection ( ) . Find (  ">>" + szResourceName + ".Name", false );
				// The ">>name.Name" entry marks a designer-serialized component. Without it, only
				// a System.String value is accepted, and it is reported as a string item whose id
				// is prefixed with "<holder>.". UpdateItem later removes that prefix.
				if ( controlDescName == null )
				{
					CResourceDescriptor	resDesc				= ( CResourceDescriptor ) m_resHolder [ iResourceIndex ].GetPropsCollection ( ) . Find (szResourceName, false);
					if ( resDesc != null && resDesc.PropertyType.ToString ( ) == "System.String" )
					{
						item.ertType						= (int) eResTyp.STRING;
						item.szType							= resDesc.ResourceValue.GetType().ToString();
						item.szString						= resDesc.ResourceValue.ToString();
						// Example: holder "Strings" and key "AppTitle" give the id
						// "Strings.AppTitle".
						item.szIDName						= m_resHolder [ iResourceIndex ].GetResHolderName() + CHAR_SEPARATOR + item.szIDName ;
						resDesc								= null;
						return true;
					}
					else
						return false;
				}
				else
				{
					controlDescName							= null;
				}
				// FindResHolder for parent of control - Dialog parent always has to be at index 0 in data 
				m_resHolder [ iResourceIndex ].GetControlParent ( szResourceName, ref item.szParent );
				// control
				SItems					parentItem			= GetEmptyItem ();
				// The form and parentless items keep the placeholder as parent. Otherwise the
				// parent is taken from m_ar, or looked up recursively and appended to it, so one
				// parent chain is read once per form lookup.
				if ( szResourceName != FORM_CONSTANT && item.szParent != "" )
				{
					bool				bFound				= false;
					for ( int i = 0 ; i < m_ar.Count ; i ++ )
					{
						SItems			cachedItem			= ( SItems ) m_ar [ i ];
						if ( cachedItem.szIDName == item.szParent )
						{
							parentItem						= cachedItem;
							bFound							= true;
							break;
						}
					}
					if ( !bFound )
					{
						// The recursive call may itself look up the form, which resets m_ar to the
						// form item before this parent is appended.
						FindResourceItem ( ref parentItem,item.szParent, iResourceIndex );
						m_ar.Add ( parentItem );
					}
				}

				CResNETSettings			ResNETSettings		= new CResNETSettings ( );
				// Every displayable item needs a ">>name.Type" entry.
				CResourceDescriptor		controlDescTypeName	= ( CResourceDescriptor ) m_resHolder [ iResourceIndex ].GetPropsCollection ( ) . Find ( ">>" + szResourceName + ".Type", false );
				if ( controlDescTypeName == null )
				{
					// OK we are at the last child
					return false;
				}
				else
				{
					// With no comma in the type value, the item is reported as a string: szType
					// becomes the type name of the stored value, e.g. "System.String", and
					// szString holds the type text.
					int					i					= controlDescTypeName.ResourceValue.ToString().IndexOf(",");
					if ( i <= 0 )
					{
						// normal update
						item.ertType						= (int) eResTyp.STRING;
						item.szType							= controlDescTypeName.ResourceValue.GetType().ToString();
						item.szString						= controlDescTypeName.ResourceValue.ToString();
						return true;
					}
					else
					{
						// get the name of the type
						string[]				controlTypeParts	= controlDescTypeName.ResourceValue.ToString().Split(new char[]{','});
            
						// we have a form parent, need to check assembly for this resource
						if ( szResourceName == FORM_CONSTANT || controlTypeParts[1].Trim() == "System.Windows.Forms" )
						{
							if ( szResourceName == FORM_CONSTANT )
							{
								item.szType				= "System.Windows.Forms.Form";

								if ( controlTypeParts[1].Trim() != "System.Windows.Forms" )
									item.szParent		= ( controlTypeParts[0].Substring ( controlTypeParts[0].LastIndexOf(CHAR_SEPARATOR)+ 1)).Trim();
								
							}
							else
								item.szType				= controlDescTypeName.ResourceValue.ToString().Substring(0, i);
						}

						// For a component from another assembly, szType keeps the value the caller
						// passed in: null ends the lookup with false, and any other value goes on
						// with that value.
						controlDescTypeName						= null;

						if ( item.szType == null || item.szType == "System.Windows.Forms.DataGridTextBoxColumn" )
						{
							// OK we are at the last child
							return false;
						}

						switch ( item.szType )
						{
							case "System.Windows.Forms.Button" :
							case "System.Windows.Forms.TextBox" :
							case "System.Windows.Forms.Label" :
							case "System.Windows.Forms.LinkLabel" :
							case "System.Windows.Forms.CheckedListBox" :
							case "System.Windows.Forms.ListBox" :
							case "System.Windows.Forms.ListView" :
							case "System.Windows.Forms.CheckBox" :
							case "System.Windows.Forms.ComboBox" :
							case "System.Windows.Forms.GroupBox" :
							case "System.Windows.Forms.RadioButton" :
							case "System.Windows.Forms.ToolBarButton" :
							case "System.Windows.Forms.TabPage" :
							case "System.Windows.Forms.TrackBar" :
							case "System.Windows.Forms.StatusBar" :
							case "System.Windows.Forms.ProgressBar" :
							case "System.Windows.Forms.DomainUpDown" :
							case "System.Windows.Forms.NumericUpDown" :
							case "System.Windows.Forms.VScrollBar" :
							case "System.Windows.Forms.HScrollBar" :
							case "System.Windows.Forms.Panel" :
							case "System.Windows.Forms.PictureBox" :
							{
								// check inherited resource items
								CResourceDescriptor		controlDesc			= ( CResourceDescriptor ) m_resHolder [ iResourceIndex ].GetPropsCollection ( ) . Find ( ">>" + FORM_CONSTANT + ".Type", false );
								string					szType				= controlDesc.ResourceValue.ToString();
								string[]				controlTypePart		= szType.Split(new char[]{','});
								// check if we have a parent form, always at index [0]
								if ( controlTypePart[0] != "System.Windows.Forms.Form" )
								{
									// find the parent
									string			szParent			= controlTypePart[0].Substring ( controlTypePart[0].LastIndexOf(CHAR_SEPARATOR)+1);
									if ( szParent != "" )
										LoadInheritedResources ( szResourceName, szParent, iResourceIndex);
								}

								break;
							}
						}

						switch ( item.szType )
						{
							case "System.Windows.Forms.ListBox" :
							case "System.Windows.Forms.CheckedListBox" :
							case "System.Windows.Forms.ComboBox" :
							case "System.Windows.Forms.ListView" :
								// List-type controls and tree views report whether item data
								// exists; the second argument selects tree-view data.
								item.m_bHasControlData				= m_resHolder [ iResourceIndex ].HasControlData ( szResourceName, false );
								break;
							case "System.Windows.Forms.TreeView" :
								item.m_bHasControlData				= m_resHolder [ iResourceIndex ].HasControlData ( szResourceName, true );
								break;
							default :
								break;
						}
						// set the left
						item.lControlStyles					= 0;
						m_resHolder [ iResourceIndex ].GetResourceEnabled ( szResourceName, ref item.lControlStyles );
						m_resHolder [ iResourceIndex ].GetResourceVisible ( szResourceName, ref item.lControlStyles );
						// get resource data
						m_resHolder [ iResourceIndex ].GetResourceText ( szResourceName, ref item.szString, ref item.bTextPresent );
						m_resHolder [ iResourceIndex ].GetResourceDock ( szResourceName , ref item.lDock);
						m_resHolder [ iResourceIndex ].GetResourceRightToLeft ( szResourceName, ref item.iRightToLeft, ref item.bDirectionPresent );
						// A missing right-to-left value is taken from the parent, which may itself
						// be -1.
						if ( item.iRightToLeft == -1 )
							item.iRightToLeft							= parentItem.iRightToLeft;
						m_resHolder [ iResourceIndex ].GetResourceAnchor ( szResourceName, ref item.iAnchor, ref item.bAnchorPresent );
						m_resHolder [ iResourceIndex ].GetResourceZOrder ( szResourceName, ref item.iTabOrder );

						// is we are a control so set type to special Form which any control will use
						bool		bIsUserControl				= false;
						// A user control at the root is shown as a form, but with no border.
						if ( item.szType == "System.Windows.Forms.UserControl" )
						{
							bIsUserControl		= true;
							if ( szResourceName == FORM_CONSTANT )
							{
								item.szType						= "System.Windows.Forms.Form";
							}
						}

						switch ( item.szType )
						{
							case "System.Windows.Forms.MainMenu" :
							case "System.Windows.Forms.ContextMenu" :
							case "System.Windows.Forms.MenuItem" :
							{
								CResourceItem		resArrayItem		= null;
								switch ( item.szType )
								{
									case "System.Windows.Forms.MainMenu" :
									case "System.Windows.Forms.ContextMenu" :
										item.ertType					= (int) eResTyp.MENU;
										break;
									case "System.Windows.Forms.MenuItem" :
										item.ertType					= (int) eResTyp.MENUITEM;
										break;
								}

								// Menu details come from the menu array items that LoadILControl
								// loaded into the holder.
								resArrayItem						= m_resHolder [ iResourceIndex ].GetResourceArrayItem ( item.szIDName, (int) CResHolder.GETRESOURCEARRAYITEM_INPUT_TYPE.MENU );
								if ( resArrayItem != null )
								{
									item.m_SMenu.iItemID					= resArrayItem.GetItemID ( );
									item.m_SMenu.iItemStyle					= resArrayItem.GetItemStyle ( );
									item.m_SMenu.szItemName					= resArrayItem.GetItemName ( );
									item.m_SMenu.szParent					= resArrayItem.GetItemParent ( );
								
									resArrayItem							= null;
								}

                                m_resHolder[iResourceIndex].GetResourceLocation(szResourceName, ref item.m_SMenu.point.X, ref item.m_SMenu.point.Y, ref item.bPosPresent);
								break;
							}
							case "System.Windows.Forms.Form" :
							{
								item.ertType				= (int) eResTyp.DIALOG;
								// Colors are read before GetResourceName changes szIDName, so
								// SetControlColor still gets the designer key.
								SetControlColor ( ref item, ref parentItem, szResourceName, item.szType, iResourceIndex );
								// use original name for filename, not name as change by developer, extra data
								m_resHolder [ iResourceIndex ].GetResourceName ( szResourceName, ref item.szIDName );

								m_resHolder [ iResourceIndex ].GetResourceSize ( szResourceName, ref item.m_SDialog.size.Width, ref item.m_SDialog.size.Hight, ref item.bSizePresent );
								m_resHolder [ iResourceIndex ].GetResourceLocation ( szResourceName, ref item.m_SDialog.point.X, ref item.m_SDialog.point.Y, ref item.bPosPresent );
								// get scrolling sizes
								m_resHolder [ iResourceIndex ].GetResourceScrollMargin ( szResourceName, ref item.m_SDialog.autoScrollMargin.Width, ref item.m_SDialog.autoScrollMargin.Hight );
								m_resHolder [ iResourceIndex ].GetResourceScrollMinSize ( szResourceName, ref item.m_SDialog.autoScrollMinSize.Width, ref item.m_SDialog.autoScrollMinSize.Hight );
								// get max/min size
								m_resHolder [ iResourceIndex ].GetResourceMaxSize ( szResourceName, ref item.m_SDialog.MaximumSize.Width, ref item.m_SDialog.MaximumSize.Hight );
								m_resHolder [ iResourceIndex ].GetResourceMinSize ( szResourceName, ref item.m_SDialog.MinimumSize.Width, ref item.m_SDialog.MinimumSize.Hight );
								// get font
								m_resHolder [ iResourceIndex ].GetResourceFont ( szResourceName, ref item.sFont, ref item.bFontPresent );
								// other
								m_resHolder [ iResourceIndex ].GetResourceForm ( ref item.lControlStyles, ref item.m_SDialog.bMinimize, ref item.m_SDialog.bMaximize, ref item.m_SDialog.bControlBox  );
								if ( !bIsUserControl )
									m_resHolder [ iResourceIndex ].GetResourceFormBorderStyle ( ref item.m_SDialog.iBorderStyle );
								else
									item.m_SDialog.iBorderStyle		= (int) BorderStyle.None;

								break;
							}
							case "System.Windows.Forms.ToolBar" :
							{
								item.ertType				= (int) eResTyp.TOOLBAR;
								m_resHolder [ iResourceIndex ].GetResourceSize ( szResourceName, ref item.m_SToolBar.size.Width, ref item.m_SToolBar.size.Hight, ref item.bSizePresent );
								m_resHolder [ iResourceIndex ].GetResourceLocation ( szResourceName, ref item.m_SToolBar.point.X, ref item.m_SToolBar.point.Y, ref item.bPosPresent );
								m_resHolder [ iResourceIndex ].GetResourceButtonSize ( szResourceName, ref item.m_SToolBar.sizeButton.Width, ref item.m_SToolBar.sizeButton.Hight );
								m_resHolder [ iResourceIndex ].GetResourceAutoSize ( szResourceName, ref item.m_SToolBar.bAutoSize );
								m_resHolder [ iResourceIndex ].GetResourceShowToolTips ( szResourceName, ref item.m_SToolBar.bShowToolTips );
								m_resHolder [ iResourceIndex ].GetResourceWrappable ( szResourceName, ref item.m_SToolBar.bWrappable );
								m_resHolder [ iResourceIndex ].GetResourceTextAlignment ( szResourceName, item.szType, ref item.m_SToolBar.lTextAlignment );
								// get font for control
								m_resHolder [ iResourceIndex ].GetResourceFont ( szResourceName, ref item.sFont, ref item.bFontPresent );
								// When the control has no font of its own, the parent's font
								// fields are copied; the escapement, orientation, precision,
								// quality and pitch fields keep their own values.
								if ( item.sFont.iFontUnit == -1 )
								{
									item.sFont.iFontUnit			= parentItem.sFont.iFontUnit;
									item.sFont.lfHeight				= parentItem.sFont.lfHeight;
									item.sFont.lfWidth				= parentItem.sFont.lfWidth;
									item.sFont.lfWeight				= parentItem.sFont.lfWeight;
									item.sFont.lfItalic				= parentItem.sFont.lfItalic;
									item.sFont.lfUnderline			= parentItem.sFont.lfUnderline;
									item.sFont.lfStrikeOut			= parentItem.sFont.lfStrikeOut;
									item.sFont.lfCharSet			= parentItem.sFont.lfCharSet;
									item.sFont.lfFaceName			= parentItem.sFont.lfFaceName;
								}
								// tool bar
								m_resHolder [ iResourceIndex ].GetResourceAppearance ( szResourceName, ref item.m_SToolBar.lAppearance, (int) eResTyp.TOOLBAR );
								break;
							}
							case "System.Windows.Forms.TabControl" :
							{
								item.ertType					= (int) eResTyp.TABCONTROL;
								SetControlColor ( ref item, ref parentItem, szResourceName, item.szType, iResourceIndex );
								m_resHolder [ iResourceIndex ].GetResourceAppearance ( szResourceName, ref item.m_STabControl.lAppearance, (int) eResTyp.TABCONTROL );
								m_resHolder [ iResourceIndex ].GetResourceSize ( szResourceName, ref item.m_STabControl.size.Width, ref item.m_STabControl.size.Hight, ref item.bSizePresent );
								m_resHolder [ iResourceIndex ].GetResourceLocation ( szResourceName, ref item.m_STabControl.point.X, ref item.m_STabControl.point.Y, ref item.bPosPresent );
								m_resHolder [ iResourceIndex ].GetResourceShowToolTips ( szResourceName, ref item.m_STabControl.bShowToolTips );
								m_resHolder [ iResourceIndex ].GetResourceAlignment ( szResourceName, ref item.m_STabControl.lAlignment, ref item.bDirectionPresent );
								m_resHolder [ iResourceIndex ].GetResourcePadding ( szResourceName, ref item.m_STabControl.padding.X, ref item.m_STabControl.padding.Y );
								m_resHolder [ iResourceIndex ].GetResourceItemSize ( szResourceName, ref item.m_STabControl.sizeItem.Width, ref item.m_STabControl.sizeItem.Hight, ref item.bSizePresent );
								// mode
								m_resHolder [ iResourceIndex ].GetResourceSizeMode ( szResourceName, ref item.lControlStyles );
								// multiline
								m_resHolder [ iResourceIndex ].GetResourceTabMultiline ( szResourceName, ref item.lControlStyles );
								// get font of control
								m_resHolder [ iResourceIndex ].GetResourceFont ( szResourceName, ref item.sFont, ref item.bFontPresent );
								if ( item.sFont.iFontUnit == -1 )
								{
									item.sFont.iFontUnit				= parentItem.sFont.iFontUnit;
									item.sFont.lfHeight					= parentItem.sFont.lfHeight;
									item.sFont.lfWidth					= parentItem.sFont.lfWidth;
									item.sFont.lfWeight					= parentItem.sFont.lfWeight;
									item.sFont.lfItalic					= parentItem.sFont.lfItalic;
									item.sFont.lfUnderline				= parentItem.sFont.lfUnderline;
									item.sFont.lfStrikeOut				= parentItem.sFont.lfStrikeOut;
									item.sFont.lfCharSet				= parentItem.sFont.lfCharSet;
									item.sFont.lfFaceName				= parentItem.sFont.lfFaceName;
								}
								break;
							}
							case "System.Windows.Forms.LinkLabel" :
							case "System.Windows.Forms.Label" :
							case "System.Windows.Forms.Button" :
							case "FocusControl.CDomainUpDownNET" :
							case "System.Windows.Forms.RadioButton" :
							case "System.Windows.Forms.CheckBox" :
							case "System.Windows.Forms.TabPage" :
							case "FocusControl.CTextBoxNET" :
							case "System.Windows.Forms.ListBox" :
							case "System.Windows.Forms.ListView" :
							case "FocusControl.CComboBoxResNET" :
							case "System.Windows.Forms.GroupBox" :
							case "System.Windows.Forms.ToolBarButton" :
							case "System.Windows.Forms.StatusBar":
							case "System.Windows.Forms.DataGrid":
							case "System.Windows.Forms.ProgressBar" :
							case "System.Windows.Forms.VScrollBar" :
							case "System.Windows.Forms.Panel" :
							case "System.Windows.Forms.PictureBox" :
							case "System.Windows.Forms.TrackBar" :
							default :
							{
								// Every type not handled above, including unknown ones, is read as
								// a generic control.
								item.ertType				= (int) eResTyp.CONTROL;
								SetControlColor ( ref item, ref parentItem, szResourceName, item.szType, iResourceIndex );
								item.m_SControl.iConrolType		= ResNETSettings.SetControlType(item.szType);
								m_resHolder [ iResourceIndex ].GetResourceSize ( szResourceName, ref item.m_SControl.size.Width, ref item.m_SControl.size.Hight, ref item.bSizePresent );
								m_resHolder [ iResourceIndex ].GetResourceLocation ( szResourceName, ref item.m_SControl.point.X, ref item.m_SControl.point.Y, ref item.bPosPresent );
								m_resHolder [ iResourceIndex ].GetResourceTextAlignment ( szResourceName, item.szType, ref item.m_SControl.lTextAlignment );
								m_resHolder [ iResourceIndex ].GetResourceImageAlignment ( szResourceName, ref item.m_SControl.lImageAlignment );
								m_resHolder [ iResourceIndex ].GetResourceToolTipText ( szResourceName, ref item.m_SControl.szToolTipText );
								m_resHolder [ iResourceIndex ].GetResourceImageIndex ( szResourceName, ref item.m_SControl.iImageIndex );
								m_resHolder [ iResourceIndex ].GetResourceFlatStyle ( szResourceName, ref item.m_SControl.lFlatStyle );
								m_resHolder [ iResourceIndex ].GetResourceDock ( szResourceName, ref item.m_SControl.lDockStyle);
								// get font of control
								m_resHolder [ iResourceIndex ].GetResourceFont ( szResourceName, ref item.sFont, ref item.bFontPresent );
								if ( item.sFont.iFontUnit == -1 )
								{
									item.sFont.iFontUnit			= parentItem.sFont.iFontUnit;
									item.sFont.lfHeight				= parentItem.sFont.lfHeight;
									item.sFont.lfWidth				= parentItem.sFont.lfWidth;
									item.sFont.lfWeight				= parentItem.sFont.lfWeight;
									item.sFont.lfItalic				= parentItem.sFont.lfItalic;
									item.sFont.lfUnderline			= parentItem.sFont.lfUnderline;
									item.sFont.lfStrikeOut			= parentItem.sFont.lfStrikeOut;
									item.sFont.lfCharSet			= parentItem.sFont.lfCharSet;
									item.sFont.lfFaceName			= parentItem.sFont.lfFaceName;
								}
								// get border style
								m_resHolder [ iResourceIndex ].GetResourceControlBorderStyle ( szResourceName, ref item.m_SControl.iBorderStyle, item.m_SControl.iConrolType );
								// different items for each type
								switch ( item.szType )
								{
									case "System.Windows.Forms.VScrollBar" :
									{
										// CreateObject builds a VScrollBar only when
										// lControlStyles is 0, so this flag steers that choice.
										item.lControlStyles		= item.lControlStyles | ResNETSettings.SetScrollBars ( ScrollBars.Vertical );
										break;
									}
									case "System.Windows.Forms.HScrollBar" :
									{
										item.lControlStyles		= item.lControlStyles | ResNETSettings.SetScrollBars ( ScrollBars.Horizontal );
										break;
									}
									case "System.Windows.Forms.ToolBarButton" :
									{
										m_resHolder [ iResourceIndex ].GetResourceToolBarButtonStyle ( szResourceName, ref item.m_SControl.iToolBarButtonStyle );
										break;
									}
									case "System.Windows.Forms.TextBox" :
									{
										m_resHolder [ iResourceIndex ].GetResourceMultiline ( szResourceName, ref item.m_SControl.sTextBox.bMultiline );
                                        m_resHolder [ iResourceIndex ].GetResourceScrollBars ( szResourceName, ref item.m_SControl.sTextBox.lScrollBars );
										m_resHolder [ iResourceIndex ].GetResourceMaxLength ( szResourceName, ref item.m_SControl.sTextBox.iMaxLength );
										m_resHolder [ iResourceIndex ].GetResourcePasswordChar ( szResourceName, ref item.m_SControl.sTextBox.szPasswordChar );
										m_resHolder [ iResourceIndex ].GetResourceWordWrap ( szResourceName, ref item.m_SControl.sTextBox.bWordWrap );
										break;
									}
									case "System.Windows.Forms.CheckedListBox" :
									case "System.Windows.Forms.ListBox" :
									{
										m_resHolder [ iResourceIndex ].GetResourceShowAlwaysVisible ( szResourceName, ref item.m_SControl.sListBox.bScrollAlwaysVisible );
										break;
									}
									case "System.Windows.Forms.ListView" :
									{
										m_resHolder [ iResourceIndex ].GetResourceAlignment ( szResourceName, ref item.m_SControl.sListView.lAlignment, ref item.bDirectionPresent );
										m_resHolder [ iResourceIndex ].GetResourceLabelWrap ( szResourceName, ref item.m_SControl.sListView.bLabelWrap );
										break;
									}
									case "System.Windows.Forms.CheckBox" :
									{
										m_resHolder [ iResourceIndex ].GetResourceCheckAlign ( szResourceName, ref item.m_SControl.sCheckBox.lCheckAlignment );
										m_resHolder [ iResourceIndex ].GetResourceAppearance ( szResourceName, ref item.m_SControl.sCheckBox.lAppearance, (int) eResTyp.CONTROL );
										break;
									}
									case "System.Windows.Forms.RadioButton" :
									{
										m_resHolder [ iResourceIndex ].GetResourceCheckAlign ( szResourceName, ref item.m_SControl.sRadioButton.lCheckAlignment );
										m_resHolder [ iResourceIndex ].GetResourceAppearance ( szResourceName, ref item.m_SControl.sRadioButton.lAppearance, (int) eResTyp.CONTROL );
										break;
									}
									case "System.Windows.Forms.ComboBox" :
									{
										m_resHolder [ iResourceIndex ].GetResourceMaxDropDownItems ( szResourceName, ref item.m_SControl.sComboBox.iMaxDropDownItems );
										// max text length
										m_resHolder [ iResourceIndex ].GetResourceMaxLength ( szResourceName, ref item.m_SControl.sComboBox.iMaxLength );
										// box style
										m_resHolder [ iResourceIndex ].GetResourceComboStyle ( szResourceName, ref item.lControlStyles );
										break;
									}
									case "System.Windows.Forms.TrackBar" :
									{
										// max text length
										m_resHolder [ iResourceIndex ].GetResourceMaxLength ( szResourceName, ref item.m_SControl.sComboBox.iMaxLength );
										// orientation
										m_resHolder [ iResourceIndex ].GetResourceOrientation ( szResourceName, ref item.m_SControl.sTrackBar.iOrientation );
										break;
									}
									case "System.Windows.Forms.DomainUpDown" :
									case "System.Windows.Forms.NumericUpDown" :
									{
										m_resHolder [ iResourceIndex ].GetResourceUpDownDomain ( szResourceName, ref item.m_SControl.iUpDownDomain );
										break;
									}
								}
								break;
							}
						}

						// clean
						ResNETSettings					= null;
					}
				}
			}
			catch (System.Exception)
			{
				return false;
			}

			// Looking up the form resets the parent cache to contain just the form item.
			if ( szResourceName == FORM_CONSTANT )
			{
				m_ar.Clear ( );
				m_ar.Add ( item );
			}

			return true;

		}

		/// <summary>
		/// Writes text, location, size, right-to-left, anchor and dock of a tab control, each only
		/// when its key already exists; no new keys are added. iIndex and item.iResHolderIndex hold
		/// the same value when called from UpdateItem.
		/// </summary>
		[ComVisible(false)]
		protected bool		UpdateItemTabControl			( ref SItems item, int iIndex	)
		{
			CResNETSettings			ResNETSettings		= new CResNETSettings ( );
			CResourceDescriptor		resDescriptor		= ( CResourceDescriptor ) m_resHolder [ iIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".Text", false );
            if ( resDescriptor != null)
			{
				resDescriptor.SetValue ( resDescriptor.ResourceName.GetType(), item.szString );
				resDescriptor							= null;
			}
            resDescriptor								= ( CResourceDescriptor ) m_resHolder [ iIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".Location", false );
            if ( resDescriptor != null)
			{
				Point				newPoint			= new Point ( item.m_STabControl.point.X, item.m_STabControl.point.Y );
				resDescriptor.SetValue ( resDescriptor.ResourceName.GetType(), newPoint );
				resDescriptor							= null;
			}
            resDescriptor								= ( CResourceDescriptor ) m_resHolder [ iIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".Size", false );
            if ( resDescriptor != null)
			{
				Size				newSize				= new Size ( item.m_STabControl.size.Width, item.m_STabControl.size.Hight );
				resDescriptor.SetValue ( resDescriptor.ResourceName.GetType(), newSize );
				resDescriptor							= null;
			}
            resDescriptor								= ( CResourceDescriptor ) m_resHolder [ iIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".RightToLeft", false );
            if ( resDescriptor != null)
			{
				resDescriptor.SetValue ( resDescriptor.ResourceName.GetType(), ResNETSettings.GeRightToLeftStyle(item.iRightToLeft) );
				resDescriptor							= null;
			}
			CResourceDescriptor	propAnchor			= ( CResourceDescriptor ) m_resHolder [ item.iResHolderIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".Anchor", false );
			if ( propAnchor != null )
			{
				propAnchor.SetValue ( propAnchor.ResourceName.GetType(), ResNETSettings.GetAnchorStyle(item.iAnchor) );
				propAnchor							= null;
			}
            resDescriptor								= ( CResourceDescriptor ) m_resHolder [ iIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".Dock", false );
            if ( resDescriptor != null)
			{
				resDescriptor.SetValue ( resDescriptor.ResourceName.GetType(), (DockStyle) item.lDock );
				resDescriptor							= null;
			}
			
			// finish
			ResNETSettings								= null;

			return true;
		}

		/// <summary>
		/// Writes text, size, location, dock, right-to-left, anchor (skipped for toolbar buttons)
		/// and text alignment, each only when its key already exists.
		/// </summary>
		[ComVisible(false)]
		protected bool		UpdateItemControl		( ref SItems item, int iIndex	)
		{
			// initi
			CResNETSettings				ResNETSettings		= new CResNETSettings ( );
			
			// text
			CResourceDescriptor		resDescriptor		= ( CResourceDescriptor ) m_resHolder [ iIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".Text", false );
            if ( resDescriptor != null)
			{
				resDescriptor.SetValue ( resDescriptor.ResourceName.GetType(), item.szString );
				resDescriptor							= null;
			}

			// size
			resDescriptor								= ( CResourceDescriptor ) m_resHolder [ iIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".Size", false );
            if ( resDescriptor != null)
			{
				Size				newSize				= new Size ( item.m_SControl.size.Width, item.m_SControl.size.Hight	 );
				resDescriptor.SetValue ( resDescriptor.ResourceName.GetType(), newSize );
				resDescriptor							= null;
			}
			// position
			resDescriptor								= ( CResourceDescriptor ) m_resHolder [ iIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".Location", false );
            if ( resDescriptor != null)
			{
				Point				newPoint			= new Point ( item.m_SControl.point.X, item.m_SControl.point.Y);
				resDescriptor.SetValue ( resDescriptor.ResourceName.GetType(), newPoint );
				resDescriptor							= null;
			}
			// dock
			resDescriptor								= ( CResourceDescriptor ) m_resHolder [ iIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".Dock", false );
            if ( resDescriptor != null)
			{
				resDescriptor.SetValue ( resDescriptor.ResourceName.GetType(), (DockStyle) item.lDock );
				resDescriptor							= null;
			}

			resDescriptor								= ( CResourceDescriptor ) m_resHolder [ iIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".RightToLeft", false );
            if ( resDescriptor != null)
			{
				resDescriptor.SetValue ( resDescriptor.ResourceName.GetType(), ResNETSettings.GeRightToLeftStyle(item.iRightToLeft) );
				resDescriptor							= null;
			}

			if ( item.m_SControl.iConrolType != (int) typControl.TOOLBARBUTTON)
			{
				CResourceDescriptor	propAnchor			= ( CResourceDescriptor ) m_resHolder [ item.iResHolderIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".Anchor", false );
				if ( propAnchor != null )
				{
					propAnchor.SetValue ( propAnchor.ResourceName.GetType(), ResNETSettings.GetAnchorStyle(item.iAnchor) );
					propAnchor							= null;
				}
			}
			
			// text alignment
			if ( ( item.m_SControl.lTextAlignment > 0 && item.ertType == (int) eResTyp.CONTROL ) || item.m_SControl.iConrolType == (int) typControl.TOOLBARBUTTON)
			{
				CResourceDescriptor	resTextAlign					= ( CResourceDescriptor ) m_resHolder [ item.iResHolderIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".TextAlign", false );
				switch ( item.m_SControl.iConrolType )
				{
					case (int) typControl.EDIT :
					case (int) typControl.SPINBUTTON :
					{
						if ( resTextAlign != null )
						{
							resTextAlign.SetValue ( resTextAlign.ResourceName.GetType(), (HorizontalAlignment) item.m_SControl.lTextAlignment );
							resTextAlign				= null;
						}
						break;
					}
					case (int) typControl.TOOLBARBUTTON :
					{
						if ( resTextAlign != null )
						{
							resTextAlign.SetValue ( resTextAlign.ResourceName.GetType(), (ToolBarTextAlign) item.m_SToolBar.lTextAlignment );
							resTextAlign				= null;
						}
						break;
					}
					default :
					{
						if ( resTextAlign != null )
						{
							resTextAlign.SetValue ( resTextAlign.ResourceName.GetType(), ResNETSettings.GetTextStyle(item.m_SControl.lTextAlignment) );
							resTextAlign				= null;
						}
						break;
					}
				}
			}

			// finish
			resDescriptor								= null;
			ResNETSettings								= null;

			return true;

		}

		/// <summary>
		/// Gives the holder the engine's resource items. When it accepts them, each menu item name
		/// is registered and the menu array items are loaded, which FindResourceItem reads for
		/// menus. m_engine must exist, as it does after initialisation.
		/// </summary>
		public void LoadILControl ( int iIndex )
		{
			if ( m_resHolder [ iIndex ].SetResourceItems ( m_engine.GetAllResourceItems ( ) ) )
			{
				// set local data for menu items from arrays
				int				iCount				= m_resHolder [ iIndex ].GetMenuCollectionCount ();
				for ( int i = 0 ; i < iCount ; i ++ )
					m_resHolder [ iIndex ].SetResourceItem ( m_resHolder [ iIndex ].GetMenuCollectionItemName ( i ));

				if ( iCount > 0 )
					m_resHolder [ iIndex ].LoadResoruceArrayItem ( (int) CResHolder.RES_ITEMS.MENU );

			}
		}

		/// <summary>
		/// Returns the engine's localizable user property names, or null when the engine has none;
		/// the engine itself must exist.
		/// </summary>
		public string[]	GetAllLocalizableUserProperties				(	)
		{
			CAllResourceItems	items	= m_engine.GetAllResourceItems();
			if ( items != null )
				return items.GetLcalizableUserProperties ( );

			return null;
		}

		/// <summary>
		/// True when an entry with exactly this key exists in the holder.
		/// </summary>
		public bool		ExistsResourceItem				( string szResourceItem, int iResourceIndex )
		{
			m_iInternalError					= 0;

			if ( iResourceIndex>=m_iResourcesCount || iResourceIndex < 0 || m_resHolder [ iResourceIndex ] == null )
			{
				m_iInternalError	= (int) ERRORS.ERR_NO_RESSOURCE_FOUND;
				return false;
			}

			CResourceDescriptor		resDescriptor		= ( CResourceDescriptor ) m_resHolder [ iResourceIndex ].GetPropsCollection ( ) . Find ( szResourceItem, false );
            
			if ( resDescriptor == null )
				return false;
			else
				return true;
		}

		/// <summary>
		/// Returns the stored value as text; "" for a bad index or a missing entry.
		/// </summary>
		public string	GetUserPropertyData				( string szResourceItem, int iResourceIndex )
		{
			m_iInternalError					= 0;

			if ( iResourceIndex>=m_iResourcesCount || iResourceIndex < 0 || m_resHolder [ iResourceIndex ] == null )
			{
				m_iInternalError	= (int) ERRORS.ERR_NO_RESSOURCE_FOUND;
				return "";
			}

			// find the control value
			CResourceDescriptor	controlDesc			= ( CResourceDescriptor ) m_resHolder [ iResourceIndex ].GetPropsCollection ( ) . Find ( szResourceItem, false );
			
			if ( controlDesc != null )
				return controlDesc.ResourceValue.ToString();

			return "";
		}

		/// <summary>
		/// Update the new changes to the control
		/// </summary>
		[ComVisible(false)]
		public bool		UpdateItemControlString				( ref SItems item, int iIndex )
		{
			// text
			CResourceDescriptor		resDescriptor		= ( CResourceDescriptor ) m_resHolder [ iIndex ].GetPropsCollection ( ) . Find ( item.szIDName , false );

            if ( resDescriptor != null)
			{
				resDescriptor.SetValue ( resDescriptor.ResourceName.GetType(), item.szString );
				resDescriptor							= null;
			}

			return true;
		}

		/// <summary>
		/// Writes text, size, location, right-to-left, dock, anchor, text alignment and auto-size
		/// of a toolbar, each only when its key already exists.
		/// </summary>
		[ComVisible(false)]
		protected bool		UpdateItemControlToolBars		( ref SItems item, int iIndex		)
		{
			// initi
			CResNETSettings				ResNETSettings		= new CResNETSettings ( );
			
			// text
			CResourceDescriptor		resDescriptor		= ( CResourceDescriptor ) m_resHolder [ iIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".Text", false );

            if ( resDescriptor != null)
			{
				resDescriptor.SetValue ( resDescriptor.ResourceName.GetType(), item.szString );
				resDescriptor							= null;
			}

			// size
			resDescriptor								= ( CResourceDescriptor ) m_resHolder [ iIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".Size", false );
            if ( resDescriptor != null)
			{
				Size				newSize				= new Size ( item.m_SToolBar.size.Width, item.m_SToolBar.size.Hight	 );
				resDescriptor.SetValue ( resDescriptor.ResourceName.GetType(),  newSize);
				resDescriptor							= null;
			}
			// buttonsize
			resDescriptor								= ( CResourceDescriptor ) m_resHolder [ iIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".ButtonSize", false );
            if ( resDescriptor != null)
			{
				resDescriptor							= null;
			}
			// position
			resDescriptor								= ( CResourceDescriptor ) m_resHolder [ iIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".Location", false );
            if ( resDescriptor != null)
			{
				Point				newPoint			= new Point ( item.m_SToolBar.point.X, item.m_SToolBar.point.Y);
				resDescriptor.SetValue ( resDescriptor.ResourceName.GetType(), newPoint );
				resDescriptor							= null;
			}
			resDescriptor								= ( CResourceDescriptor ) m_resHolder [ iIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".RightToLeft", false );
			if ( resDescriptor != null)
			{
				resDescriptor.SetValue ( resDescriptor.ResourceName.GetType(), ResNETSettings.GeRightToLeftStyle(item.iRightToLeft) );
				resDescriptor							= null;
			}

			// dock
			resDescriptor								= ( CResourceDescriptor ) m_resHolder [ iIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".Dock", false );
			if ( resDescriptor != null)
			{
				resDescriptor.SetValue ( resDescriptor.ResourceName.GetType(), (DockStyle) item.lDock );
				resDescriptor							= null;
			}

			// anchor
			CResourceDescriptor	propAnchor			= ( CResourceDescriptor ) m_resHolder [ item.iResHolderIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".Anchor", false );
			if ( propAnchor != null )
			{
				propAnchor.SetValue ( propAnchor.ResourceName.GetType(), ResNETSettings.GetAnchorStyle(item.iAnchor) );
				propAnchor							= null;
			}

			// alignment
			CResourceDescriptor	propAlign			= ( CResourceDescriptor ) m_resHolder [ item.iResHolderIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".TextAlign", false );
			if ( propAlign != null )
			{
				propAlign.SetValue ( propAlign.ResourceName.GetType(), (ToolBarTextAlign) item.m_SToolBar.lTextAlignment );
				propAlign							= null;
			}

			// autosize
			resDescriptor								= ( CResourceDescriptor ) m_resHolder [ iIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".AutoSize", false );
			if ( resDescriptor != null)
			{
				resDescriptor.SetValue ( resDescriptor.ResourceName.GetType(), item.m_SToolBar.bAutoSize );
				resDescriptor							= null;
			}

			// finish
			ResNETSettings								= null;

			return true;

		}

		/// <summary>
		/// Writes text, client size, location and right-to-left of a form, each only when its key
		/// already exists. The font was handled earlier by UpdateItem.
		/// </summary>
		[ComVisible(false)]
		protected bool		UpdateItemForms		( ref SItems item, int iIndex	)
		{
			// initi
			CResNETSettings				ResNETSettings		= new CResNETSettings ( );
			
			// text
			CResourceDescriptor		resDescriptor		= ( CResourceDescriptor ) m_resHolder [ iIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".Text", false );
            if ( resDescriptor != null)
			{
				resDescriptor.SetValue ( resDescriptor.ResourceName.GetType(), item.szString );
				resDescriptor							= null;
			}

			// size
			resDescriptor								= ( CResourceDescriptor ) m_resHolder [ iIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".ClientSize", false );
            if ( resDescriptor != null)
			{
				Size				newSize				= new Size ( item.m_SDialog.size.Width, item.m_SDialog.size.Hight	 );
				resDescriptor.SetValue ( resDescriptor.ResourceName.GetType(), newSize );
				resDescriptor							= null;
			}
			// position
			resDescriptor								= ( CResourceDescriptor ) m_resHolder [ iIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".Location", false );
            if ( resDescriptor != null)
			{
				Point				newPoint			= new Point ( item.m_SDialog.point.X, item.m_SDialog.point.Y);
				resDescriptor.SetValue ( resDescriptor.ResourceName.GetType(), newPoint );
				resDescriptor							= null;
			}
			
			resDescriptor								= ( CResourceDescriptor ) m_resHolder [ iIndex ].GetPropsCollection ( ) . Find ( item.szIDName + ".RightToLeft", false );
            if ( resDescriptor != null)
			{
				resDescriptor.SetValue ( resDescriptor.ResourceName.GetType(), ResNETSettings.GeRightToLeftStyle(item.iRightToLeft) );
				resDescriptor							= null;
			}

			// finish
			ResNETSettings								= null;

			return true;

		}

		/// <summary>
		/// Builds the Windows Forms control for one item under controlParent and applies font,
		/// bounds, name, text, anchor, direction, dock and colors. A DIALOG item reuses
		/// controlParent, which must then be a Form. Null is returned for toolbar buttons, tab
		/// pages outside a TabControl, unknown kinds and exceptions.
		/// </summary>
		[ComVisible(false)]
		public Control	CreateObject ( SItems sItem, Control controlParent, bool bPreview )
		{
			// create specialized settings framework control
			// CResNETSettings is a .NET Framework object that has a function for translating
			// numeric codes back into framework Enum Types - for example, TextAlign when originally
			// set is a ContentAlignment type property - RESNET encodes this to a numeric value and
			// writes it to the resource file - CResNETSettings translate this back into a ContentAlignment
			// which can bet set into the control
			CResNETSettings			ResNETSettings	= new CResNETSettings ( );
			Control					ControlCreate	= null;

			try
			{
				switch ( sItem.ertType )
				{
					case (int) eResTyp.CONTROL :
					{
						switch ( sItem.m_SControl.iConrolType )
						{
							case (int) typControl.UNKNOWN :
							// An unknown type is created as a LinkLabel like LINKLABEL. Only LINKLABEL
							// later receives the stored LinkColor, while UNKNOWN is given a
							// FixedSingle border.
							case (int) typControl.LINKLABEL :
							case (int) typControl.STATIC :
							{
								// STATIC becomes a Label; LINKLABEL and UNKNOWN both become a
								// LinkLabel.
								if ( sItem.m_SControl.iConrolType == (int) typControl.STATIC )
								{
									ControlCreate			= new Label();
									// text alignment
									if ( sItem.m_SControl.lTextAlignment > -1 )
										( ( Label ) ControlCreate).TextAlign			= ResNETSettings.GetTextStyle(sItem.m_SControl.lTextAlignment);
									// flat style
									if ( sItem.m_SControl.lFlatStyle > -1 )
										( ( Label ) ControlCreate).FlatStyle			= ResNETSettings.GetFlatStyle(sItem.m_SControl.lFlatStyle);
									// border style control
									if ( sItem.m_SControl.iBorderStyle > -1 )
										( ( Label ) ControlCreate).BorderStyle			= (BorderStyle) sItem.m_SControl.iBorderStyle;
		
								}
								else
								{
									ControlCreate			= new LinkLabel();
									// text alignment
									if ( sItem.m_SControl.lTextAlignment > -1 )
										( ( Label ) ControlCreate).TextAlign			= ResNETSettings.GetTextStyle(sItem.m_SControl.lTextAlignment);
									// flat style
									if ( sItem.m_SControl.lFlatStyle > -1 )
										( ( LinkLabel ) ControlCreate).FlatStyle		= ResNETSettings.GetFlatStyle(sItem.m_SControl.lFlatStyle);
									// border style control
									if ( sItem.m_SControl.iBorderStyle > -1 )
										( ( LinkLabel ) ControlCreate).BorderStyle		= (BorderStyle) sItem.m_SControl.iBorderStyle;
								}
								break;
							}
							case (int) typControl.BUTTON :
							{
								ControlCreate			= new Button();
								// flat style
								if ( sItem.m_SControl.lFlatStyle > -1 )
									((Button) ControlCreate).FlatStyle			= ResNETSettings.GetFlatStyle(sItem.m_SControl.lFlatStyle);
								// text alignment
								if ( sItem.m_SControl.lTextAlignment > -1 )
									(( Button ) ControlCreate).TextAlign		= ResNETSettings.GetTextStyle(sItem.m_SControl.lTextAlignment);
								
								break;
							}
							case (int) typControl.SPINBUTTON :
							{
								ControlCreate			= new FocusControl.CDomainUpDownNET();
								// text alignment
								if ( sItem.m_SControl.lTextAlignment > -1 )
									((FocusControl.CDomainUpDownNET) ControlCreate).TextAlign		= (HorizontalAlignment) sItem.m_SControl.lTextAlignment;
								// Up down position
								if ( sItem.m_SControl.iUpDownDomain > -1 )
									((FocusControl.CDomainUpDownNET) ControlCreate).UpDownAlign		= (LeftRightAlignment) sItem.m_SControl.iUpDownDomain;
								// border style control
								if ( sItem.m_SControl.iBorderStyle > -1 )
									((FocusControl.CDomainUpDownNET) ControlCreate).BorderStyle		= (BorderStyle) sItem.m_SControl.iBorderStyle;
								break;
							}
							case (int) typControl.RADIOBUTTON :
							{
								ControlCreate			= new RadioButton();
								// text alignment
								if ( sItem.m_SControl.lTextAlignment > -1 )
									((RadioButton) ControlCreate).TextAlign			= ResNETSettings.GetTextStyle(sItem.m_SControl.lTextAlignment);
								// flat style
								if ( sItem.m_SControl.lFlatStyle > -1 )
									((RadioButton) ControlCreate).FlatStyle			= ResNETSettings.GetFlatStyle(sItem.m_SControl.lFlatStyle);
								// check align
								if ( sItem.m_SControl.sRadioButton.lCheckAlignment > -1 )
									((RadioButton) ControlCreate).CheckAlign		= ResNETSettings.GetTextStyle(sItem.m_SControl.sRadioButton.lCheckAlignment);
								// appearance
								if ( sItem.m_SControl.sRadioButton.lAppearance > -1 )
									((RadioButton) ControlCreate).Appearance		= (Appearance) sItem.m_SControl.sRadioButton.lAppearance;
								((RadioButton) ControlCreate).AutoCheck	= false;
								// AutoCheck is turned off, so clicking in the preview does not
								// change the check state.
								break;
							}
							case (int) typControl.CHECKBOX :
							{
								ControlCreate			= new CheckBox();
								// text alignment
								if ( sItem.m_SControl.lTextAlignment > -1 )
									((CheckBox) ControlCreate).TextAlign				= ResNETSettings.GetTextStyle(sItem.m_SControl.lTextAlignment);
								// flat style
								if ( sItem.m_SControl.lFlatStyle > -1 )
									((CheckBox) ControlCreate).FlatStyle			= ResNETSettings.GetFlatStyle(sItem.m_SControl.lFlatStyle);
								// check align
								if ( sItem.m_SControl.sCheckBox.lCheckAlignment > -1 )
									((CheckBox) ControlCreate).CheckAlign		= ResNETSettings.GetTextStyle(sItem.m_SControl.sCheckBox.lCheckAlignment);
								// appearance
								if ( sItem.m_SControl.sCheckBox.lAppearance > -1 )
									((CheckBox) ControlCreate).Appearance		= (Appearance) sItem.m_SControl.sCheckBox.lAppearance;
								((CheckBox) ControlCreate).AutoCheck	= false;
								break;
							}
							case (int) typControl.TABCONTROLPAGE :
							{
								ControlCreate			= new TabPage ( );
								break;
							}
							case (int) typControl.EDIT :
							{
								ControlCreate			= new FocusControl.CTextBoxNET();
								// text alignment
								if ( sItem.m_SControl.lTextAlignment > -1 )
									((FocusControl.CTextBoxNET) ControlCreate).TextAlign				= (HorizontalAlignment) sItem.m_SControl.lTextAlignment;
								// max length
								if ( sItem.m_SControl.sTextBox.iMaxLength > -1 )
									((TextBoxBase) ControlCreate).MaxLength			= sItem.m_SControl.sTextBox.iMaxLength;
								// multiline
								((TextBoxBase) ControlCreate).Multiline			= sItem.m_SControl.sTextBox.bMultiline;
								((TextBoxBase) ControlCreate).WordWrap			= sItem.m_SControl.sTextBox.bWordWrap;
								// scrolls bar
								if ( sItem.m_SControl.sTextBox.lScrollBars > -1 )
									((FocusControl.CTextBoxNET) ControlCreate).ScrollBars			= (ScrollBars) sItem.m_SControl.sTextBox.lScrollBars;
								// password
								if ( sItem.m_SControl.sTextBox.szPasswordChar != "" )
									((FocusControl.CTextBoxNET) ControlCreate).PasswordChar		= Convert.ToChar ( sItem.m_SControl.sTextBox.szPasswordChar );
								// border style control
								if ( sItem.m_SControl.iBorderStyle > -1 )
									((TextBoxBase) ControlCreate).BorderStyle			= (BorderStyle) sItem.m_SControl.iBorderStyle;
								break;
							}
							case (int) typControl.LISTBOX :
							{
								ControlCreate			= new ListBox();
								((ListBox) ControlCreate).HorizontalScrollbar	= sItem.m_SControl.sListBox.bHorizontalScrollbar;
								// border style control
								if ( sItem.m_SControl.iBorderStyle > -1 )
									((ListBox) ControlCreate).BorderStyle			= (BorderStyle) sItem.m_SControl.iBorderStyle;
								((ListBox) ControlCreate).IntegralHeight	= false;
								// IntegralHeight is turned off so the list box keeps the stored
								// height exactly.
								break;
							}
							case (int) typControl.LISTVIEW :
							{
								ControlCreate				= new ListView();
								if ( sItem.m_SControl.iBorderStyle > -1 )
									((ListView) ControlCreate).BorderStyle			= (BorderStyle) sItem.m_SControl.iBorderStyle;
								break;
							}
							case (int) typControl.COMBOBOX :
							{
								ControlCreate			= new FocusControl.CComboBoxResNET();
								// we can only have three options
								if ( sItem.m_SControl.iBorderStyle > -1 )
									((FocusControl.CComboBoxResNET) ControlCreate).DropDownStyle		= (ComboBoxStyle) sItem.m_SControl.iBorderStyle;
								else
									((FocusControl.CComboBoxResNET) ControlCreate).DropDownStyle		= ComboBoxStyle.DropDownList;
								break;
							}
							case (int) typControl.GROUPBOX :
							{
								ControlCreate			= new GroupBox ( );
								// flat style
								if ( sItem.m_SControl.lFlatStyle > -1 )
									((GroupBox) ControlCreate).FlatStyle			= ResNETSettings.GetFlatStyle(sItem.m_SControl.lFlatStyle);
								break;
							}
							case (int) typControl.TOOLBARBUTTON :
							{
								// A button is added to the parent ToolBar's Buttons, tagged with
								// its id, and no control is returned. ControlCreate is never
								// assigned in this case, so the method returns null for every
								// toolbar button.
								if ( ( (object) controlParent).GetType().FullName != "System.Windows.Forms.ToolBar" )
								{
									ControlCreate		= null;
									return ( ControlCreate );
								}

								ToolBar				tools			= ( ToolBar ) controlParent;
								tools.Buttons.Add ( new ToolBarButton ( sItem.szString ) );
								tools.Buttons[tools.Buttons.Count-1].Tag				= sItem.szIDName;
								// style
								if ( sItem.m_SControl.iToolBarButtonStyle > -1 )
								{
									tools.Buttons[tools.Buttons.Count-1].Style				= ( ToolBarButtonStyle ) sItem.m_SControl.iToolBarButtonStyle;
									// no control is created for a toolbar button
									if ( tools.Buttons[tools.Buttons.Count-1].Style == ToolBarButtonStyle.PushButton )
									{
										ControlCreate					= null;
										return ( ControlCreate );
									}
									
								}
								break;
							}
							case (int) typControl.TRACKBAR :
							{
								ControlCreate			= new TrackBar ( );
								if ( sItem.m_SControl.sTrackBar.iOrientation == (int) Orientation.Horizontal )
									((TrackBar) ControlCreate).Orientation		= Orientation.Horizontal;
								else
									((TrackBar) ControlCreate).Orientation		= Orientation.Vertical;
								break;
							}
							case (int) typControl.STATUSBAR :
							{
								ControlCreate			= new StatusBar ( );
								break;
							}
							case (int) typControl.DATAGRID :
							{
								ControlCreate			= new DataGrid ( );
								break;
							}
							case (int) typControl.PROGRESSBAR :
							{
								ControlCreate			= new ProgressBar ( );
								break;
							}
							case (int) typControl.SCROLLBAR :
							{
								// lControlStyles 0 gives a vertical scroll bar; any other value
								// gives a horizontal one.
								if ( sItem.lControlStyles == 0 )
									ControlCreate				= new VScrollBar ( );
								else
									ControlCreate				= new HScrollBar ( );

								break;
							}
							case (int) typControl.PANEL :
							{
								ControlCreate			= new Panel ( );
								if ( sItem.m_SControl.iBorderStyle > -1 )
								{
									// In a preview, a panel stored without a border is drawn with
									// FixedSingle so its bounds show.
									if ( bPreview == true && sItem.m_SControl.iBorderStyle == (int) BorderStyle.None )
										( ( Panel ) ControlCreate).BorderStyle	= BorderStyle.FixedSingle;
									else
										( ( Panel ) ControlCreate).BorderStyle	= (BorderStyle) sItem.m_SControl.iBorderStyle;
								}

								break;
							}
							case (int) typControl.PICTURE :
							{
								ControlCreate			= new PictureBox ( );
								break;
							}
						}
						break;
					}
					case (int) eResTyp.DIALOG :
					{
						// The dialog's colors are applied here and, when the item is enabled,
						// again below.
						ControlCreate					= controlParent;
						// background colour
						if ( sItem.sBkColor.iRColor > -1 )
							ControlCreate.BackColor						= Color.FromArgb ( sItem.sBkColor.iRColor, sItem.sBkColor.iGColor, sItem.sBkColor.iBColor );
						// foreground colour
						if ( sItem.sFkColor.iRColor > -1 )
							ControlCreate.ForeColor						= Color.FromArgb ( sItem.sFkColor.iRColor, sItem.sFkColor.iGColor, sItem.sFkColor.iBColor );


						break;
					}
					case (int) eResTyp.TABCONTROL :
					{
						ControlCreate			= new TabControl ( );
						// style
						if ( sItem.m_STabControl.lAppearance > -1 )
							((TabControl) ControlCreate).Appearance			= (TabAppearance) sItem.m_STabControl.lAppearance;
						// item size
						if ( sItem.m_STabControl.sizeItem.Width > -1 && sItem.m_STabControl.sizeItem.Hight > -1 )
							((TabControl) ControlCreate).ItemSize				= new Size ( sItem.m_STabControl.sizeItem.Width, sItem.m_STabControl.sizeItem.Hight );
						// alignment
						if ( sItem.m_STabControl.lAlignment > -1 )
							((TabControl) ControlCreate).Alignment			= (TabAlignment) sItem.m_STabControl.lAlignment;
						// padding
						if ( sItem.m_STabControl.padding.X > -1 && sItem.m_STabControl.padding.Y > -1 )
							((TabControl) ControlCreate).Padding				= new Point ( sItem.m_STabControl.padding.X, sItem.m_STabControl.padding.Y );
						// size mode
						if ( sItem.m_STabControl.lSizeMode > -1 )
							((TabControl) ControlCreate).SizeMode			= (TabSizeMode) sItem.m_STabControl.lSizeMode;
						// tip
						((TabControl) ControlCreate).Multiline			= sItem.m_STabControl.bMultiline;
						break;
					}
					case (int) eResTyp.TOOLBAR :
					{
						ControlCreate				= new ToolBar ( );
						// text align
						switch ( sItem.m_SToolBar.lTextAlignment )
						{
							// A text alignment of 0 places text underneath; every other value
							// places it to the right.
							case 0 :
							{
								( (ToolBar) ControlCreate).TextAlign		= ToolBarTextAlign.Underneath;
								break;
							}
							default:
							{
								( (ToolBar) ControlCreate).TextAlign		= ToolBarTextAlign.Right;
								break;
							}
						}
						// style
						if ( sItem.m_SToolBar.lAppearance > -1 )
							((ToolBar) ControlCreate).Appearance		= (ToolBarAppearance) sItem.m_SToolBar.lAppearance;
						// autosize
						((ToolBar) ControlCreate).AutoSize			= sItem.m_SToolBar.bAutoSize;
						break;
					}
				}

				if ( ControlCreate != null )
				{
					// font
					if ( sItem.sFont.iFontUnit > -1 )
					{
						// Set the font ...
						FontStyle			newFontStyle	= 0;
						if ( ResNETSettings.SetWeightFontProperty(sItem.sFont.lfWeight) == FontStyle.Bold )
							newFontStyle					|= FontStyle.Bold;

						if ( sItem.sFont.lfItalic == true )
							newFontStyle					|= FontStyle.Italic;

						if ( sItem.sFont.lfUnderline == true )
							newFontStyle					|= FontStyle.Underline;

						if ( sItem.sFont.lfStrikeOut == true )
							newFontStyle					|= FontStyle.Strikeout;


						// lWidth holds the point size, as in the other font builders.
						ControlCreate.Font								= new Font ( sItem.sFont.lfFaceName, sItem.sFont.lfWidth , newFontStyle );
					}

					// set control properties
					if ( ControlCreate != controlParent )
					{
						// A tab page can only live inside a TabControl, so otherwise it is
						// disposed and null is returned.
						if ( sItem.m_SControl.iConrolType == (int) typControl.TABCONTROLPAGE && controlParent.GetType().FullName != "System.Windows.Forms.TabControl" )
						{
							if ( ControlCreate != null )
								ControlCreate.Dispose ( );

							ControlCreate								= null;
							return ( ControlCreate );
						}
						else
						{
							// parent
							ControlCreate.Parent						= controlParent;
						
							// visible
							if ( sItem.m_SControl.iConrolType != (int) typControl.TABCONTROLPAGE )
								ControlCreate.Visible						= sItem.bVisible;
						}

						// size for toolbarButon, can't have alignment
						if ( sItem.ertType == (int) eResTyp.TABCONTROL )
						{
							// Tab controls and toolbars are sized through ClientSize from their
							// own sections; other controls use Size from the control section.
							ControlCreate.ClientSize					= new Size ( sItem.m_STabControl.size.Width,
																				sItem.m_STabControl.size.Hight);
							ControlCreate.Location						= new Point ( sItem.m_STabControl.point.X,
																				sItem.m_STabControl.point.Y);
						}
						else if ( sItem.ertType == (int) eResTyp.TOOLBAR )
						{
							ControlCreate.ClientSize					= new Size ( sItem.m_SToolBar.size.Width,
																				sItem.m_SToolBar.size.Hight);
							ControlCreate.Location						= new Point ( sItem.m_SToolBar.point.X,
																				sItem.m_SToolBar.point.Y);

						}
						else
						{
							ControlCreate.Size							= new Size ( sItem.m_SControl.size.Width, sItem.m_SControl.size.Hight	 );
							ControlCreate.Location						= new Point ( sItem.m_SControl.point.X, sItem.m_SControl.point.Y);
						}
					}
					else
					{
						// Border style is set before Location and ClientSize.
						if ( sItem.m_SDialog.iBorderStyle > -1 )
							((Form) ControlCreate).FormBorderStyle					= (FormBorderStyle) sItem.m_SDialog.iBorderStyle;

						ControlCreate.Location						= new Point ( sItem.m_SDialog.point.X, sItem.m_SDialog.point.Y);
						ControlCreate.ClientSize					= new Size ( sItem.m_SDialog.size.Width,
							sItem.m_SDialog.size.Hight);

						// other form options
						if ( sItem.m_SDialog.MaximumSize.Width > -1 )
							((Form) ControlCreate).MaximumSize		= new Size ( sItem.m_SDialog.MaximumSize.Width, sItem.m_SDialog.MaximumSize.Hight	 );
						if ( sItem.m_SDialog.MinimumSize.Width > -1 )
							((Form) ControlCreate).MinimumSize		= new Size ( sItem.m_SDialog.MinimumSize.Width, sItem.m_SDialog.MinimumSize.Hight	 );
						if ( sItem.m_SDialog.autoScrollMargin.Width > -1 )
							((Form) ControlCreate).AutoScrollMargin	= new Size ( sItem.m_SDialog.autoScrollMargin.Width, sItem.m_SDialog.autoScrollMargin.Hight	 );
						if ( sItem.m_SDialog.autoScrollMinSize.Width > -1 )
							((Form) ControlCreate).AutoScrollMinSize	= new Size ( sItem.m_SDialog.autoScrollMinSize.Width, sItem.m_SDialog.autoScrollMinSize.Hight	 );
						((Form) ControlCreate).MaximizeBox				= sItem.m_SDialog.bMaximize;
						((Form) ControlCreate).MinimizeBox				= sItem.m_SDialog.bMinimize;
						((Form) ControlCreate).ControlBox				= sItem.m_SDialog.bControlBox;

					}

					// identify the id
					ControlCreate.Name					= sItem.szIDName;
					// text
					if ( sItem.szString != "" )
						ControlCreate.Text				= sItem.szString;
					// Drop-down items are cleared after the text is set, so only the text remains.
					if ( sItem.m_SControl.iConrolType == (int) typControl.COMBOBOX )
						((FocusControl.CComboBoxResNET) ControlCreate).Items.Clear ( );

					// Item height follows the font just applied.
					if ( sItem.m_SControl.iConrolType == (int) typControl.LISTBOX )
						((ListBox) ControlCreate).ItemHeight		= ControlCreate.Font.Height;

					// anchor
					if ( sItem.iAnchor > -1 )
						ControlCreate.Anchor					= (AnchorStyles) sItem.iAnchor;
					// right to left
					if ( sItem.iRightToLeft > -1 )
						ControlCreate.RightToLeft					= (RightToLeft) sItem.iRightToLeft;
					// dock
					ControlCreate.Dock							= ResNETSettings.GetDockStyle(sItem.lDock);
					// enabled
					if ( sItem.bEnable )
					{
						// background colour
						if ( sItem.sBkColor.iRColor > -1 )
							ControlCreate.BackColor						= Color.FromArgb ( sItem.sBkColor.iRColor, sItem.sBkColor.iGColor, sItem.sBkColor.iBColor );
						// foreground colour
						if ( sItem.sFkColor.iRColor > -1 )
							ControlCreate.ForeColor						= Color.FromArgb ( sItem.sFkColor.iRColor, sItem.sFkColor.iGColor, sItem.sFkColor.iBColor );
					}

					// LinkLabel derives from Label, so the UNKNOWN control built as a LinkLabel
					// can take a border here.
					if ( sItem.m_SControl.iConrolType == (int) typControl.UNKNOWN )
					{
						((Label) ControlCreate).BorderStyle				= BorderStyle.FixedSingle;
					}

					// Only real link labels take the stored link color; SetControlColor defaults
					// it to (0, 0, 255).
					if ( sItem.m_SControl.iConrolType == (int) typControl.LINKLABEL )
					{
						if ( sItem.sLinkColor.iRColor > -1 )
							((LinkLabel) ControlCreate).LinkColor						= Color.FromArgb ( sItem.sLinkColor.iRColor, sItem.sLinkColor.iGColor, sItem.sLinkColor.iBColor );
					}

				}
			}
			catch (System.Exception e)
			{
				// A partly built control is disposed. When the item was a DIALOG, that control is
				// controlParent itself.
				MessageBox.Show ( e.Message );
				if ( ControlCreate != null )
					ControlCreate.Dispose ( );

				ControlCreate					= null;
				return ( ControlCreate );
			}

			return ControlCreate;
		}
	}
}
