/*
 * Walks a text buffer of disassembled IL, treating '\r' as the line break and indexing without
 * bounds checks, so positions must lie between breaks. Line text is mined for ldc.i4 constants,
 * names around '::', and each form's InitializeComponent body offsets, which are found by text
 * search and cached per form name.
 */
using System;
using System.Collections;

namespace ILParserSharp
{
	public class CILFileParser
	{
		// Struct for IL form positions:
		struct sILFORMPOSITIONS
		{
			public int iStartPosition;
			public int iEndPosition;
		}

		private const string LDC_I4_S_TOKEN = "ldc.i4.s";
		private const string LDC_I4_DOT_TOKEN  = "ldc.i4.";
		private const string LDC_I4_TOKEN       = "ldc.i4";
		private const string GET_TOKEN              = "get_";
		private const string INIT_COMPONENTS        = "InitializeComponent";
		private const string END_OF_METHOD		    = "end of method ";

		private string		   m_strBuffer		= "";
		private int            m_iPosition		= 0;
		// The hash table with the positions of the InitializeComponents Sub:
		private Hashtable      m_htIlFormPositions = null; 

		public CILFileParser()
		{
			m_strBuffer = "";
			m_iPosition = 0;
			m_htIlFormPositions = new Hashtable();
		}

		public CILFileParser(string strBuffer)
		{
			m_strBuffer = strBuffer;
			m_iPosition = 0;
			m_htIlFormPositions = new Hashtable();
		}
		
		public void SetPosition(int newPosition)
		{
			m_iPosition = newPosition;
		}

		public int GetPosition()
		{
			return m_iPosition;
		}
		
		public string GetBuffer()
		{
			return m_strBuffer;
		}

		// Not needed in C#
		public int ReadBuffer()
		{
			return 1;
		}
		
		/// <summary>
		/// Scans forward from pos, inclusive, to the first '\r' and returns two past it; for
		/// "ab\r\ncd" and pos 0 this gives 4, the 'c'.
		/// </summary>
		public int GetNextLineStart(int pos)
		{
			int iPos = pos;
			char cBuf = (char) 0;
			char cChar = '\r';
			// We move the pos until the \r is found...
			do
			{
				cBuf = m_strBuffer[iPos];
				iPos = iPos + 1;
			} while (cBuf != cChar);
			
			pos = iPos + 1;
			
			return pos;
		}
		
		/// <summary>
		/// Scans back from pos, inclusive, to the nearest '\r' and returns the index just after it.
		/// </summary>
		public int GetCurrentLineStart(int pos)
		{
			int iPos = pos;
			char cBuf = (char) 0;
			char cChar = '\r';
			// We move the pos until the \r is found...
			do
			{
				cBuf = m_strBuffer[iPos];
				iPos = iPos - 1; 
			} while (cBuf != cChar);
			
			pos = iPos + 2;

			return pos;
		}

		/// <summary>
		/// Stops on the second '\r' met scanning back from pos, inclusive, so two breaks must exist
		/// at or before pos.
		/// </summary>
		public int GetPreviousLineStart(int pos)
		{
			int iPos = pos;
			char cChar = '\r';
			int iCharQnt = 0;
			bool bFound = false;
			// We move the pos until the \r is found...
			do
			{
				// if character is /r
				if (m_strBuffer[iPos] == cChar)
				{
					iCharQnt++; // Count /r's to find the previous line.
					if (iCharQnt == 2)
					{
						bFound = true;
					}
				}
				iPos = iPos - 1; 
			} while (!bFound);
			pos = iPos + 2;

			return pos;
		}

		/// <summary>
		/// The line readers set m_iPosition to the line start and return text up to the next '\r',
		/// which must exist.
		/// </summary>
		public string GetNextLine(int pos)
		{
			char cChar	= '\r';
			pos = GetNextLineStart(pos);
			m_iPosition = pos;
			int iEnd = m_strBuffer.IndexOf(cChar, pos);
			return m_strBuffer.Substring(pos, iEnd - pos);
		}

		public string GetPreviousLine(int pos)
		{
			char cChar	= '\r';
			pos = GetPreviousLineStart(pos);
			m_iPosition = pos;
			int iEnd = m_strBuffer.IndexOf(cChar, pos);
			return m_strBuffer.Substring(pos, iEnd - pos);
		}

		public string GetCurrentLine(int pos)
		{
			char cChar	= '\r';
			pos = GetCurrentLineStart(pos);
			m_iPosition = pos;
			int iEnd = m_strBuffer.IndexOf(cChar, pos);
			return m_strBuffer.Substring(pos, iEnd - pos);
		}



		/// <summary>
		/// Returns true whenever a token is found, even if parsing fails and iRet becomes 0.
		/// </summary>
		public bool GetLdci4UniConstant(string strLine, ref int iRet)
		{
			int iPos = 0;
			int iStart = 0;
			string strTemp = "";
			string strRes  = "";
			// We verify what type of constant we have and get the position after its token.
			iPos = strLine.IndexOf(LDC_I4_S_TOKEN);
			if (iPos >= 0)
			{
				iStart = iPos + LDC_I4_S_TOKEN.Length;
			}
			else
			{
				iPos = strLine.IndexOf(LDC_I4_DOT_TOKEN);
				if (iPos >= 0)
				{
					iStart = iPos + LDC_I4_DOT_TOKEN.Length;
				}
				else
				{
					iPos = strLine.IndexOf(LDC_I4_TOKEN);
					if (iPos >= 0)
					{
						iStart = iPos + LDC_I4_TOKEN.Length;
					}
				}
			}
			
			// If we get some returned value
			if (iPos >= 0)
			{
				strTemp = strLine.Substring(iStart, strLine.Length - iStart);
				strRes = strTemp.TrimStart(' ');
				// Convert.ToInt32 with base 16 accepts the "0x" prefix, so "0x64" gives 100.
				iPos = strRes.IndexOf("0x");
				if (iPos >= 0)
				{
					int ival = 0;
					try 
					{
						ival = Convert.ToInt32(strRes , 16);
					}
					catch (Exception)
					{
						ival = 0;
					}
					iRet = ival;
				}
				else
				{
					int ival = 0;
					try 
					{
						// "ldc.i4.m1" pushes minus one.
						ival = (strRes.TrimEnd() == "m1") ? -1 : Convert.ToInt32(strRes);
					}
					catch (Exception)
					{
						ival = 0;
					}
					iRet = ival;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// With "get_" present the match is "::get_" and iLen drops two trailing characters, so
		/// "Form1::get_Button1()" gives "Button1"; if "get_" is not right after '::', false is
		/// returned.
		/// </summary>
		public bool ResolveToken(string strLine, ref string strTemp)
		{
			string strReplace = "";
			int iStart = 0;
			int iLen = 0;
			int iPos = 0;

			iPos = strLine.IndexOf("::");
			if (iPos >= 0)
			{
				iPos = strLine.IndexOf(GET_TOKEN);
				if (iPos >= 0)
				{
					strReplace = "::";
					iLen = strReplace.Length;
					strReplace = strReplace + GET_TOKEN;
				}
				else
				{
					strReplace = "::";
				}
				iStart = strLine.IndexOf(strReplace);
				if (iStart >= 0)
				{
					strTemp = strLine.Substring(iStart + strReplace.Length, 
						strLine.Length - iStart - iLen - strReplace.Length);
					return true;
				}
				else
				{
					strTemp = "";
					return false;
				}

			}
			else
			{
				strTemp = "";
				return false;
			}
		}

		/// <summary>
		/// Walks back from before '::' to a '.' or through index 0, so "NS.Form1::get_X()" and
		/// "Form1::get_X()" both give "Form1".
		/// </summary>
		public bool GetFormName(string strLine, ref string strRet)
		{
			int iPos = 0;
			int iLen = 0;
			int iStart = 0;
			char cBuf = (char) 0;
			iPos = strLine.IndexOf("::");
			if (iPos >= 0)
			{
				iStart = iPos - 1;
				do
				{
					cBuf = strLine[iStart];
					iStart = iStart - 1;
					iLen = iLen + 1;
				}while(cBuf != '.' && (iStart >= 0));
				if (cBuf == '.')
					iLen = iLen - 1;

				strRet = strLine.Substring(iPos - iLen, iLen);
				return true;
			}
			else
			{
				strRet = "";
				return false;
			}
		}

		/// <summary>
		/// Returns the start of the nearest earlier line trimming to "{", or -1; each check moves
		/// m_iPosition.
		/// </summary>
		public int GetScopeStart(int nCurrentPos)
		{
			int nRet = nCurrentPos;
			do
			{
				// A previous line needs two breaks at or before nRet; with fewer, none is left.
				int nBreak = m_strBuffer.LastIndexOf('\r', nRet);
				if (nBreak <= 0 || m_strBuffer.LastIndexOf('\r', nBreak - 1) < 0)
					break;
				nRet = GetPreviousLineStart(nRet);
				if (GetCurrentLine(nRet).Trim() == "{") 
				{
					return nRet;
				}
			} while (nRet > 0);
			return -1;
		}

		public void GetStartEndPositionOfInitializeComponents(
			string strFormName,
			ref int iStartPos,
			ref int iEndPos)
		{
			// The buffer is set only in constructors, so cached offsets stay valid.
			object oILPositions = m_htIlFormPositions[strFormName];
			if (oILPositions != null)
			{
				sILFORMPOSITIONS st = (sILFORMPOSITIONS) oILPositions;
				iStartPos = st.iStartPosition;
				iEndPos = st.iEndPosition;
			}
			else
			{
				int iLastPos = 0;

				iStartPos = 0;
				iEndPos = 0;
				string strFindPos = END_OF_METHOD + strFormName + "::" + INIT_COMPONENTS;
				// The end is the closing marker; the start is the last '{' before it.
				iLastPos = m_strBuffer.IndexOf(strFindPos);
				if (iLastPos >= 0)
				{
					iEndPos = iLastPos;
					iLastPos = m_strBuffer.LastIndexOf('{', iLastPos);
					if (iLastPos >= 0)
					{
						iStartPos = iLastPos;
					}				
				}
				// Store the positions:
				sILFORMPOSITIONS sILPos;
				// A miss is cached as 0 and 0 too.
				sILPos.iStartPosition = iStartPos;
				sILPos.iEndPosition = iEndPos;
				m_htIlFormPositions[strFormName] = sILPos;
			}
		}

	}

}
