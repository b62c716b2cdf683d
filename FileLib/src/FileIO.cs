/*
 * Wraps one StreamReader and one StreamWriter for line-based text files, using WinForms open and
 * save dialogs when no file name is given. The opening methods create the stream and record its
 * path and size. ReadLine and WriteLine then use those streams and add each line's length to
 * running totals that PercentRead turns into progress. Most errors are caught, printed to the
 * console and returned as false.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace FileLib 
{
	/// <summary>
	/// The order matches m_sFileErrorMessages, so a value cast to int indexes its message.
	/// </summary>
	public enum FILE_ERROR 
	{
		NONE,
		END_OF_LINE,
		END_OF_FILE,
		NOT_FOUND,
		UNABLE_TO_OPEN,
	}

	// Tag to Pick File to Open or Save as
	public enum FILE_FILTER 
	{
		/// <summary>
		/// The values double as the dialogs' 1-based FilterIndex: ASC is 1 and selects the first
		/// pair in m_sFilters, and ALL is 9 and selects "All files".
		/// </summary>
		NONE,
		ASC,		// ".asc"
		CSV,		// ".csv"
		CFG,		// ".cfg"
		LOG,		// ".log"
		TXT,		// ".txt"
		HEX,		// ".hex"
		SCR,		// ".scr"
		MDB,		// ".mdb"
		ALL,		// "*.*"
	}

	public class FileIO
	{
		/// <summary>
		/// Pairs of description and pattern separated by '|', in FILE_FILTER order.
		/// </summary>
		private const  string m_sFilters = "ASCII (*.asc)|*.asc|Comma Separated Variable (*.csv)|*.csv|Config (*.cfg)|*.cfg|Log (*.log)|*.log|Text files (*.txt)|*.txt|Intel Hex (*.hex)|*.hex|Script (*.scr)|*.scr|MS Access Database (*.mdb)|*.mdb|All files (*.*)|*.*||";
		//Write Specific
		//
		private StreamWriter m_fsWriteFile;
		//Read Specific
		//
		private StreamReader m_fsReadFile;
		//Write Specific
		//
		private	string m_sFilePath;
		private string m_sFilename;
		
		//Size Specific
		//
		private long	m_lFileSize = -1;
		/// <summary>
		/// Sums of string lengths passed through ReadLine and WriteLine, so they count characters
		/// without line terminators, not bytes.
		/// </summary>
		private long	m_lBytesRead = -1;
		private long	m_lBytesWritten = -1;

		//Error
		private  IOException m_eFileError;
		private string[] m_sFileErrorMessages = 
			{"No Errors","End of Line","End of File","No File Found","Can't Open File"};

//**********************
// Constructor Function
//
		public FileIO()
		{
			m_sFilePath = "";
			m_sFilename = "";

			m_eFileError = null;
			m_lFileSize = -1;
			m_lBytesRead = 0;
			m_lBytesWritten = 0;
		}

		public IOException GetLastError()
		{
			return m_eFileError;
		}

//**********************
// Class Functions for Reading
//
		public bool OpenRead(string sFileName)
		{
			// Only IOException is caught; other exception types reach the caller.
			bool bReturn = false;
			try
			{
				if (IsExists(sFileName))
				{
					m_fsReadFile = new StreamReader(sFileName);
					m_sFilename = sFileName;

					// The current directory, not the file's own folder, is recorded as the path.
					m_sFilePath = Directory.GetCurrentDirectory();

					m_lFileSize = GetFileSize(m_sFilename);
					m_lBytesRead = 0;
					bReturn = true;
				}
				else
				{
					bReturn = false;
				}
			}
			catch(IOException e)		//File Error
			{
				Console.WriteLine(this.ToString() + " " + e.Message); 
				bReturn = false;
			}

			return bReturn;
		}


//**********************
// Class Functions for Writing
//
		public bool OpenAppend(string sFileName, FILE_FILTER eFileFilter)
		{
			// A missing file is created through OpenNew under the given name; an empty name
			// returns false without showing a dialog.
			bool bReturn = false;
			try
			{
				if (!IsExists(sFileName))
				{
					if (!sFileName.Equals(""))
					{
						bReturn = OpenNew("Append Record", ref sFileName, eFileFilter);
					}
				}
				else
				{
					m_fsWriteFile = File.AppendText(sFileName);
					m_sFilename = sFileName;

					m_sFilePath = GetPath(sFileName);

					bReturn = true;
				}

				// Runs after either branch; for a name that is empty or still missing, GetFileSize
				// returns the previously stored size unchanged.
				m_lFileSize = GetFileSize(sFileName);
				m_lBytesWritten = 0;
			}
			catch(IOException e)		//File Error
			{
				Console.WriteLine(this.ToString() + " " + e.Message); 
				bReturn = false;
			}
			return bReturn;
		}


		/// <summary>
		/// A non-empty sFilePath is reduced to its directory, which becomes the dialog's starting
		/// folder; bNewFile chooses the save dialog over the open dialog.
		/// </summary>
		public bool FileDialog(string sDialogTitle, string sFilePath, FILE_FILTER eFileFilter, ref string sFileName, bool bNewFile)
		{
			bool bReturn;

			if (!sFilePath.Equals(""))
			{
				FileInfo fileInfo = new FileInfo(sFilePath);
				sFilePath = fileInfo.DirectoryName;
			}


			if (bNewFile)
			{
				bReturn = FileNewDialog(sDialogTitle,sFilePath,eFileFilter,ref sFileName);
			}
			else
			{
				bReturn = FileOpenDialog(sDialogTitle,sFilePath,eFileFilter,ref sFileName);
			}

			return bReturn;
		}

		/// <summary>
		/// An empty name shows the save dialog and returns the chosen path through sFileName; a
		/// given name is created or overwritten by StreamWriter without any dialog.
		/// </summary>
		public bool OpenNew(string sDialogTitle, ref string sFileName, FILE_FILTER eFileFilter)
		{
			bool bReturn = false;
			try
			{
				if (sFileName == "")
				{
					// sFileName is empty here, so FileDialog passes no starting folder and the
					// dialog sets no initial directory.
					if (FileDialog(sDialogTitle, sFileName, eFileFilter, ref sFileName, true))
					{
						m_fsWriteFile = new StreamWriter(sFileName);
						m_sFilePath = GetPath(sFileName);
						m_lBytesWritten = 0;
						bReturn = true;
					}
				}
				else
				{
					m_fsWriteFile = new StreamWriter(sFileName);
					m_sFilename = sFileName;
					m_lBytesWritten = 0;

					m_sFilePath = GetPath(sFileName);

					bReturn = true;
				}
			}
			catch(IOException  e)		//File Error
			{
				Console.WriteLine(e.Message); 
				bReturn = false;
			}
			return bReturn;
		}

		/// <summary>
		/// With no writer open, the null reference lands in the general catch and the result is
		/// false.
		/// </summary>
		public bool WriteLine(string sTextLine)
		{
			bool bReturn = false;
			try
			{
				m_fsWriteFile.WriteLine(sTextLine);
				m_lBytesWritten += sTextLine.Length;
				bReturn = true;
			}
			catch(IOException  e)		//EOL Error
			{	
				Console.WriteLine(this.ToString() + " " + e.Message); 
				bReturn = false;
			}
			catch
			{
				Console.WriteLine(this.ToString() + " UnKnow Error"); 
				bReturn = false;
			}
			return bReturn;
		}

		/// <summary>
		/// At end of file sBuffer becomes null and the result is false, so callers test the result
		/// before using the text.
		/// </summary>
		public bool ReadLine(ref string sBuffer)
		{
			bool bReturn = false;
			try
			{
				if ((sBuffer = m_fsReadFile.ReadLine()) != null)
				{
					bReturn = true;
					m_lBytesRead += sBuffer.Length;
				}
				else
				{
					bReturn = false;
				}
			}
			catch(IOException  e)		//EOL Error
			{
				Console.WriteLine(this.ToString() + " " + e.Message); 
				bReturn = false;
			}
			catch
			{
				Console.WriteLine(this.ToString() + " UnKnow Error"); 
				bReturn = false;
			}

			return bReturn;
		}

		public void CloseRead()
		{
			try
			{
				m_fsReadFile.Close();
			}
			catch(IOException  e)		//EOL Error
			{
				Console.WriteLine(this.ToString() + " " + e.Message); 
			}
			catch
			{
				Console.WriteLine(this.ToString() + " UnKnow Error"); 
			}

		}

		public void CloseWrite()
		{
			try
			{
				m_fsWriteFile.Flush();
				m_fsWriteFile.Close();
			}
			catch(IOException  e)		//EOL Error
			{
				Console.WriteLine(this.ToString() + " " + e.Message); 
			}
			catch
			{
				Console.WriteLine(this.ToString() + " UnKnow Error"); 
			}
		}

		public long FileSize
		{
			get{	return m_lFileSize;		}


		}

		/// <summary>
		/// Updates m_lFileSize as a side effect; an empty or missing name returns the previously
		/// stored size, initially -1.
		/// </summary>
		public long GetFileSize(string sFilename)
		{
			if (sFilename != "")
			{
				if (IsExists(sFilename))
				{
					FileInfo info = new FileInfo(sFilename);
					m_lFileSize = info.Length;	
				}
			}
			return m_lFileSize;
		}

		public long BytesRead
		{
			get{return m_lBytesRead;}
		}

		
		public long BytesWritten
		{
			get{return m_lBytesWritten;}
		}

		/// <summary>
		/// Compares characters read with the file's length in bytes, so line terminators and
		/// multi-byte characters keep it below 100 at end of file; e.g. 10 lines of 9 characters
		/// with two-byte terminators make 110 bytes, and reading them all gives 90*100/110 = 81.
		/// </summary>
		public byte PercentRead
		{
			get{ if (m_lFileSize <= 0) return 0; byte bPercent = (byte)(((m_lBytesRead * 100) / m_lFileSize)); return bPercent;} 
		}
			
		/// <summary>
		/// Also stores the result in m_sFilePath; a file that does not exist yet gives "".
		/// </summary>
		public string GetPath(string  sFullPathFilename)
		{
			if (IsExists(sFullPathFilename))
			{
				FileInfo info = new FileInfo(sFullPathFilename);
				m_sFilePath = info.DirectoryName;
			}
			else
			{
				m_sFilePath = "";
			}
			return m_sFilePath;
		}

		public string GetFilename(string sFullPathFilename)
		{
			FileInfo  info;			
			if (IsExists(sFullPathFilename))
			{
				info = new FileInfo(sFullPathFilename);
				return info.Name;
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// File.Delete does not throw for a missing file, so true only means no exception occurred.
		/// </summary>
		public bool Delete(string sFileName)
		{
			bool bReturn = false;
			try
			{
				File.Delete(sFileName);
				bReturn = true;
			}
			catch
			{
				bReturn = false;
			}
			return bReturn;
		}

		public bool IsExists(string sFileName)
		{
			bool bReturn = false;
			try
			{
				if (File.Exists(sFileName))
				{
					bReturn = true;
				}
				else
				{
					bReturn = false;
				}
			}
			catch
			{
				bReturn = false;
			}
			return bReturn;
		}

		/// <summary>
		/// Shows a modal open dialog; on OK the chosen name is returned through sFileName and also
		/// stored in m_sFilename, with its folder in m_sFilePath.
		/// </summary>
		private bool FileOpenDialog(string sDialogTitle, string sFilePath, FILE_FILTER eFileFilter, ref string sFileName) 
		{
			bool bReturn = false;
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Title = "Open " + sDialogTitle;
			openFileDialog.Filter = m_sFilters;
			openFileDialog.FilterIndex = (int)eFileFilter;
			// With no starting folder the dialog restores the current directory when it closes;
			// otherwise it opens in sFilePath.
			if (sFilePath.Equals(""))
			{
				openFileDialog.RestoreDirectory =true;
			}
			else
			{
				openFileDialog.RestoreDirectory = false;
				openFileDialog.InitialDirectory = sFilePath;
			}

			//Show the file to open dialog
			//
			if(openFileDialog.ShowDialog() == DialogResult.OK)
			{
				sFileName = openFileDialog.FileName;
				m_sFilename = sFileName;
				m_sFilePath = GetPath(sFileName);
				bReturn = true;
			}
			else
			{
				bReturn = false;
			}

			//Unload the dialog resource
			//
			openFileDialog.Dispose();
			return bReturn;

		}

		/// <summary>
		/// Save-dialog counterpart of FileOpenDialog, with the same filter and folder handling.
		/// </summary>
		private bool FileNewDialog(string sDialogTitle, string sFilePath, FILE_FILTER eFileFilter, ref string sFileName) 
		{
			bool bReturn;
			SaveFileDialog newFileDialog = new SaveFileDialog();
			newFileDialog.Title = "New " + sDialogTitle;
			newFileDialog.Filter = m_sFilters;
			newFileDialog.FilterIndex = (int)eFileFilter;
			if (sFilePath.Equals(""))
			{
				newFileDialog.RestoreDirectory = true;
			}
			else
			{
				newFileDialog.RestoreDirectory = false;
				newFileDialog.InitialDirectory = sFilePath;
			}

			//Show the new file dialog
			//
			if(newFileDialog.ShowDialog() == DialogResult.OK)
			{
				sFileName = newFileDialog.FileName;
				m_sFilename = sFileName;
				m_sFilePath = GetPath(sFileName);
				bReturn = true;
			}
			else
			{
				bReturn = false;
			}

			//Unload the dialog resource
			//
			newFileDialog.Dispose();
			return bReturn;
		}

	}
}
