/*
 * Declares the dual COM interface IResNET under a fixed GUID, the value structs passed across it,
 * and, hidden from COM, the error and bitmap-format enums and structs of string constants. Most
 * IResNET methods take an integer resource index, and SItems is the main record: it nests the
 * dialog, control, toolbar, tab, menu, bitmap and control-data structs, which share SSize, SPoint,
 * SFontStruct and SRGBColorStruct. SFileVersionString marshals each field into a fixed
 * 128-character buffer, so longer text is cut off. COM clients bind to a dual interface by slot
 * order, so adding, removing or reordering members, or changing the GUID, breaks callers that are
 * already built.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security;



namespace ResNET
{
    /// <summary>
    /// Available BITMAP formats
    /// </summary>
    [ComVisible(false)]
    public enum BitmapFormat 
    {  
        /// <summary>
        /// BMP Format
        /// </summary>
        eBmp = 0x1, // BMP Format
        /// <summary>
        /// JPEG FORMAT
        /// </summary>
        eJpg,       // JPEG FORMAT
        /// <summary>
        /// Gif Format
        /// </summary>
        eGif,       // Gif Format
        /// <summary>
        /// TIFF Format
        /// </summary>
        eTiff,      // TIFF Format
        /// <summary>
        /// PNG Format
        /// </summary>
        ePng,
        /// <summary>
        /// Icon Format
        /// </summary>
        eIcon,      // Icon Format
        /// <summary>
        /// EMF Format
        /// </summary>
        eEmf,       // EMF Format
        /// <summary>
        /// EXIF Format
        /// </summary>
        eExif,      // EXIF Format
        /// <summary> 
        /// Memory BMP Format
        /// </summary>
        eMemoryBmp, 
        /// <summary>
        /// WMF Format
        /// </summary>
        eWmf,       // WMF Format
        /// <summary>
        /// Unknown Format
        /// </summary>
        eOther
    }
    /// <summary>
    /// An Enumeration holder for errors
    /// </summary>
    [ComVisible(false)]
    public enum ERRORS
    {  
        /// <summary>
        /// No resource found
        /// </summary>
        ERR_NO_RESSOURCE_FOUND= 100,
        /// <summary>
        /// Memory Allocation failure
        /// </summary> 
        ERR_PARAMETER_ALLOCATION,
        /// <summary>
        /// Exception during ressource Initialisation
        /// </summary>
        ERR_EXCEPTION_DURING_INITIALISATION,
        /// <summary>
        /// Detected an empty string
        /// </summary>
        ERR_EMPTY_STRING,
        /// <summary>
        /// File not found
        /// </summary>
        ERR_NO_FILE_EXIST,
        /// <summary>
        /// Resource Analyser tool crash
        /// </summary>
        ERR_UTILITY_ILDASM_CRASH,
        /// <summary>
        /// No resources in the assembly
        /// </summary>
        ERR_NO_RESOURCES,
        /// <summary>
        /// Resource saving error
        /// </summary>
        ERR_SAVING_RESOURCES,
        /// <summary>
        /// No control found with the specified control name
        /// </summary>
        ERR_NO_CONROL_NAME_IN_RESOURCE_COLLECTION,
        /// <summary>
        /// Unknown tabcontrol warning
        /// </summary>
        ERR_TABCONTROL_WARNING,
        /// <summary>
        /// Illegal output
        /// </summary>
        ERR_RESNET_IS_NOT_INITIALISED,
        /// <summary>
        /// Error occurred during compilation
        /// </summary>
        ERR_UTILITY_ILASM_CRASH, 
        /// <summary>
        /// Standard controls(need more inforamtion) are not found
        /// </summary>
        ERR_NO_STANDARD_FORMPARENT_CONTROLS,
        /// <summary>
        /// Not found toolbars
        /// </summary>
        ERR_NO_TOOLBARS_FOUND,
        /// <summary>
        /// Not found TabControl
        /// </summary>
        ERR_NO_TABCONTROL_FOUND,
        /// <summary>
        /// Save resource file
        /// </summary>
        ERR_SAVE_RESSOURCES,
        /// <summary>
        /// Prepare before calling create
        /// </summary>
        ERR_PREPARE_BEFORE_CREATING,
        /// <summary>
        /// Parameters is empty
        /// </summary>
        ERR_EMPTY_PARAMETERS,
        /// <summary>
        /// msvcr71 not found
        /// </summary>
        ERR_MSVCR71_NOT_FOUND,
        /// <summary>
        /// Initialisation failed
        /// </summary>
        ERR_FUNCTION_INITIALISATION,
        /// <summary>
        /// Error occurs during the extension check
        /// </summary>
        ERR_UNKNOWN_EXTENSION,
        /// <summary>
        /// ILDASM Utility path not found
        /// </summary>
        ERR_ILDASM_NOT_FOUND,
        /// <summary>
        /// ILASM Utility path not found
        /// </summary>
        ERR_ILASM_NOT_FOUND,
        /// <summary>
        /// Error in running the process
        /// </summary>
        ERR_RUN_PROCESS_ERROR, 
        /// <summary>
        /// Error in Application Linker
        /// </summary>
        ERR_ALEXE_LINK_ERROR
    }

    /// <summary>
    /// Interface: IResNET - GUID: F4BB53F0-318D-11d6-89CE-0050044F6BE0
    /// Current resource manager interface
    /// </summary>
    [ComVisible(true), Guid("F4BB53F0-318D-11d6-89CE-0050044F6BE0")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IResNET
    {

        /// <summary>
        /// Refresh application
        /// </summary>
        /// <param name="szAppName">assembly name</param>
        /// <returns>true of false</returns>
            bool RefreshApplicationFile([MarshalAs(UnmanagedType.BStr)] string szAppName);

        /// <summary>
        /// Refresh Satellite Assemblies
        /// </summary>
        /// <param name="strCulture">The current culture</param>
        /// <param name="strOutputFile">The output file</param>
        /// <param name="strAlLinkerPath">Al Linker path</param>
        /// <param name="versionInfo">Version structure</param>
        /// <returns>true or false</returns>
            bool RefreshSatelliteAssemblies(string strCulture, string strOutputFile,
            string strAlLinkerPath, SFileVersionString versionInfo);


        /// <summary>
        /// Get all the languages of localized form dll
        /// </summary>
        /// <param name="iLCID"> How many goes through the culture </param>
        /// <returns>array of languages</returns>
            string [] GetLanguages(int iLCID);

        /// <summary>
        /// Function to update control value
        /// </summary>
        /// <param name="item">SItems</param>
        /// <param name="bDialog">Is dialog changed</param>
        /// <returns></returns>
            bool UpdateItem([MarshalAs(UnmanagedType.Struct), In] SItems item, 
            [MarshalAs(UnmanagedType.Bool)] bool bDialog);

        /// <summary>
        /// Call this function when the return type is false 
        /// </summary>
        /// <returns></returns>
            int GetError();

        /// <summary>
        /// Function call return the resource count in the module file
        /// </summary>
        /// <returns>integer count</returns>
            int GetResourcesCount();

        /// <summary>
        /// Function to save resource 
        /// </summary>
        /// <param name="szNewResourcename">The Resource item name</param>
        /// <param name="iResIndex">The Resource index</param>
        /// <returns>integer count</returns>
            int SaveResources([MarshalAs(UnmanagedType.BStr)] string szNewResourcename,
            [MarshalAs(UnmanagedType.I4)]int iResIndex);

        /// <summary>
        /// Gets the Control Items Count in a Resource index.
        /// </summary>
        /// <param name="iIndex">Resource index</param>
        /// <returns>Items count</returns>
            int GetItemsCount([MarshalAs(UnmanagedType.I4), In] int iIndex);

        /// <summary>
        /// Function to get the target file version string
        /// </summary>
        /// <returns>DLL version string</returns>
            SFileVersionString GetFileVersion();

        /// <summary>
        /// Gives a fresh copy of empty version string structure
        /// </summary>
        /// <returns>Return SFileVersionString</returns>
            SFileVersionString GetEmptyFileVersion();

        /// <summary>
        /// Gets the Default Font which is set by the FORM control
        /// </summary>
        /// <param name="sDefaultFont">Font structure</param>
            void GetDefaultFont(ref SFontStruct sDefaultFont);

        /// <summary>
        /// Gets the Dialog Items and Control Items. Dialog item is send through
        ///  the item structure
        /// </summary>
        /// <param name="sItemControl">Control Item structure</param>
        /// <param name="szResourceItemName">The Item name in the Resource collection</param>
        /// <param name="iIndex">The Resource index</param>
        /// <returns>True - Success False -Fail</returns>
            bool GetItem(ref SItems sItemControl, string szResourceItemName, int iIndex);

        /// <summary>
        /// For Getting image item
        /// </summary>
        /// <param name="sItem">Item structure</param>
        /// <param name="szResourceName">Name of the Resource</param>
        /// <param name="iResourceIndex">The Resource Index</param>
        /// <returns></returns>
            byte[] GetImageItem(ref SItems sItem, string szResourceName, 
            int iResourceIndex);

        /// <summary>
        /// Gets the Control preview in the Canvas
        /// </summary>
        /// <param name="byteBitmapData">Byte Array structure with header</param>
        /// <param name="iHandle">Handle of the parent Window canvas</param>
        /// <param name="bSourcePreview">Preview the source container</param>
        /// <returns>return succeed or fail</returns>
            int PreviewBitmap([MarshalAs(UnmanagedType.SafeArray), In] 
            byte [] byteBitmapData, [MarshalAs(UnmanagedType.I4), In] int iHandle, 
            [MarshalAs(UnmanagedType.Bool), In] bool bSourcePreview);


        /// <summary>
        /// Function to open a file and load it to SItems structure.
        /// </summary>
        /// <param name="sItem">The SItems structure</param>
        /// <param name="strBitmpaFile">The file to be loaded</param>
        /// <returns></returns>
            byte[] OpenBitmap(ref SItems sItem, string strBitmpaFile);

        /// <summary>
        /// Function to SaveBitmap
        /// </summary>
        /// <param name="byteBitmapData">Byte Array of the head+Full File</param>
        /// <param name="szFileName">OutputFileName</param>
        /// <param name="eBitmapFormat">Current BItmap Format</param>
        /// <returns></returns>
            bool SaveBitmap([MarshalAs(UnmanagedType.SafeArray), In] byte [] byteBitmapData, 
            string szFileName, int eBitmapFormat);

        /// <summary>
        /// Function to update image item
        /// </summary>
        /// <param name="item">Items structure</param>
        /// <param name="byteBitmapData">Processed Byte array</param>
        /// <returns></returns>
            bool UpdateImageItem([MarshalAs(UnmanagedType.Struct), In] SItems item, 
            [MarshalAs(UnmanagedType.SafeArray), In]byte [] byteBitmapData);

        /// <summary>
        /// Function to check whether the module is signed
        /// </summary>
        /// <returns>true if signed else false</returns>
            bool IsModuleSigned();

        /// <summary>
        /// function to check whether the path of the signed file exist
        /// </summary>
        /// <param name="strSNKFile">The file containing string</param>
        /// <returns>true if signed else false</returns>
            bool IsRightSNKFile(string strSNKFile);
        /// <summary>
        /// Function to check whether a module is signed
        /// </summary>
        /// <param name="strModulePath">The module path</param>
        /// <returns>true if signed else false</returns>
            bool IsModuleSigned(string strModulePath);

        /// <summary>
        /// Gets the control item counts
        /// </summary>
        /// <param name="szResourceName">The Resource item name</param>
        /// <param name="iResourceIndex">The Resource index</param>
        /// <param name="bIsTreeView">Is treeview item</param>
        /// <returns>list control names</returns>
            string [] GetControlItems(string szResourceName,int iResourceIndex, bool bIsTreeView);

        /// <summary>
        /// Function to get the control data
        /// </summary>
        /// <param name="szControlItem">The control item</param>
        /// <param name="iResourceIndex">The Resource index</param>
        /// <returns>Item Value</returns>
            string GetControlItemData(string szControlItem, int iResourceIndex);

        /// <summary>
        /// Update string value based on Resource holder and the control item
        /// </summary>
        /// <param name="szControlItem">The control item</param>
        /// <param name="szValue">The value</param>
        /// <param name="iResHolderIndex">The resource holder index</param>
        /// <returns>true or false</returns>
            bool UpdateControlDataItem(string szControlItem, string szValue, 
            int iResHolderIndex );

        /// <summary>
        /// Gets the set of Sub control items in a Listview control
        /// </summary>
        /// <param name="szControlItem">The control item</param>
        /// <param name="iResHolderIndex">Resource holder index</param>
        /// <param name="bIsTreeView">check for list view</param>
        /// <returns>items</returns>
            SItems [] GetChildControlData(string szControlItem, int iResHolderIndex, 
            bool bIsTreeView);

        /// <summary>
        /// Update an array item
        /// </summary>
        /// <param name="szControlItem">
        /// Control item. This is not the default item it is just represents the listview item
        /// eg, MainViewCommand.Columns.(Name).
        /// </param>
        /// <param name="szValue">The Value need to be updated</param>
        /// <param name="iResHolderIndex">The Resource index</param>
        /// <param name="aItemList">The List of items</param>
        /// <returns>if success returns true else returns false</returns>
            bool UpdateControlDataListViewItem(string szControlItem, 
            string szValue,  int iResHolderIndex, 
            [MarshalAs(UnmanagedType.SafeArray), In]SItems [] aItemList);

        /// <summary>
        /// Update an array item
        /// </summary>
        /// <param name="szControlItem">The Resource item name</param>
        /// <param name="szValue">Value need to be updated</param>
        /// <param name="iResHolderIndex">The Resource index</param>
        /// <param name="nId">The Item id</param>
        /// <param name="aItemList">The List of items that needs to be updated</param>
        /// <returns>if success returns true else returns false</returns>
            bool UpdateControlDataTreeViewItem(string szControlItem, string szValue,  
            int iResHolderIndex, int nId, 
            [MarshalAs(UnmanagedType.SafeArray),In]SItems [] aItemList);

        /// <summary>
        /// Function to close open resource manager clean up and reinitialise them
        /// </summary>
            void CloseResourceManagers();

        /// <summary>
        /// Function to close open resource manager clean up and reinitialise them
        /// </summary>
        /// <param name="szSDKPath">for copy file process</param>
        /// <returns>true or false</returns>
            bool RefreshResourceFile(string szSDKPath);

        /// <summary>
        /// Function to get the tool tips control data count
        /// </summary>
        /// <param name="szResourceName">resource name</param>
        /// <param name="iResHolderIndex">Index of the object</param>
        /// <returns>The tooltips array</returns>
            string [] GetTooltipItems(string szResourceName, int iResHolderIndex);

        /// <summary>
        /// Function to get the control item
        /// </summary>
        /// <param name="szResourceItem">Resources item name</param>
        /// <param name="iResHolderIndex">The Index of the Resource to be retrieved</param>
        /// <returns>Item data name</returns>
            string GetTooltipItemData(string szResourceItem, int iResHolderIndex);

        /// <summary>
        /// Function to update the control item
        /// </summary>
        /// <param name="szResourceItem">Resource item name</param>
        /// <param name="iResHolderIndex">The Index of the Resource to be retrieved</param>
        /// <param name="szValue">The String data that needs to be updated</param>
        /// <returns>true of failed</returns>
            bool UpdateTooltipItemData(string szResourceItem, 
                                                             int iResHolderIndex, 
                                                             string szValue);

        /// <summary>
        /// Function to find the control Id with the search control name
        /// </summary>
        /// <param name="szResNetId">Finder control name</param>
        /// <returns>Control Id</returns>
            int FindResHolderIndex(string szResNetId);

        /// <summary>
        /// Gets the Resource control names, specifically the robot menu names
        /// </summary>
        /// <param name="iResourceIndex">Index of the Resource item to be retrieved</param>
        /// <returns>array of items</returns>
            string [] GetResourceControlMenuNamesRESX(
            [In,MarshalAs(UnmanagedType.I4)]int iResourceIndex);

        /// <summary>
        /// Gets the menu item
        /// </summary>
        /// <param name="szResourceName">The Resource item name</param>
        /// <param name="iResourceIndex">The Resource index</param>
        /// <returns>data in string</returns>
            string GetMenuItemValue(string szResourceName, int iResourceIndex);

        /// <summary>
        /// Function to return all the localizable user properties
        /// </summary>
        /// <returns>user properties</returns>
            string [] GetAllLocalizableUserProperties();

        /// <summary>
        /// Function to check whether the ResourceItem name is there
        /// </summary>
        /// <param name="szResourceItem">The Resource item name</param>
        /// <param name="iResourceIndex">The Resource index</param>
        /// <returns>true if exits false if not</returns>
            bool ExistsResourceItem(string szResourceItem, int iResourceIndex);

        /// <summary>
        /// Gets the control item data
        /// </summary>
        /// <param name="szResourceItem">The Resource item name</param>
        /// <param name="iResourceIndex">The Resource index</param>
        /// <returns>Resource item</returns>
            string GetUserPropertyData(string szResourceItem, int iResourceIndex);

        /// <summary>
        /// Gets the Resource Toolbar control names
        /// </summary>
        /// <param name="iResourceIndex">The Resource index to be searched</param>
        /// <returns>Array of resource members</returns>
            string [] GetResourceToolbarControlNames([In,MarshalAs(UnmanagedType.I4)]
             int iResourceIndex);

        /// <summary>
        /// Gets the Resource Tabcontrol control names
        /// </summary>
        /// <param name="iResourceIndex">The Resource index to be searched</param>
        /// <returns>Array of items</returns>
            string [] GetResourceTabControlNames ([In,MarshalAs(UnmanagedType.I4)]
                                                   int iResourceIndex);

        /// <summary>
        /// Gets the Resource control names
        /// </summary>
        /// <param name="iResourceIndex">The Resource index to be searched</param>
        /// <returns>array or resource names</returns>
            string [] GetResourceControlNames ([In,MarshalAs(UnmanagedType.I4)]
            int iResourceIndex);

        /// <summary>
        /// Gets the Resource bitmap names
        /// </summary>
        /// <param name="iResourceIndex">The Resource index to be searched</param>
        /// <returns>bitmap resource names</returns>
            string [] GetResourceBitmapNames ([In,MarshalAs(UnmanagedType.I4)]
            int iResourceIndex);

        /// <summary>
        /// Gets the Resource control menu names
        /// </summary>
        /// <param name="iResourceIndex">The Resource index to be searched</param>
        /// <returns>menu resource names</returns>
            string [] GetResourceControlMenuNames ([In,MarshalAs(UnmanagedType.I4)]
            int iResourceIndex);

        /// <summary>
        /// Initialize internal structures
        /// </summary>
        /// <param name="szModuleName">Module associated with it</param>
        /// <param name="szSDKPath">Target dialogbox temp file</param>
        /// <param name="szWorkingDir">Working directory</param>
        /// <param name="bGenerateILFile">Generate IL file</param>
        /// <param name="bIsResource">Is Resource</param>
        /// <returns>array of items</returns>
            string [] InitialiseResources([ In, MarshalAs(UnmanagedType.BStr)]
                                                            string szModuleName,
                                                            [MarshalAs(UnmanagedType.BStr)]
                                                            string szSDKPath,
                                                            [MarshalAs(UnmanagedType.BStr)]
                                                            string szWorkingDir,
                                                            [MarshalAs(UnmanagedType.Bool)]
                                                            bool bGenerateILFile,
                                                            [MarshalAs(UnmanagedType.Bool)]
                                                            bool bIsResource);


        /// <summary>
        /// Initialize internal structures
        /// </summary>
        /// <param name="szModuleName">Module associated with it</param>
        /// <param name="szSDKPath">Target dialogbox temp file</param>
        /// <param name="szWorkingDir">Working directory</param>
        /// <param name="bIsResource">Is Resource</param>
        /// <returns>resultant array of items in a form</returns>
            string [] InitialiseUpdateResources( [MarshalAs(UnmanagedType.BStr)]string szModuleName,
                                                                      [MarshalAs(UnmanagedType.BStr)]
                                                                      string szSDKPath, 
                                                                      [MarshalAs(UnmanagedType.BStr)]
                                                                      string szWorkingDir, 
                                                                      [MarshalAs(UnmanagedType.Bool)]
                                                                      bool bIsResource);
        /// <summary>
        /// Function to control all selected controls
        /// </summary>
        /// <param name="m_sItemsAllControls">Selected Items</param>
            void OrderItems(ref ArrayList sItemsAllControls);

        /// <summary>
        /// Function to show accelerators
        /// </summary>
        /// <param name="bShowDuplicateAccelerators">true - show. false - hide</param>
            void ShowDuplicateAccelerators([MarshalAs(
                                                                UnmanagedType.Bool), In]
                                                                bool bShowDuplicateAccelerators);
        /// <summary>
        /// Function to Cleanup
        /// </summary>
            void Dispose();

        /// <summary>
        /// Function to move controls 
        /// </summary>
        /// <param name="iKeyCode">Key presses for move controls</param>
            void KeyControlMove(int iKeyCode);

        /// <summary>
        /// Gets the fonttop
        /// </summary>
        /// <param name="szControlName">Control name</param>
        /// <returns> -1 Error, >0 Return the font size</returns>
            float GetFontAcent([MarshalAs(UnmanagedType.BStr)]
                                      string szControlName);
        /// <summary>
        /// Gets the font altitude
        /// </summary>
        /// <param name="szControlName">Font name</param>
        /// <returns> </returns>
            float GetFontDescent([MarshalAs(UnmanagedType.BStr)]
                                        string szControlName);
        /// <summary>
        /// Gets the font text size
        /// </summary>
        /// <param name="sControl">control structure</param>
        /// <returns>font size</returns>
            SSize GetFontTextSize(SUpdateControl sControl);

        /// <summary>
        /// Function to set the module name
        /// </summary>
        /// <param name="szModuleName">Module name</param>
            void SetModuleName([In,MarshalAs(UnmanagedType.BStr)]
                                        string szModuleName);

        /// <summary>
        /// Function to set the target file name
        /// </summary>
        /// <param name="szFileName">File path</param>
            void SetTargetFile([In,MarshalAs(UnmanagedType.BStr)]string szFileName);

        /// <summary>
        /// This function based on the parameter will call create for 
        /// SPreview / SDesigner
        /// </summary>
        /// <param name="aItemList">Array of items to be preview</param>
        /// <param name="iHandle">Parent window handle</param>
        /// <param name="bSourcePreview">Give the preview of the source container</param>
        /// <param name="bCanChangeDialogBox">Is dialog box can be changed</param>
        /// <returns>int</returns>
            int PreviewForm([MarshalAs(UnmanagedType.SafeArray),In]SItems [] aItemList,
            [MarshalAs(UnmanagedType.I4), In]int iHandle, 
            [MarshalAs(UnmanagedType.Bool), In]bool bSourcePreview, 
            [MarshalAs(UnmanagedType.Bool), In]bool bCanChangeDialogBox);

        /// <summary>
        /// Function to test this form 
        /// </summary>
        /// <param name="aItemList">List of items</param>
        /// <returns>int</returns>
            int PreviewTestForm([MarshalAs(UnmanagedType.SafeArray),In]SItems [] aItemList);
        /// <summary>
        /// While calling preview, call this function to initialize
        /// </summary>
        /// <param name="iItemsCount">The Item count</param>
        /// <returns>SItems [] </returns>
            SItems [] PreviewFormInitialise([MarshalAs(UnmanagedType.I4), In]int iItemsCount);

        /// <summary>
        /// Function to set the preview properties
        /// </summary>
        /// <param name="bShowGrid">Requirement to show grid</param>
        /// <param name="iGridSizeWidth">Grid size width</param>
        /// <param name="iGridSizeHeight">Grid size height</param>
            void SetPreview([MarshalAs(UnmanagedType.Bool), In]bool bShowGrid, 
            [MarshalAs(UnmanagedType.I4), In]int iGridSizeWidth, 
            [MarshalAs(UnmanagedType.I4), In]int iGridSizeHeight);

        /// <summary>
        /// Function to update the control
        /// </summary>
        /// <param name="sArrayFontChange">Update controls</param>
        /// <param name="bUpdateText">for trackers</param>
            void UpdateControl(SUpdateControl sArrayFontChange, 
            [MarshalAs(UnmanagedType.Bool), In]bool bUpdateText);

        /// <summary>
        /// Gets the selected control names
        /// </summary>
        /// <returns>selected control names</returns>
            string [] GetSelectedControlNames();

        /// <summary>
        /// Based on the type flag will end the send message 
        /// irrespective of checking window exists or not
        /// </summary>
        /// <param name="iTypeOfFlag">Flag for updating</param>
            void EndUpdateSendMessageFlag([MarshalAs(UnmanagedType.I4), In] int iTypeOfFlag);

        
            /// <summary>
            /// The SUpdateControl is passed by ref, so any change the implementation writes into it
            /// reaches the caller. C# requires the variable to be assigned before the call, and
            /// UpdateControlInitialize returns a value of this type that can serve as that starting
            /// value. strControlName is marshalled as an input-only BStr that names the control.
            /// </summary>
            void GetUpdateControlInfo(ref SUpdateControl sControlInfo,
            [MarshalAs(UnmanagedType.BStr), In] string strControlName);

        /// <summary>
        /// Function to update control sizes when it changed by control alignments
        /// </summary>
        /// <param name="sControlInfo">Control Information</param>
            void GetUpdateControlInfoSpecial (ref SUpdateControlSpecial sControlInfo);

        /// <summary>
        /// Function to initialize all the values in the control update structure
        /// </summary>
        /// <returns>SUpdateControl</returns>
            SUpdateControl UpdateControlInitialize();

        /// <summary>
        /// Function to initialize all the values in the control update structure 
        /// called base don the button click for control sizes
        /// </summary>
        /// <returns>null</returns>
            SUpdateControlSpecial UpdateControlInitializeSpecial();

        /// <summary>
        /// Function to call while controlling the control alignment
        /// </summary>
        /// <param name="iAlignmentType">Enum indices</param>
            void SetControlAlignment( int iAlignmentType);

        /// <summary>
        /// While customize using moveable toolbar invalidate the preview
        /// </summary>
        /// <param name="bSetVisible">true - Show false - Hide</param>
            void InvalidatePreview(bool bSetVisible);

    }

        /// <summary>
        /// The structure used for the dll internal calls
        /// </summary>
        public struct SUpdateControl 
        {
            /// <summary>
            /// Internal database id holds a current identity of the ctrl
            /// </summary>
            public int iControlDatabaseID;
            /// <summary>
            /// The Control type
            /// </summary>
            public int iControlType;
            /// <summary>
            /// The layout type 0 - True, 1 - False
            /// </summary>
            public int iRightToLeft;
            /// <summary>
            /// Indicates the text on the control calculated based 
            /// on this it is TopRight or TopLeft or TopCenter or TopJustify
            /// BottomRight or BottomLeft or BottomCenter or BottomJustify
            /// MiddleRight MiddleLeft MiddleCenter MiddleJustify
            /// </summary>
            public int iAlignment;
            /// <summary>
            /// Anchor of text on a control
            /// </summary>
            public int iAnchor;
            /// <summary>
            /// Holds the name of the control
            /// </summary>
            [MarshalAs(UnmanagedType.BStr)]
            public string strControlName;
            /// <summary>
            /// Holds the text on control
            /// </summary>
            [MarshalAs(UnmanagedType.BStr)]
            public string strControlText;
            /// <summary>
            /// Holds font structure on control
            /// </summary>
            public SFontStruct sFont;
            /// <summary>
            /// Loaction of the control
            /// </summary>
            public SPoint location;
            /// <summary>
            /// Size of the control
            /// </summary>
            public SSize size;
            /// <summary>
            /// Only applicable for the  toolbars
            /// </summary>
            public SSize buttonSize;
            /// <summary>
            /// Internal structure used for differentiate the controls
            /// </summary>
            public uint uInheritedInfo;//Internal Structure 
        }

    /// <summary>
    /// Holds the version strings of the target file
    /// </summary>
    public struct SFileVersionString
    {
        /// <summary>
        /// Company name
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szCompanyName;
        /// <summary>
        /// File description
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szFileDescriptor;
        /// <summary>
        /// File version
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szFileVersion;
        /// <summary>
        /// Internal name
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szInternalName;
        /// <summary>
        /// Legal copyright
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szLegalCopyright;
        /// <summary>
        /// Original file name
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szOriginalFilename;
        /// <summary>
        /// Product name
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szProductName;
        /// <summary>
        /// Product version
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szProductVersion;
    }

    /// <summary>
    /// Defines the all the Items structure
    /// </summary>
    public struct SItems
        {
            /// <summary>
            /// Resource type
            /// </summary>
            public int ertType;
        
            /// <summary>
            /// Internal database id holds a current identity of the ctrl
            /// </summary>
            public int iControlDatabaseID;
            /// <summary>
            /// data type
            /// </summary>
            [MarshalAs(UnmanagedType.BStr)]
            public string szType;
            /// <summary>
            /// ID Name
            /// </summary>
            [MarshalAs(UnmanagedType.BStr)]
            public string szIDName;
            /// <summary>
            /// LPString
            /// </summary>
            [MarshalAs(UnmanagedType.BStr)]
            public string szString;
            /// <summary>
            /// Tooltip text
            /// </summary>
            [MarshalAs(UnmanagedType.BStr)]
            public string szToolTip;
            /// <summary>
            /// Parent text
            /// </summary>
            [MarshalAs(UnmanagedType.BStr)]
            public string szParent;
            /// <summary>
            /// Control styles
            /// </summary>
            public long lControlStyles;
            /// <summary>
            /// Visibility
            /// </summary>
            public bool bVisible;
            /// <summary>
            /// Activity
            /// </summary>
            public bool bEnable;
            /// <summary>
            /// Identity for Resource(RESX) or Scriptified resource(RESOURCE)
            /// </summary>
            public int iResHolderIndex;
            /// <summary>
            /// Activity order
            /// </summary>
            public int iTabOrder;
            /// <summary>
            /// Dock
            /// </summary>
            public long lDock;

            /// <summary>
            /// Right to left layout
            /// </summary>
            public int iRightToLeft;

            /// <summary>
            /// Font structure
            /// </summary>
            public SFontStruct sFont;

            /// <summary>
            /// Fore ground color
            /// </summary>
            public SRGBColorStruct sFkColor;

            /// <summary>
            /// Background Color
            /// </summary>
            public SRGBColorStruct sBkColor;

            /// <summary>
            /// Link Color
            /// </summary>
            public SRGBColorStruct sLinkColor;

            /// <summary>
            /// Gets or sets which edges of the control are anchored to the container 
            /// and how the control is automatically resized with respect to its parent 
            /// control
            /// </summary>
            public int iAnchor;

            /// <summary>
            /// indicate whether form is active or not
            /// </summary>
            public int iActive;

            /// <summary>
            /// Dialog Control structure
            /// </summary>
            public SDIALOG m_SDialog;

            /// <summary>
            /// Control structures
            /// </summary>
            public SCONTROL m_SControl;

            /// <summary>
            /// Toolbar control structure
            /// </summary>
            public STOOLBAR m_SToolBar;

            /// <summary>
            /// Tabcontrol structure
            /// </summary>
            public STABCONTROL m_STabControl;

            /// <summary>
            /// Menu contorl structure
            /// </summary>
            public SMENU m_SMenu;

            /// <summary>
            /// Internal structure used for differentiate the controls
            /// </summary>
            public uint uInheritedInfo;//Internal Structure 

            /// <summary>
            /// Internal structures sets for the flags
            /// Holds when the text is present this is internal structure
            /// only will works in the case of DLL (not resx)
            /// </summary>
            public bool bTextPresent;

            /// <summary>
            /// Holds when the font is present this is internal structure
            /// works in the case of DLL (not resx)
            /// </summary>
            public bool bFontPresent;

            /// <summary>
            /// Holds when the position is present this is internal structure
            /// works in the case of DLL (not resx)
            /// </summary>
            public bool bPosPresent;
            /// <summary>
            /// Holds information when the size is present this is internal structure
            /// works in the case of DLL (not resx)
            /// </summary>
            public bool bSizePresent;

            /// <summary>
            /// Holds information when the direction is present this is internal structure
            /// works in the case of DLL (not resx)
            /// </summary>
            public bool bDirectionPresent;

            /// <summary>
            /// Holds information when the anchor is present this is internal structure
            /// works in the case of DLL (not resx)
            /// </summary>
            public bool bAnchorPresent;

            /// <summary>
            /// Bitmap structure
            /// </summary>
            public SBITMAP m_SBitmap;

            /// <summary>
            /// Holds information when the has control data 
            /// </summary>
            public bool m_bHasControlData;
            
            /// <summary>
            /// holds the control data information
            /// </summary>
            public SCONTROLDATA m_SControlData;
        }

    /// <summary>
    ///This structure is used to hold the information of the Menu item
    /// </summary>
    public struct SMENU 
    {
        /// <summary>
        /// Holds Menu Item point
        /// </summary>
        public SPoint point;
        /// <summary>
        /// Holds the Menu Item id
        /// </summary>
        public int iItemID;
        /// <summary>
        /// The Menu Item indices
        /// </summary>
        public int iItemStyle;
        /// <summary>
        /// Menu item text
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string szItemName;
        /// <summary>
        /// Menu parent id needs in menu tree creation
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string szParent;
    }

    /// <summary>
    /// This structure used to hold the information about the dialog box
    /// </summary>
    public struct SDIALOG 
    {
        /// <summary>
        /// This will be used for automatically scale the dialog box based on the font
        /// </summary>
        public bool bAutoScale;
        /// <summary>
        /// The dimensions of the form
        /// </summary>
        public SSize size;
        /// <summary>
        /// The x,y localization of the form
        /// </summary>
        public SPoint point;
        /// <summary>
        /// To set the form state is maximized
        /// </summary>
        public bool bMaximize;

        /// <summary>
        /// To set the form state is minimized
        /// </summary>
        public bool bMinimize;

        /// <summary>
        /// IDs for the Maximize and Minimize button
        /// </summary>
        public bool bControlBox;
        /// <summary>
        /// Holds information about the autoscroll margin
        /// </summary>
        public SSize autoScrollMargin;
        /// <summary>
        /// Holds the information about the autoscroll minimum size
        /// </summary>
        public SSize autoScrollMinSize;
        /// <summary>
        /// This is used for identifying this is controlled by the developer or end user
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string szLanguage;

        /// <summary>
        /// Holds information about the form maximum size
        /// </summary>
        public SSize MaximumSize;
        /// <summary>
        /// Holds information about the form minimum size
        /// </summary>
        public SSize MinimumSize;

        /// <summary>
        /// Hodes name information of the menu
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string szMenu;
        /// <summary>
        /// Holds information about the border style of the form
        /// </summary>
        public int iBorderStyle;
    }

    /// <summary>
    /// This structure holds the information about the control
    /// </summary>
    public struct SCONTROL 
    {
        /// <summary>
        /// Gets or sets the size of the control client area
        /// </summary>
        public SSize size;
        /// <summary>
        /// Gets or sets a value indicating the position of the control inside its container. 
        /// This property will only be useful for controls that are docked because 
        /// controls that are docked are not located where you set them 
        /// but where the Dock property places them.
        /// </summary>
        public SPoint point;
        /// <summary>
        /// Gets or sets a value specifying the style of a user-drawn 
        /// component, this is available only for label and buttons
        /// </summary>
        public long lFlatStyle;
        /// <summary>
        /// Gets or sets the alignment of the text of a control. 
        /// The specified alignment must be one of the ContentAlignment values. 
        /// The default is MiddleCenter or the equivalent.
        /// </summary>
        public long lTextAlignment;
        /// <summary>
        /// Gets or sets image alignment
        /// </summary>
        public long lImageAlignment;
        /// <summary>
        /// Gets or sets image index
        /// </summary>
        public int iImageIndex;
        /// <summary>
        /// The Control type , indiates which controls corresponding data needs to be 
        /// filled in the sControl structure
        /// </summary>
        public int iConrolType;
        /// <summary>
        /// Holds tooltip text
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string szToolTipText;
        /// <summary>
        /// Gets or sets which edge of the parent container a control should 
        /// be docked to and how the control is resized with its parent.
        /// </summary>
        public long lDockStyle;
        /// <summary>
        /// Holds updowndomain information
        /// </summary>
        public int iUpDownDomain;
        /// <summary>
        /// Holds the border style information
        /// </summary>
        public int iBorderStyle;
        /// <summary>
        /// Holds the information about the property of a toolbar
        /// </summary>
        public int iToolBarButtonStyle;
        /// <summary>
        /// Holds the information about the combobox control
        /// </summary>
        public sComboBoxStruct sComboBox;

        /// <summary>
        /// Holds the information about the checkbox control
        /// </summary>
        public sCheckBoxStruct sCheckBox;

        /// <summary>
        /// Holds the information about the radio button control
        /// </summary>
        public sCheckBoxStruct sRadioButton;
        /// <summary>
        /// Holds the information about the listview control
        /// </summary>
        public sListViewStruct sListView;
        /// <summary>
        /// Holds the information about the listbox control
        /// </summary>
        public sListBoxStruct sListBox;
        /// <summary>
        /// Holds the information about the textbox control
        /// </summary>
        public sTextBoxStruct sTextBox;

        /// <summary>
        /// Holds the information about the trackbar control
        /// </summary>
        public sTrackBarStruct sTrackBar;
    }
    /// <summary>
    /// Structure holds information about the control data
    /// </summary>
    public struct SCONTROLDATA 
    { 
        /// <summary>
        /// Special control - control data id
        /// </summary>
        public int nId;
        /// <summary>
        /// Special control - control data parent is
        /// </summary>
        public int nParentId;
    }
    /// <summary>
    /// Holds the bitmap data
    /// </summary>
    public struct SBITMAP 
    {
        /// <summary>
        /// Resolution of the bitmap(width) loaded
        /// </summary>
        public int nWidth;
        /// <summary>
        /// Resolution of the bitmap(Height) loaded
        /// </summary>
        public int nHeight;

        /// <summary>
        /// Data ID of the pointer contains the bitmap data
        /// </summary>
        public int nDataId;
        /// <summary>
        /// Color Depth - Calculated by the 
        /// Width * Height* BytePerPixel(based on the colorbit) / 8 
        /// </summary>
        public int nColorDepth;

        /// <summary>
        /// Bitmap format indices see enum
        /// </summary>
        public int nBitmapFormat;

        /// <summary>
        /// Holds format string
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string szFormat;

        /// <summary>
        /// Holds pixel format string
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string szPixelFormat;
    }


    /// <summary>
    /// Holds information about the RGB Color
    /// </summary>
    public struct SRGBColorStruct
    { 
        /// <summary>
        /// Holds the Red value of RGB Value
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int iRColor;

        /// <summary>
        /// Holds the Green value of RGB Value
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int iGColor;

        /// <summary>
        /// Holds the Blue value of RGB Value
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int iBColor;
    }

    /// <summary>
    /// This structure holds the information about the tabcontrol
    /// </summary>
    public struct STABCONTROL 
    {
        /// <summary>
        /// Gets or sets the size of the control client area
        /// </summary>
        public SSize size;

        /// <summary>
        /// Gets or sets a value indicating the position of the control inside its container. 
        /// This property will only be useful for controls that are docked because 
        /// controls that are docked are not located where you set them 
        /// but where the Dock property places them.
        /// </summary>
        public SPoint point;

        /// <summary>
        /// Gets or sets the padding around each tab.
        /// </summary>
        public SPoint padding;

        /// <summary>
        /// Gets or sets the size of each tab.
        /// </summary>
        public SSize sizeItem;

        /// <summary>
        /// Gets or sets a value indicating whether the ToolTip for tab is shown.
        /// </summary>
        public bool bShowToolTips;

        /// <summary>
        /// Gets or sets the alignment of the controls text on a server control.
        /// </summary>
        public long lAlignment;

        /// <summary>
        /// Gets or sets a value that represents the appearance of the tabs in a tab control. 
        /// </summary>
        public long lAppearance;

        /// <summary>
        /// Gets or set the size mode of the tabcntrol size modes
        /// </summary>
        public long lSizeMode;
        
        /// <summary>
        /// Holds Multiline information
        /// </summary>
        public bool bMultiline;
    }


    /// <summary>
    /// This structure holds the information about the toolbar
    /// </summary>
    public struct STOOLBAR 
    {
        /// <summary>
        /// Gets or sets the size of the control client area
        /// </summary>
        public SSize size;

        /// <summary>
        /// Gets or sets a value indicating the position of the control inside its container. 
        /// This property will only be useful for controls that are docked because 
        /// controls that are docked are not located where you set them 
        /// but where the Dock property places them.
        /// </summary>
        public SPoint point;

        /// <summary>
        /// Gets or sets the size of each toolbar button.
        /// </summary>
        public SSize sizeButton;

        /// <summary>
        /// Gets or sets a value indicating whether show tooltip is required.
        /// </summary>
        public bool bShowToolTips;

        /// <summary>
        /// Wehther button will wrap or not
        /// </summary>
        public bool bWrappable;

        /// <summary>
        /// Gets or set the automatic resizing.
        /// </summary>
        public bool bAutoSize;

        /// <summary>
        /// Gets or set text alignment
        /// </summary>
        public long lTextAlignment;

        /// <summary>
        /// Gets or set button bar apperance.
        /// </summary>
        public long lAppearance;
    }



    /// <summary>
    /// More useful for layout analysis, bounding rectangles, graphic
    /// </summary>
    public struct SSize 
    {
        /// <summary>
        /// Holds width information 
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int Width;
        /// <summary>
        /// Holds height information 
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int Hight;
    }
    /// <summary>
    /// More useful for layout analysis, bounding rectangles, graphic
    /// </summary>
    public struct SPoint 
    {
        /// <summary>
        /// Holds x 
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int X;
        /// <summary>
        /// Holds y
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int Y;
    }
    /// <summary>
    /// Font structure
    /// </summary>
    public struct SFontStruct
    {
        /// <summary>
        /// Holds font height
        /// </summary>
        public long lfHeight;
        /// <summary>
        /// Holds font width 
        /// </summary>
        public long lfWidth;
        /// <summary>
        /// Holds font escapement
        /// </summary>
        public long lfEscapement;
        /// <summary>
        /// Holds font orientation
        /// </summary>
        public long lfOrientation;
        /// <summary>
        /// Holds font weight
        /// </summary>
        public long lfWeight;
        /// <summary>
        /// Holds font italic info
        /// </summary>
        public bool lfItalic;
        /// <summary>
        /// Holds font underline info
        /// </summary>
        public bool lfUnderline;
        /// <summary>
        /// Holds font strike info
        /// </summary>
        public bool lfStrikeOut;
        /// <summary>
        /// Holds font charset info
        /// </summary>
        public long lfCharSet;
        /// <summary>
        /// Holds font out precision
        /// </summary>
        public long lfOutPrecision;
        /// <summary>
        /// Holds font clip precision
        /// </summary>
        public long lfClipPrecision;
        /// <summary>
        /// Holds font quality
        /// </summary>
        public long lfQuality;
        /// <summary>
        /// Holds font pitch and family info
        /// </summary>
        public long lfPitchAndFamily;
        /// <summary>
        /// Holds font family name
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string lfFaceName;
        /// <summary>
        /// Holds unit(point, dot)
        /// </summary>
        public int iFontUnit;
    };


    /// <summary>
    /// Holds the standard stringtable constants
    /// </summary>
    [ComVisible(false)]
    public struct SControlsNamesConsts
    {
        /// <summary>
        /// SYSTEM.WINDOWS.FORM.FORM
        /// </summary>
        public const string szForm = "System.Windows.Forms.Form";
        /// <summary>
        /// SYSTEM.WINDOWS.FORM.TabControl
        /// </summary>
        public const string szTabControl = "System.Windows.Forms.TabControl";
        /// <summary>
        /// SYSTEM.WINDOWS.FORM.MainMenu
        /// </summary>
        public const string szMainMenu = "System.Windows.Forms.MainMenu";
        /// <summary>
        /// SYSTEM.WINDOWS.FORM.ContextMenu
        /// </summary>
        public const string szContextMenu = "System.Windows.Forms.ContextMenu";
        /// <summary>
        /// SYSTEM.WINDOWS.FORM.MenuItem
        /// </summary>
        public const string szMenuItem = "System.Windows.Forms.MenuItem";
        /// <summary>
        /// SYSTEM.WINDOWS.FORM.BUTTON
        /// </summary>
        public const string szButton = "System.Windows.Forms.Button";
        /// <summary>
        /// System.Windows.Forms.TextBox
        /// </summary>
        public const string szTextBox = "System.Windows.Forms.TextBox";
        /// <summary>
        /// FocusControl.CTextBoxNET
        /// </summary>
        public const string szTextBoxNET = "FocusControl.CTextBoxNET";
        /// <summary>
        /// System.Windows.Forms.Label
        /// </summary>
        public const string szLabel = "System.Windows.Forms.Label";
        /// <summary>
        /// System.Windows.Forms.SZLINKLABEL
        /// </summary>
        public const string szLinkLabel = "System.Windows.Forms.LinkLabel";
        /// <summary>
        /// System.Windows.Forms.CheckedListBox
        /// </summary>
        public const string szCheckedListBox = "System.Windows.Forms.CheckedListBox";
        /// <summary>
        /// System.Windows.Forms.ListBox
        /// </summary>
        public const string szListBox = "System.Windows.Forms.ListBox";
        /// <summary>
        /// System.Windows.Forms.ListView
        /// </summary>
        public const string szListView = "System.Windows.Forms.ListView";
        /// <summary>
        /// System.Windows.Forms.CheckBox
        /// </summary>
        public const string szCheckBox = "System.Windows.Forms.CheckBox";
        /// <summary>
        /// SYSTEM.WINDOWS.FORM.CombBox
        /// </summary>
        public const string szComboBox = "System.Windows.Forms.ComboBox";
        /// <summary>
        /// FocusControl.CComboBoxResNET
        /// </summary>
        public const string szComboBoxResNET = "FocusControl.CComboBoxResNET";
        /// <summary>
        /// SYSTEM.WINDOWS.FORM.GroupBox
        /// </summary>
        public const string szGroupBox = "System.Windows.Forms.GroupBox";
        /// <summary>
        /// SYSTEM.WINDOWS.FORM.RadioButton
        /// </summary>
        public const string szRadioButton = "System.Windows.Forms.RadioButton";
        /// <summary>
        /// SYSTEM.WINDOWS.FORM.TOOLBARBUTTON
        /// </summary>
        public const string szToolBarButton = "System.Windows.Forms.ToolBarButton";
        /// <summary>
        /// SYSTEM.WINDOWS.FORM.TOOLBAR
        /// </summary>
        public const string szToolBar = "System.Windows.Forms.ToolBar";
        /// <summary>
        /// SYSTEM,WINDOWS.FORM.TABPAGE
        /// </summary>
        public const string szTabPage = "System.Windows.Forms.TabPage";
        /// <summary>
        /// SYSTEM.WINDOWS.FORM.TRACKBAR
        /// </summary>
        public const string szTrackBar = "System.Windows.Forms.TrackBar";
        /// <summary>
        /// SYSTEM.WINDOWS.FORM.STATUSBAR
        /// </summary>
        public const string szStatusBar = "System.Windows.Forms.StatusBar";
        /// <summary>
        /// SYSTEM.WINDOWS.FORM.DATAGRID
        /// </summary>
        public const string szDataGrid = "System.Windows.Forms.DataGrid";
        /// <summary>
        /// System.Windows.Forms.ProgressBar
        /// </summary>
        public const string szProgressBar = "System.Windows.Forms.ProgressBar";
        /// <summary>
        /// System.Windows.Forms.DomainUpDown
        /// </summary>
        public const string szDomainUpDown = "System.Windows.Forms.DomainUpDown";
        /// <summary>
        /// FocusControl.CDomainUpDownNET
        /// </summary>
        public const string szDomainUpDownNET = "FocusControl.CDomainUpDownNET";
        /// <summary>
        /// System.Windows.Forms.NumericUpDown
        /// </summary>
        public const string szNumericUpDown = "System.Windows.Forms.NumericUpDown";
        /// <summary>
        /// SYSTEM.WINDOWS.FORM.VScrollBar
        /// </summary>
        public const string szVScrollBar = "System.Windows.Forms.VScrollBar";
        /// <summary>
        /// SYSTEM.WINDOWS.FORM.HScrollBar
        /// </summary>
        public const string szHScrollBar = "System.Windows.Forms.HScrollBar";
        /// <summary>
        /// SYSTEM.WINDOWS.FORM.Panel
        /// </summary>
        public const string szPanel = "System.Windows.Forms.Panel";
        /// <summary>
        /// System.Windows.Forms.PictureBox
        /// </summary>
        public const string szPictureBox = "System.Windows.Forms.PictureBox";
        /// <summary>
        /// System.Windows.Forms.MonthCalendar
        /// </summary>
        public const string szMonthCalendar = "System.Windows.Forms.MonthCalendar";
        /// <summary>
        /// System.Windows.Forms.DateTimePicker
        /// </summary>
        public const string szDateTimePicker = "System.Windows.Forms.DateTimePicker";
        /// <summary>
        /// System.Windows.Forms.UserControl
        /// </summary>
        public const string szUserControl = "System.Windows.Forms.UserControl";
        /// <summary>
        /// System.Windows.Forms.UpDownBase
        /// </summary>
        public const string szUpDownBase = "System.Windows.Forms.UpDownBase";
        /// <summary>
        /// System.Drawing.Bitmap
        /// </summary>
        public const string szBitmap = "System.Drawing.Bitmap";
        /// <summary>
        /// System.Windows.Forms.TreeView
        /// </summary>
        public const string szTreeView = "System.Windows.Forms.TreeView";
    }
    /// <summary>
    /// Holds the standard stringtable constants
    /// </summary>
    [ComVisible(false)]
    public struct SToolbarStyles
    {
        /// <summary>
        /// Right
        /// </summary>
        public const string szRight = "Right";
        /// <summary>
        /// Underneath
        /// </summary>
        public const string szUnderneath = "Underneath";
    }

    /// <summary>
    /// Holds the standard stringtable constants
    /// </summary>
    [ComVisible(false)]
    public struct STabAlignment
    {
        /// <summary>
        /// Bottom
        /// </summary>
        public const string szBottom = "Bottom";
        /// <summary>
        ///  Left
        /// </summary>
        public const string szLeft = "Left";
        /// <summary>
        /// Right
        /// </summary>
        public const string szRight = "Right";
        /// <summary>
        /// Top
        /// </summary>
        public const string szTop = "Top";
    }

    /// <summary>
    /// Holds the standard stringtable constants
    /// </summary>
    [ComVisible(false)]
    public struct SControlOrientation
    {
        /// <summary>
        /// Horizontal
        /// </summary>
        public const string szHorizontal = "Horizontal";
        /// <summary>
        ///  Vertical
        /// </summary>
        public const string szVertical = "Vertical";
    }
    /// <summary>
    /// Holds the standard stringtable constants
    /// </summary>
    [ComVisible(false)]
    public struct SControlsStyles
    {
        /// <summary>
        /// This control or form is enabled
        /// </summary>
        public const string szStyleEnabled = "Enabled";
        /// <summary>
        /// This control is visible
        /// </summary>
        public const string szStyleVisible = "Visible";
        /// <summary>
        /// This control has horizontal scroll bar
        /// </summary>
        public const string szStyleHorizontalScrollbar = "HorizontalScrollbar";
        /// <summary>
        /// This control is Vertical
        /// </summary>
        public const string szStyleVertical = "Vertical";
        /// <summary>
        /// szStyleForm
        /// </summary>
        public const string szStyleForm = "Form";
    }
    /// <summary>
    /// Holds the standard stringtable constants
    /// </summary>
    [ComVisible(false)]
    public struct SFlatStyles
    {
        /// <summary>
        /// Flat
        /// </summary>
        public const string szFlat = "Flat";
        /// <summary>
        /// Button
        /// </summary>
        public const string szButton = "Button";
        /// <summary>
        /// Popup
        /// </summary>
        public const string szPopup = "Popup";
        /// <summary>
        /// System
        /// </summary>
        public const string szSystem = "System";
        /// <summary>
        /// Standard
        /// </summary>
        public const string szStandard = "Standard";
        /// <summary>
        /// Normal
        /// </summary>
        public const string szNormal = "Normal";
    }
    /// <summary>
    /// Holds the standard stringtable constants
    /// </summary>
    [ComVisible(false)]
    public struct SControlProperties
    {
        /// <summary>
        /// .Font
        /// </summary>
        public const string szFont = ".Font";
        /// <summary>
        /// .Name
        /// </summary>
        public const string szName = ".Name";
        /// <summary>
        /// .Type
        /// </summary>
        public const string szType = ".Type";
        /// <summary>
        /// .Anchor
        /// </summary>
        public const string szAnchor = ".Anchor";
        /// <summary>
        /// .Text
        /// </summary>
        public const string szText = ".Text";
        /// <summary>
        /// .Location
        /// </summary>
        public const string szLocation = ".Location";
        /// <summary>
        /// .Size
        /// </summary>
        public const string szSize = ".Size";
        /// <summary>
        /// .RightToLeft
        /// </summary>
        public const string szRightToLeft = ".RightToLeft";
        /// <summary>
        /// .Dock
        /// </summary>
        public const string szDock = ".Dock";       // Dock
        /// <summary>
        /// .ButtonSize
        /// </summary>
        public const string szButtonSize = ".ButtonSize"; //toolbar button size

        /// <summary>
        /// .TextAlign
        /// </summary>
        public const string szTextAlign = ".TextAlign";
        /// <summary>
        /// .AutoSize
        /// </summary>
        public const string szAutoSize = ".AutoSize";

        /// <summary>
        /// .ClientSize
        /// </summary>
        public const string szClientSize = ".ClientSize"; // Form only property
        /// <summary>
        /// >>$this
        /// </summary>
        public const string szForm = ">>$this"; // Form only property

        /// <summary>
        /// $this.AutoScaleBaseSize
        /// </summary>
        public const string szFormAutoScaleBaseSize = "$this.AutoScaleBaseSize";

        /// <summary>
        /// .ItemSize
        /// </summary>
        public const string szItemSize = ".ItemSize";

        /// <summary>
        /// .AutoScrollMargin
        /// </summary>
        public const string szAutoScrollMargin = ".AutoScrollMargin";

        /// <summary>
        /// .AutoScrollMinSize
        /// </summary>
        public const string szAutoScrollMinSize = ".AutoScrollMinSize";

        /// <summary>
        /// .MinimumSize
        /// </summary>
        public const string szMinimumSize = ".MinimumSize";
        /// <summary>
        /// .UpDownAlign
        /// </summary>
        public const string szUpDownAlign = ".UpDownAlign";
        /// <summary>
        /// .MaximumSize
        /// </summary>
        public const string szMaximumSize = ".MaximumSize";
        /// <summary>
        /// .Padding
        /// </summary>
        public const string szPadding = ".Padding";

        /// <summary>
        /// .CheckAlign
        /// </summary>
        public const string szCheckAlign = ".CheckAlign";

        /// <summary>
        /// .CaptionText
        /// </summary>
        public const string szCaptionText = ".CaptionText";

        /// <summary>
        /// .Orientation
        /// </summary>
        public const string szOrientation = ".Orientation";
        /// <summary>
        /// .ImageAlign
        /// </summary>
        public const string szImageAlign = ".ImageAlign";

        /// <summary>
        /// .ToolTipText
        /// </summary>
        public const string szToolTipText = ".ToolTipText";

        /// <summary>
        /// .Menu
        /// </summary>
        public const string szMenu = ".Menu";

        /// <summary>
        /// .Enabled
        /// </summary>
        public const string szEnabled = ".Enabled";

        /// <summary>
        /// .Visible
        /// </summary>
        public const string szVisible = ".Visible";

        /// <summary>
        /// .ScrollBars
        /// </summary>
        public const string szScrollBars = ".ScrollBars";

        /// <summary>
        /// .ToolTip
        /// </summary>
        public const string szToolTip = ".ToolTip"; 

        /// <summary>
        /// .Language
        /// </summary>
        public const string szLanguage = ".Language";

        /// <summary>
        /// .PasswordChar
        /// </summary>
        public const string szPasswordChar = ".PasswordChar";

        /// <summary>
        /// .ShowToolTips
        /// </summary>
        public const string szShowToolTips = ".ShowToolTips";

        /// <summary>
        /// .LabelWrap
        /// </summary>
        public const string szLabelWrap = ".LabelWrap";

        /// <summary>
        /// .Multiline
        /// </summary>
        public const string szMultiline = ".Multiline";

        /// <summary>
        /// .ScrollAlwaysVisible
        /// </summary>
        public const string szScrollAlwaysVisible = ".ScrollAlwaysVisible";

        /// <summary>
        /// .WordWrap
        /// </summary>
        public const string szWordWrap = ".WordWrap";

        /// <summary>
        /// .Wrappable
        /// </summary>
        public const string szWrappable = ".Wrappable";

        /// <summary>
        /// .TabIndex
        /// </summary>
        public const string szTabIndex = ".TabIndex";

        /// <summary>
        /// .MaxLength
        /// </summary>
        public const string szMaxLength = ".MaxLength";

        /// <summary>
        /// .MaxDropDownItems
        /// </summary>
        public const string szMaxDropDownItems = ".MaxDropDownItems";

        /// <summary>
        /// .Alignment
        /// </summary>
        public const string szAlignment = ".Alignment";

        /// <summary>
        /// .ZOrder
        /// </summary>
        public const string szZOrder = ".ZOrder";

        /// <summary>
        /// .Appearance
        /// </summary>
        public const string szAppearance = ".Appearance";
        /// <summary>
        /// .FlatStyle
        /// </summary>
        public const string szFlatStyle = ".FlatStyle";
        /// <summary>
        /// .ImageIndex
        /// </summary>
        public const string szImageIndex = ".ImageIndex";

        /// <summary>
        /// .SizeMode
        /// </summary>
        public const string szSizeMode = ".SizeMode";

        /// <summary>
        /// .Parent
        /// </summary>
        public const string szParent = ".Parent";

        /// <summary>
        /// .Items
        /// </summary>
        public const string szItems = ".Items";

        /// <summary>
        /// .Nodes
        /// </summary>
        public const string szNodes = ".Nodes";
    }

    /// <summary>
    /// Define a struct used for application types
    /// </summary>
    [ComVisible(false)]
    public struct SApplicationTypes
    { 
        /// <summary>
        /// DLL
        /// </summary>
        public const string szDll = ".DLL";
        /// <summary>
        /// EXE
        /// </summary>
        public const string szExe = ".EXE";
    }
    /// <summary>
    /// Define a struct used for Resource file types
    /// </summary>
    [ComVisible(false)]
    public struct SResourcesExtension
    { 
        /// <summary>
        /// RESOURCES
        /// </summary>
        public const string szResources = ".RESOURCES";
        /// <summary>
        /// RESX
        /// </summary>
        public const string szResx = ".RESX";
    } 

    /// <summary>
    /// Holds the standard stringtable constants
    /// </summary>
    [ComVisible(false)]
    public struct STextAligns
    {
        /// <summary>
        /// TopLeft
        /// </summary>
        public const string szTopLeft = "TopLeft";
        /// <summary>
        /// TopCenter
        /// </summary>
        public const string szTopCenter = "TopCenter";
        /// <summary>
        /// TopRight
        /// </summary>
        public const string szTopRight = "TopRight";
        /// <summary>
        /// BottomCenter
        /// </summary>
        public const string szBottomCenter = "BottomCenter";
        /// <summary>
        /// BottomLeft
        /// </summary>
        public const string szBottomLeft = "BottomLeft";
        /// <summary>
        /// BottomRight
        /// </summary>
        public const string szBottomRight = "BottomRight";
        /// <summary>
        /// MiddleCenter
        /// </summary>
        public const string szMiddleCenter = "MiddleCenter";
        /// <summary>
        /// MiddleLeft
        /// </summary>
        public const string szMiddleLeft = "MiddleLeft";
        /// <summary>
        /// MiddleRight
        /// </summary>
        public const string szMiddleRight = "MiddleRight";
    }
    /// <summary>
    /// Holds the standard stringtable constants
    /// </summary>
    [ComVisible(false)]
    public struct STracker
    {
        /// <summary>
        /// Defines TOP
        /// </summary>
        public const string TOP= "Top";
        /// <summary>
        /// Define BOTTOM
        /// </summary>
        public const string BOTTOM="Bottom";
        /// <summary>
        /// Defines LEFT
        /// </summary>
        public const string LEFT="Left"; 
        /// <summary>
        /// Define RIGHT
        /// </summary>
        public const string RIGHT="Right";
        /// <summary>
        /// Define TRACKER
        /// </summary>
        public const string TRACKER="Tracker";
    }
    /// <summary>
    /// Holds the standard stringtable constants
    /// </summary>
    [ComVisible(false)]
    public struct STrackerConstants
    {
        /// <summary>
        /// Defines TrackerDuplicateAccelerators
        /// </summary>
        public const string szDuplicateAccelerators="DuplicateAccelerator";
        /// <summary>
        /// Defines TRACKER
        /// </summary>
        public const string szTracker="Tracker";        // Class string used for display. do not change
        /// <summary>
        /// PreviewParentForm
        /// </summary>
        public const string szPreviewParentForm="ResNET.CPreviewParentForm";
        /// <summary>
        /// PreviewForm
        /// </summary>
        public const string szPreviewForm="ResNET.CPreviewForm";
    }
}
