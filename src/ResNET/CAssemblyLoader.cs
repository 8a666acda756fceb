/*
 * Loads a .NET assembly from the bytes of a file, returns its public key to the caller and keeps a
 * sorted list of its manifest resources whose names end in .resx or .resources, so that streams to
 * them can be opened later. Call SetFileName, and SetDeleteModule if wanted, before StartLoad.
 * After that, check IsError before using GetResourceNames, GetResourceCount or
 * GetResourceFileStream.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace ResNET
{
	// Summary description for CAssemblyLoader
	public class CAssemblyLoader : IDisposable
	{
		private const int FILESTREAM_DEFAULT_BUFFERSIZE = 8;
		private Assembly	m_Assembly	= null;
		private string	m_szFileName	= "";
		private bool		m_bError	= false;
		private string[]	m_szResourceNames	= null;
		private int		m_iResourceCount	= 0;
		private bool		m_bDeleteModule		= false;

		public CAssemblyLoader()
		{
		}

		~CAssemblyLoader()
		{
			Dispose( false );
		}

		//All the work is done in the private Dispose method.
		//The disposing argument tells you whether to free managed resources as well as
		//unmanaged ones.
		private void Dispose(bool disposing)
		{
			// Dispose only resets the fields to their initial values, so the object can be reused
			// after another SetFileName and StartLoad.
			m_Assembly	= null;
			m_szFileName	= "";
			m_bError	= false;
			m_szResourceNames	= null;
			m_iResourceCount	= 0;
			m_bDeleteModule		= false;
		}

		//IDisposable.Dispose
		public void Dispose()
		{
			Dispose( true );
		}

		public void SetFileName(string szFileName)
		{
			m_szFileName	= szFileName;
		}

		public string[] GetResourceNames()
		{
			return m_szResourceNames;
		}

		public int GetResourceCount()
		{
			return m_iResourceCount;
		}

		public bool IsError()
		{
			// Reports an error whenever no assembly is loaded, including before StartLoad has run.
			if( m_Assembly == null )
			{
				return true;
			}
			else
			{
				return m_bError;
			}
		}

		public void StartLoad( ref byte[] bytePublicKey )
		{
			try
			{
				FileInfo fileinfo	= new FileInfo(m_szFileName);
				FileStream filestream	= new FileStream(fileinfo.FullName,FileMode.Open,FileAccess.Read);
				byte[] bytes	= new byte[fileinfo.Length];
				filestream.Read(bytes, 0,Convert.ToInt32(fileinfo.Length));
				filestream.Close();
				// Loading from a byte array leaves the file free, which is why it can be deleted a
				// few lines later.
				m_Assembly	= Assembly.Load(bytes);
				//get public key
				if( bytePublicKey != null ) bytePublicKey	= null;
				bytePublicKey	= m_Assembly.GetName().GetPublicKey();
				if( m_bDeleteModule ) fileinfo.Delete();
				fileinfo	= null;
				//name get
				string[] szResourceNames	= m_Assembly.GetManifestResourceNames();
				if( szResourceNames != null )
				{
					m_szResourceNames	= new string[szResourceNames.GetLength(0)];
					ArrayList  resourceList	= new ArrayList();
					for( int i = 0; i < szResourceNames.GetLength(0); ++i )
					{
						FileInfo fileinfoResource	= new FileInfo( szResourceNames[i] );
						string szExt	= fileinfoResource.Extension.ToUpper();
						// ToUpper makes the match case-insensitive, so for example
						// "App.Form1.resources" is kept and "App.logo.png" is skipped.
						if( szExt.Equals(".RESX") || szExt.Equals(".RESOURCES")  )
						{
							resourceList.Add( szResourceNames[ i ] );
						}
						fileinfoResource	= null;
					}
					resourceList.Sort();
					m_iResourceCount	= resourceList.Count;
					m_szResourceNames	= null;
					m_szResourceNames	= new string[resourceList.Count];
					resourceList.CopyTo( m_szResourceNames );
					resourceList.Clear();
				}
				szResourceNames	= null;
				bytes	= null;
			}
			catch( System.Exception ) { //BadImageFormatException
				// Any failure only sets the flag, and fields already assigned before the failure
				// keep their values.
				m_bError	= true;
			}
		}

		public Stream GetResourceFileStream( string szResourceFileName )
		{
			// Returns null, not an exception, when nothing is loaded or no name is given.
			if( m_Assembly == null || szResourceFileName == null ) return null;
			return m_Assembly.GetManifestResourceStream( szResourceFileName );
		}

		public void SetDeleteModule( bool bSet )
		{
			m_bDeleteModule	= bSet;
		}
	}
}
