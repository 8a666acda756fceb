/*
 * Supplies fixed placeholder texts for the version resource fields, with one getter per field. The
 * struct holds no data, so every instance returns the same strings.
 */
namespace ResNET
{
    /// <summary>
    /// Excluded from COM, so COM clients cannot see this struct even when the assembly as a whole
    /// is COM-visible.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public struct SFileVersionConst
    {
        #region AssemblyFileVersion Interface
        public string GetCompanyName()
        {
            return "TODO: <CompanyName>";
        }
        public string GetFileDescription()
        {
            return "TODO: <FileDescription>";
        }
        public string GetFileVersion()
        {
            return "TODO: <FileVersion>";
        }
        public string GetInternalName()
        {
            return "TODO: <InternalName>";
        }
        public string GetLegalCopyright()
        {
            return "TODO: <LegalCopyright>. All rights reserved.";
        }
        public string GetOriginalFilename()
        {
            return "TODO: <OriginalFilename>";
        }
        public string GetProductName()
        {
            return "TODO: <ProductName>";
        }
        public string GetProduceVersion()
        {
            return "TODO: <ProductVersion>";
        }
        #endregion 
    }
}
