/*
 * Builds a file system path in a StringBuilder, one segment at a time, joining segments with the
 * platform separator. ChangeFileName swaps the last segment, and the implicit conversion lets a
 * CPath be passed wherever a string is expected.
 */
using System;
using System.IO;
using System.Text;

namespace Privotia.Shared
{	
	public class CPath
	{
		/// <summary>
		/// This is only the builder's starting capacity; longer paths still grow the buffer.
		/// </summary>
		static int m_iLength = 1024;
		protected StringBuilder m_sbPath;
		
		public CPath()
		{
			m_sbPath = new StringBuilder(m_iLength);
		}

		public CPath(string sPath)
		{
			m_sbPath = new StringBuilder(m_iLength);
			
			AddFile(sPath);
		}

		public static implicit operator string(CPath pathPath)
		{
			return pathPath.ToString();
		}

		public override string ToString()
		{
			return m_sbPath.ToString();
		}

		public void AddFile(string sFile)
		{
			if(m_sbPath.Length == 0)
			{
				m_sbPath.Append(sFile);
			} 
			else 
			{
				m_sbPath.Append(Path.DirectorySeparatorChar);
				
				// Strips one leading separator so that no separator is doubled: with '/' as the
				// separator, "a" plus "/b" gives "a/b".
				if (sFile.Length > 0 && sFile[0] == Path.DirectorySeparatorChar)
				{
					sFile = sFile.Substring(1);
				}

				m_sbPath.Append(sFile);
			}
		}

		public void ChangeFileName(string sNewFileName)
		{
			string s_full_path;
			int    i_idx;

			if(m_sbPath.Length == 0)
			{
				return;
			}

			s_full_path = m_sbPath.ToString();
			i_idx		= s_full_path.LastIndexOf(Path.DirectorySeparatorChar);

			if(i_idx == -1)
			{
				m_sbPath.Length = 0;
				m_sbPath.Append(sNewFileName);
			}
			else
			{
				// Truncating at the separator drops the separator too, and AddFile puts it back:
				// "a/b/old" becomes "a/b/new".
				m_sbPath.Length = i_idx;
				AddFile(sNewFileName);
			}
		}
	}
}
