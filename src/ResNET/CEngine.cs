/*
 * Runs the SDK tools for CResNET in the module directory: the IL disassembler (the IL text and the
 * module's resource files), the IL assembler beside it, the runtime's strong-name tool, the assembly
 * linker and ResGen. Each step returns a code: the ERRORS values on failure, and the success code its
 * caller tests for. The disassembled IL is kept parsed for GetAllResourceItems, and the module's
 * version strings for GetFileVersion.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using ILParserSharp;

namespace ResNET
{
	public class CEngine
	{
		private CAllResourceItems		m_allResourceItems	= null;
		private SFileVersionString		m_fileVersion		= new CResNET().GetEmptyFileVersion();
		// The folder of the disassembler the module was read with; the IL assembler lies beside it.
		private string					m_szToolsDirectory	= "";

		public int IlDasmResources(string moduleName, string moduleDirectory, string sdkPath, bool bGenerateILFile)
		{
			if (!File.Exists(sdkPath))
				return (int) ERRORS.ERR_ILDASM_NOT_FOUND;
			m_szToolsDirectory = Path.GetDirectoryName(sdkPath);

			// The module file is deleted by LoadResources right after, so its version is read now.
			ReadFileVersion(moduleDirectory + moduleName);
			if (!bGenerateILFile)
				return 0;

			int iRet = RunIlDasm(moduleName, moduleDirectory, sdkPath);
			if (iRet != 0)
				return iRet;

			// The parser breaks lines at '\r' and looks for ".property instance string"; the IL is
			// kept in that form, which the IL assembler also reads back.
			string szILFile = moduleDirectory + Path.GetFileNameWithoutExtension(moduleName) + ".il";
			string szText = File.ReadAllText(szILFile).Replace("\r\n", "\n").Replace("\n", "\r\n");
			szText = szText.Replace("instance callconv(8) ", "instance ");
			File.WriteAllText(szILFile, szText);
			m_allResourceItems = new CAllResourceItems(szText);
			return 0;
		}

		public int IlDasmFileResources(string moduleName, string moduleDirectory, string sdkPath)
		{
			if (!File.Exists(sdkPath))
				return (int) ERRORS.ERR_ILDASM_NOT_FOUND;
			m_szToolsDirectory = Path.GetDirectoryName(sdkPath);

			int iRet = RunIlDasm(moduleName, moduleDirectory, sdkPath);
			return (iRet == 0) ? 1 : iRet;
		}

		public int IlAsmResources(string moduleDirectory, string targetFileName, string appName, byte[] publicKey, string snkFile)
		{
			string szIlAsm = Path.Combine(m_szToolsDirectory, "ilasm");
			if (!File.Exists(szIlAsm))
				return (int) ERRORS.ERR_ILASM_NOT_FOUND;

			// This assembler can't sign: the .publickey in the IL of a signed module makes it write a
			// delay-signed assembly, which the runtime's strong-name tool then signs with the key.
			string szTarget = Path.GetExtension(targetFileName).ToLower() == ".exe" ? "-exe" : "-dll";
			string szArgs = szTarget + " -quiet \"-output=" + targetFileName + "\"";
			szArgs += " \"" + Path.GetFileNameWithoutExtension(appName) + ".il\"";

			int iExit = RunProcess(szIlAsm, szArgs, moduleDirectory);
			if (iExit != 0 || !File.Exists(targetFileName))
				return (int) ERRORS.ERR_UTILITY_ILASM_CRASH;
			if (IsSigned(publicKey, snkFile))
			{
				string szSn = Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "sn.exe");
				if (RunProcess(szSn, "-q -R \"" + targetFileName + "\" \"" + snkFile + "\"", moduleDirectory) != 0)
					return (int) ERRORS.ERR_UTILITY_ILASM_CRASH;
			}
			return 1;
		}

		public int AlCreateResources(string target, string embeds, string culture, string outputFile, string alLinkerPath,
			string moduleDirectory, SFileVersionString version, byte[] publicKey, string snkFile)
		{
			string szArgs = "/t:" + target + embeds + " /culture:" + culture + " \"/out:" + outputFile + "\"";
			szArgs += VersionOption("company", version.szCompanyName);
			szArgs += VersionOption("description", version.szFileDescriptor);
			// The satellite's assembly version follows the file version, as a ResourceManager
			// looks for a satellite of the main assembly's version.
			szArgs += VersionOption("version", version.szFileVersion);
			szArgs += VersionOption("fileversion", version.szFileVersion);
			szArgs += VersionOption("copyright", version.szLegalCopyright);
			szArgs += VersionOption("product", version.szProductName);
			szArgs += VersionOption("productversion", version.szProductVersion);
			if (IsSigned(publicKey, snkFile))
				szArgs += " \"/keyfile:" + snkFile + "\"";

			int iExit = RunProcess(alLinkerPath, szArgs, moduleDirectory);
			if (iExit < 0)
				return (int) ERRORS.ERR_RUN_PROCESS_ERROR;
			return (iExit == 0 && File.Exists(outputFile)) ? 0 : (int) ERRORS.ERR_ALEXE_LINK_ERROR;
		}

		public int ResGenConvert(string source, string dest, string moduleDirectory, string resGenPath)
		{
			if (!File.Exists(resGenPath))
				return (int) ERRORS.ERR_RUN_PROCESS_ERROR;

			int iExit = RunProcess(resGenPath, "\"" + source + "\" \"" + dest + "\"", moduleDirectory);
			if (iExit < 0)
				return (int) ERRORS.ERR_RUN_PROCESS_ERROR;
			return (iExit == 0) ? 0 : (int) ERRORS.ERR_UTILITY_ILDASM_CRASH;
		}

		public SFileVersionString GetFileVersion()
		{
			return m_fileVersion;
		}

		public CAllResourceItems GetAllResourceItems()
		{
			return m_allResourceItems;
		}

		// Writes <module>.il and every managed resource of the module into the module directory.
		private int RunIlDasm(string moduleName, string moduleDirectory, string sdkPath)
		{
			string szILFile = Path.GetFileNameWithoutExtension(moduleName) + ".il";
			int iExit = RunProcess(sdkPath, "\"-out=" + szILFile + "\" \"" + moduleName + "\"", moduleDirectory);
			if (iExit < 0)
				return (int) ERRORS.ERR_RUN_PROCESS_ERROR;
			if (iExit != 0 || !File.Exists(moduleDirectory + szILFile))
				return (int) ERRORS.ERR_UTILITY_ILDASM_CRASH;
			return 0;
		}

		private void ReadFileVersion(string szModule)
		{
			try
			{
				FileVersionInfo info = FileVersionInfo.GetVersionInfo(szModule);
				m_fileVersion.szCompanyName = info.CompanyName ?? "";
				m_fileVersion.szFileDescriptor = info.FileDescription ?? "";
				m_fileVersion.szFileVersion = info.FileVersion ?? "";
				m_fileVersion.szInternalName = info.InternalName ?? "";
				m_fileVersion.szLegalCopyright = info.LegalCopyright ?? "";
				m_fileVersion.szOriginalFilename = info.OriginalFilename ?? "";
				m_fileVersion.szProductName = info.ProductName ?? "";
				m_fileVersion.szProductVersion = info.ProductVersion ?? "";
			}
			catch (Exception)
			{
			}
		}

		private static bool IsSigned(byte[] publicKey, string snkFile)
		{
			return publicKey != null && publicKey.Length > 0 && snkFile != null;
		}

		private static string VersionOption(string szOption, string szValue)
		{
			if (szValue == null || szValue == "")
				return "";
			return " \"/" + szOption + ":" + szValue + "\"";
		}

		// Runs the tool in the directory and waits for it; -1 when it cannot be started.
		private static int RunProcess(string szFile, string szArgs, string szDirectory)
		{
			try
			{
				ProcessStartInfo info = new ProcessStartInfo(szFile, szArgs);
				// The callers end the directory with "\\", which only file calls map on Mono.
				info.WorkingDirectory = szDirectory.Replace('\\', Path.DirectorySeparatorChar);
				info.UseShellExecute = false;
				info.CreateNoWindow = true;
				info.RedirectStandardOutput = true;
				info.RedirectStandardError = true;
				using (Process process = Process.Start(info))
				{
					process.OutputDataReceived += delegate { };
					process.ErrorDataReceived += delegate { };
					process.BeginOutputReadLine();
					process.BeginErrorReadLine();
					process.WaitForExit();
					return process.ExitCode;
				}
			}
			catch (Exception)
			{
				return -1;
			}
		}
	}
}
