/*
 * Reads and writes three text formats on top of FileIO's single reader and writer. CFileRecord
 * handles sectioned record files: a section starts with an upper-case "[NAME]" line, holds
 * "name;data" lines and ends with "[END_RECORD]". Opening a section loads its lines into an
 * in-memory list that the ReadRecord and ReadNextRecord methods then search or index. Writing runs
 * NewRecordFile, then NewRecord, WriteRecord and CloseRecord for each section, then
 * CloseRecordFile. IntelHexFileReader splits one line per call into an stHexFileRecord by fixed
 * character offsets, and EnumParsor finds an enum declaration in a source file and then returns
 * its item names line by line.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using UtilityLib;

namespace FileLib
{
    /// <summary>
    /// Fields of one Intel HEX line as filled by IntelHexFileReader.ReadNextHexRecord; that method
    /// never sets bChecksum, so it keeps whatever value the caller's struct held.
    /// </summary>
    public struct stHexFileRecord
    {
        public byte bByteCount;
        public int iAddress;
        public byte bType;
        /// <summary>
        /// Sized by IntelHexFileReader.Data; bByteCount, not the array length, gives how many
        /// entries came from the line.
        /// </summary>
        public byte[] bData;
        public byte bChecksum;
    }
    /// <summary>
    /// Keeps one file in either read or write mode, tracked by m_iFileOpen. In read mode one
    /// section at a time is held in m_sRecordElements, and each OpenRecord call opens the file
    /// afresh and replaces that list.
    /// </summary>
    public class CFileRecord : FileIO
    {
        /// <summary>
        /// File-mode values for m_iFileOpen; c_iFileOpenRead (-1) doubles as the failure result of
        /// the OpenRecord overloads and of LoadRecord(string).
        /// </summary>
        private const int c_iFileOpenRead = -1;
        private const int c_iFileOpenWrite = 1;
        private const int c_iFileClosed = 0;

        /// <summary>
        /// Section terminator; LoadRecord() and FindRecoderStart(ref, int) compare whole lines
        /// against it, while LoadRecord(string) looks for it inside a line.
        /// </summary>
        private const string c_sEndRecord = "[END_RECORD]";

        /// <summary>
        /// Written after each terminator by CloseRecord, so sections are separated by a line
        /// holding one space.
        /// </summary>
        private const string c_sBlankLine = " ";
        private const string c_sCommentLine = "//";

        /// <summary>
        /// Elements of the section most recently loaded, each the raw "name;data" text. It is null
        /// until the first load, so lookups made before any OpenRecord fall into their catch blocks
        /// and return empty.
        /// </summary>
        private ArrayList m_sRecordElements;

        ~CFileRecord()
        {
            System.GC.Collect();
        }

        /// <summary>
        /// Both entries are ';', so Split and Trim treat only the semicolon as a separator.
        /// </summary>
        private char[] c_cDelimitor = { ';', ';' };
        /// <summary>
        /// -1 read, 1 write, 0 closed; CloseRecord and CloseRecordFile use it to pick which stream
        /// to close.
        /// </summary>
        private int m_iFileOpen = c_iFileClosed;
        private string m_sFilename = "";
        /// <summary>
        /// Set by NewRecord when the header line was written and cleared by both close methods.
        /// </summary>
        private bool m_bRecordOpen = false;


        //*************************
        // Class Constructor
        //
        public CFileRecord() : base()
        {
            m_iFileOpen = c_iFileClosed;
        }

        //*************************
        // Internal Data Reading/Writing Functions
        public bool NewRecordFile(string sFilename)
        {
            bool bReturn = false;
            try
            {
                // Any existing file is deleted first, so its old contents never carry over into
                // the new record file.
                if (IsExists(sFilename))
                {
                    Delete(sFilename);
                }
                // An empty name makes OpenNew show a save dialog, which writes the chosen path
                // back into m_sFilename through the ref argument.
                m_sFilename = sFilename;
                bReturn = OpenNew("Record", ref m_sFilename, FILE_FILTER.ALL);
                // Only a file that OpenNew opened is marked open for writing.
                if (bReturn)
                {
                    m_iFileOpen = c_iFileOpenWrite;
                }
            }
            catch
            {
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Returns the number of elements loaded, or -1 when the file or section is missing. The
        /// reader is marked open, so CloseRecord and CloseRecordFile close it.
        /// </summary>
        public int OpenRecord(string sFilename, string sRecordStart)
        {
            int iReturn = c_iFileOpenRead;
            try
            {
                if (IsExists(sFilename))
                {
                    m_sFilename = sFilename;
                    if (this.OpenRead(m_sFilename))
                    {
                        m_iFileOpen = c_iFileOpenRead;
                        // The header must equal the whole line exactly after the name is
                        // upper-cased and bracketed, e.g. "gain" matches only a line "[GAIN]" with
                        // no spaces; the scan starts at the top of the freshly opened file.
                        if (FindRecoderStart("[" + sRecordStart.ToUpper() + "]"))
                        {
                            // LoadRecord consumes the lines up to [END_RECORD]; a section with no
                            // elements returns 0, not -1.
                            iReturn = LoadRecord();
                        }
                    }
                    else
                    {
                        iReturn = c_iFileOpenRead;
                    }
                }
            }
            catch
            {
                iReturn = c_iFileOpenRead;
            }
            return iReturn;
        }

        /// <summary>
        /// Finds the section header that follows iSkip other headers, hands its name back without
        /// brackets and then loads it like OpenRecord(string, string); e.g. with headers [A], [B],
        /// [C] and iSkip 1, sRecordStart becomes "B".
        /// </summary>
        public int OpenRecord(string sFilename, ref string sRecordStart, int iSkip)
        {
            int iReturn = c_iFileOpenRead;
            try
            {
                if (IsExists(sFilename))
                {
                    m_sFilename = sFilename;
                    if (this.OpenRead(m_sFilename))
                    {
                        m_iFileOpen = c_iFileOpenRead;
                        // This pass only locates the name; CloseRecord releases its reader before
                        // the named overload opens the file again and rescans from the top.
                        if (FindRecoderStart(ref sRecordStart, iSkip))
                        {
                            CloseRecord();
                            // The reopen upper-cases the name, so a header found here in lower
                            // case is not matched and the result is -1, while sRecordStart still
                            // holds the found name.
                            iReturn = OpenRecord(sFilename, sRecordStart);
                        }
                    }
                    else
                    {
                        iReturn = c_iFileOpenRead;
                    }
                }
            }
            catch
            {
                iReturn = c_iFileOpenRead;
                sRecordStart = "";
            }
            return iReturn;
        }


        /// <summary>
        /// Like OpenRecord(string, string), but loads with LoadRecord(string), which joins lines
        /// into one element until the bracketed, upper-cased sSubRecordEnd marker or [END_RECORD].
        /// </summary>
        public int OpenRecord(string sFilename, string sRecordStart, string sSubRecordEnd)
        {
            int iReturn = c_iFileOpenRead;
            try
            {
                if (IsExists(sFilename))
                {
                    m_sFilename = sFilename;
                    if (this.OpenRead(m_sFilename))
                    {
                        m_iFileOpen = c_iFileOpenRead;
                        if (FindRecoderStart("[" + sRecordStart.ToUpper() + "]"))
                        {
                            iReturn = LoadRecord("[" + sSubRecordEnd.ToUpper() + "]");
                        }
                    }
                    else
                    {
                        iReturn = c_iFileOpenRead;
                    }
                }
            }
            catch
            {
                iReturn = c_iFileOpenRead;
            }
            return iReturn;
        }

        /// <summary>
        /// Returns every field after the element name, e.g. element "GAIN;10;20" gives {"10","20"};
        /// the lookup uses the list loaded by the last OpenRecord.
        /// </summary>
        public bool ReadRecord(string sRecordName, ref string[] sData)
        {
            bool bReturn = false;
            try
            {
                sData = this.GetRecord(sRecordName).Split(c_cDelimitor);
                // A missing or empty record splits into one empty field.
                if ((sData.Length == 1) && sData[0].Equals(""))
                {
                    bReturn = false;
                }
                else
                {
                    bReturn = true;
                }
            }
            catch
            {
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Unlike the array overload, this returns only the first field after the name, so
        /// "GAIN;10;20" gives "10".
        /// </summary>
        public bool ReadRecord(string sRecordName, ref string sData)
        {
            bool bReturn = false;
            try
            {
                sData = GetRecordElementData(sRecordName);
                if (sData.Equals(""))
                {
                    bReturn = false;
                }
                else
                {
                    bReturn = true;
                }
            }
            catch
            {
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Reads the element at position iIndex of the loaded list; an index past the end, or an
        /// element with no data, yields false with empty text.
        /// </summary>
        public bool ReadNextRecord(ref string sRecordName, ref string sData, int iIndex)
        {
            bool bReturn = false;
            try
            {
                sData = GetNextRecord(ref sRecordName, iIndex);
                if (sData.Equals(""))
                {
                    bReturn = false;
                }
                else
                {
                    bReturn = true;
                }
            }
            catch
            {
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Same lookup as the string overload with the data split on ';', e.g. "GAIN;10;20" gives
        /// name "GAIN" and {"10","20"}.
        /// </summary>
        public bool ReadNextRecord(ref string sRecordName, ref string[] sData, int iIndex)
        {
            bool bReturn = false;
            string sDataBuffer = "";
            try
            {
                if (bReturn = ReadNextRecord(ref sRecordName, ref sDataBuffer, iIndex))
                {
                    sData = sDataBuffer.Split(c_cDelimitor);
                }
                // If the read fails, sData keeps the caller's array and the result is false.
                if ((bReturn == false) || (sData.Length == 0))
                {
                    bReturn = false;
                }
                else
                {
                    bReturn = true;
                }
            }
            catch
            {
                bReturn = false;
            }
            return bReturn;
        }


        /// <summary>
        /// Writes one "name;data" line wherever the writer stands; calling it between NewRecord and
        /// CloseRecord places it inside a section.
        /// </summary>
        public bool WriteRecord(string sRecordName, string sData)
        {
            bool bReturn = false;
            try
            {
                bReturn = WriteLine(sRecordName + c_cDelimitor[0].ToString() + sData);
            }
            catch
            {
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// The header is upper-cased, matching how the OpenRecord overloads upper-case the name
        /// they search for.
        /// </summary>
        public bool NewRecord(string sRecordStart)
        {
            try
            {
                m_bRecordOpen = WriteLine("[" + sRecordStart.ToUpper() + "]");
            }
            catch
            {
                m_bRecordOpen = false;
            }
            return m_bRecordOpen;
        }

        /// <summary>
        /// In write mode the file stays open so another NewRecord can follow; in read mode the
        /// reader is closed. WriteLine results are not checked, and with no file open the method
        /// still returns true.
        /// </summary>
        public bool CloseRecord()
        {
            bool bReturn = false;
            try
            {
                if (m_iFileOpen == c_iFileOpenWrite)
                {
                    WriteLine(c_sEndRecord);
                    WriteLine(c_sBlankLine);
                    m_bRecordOpen = false;
                }
                else if (m_iFileOpen == c_iFileOpenRead)
                {
                    this.CloseRead();
                    m_iFileOpen = c_iFileClosed;
                    m_bRecordOpen = false;
                }
                bReturn = true;
            }
            catch
            {
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Closes without writing a terminator, so in write mode CloseRecord has to come first for
        /// the last section to carry its [END_RECORD] line.
        /// </summary>
        public bool CloseRecordFile()
        {
            bool bReturn = false;
            try
            {
                if (m_iFileOpen == c_iFileOpenRead)
                {
                    this.CloseRead();
                }
                else if (m_iFileOpen == c_iFileOpenWrite)
                {
                    this.CloseWrite();
                }
                m_iFileOpen = c_iFileClosed;
                m_bRecordOpen = false;
                m_sFilename = "";
                bReturn = true;
            }
            catch
            {
                bReturn = false;
            }
            return bReturn;
        }

        //*************************
        // Private Failes
        private int LoadRecord(string sSubRecordEnd)
        {
            // Joins consecutive lines, with tabs removed and ends trimmed, into one element until
            // a line in which IsInString finds either marker; the marker text is stripped and the
            // rest of that line kept. E.g. "A;1", "2[SUB]", "[END_RECORD]" yields the single
            // element "A;12" and returns 1, because the empty remainder of the last line is not
            // added.
            bool bEndRecord = false;
            string sBuffer = "";
            string sLineBuffer = "";
            // Starts at -1, so a section that adds no element returns -1 here rather than the 0
            // that LoadRecord() gives.
            int iReturn = c_iFileOpenRead;
            try
            {
                if (m_sRecordElements == null)
                {
                    m_sRecordElements = new ArrayList();
                }
                m_sRecordElements.Clear();
                while (!bEndRecord)
                {
                    if (this.ReadLine(ref sLineBuffer))
                    {
                        sLineBuffer = sLineBuffer.Replace("\t", "");
                        sLineBuffer = sLineBuffer.Trim();
                        if (!sLineBuffer.StartsWith(c_sCommentLine))
                        {
                            if (Utilities.IsInString(sLineBuffer, sSubRecordEnd) || Utilities.IsInString(sLineBuffer, c_sEndRecord))
                            {
                                if (Utilities.IsInString(sLineBuffer, c_sEndRecord))
                                {
                                    bEndRecord = true;
                                }
                                sLineBuffer = sLineBuffer.Replace(sSubRecordEnd, "");
                                sLineBuffer = sLineBuffer.Replace(c_sEndRecord, "");
                                sBuffer += sLineBuffer;
                                if (!sBuffer.Equals(""))
                                {
                                    iReturn = this.AddRecordElement(sBuffer);
                                }
                                sBuffer = "";
                            }
                            else
                            {
                                sBuffer += sLineBuffer;
                            }
                        }
                    }
                    else
                    {
                        // End of file also ends the load, so a missing [END_RECORD] keeps the
                        // elements already added, and any text still in sBuffer is dropped.
                        bEndRecord = true;
                    }
                }
            }
            catch
            {
                iReturn = c_iFileOpenRead;
            }
            return iReturn;
        }

        /// <summary>
        /// Stores each line unchanged, skipping lines that begin with "//", until a line exactly
        /// equal to [END_RECORD] or the end of file; it returns the element count, or 0 for an
        /// empty section.
        /// </summary>
        private int LoadRecord()
        {
            bool bEndRecord = true;
            string sLineBuffer = "";
            int iReturn = 0;
            try
            {
                if (m_sRecordElements == null)
                {
                    m_sRecordElements = new ArrayList();
                }
                m_sRecordElements.Clear();
                while (bEndRecord)
                {
                    // The assignment keeps the loop running only while ReadLine succeeds, and &&
                    // stops the comment test from ever seeing the null line returned at end of
                    // file.
                    if ((bEndRecord = this.ReadLine(ref sLineBuffer)) && !sLineBuffer.StartsWith(c_sCommentLine))
                    {
                        if (sLineBuffer.Equals(c_sEndRecord))
                        {
                            bEndRecord = false;
                        }
                        else
                        {
                            iReturn = this.AddRecordElement(sLineBuffer);
                        }
                    }
                }
            }
            catch
            {
                iReturn = c_iFileOpenRead;
            }
            return iReturn;
        }

        /// <summary>
        /// Writes only the terminator, without the blank separator line that CloseRecord adds.
        /// </summary>
        private bool WriteRecordClose()
        {
            bool bReturn = false;
            try
            {
                bReturn = WriteLine(c_sEndRecord.ToUpper());
            }
            catch
            {
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Consumes lines from the current position until one equals sRecordStart exactly, with no
        /// trimming; on failure the reader is left at end of file.
        /// </summary>
        private bool FindRecoderStart(string sRecordStart)
        {
            bool bReturn = false;
            bool bFileExists = true;
            string sBuffer = "";
            try
            {
                while (bFileExists)
                {
                    if (bFileExists = this.ReadLine(ref sBuffer))
                    {
                        if (sBuffer.Equals(sRecordStart.ToUpper()))
                        {
                            bReturn = true;
                            bFileExists = false;
                        }
                        else
                        {
                            bReturn = false;
                            sBuffer = "";
                        }
                    }
                }
            }
            catch
            {
                sBuffer = "";
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Counts lines that start with '[' and end with ']', other than [END_RECORD], and returns
        /// the one after iSkip of them; e.g. iSkip 0 gives the first header. Each non-header line
        /// read clears sRecordStart.
        /// </summary>
        private bool FindRecoderStart(ref string sRecordStart, int iSkip)
        {
            bool bReturn = false;
            bool bFileExists = true;
            string sBuffer = "";
            int iFoundLen = 0;
            try
            {
                while (bFileExists)
                {
                    if (bFileExists = this.ReadLine(ref sBuffer))
                    {
                        if (sBuffer.StartsWith("[") && sBuffer.EndsWith("]") && !sBuffer.Equals(c_sEndRecord))
                        {
                            iFoundLen++;
                            if (iFoundLen > iSkip)
                            {
                                sRecordStart = sBuffer;
                                // Replace removes every bracket in the line, not just the outer
                                // pair.
                                sRecordStart = sRecordStart.Replace("[", "");
                                sRecordStart = sRecordStart.Replace("]", "");
                                bReturn = true;
                                bFileExists = false;
                            }
                        }
                        else
                        {
                            bReturn = false;
                            sRecordStart = "";
                        }
                    }
                }
            }
            catch
            {
                sRecordStart = "";
                bReturn = false;
            }
            return bReturn;
        }
        /// <summary>
        /// Returns the list's new count, which the LoadRecord methods pass up as the number of
        /// elements loaded.
        /// </summary>
        private int AddRecordElement(string sElement)
        {
            int iReturn = 0;
            try
            {
                if (m_sRecordElements == null)
                {
                    m_sRecordElements = new ArrayList();
                }
                m_sRecordElements.Add(sElement);
                iReturn = m_sRecordElements.Count;
            }
            catch
            {
                iReturn = -1;
            }
            return iReturn;
        }

        /// <summary>
        /// Linear, case-sensitive search for the first element whose name equals sElementName,
        /// returning the text between the first and second ';'. An element with no ';' makes
        /// sRecord[1] throw, which ends the whole search with "".
        /// </summary>
        private string GetRecordElementData(string sElementName)
        {
            string[] sRecord;
            string sBuffer = "";
            string sData = "";
            int iIndex = 0;

            try
            {
                for (iIndex = 0; iIndex < m_sRecordElements.Count; iIndex++)
                {
                    sBuffer = (string)m_sRecordElements[iIndex];
                    sRecord = sBuffer.Split(c_cDelimitor);
                    if (sRecord[0].Equals(sElementName))
                    {
                        sData = sRecord[1];
                        // Setting the index to Count ends the loop after the first match.
                        iIndex = m_sRecordElements.Count;
                    }
                }
            }
            catch
            {
                sData = "";
            }
            return sData;
        }

        /// <summary>
        /// Walks the list through ReadNextRecord, so each candidate's data is everything after its
        /// name; sData is cleared on each miss, so a search with no match returns "".
        /// </summary>
        private string GetRecord(string sElementName)
        {
            string sData = "";
            string sRecordName = "";
            int iIndex = 0;
            try
            {
                for (iIndex = 0; iIndex < m_sRecordElements.Count; iIndex++)
                {
                    ReadNextRecord(ref sRecordName, ref sData, iIndex);
                    if (sRecordName.Equals(sElementName))
                    {
                        iIndex = m_sRecordElements.Count;;
                    }
                    else
                    {
                        sData = "";
                    }
                }
            }
            catch
            {
                sData = "";
            }
            return sData;
        }

        /// <summary>
        /// Strips the name and delimiters from element iRecordIndex, e.g. "GAIN;10;20;" gives name
        /// "GAIN" and data "10;20".
        /// </summary>
        private string GetNextRecord(ref string sElementName, int iRecordIndex)
        {
            string[] sRecord;
            string sBuffer = "";
            string sData = "";
            try
            {
                sBuffer = (string)m_sRecordElements[iRecordIndex];
                sRecord = sBuffer.Split(c_cDelimitor);
                sBuffer = sBuffer.TrimEnd(c_cDelimitor);
                sElementName = sRecord[0];
                // TrimStart removes leading characters found anywhere in the name, but the name
                // holds no ';', so trimming stops at the first separator and removes exactly the
                // name; an element with no ';' trims to "".
                sData = sBuffer.TrimStart(sElementName.ToCharArray());
                // Removes the separator and any further leading ';', so an empty first field, as
                // in "A;;5", gives "5".
                sData = sData.TrimStart(c_cDelimitor);
                sData = sData.TrimEnd(c_cDelimitor);
            }
            catch
            {
                sData = "";
                sElementName = "";
            }
            return sData;
        }



    }
    /// <summary>
    /// Reads one line per call and decodes its fields from fixed positions of the Intel HEX layout:
    /// ':' at 0, byte count at 1-2, address at 3-6, record type at 7-8, and data from 9 up to the
    /// last two characters.
    /// </summary>
    public class IntelHexFileReader : FileIO
    {
        /// <summary>
        /// Record-type codes for comparison with stHexFileRecord.bType.
        /// </summary>
        public enum RecordType : byte
        {
            DATA = 0x00,
            TERMINATION = 0x01,
            BASE_ADDRESS = 0x02,
        }
        /// <summary>
        /// The last line read; the properties below parse it, so their values only mean something
        /// after ReadNextHexRecord has read a line.
        /// </summary>
        private string m_sHexRecord;

        ~IntelHexFileReader()
        {
            System.GC.Collect();
        }

        public IntelHexFileReader()
        {
            m_sHexRecord = "";
        }

        /// <summary>
        /// Fills HexRecord field by field. If a property throws, as for a line shorter than 11
        /// characters or with an odd number of data characters, the result is false, but the
        /// earlier fields have already been overwritten.
        /// </summary>
        public bool ReadNextHexRecord(ref stHexFileRecord HexRecord)
        {
            bool bReturn = false;
            try
            {
                if (bReturn = this.ReadLine(ref m_sHexRecord))
                {
                    HexRecord.bByteCount = ByteCount;
                    HexRecord.iAddress = Address;
                    HexRecord.bType = DataType;
                    HexRecord.bData = Data;
                }
            }
            catch
            {
                bReturn = false;
            }


            return bReturn;
        }

        private byte DataType
        {
            get
            {
                string sTypeString;
                byte byReturn = 0;

                if (!m_sHexRecord.Equals(""))
                {
                    sTypeString = m_sHexRecord.Substring(7, 2);
                    byReturn = Utilities.StringToByte(sTypeString);
                }
                return byReturn;
            }
        }

        private int Address
        {
            get
            {
                string sAddress;
                int iReturn = 0;

                if (!m_sHexRecord.Equals(""))
                {
                    sAddress = m_sHexRecord.Substring(3, 4);
                    iReturn = Utilities.StringToInt(sAddress);
                }
                return iReturn;
            }
        }

        private byte ByteCount
        {
            get
            {
                string sByteCount;
                byte byReturn = 0;
                if (!m_sHexRecord.Equals(""))
                {
                    sByteCount = m_sHexRecord.Substring(1, 2);
                    byReturn = Utilities.StringToByte(sByteCount);
                }
                return byReturn;
            }
        }

        private byte[] Data
        {
            get
            {
                string sBuffer = "";
                string sData = "";
                // The buffer holds at least 16 bytes; shorter records leave the remaining bytes as
                // zero.
                byte[] byReturn = new byte[16];
                int iIndex = 0;
                int iData = 0;
                // Subtracting 2 drops the trailing checksum pair; e.g. a 17-character line keeps
                // the 6 characters from offset 9, giving three bytes.
                sData = m_sHexRecord.Substring(9, m_sHexRecord.Length - 2 - 9);
                // Longer data grows the array to exactly one entry per character pair.
                if ((sData.Length / 2) > byReturn.Length)
                {
                    byReturn = new byte[sData.Length / 2];
                }
                if (!sData.Equals(""))
                {
                    iData = 0;
                    for (iIndex = 0; iIndex < sData.Length;)
                    {
                        sBuffer = sData.Substring(iIndex, 2);
                        byReturn[iData] = Utilities.StringToByte(sBuffer);
                        iData++;
                        iIndex += 2;
                    }
                }
                return byReturn;
            }
        }


    }
    /// <summary>
    /// Finds an enum declaration in a text file with OpenEnum, then returns one item name per
    /// GetNextItem call, reading on from the line that held the opening brace.
    /// </summary>
    public class EnumParsor : FileIO
    {
        private const string c_sEnumHead = "enum";
        private const string c_sEnumStart = "{";
        private const string c_sEnumEnd = "}";
        private const string c_sSpace = " ";
        private const string c_sTab = "\t";
        private const string c_sEmptyString = "";
        private const string c_sAnyEnum = "*";

        /// <summary>
        /// Characters that end an item name, so "  RED = 1, // x" yields "RED".
        /// </summary>
        private char[] m_cDelimitors;

        public EnumParsor()
        {
            m_cDelimitors = new char[] { ':', ';', ',', '=', '/' };
        }

        /// <summary>
        /// Fails on an empty file name or enum name; "*" as the name accepts the first enum found.
        /// The reader stays open after a failed search.
        /// </summary>
        public bool OpenEnum(string sFilename, string sEnumName)
        {

            bool bReturn = false;
            try
            {
                if (sFilename.Equals(""))
                {
                    bReturn = false;
                }
                else if (sEnumName.Equals(""))
                {
                    bReturn = false;
                }
                else if (bReturn = this.OpenRead(sFilename))
                {
                    bReturn = SeekEnumStart(sEnumName);

                }
                else
                {
                    bReturn = false;
                    Console.WriteLine(ToString() + ": error:  in File: " + sFilename + "looking for: " + sEnumName + "file Error: " + GetLastError().Message);
                }

            }
            catch
            {
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Reads exactly one line per call, because the loop body always sets the exit flag. The
        /// result is true only for the line holding the closing brace, and false both for ordinary
        /// item lines and at end of file, where sItemText is left unchanged.
        /// </summary>
        public bool GetNextItem(ref string sItemText)
        {
            bool bReturn = false;
            bool bEnumEnd = false;
            string sBuffer = "";
            try
            {
                while (!bEnumEnd)
                {
                    if (bReturn = ReadLine(ref sBuffer))
                    {
                        bReturn = ParsNextEnumItem(sBuffer, ref sItemText);
                    }
                    bEnumEnd = true;
                }
            }
            catch
            {
                bReturn = false;
                sItemText = "";
            }
            return bReturn;
        }

        /// <summary>
        /// Feeds lines to LookForEnumStart until the stage reaches 3 or the file ends; the line
        /// holding the opening brace is consumed, so an item written on that same line is not
        /// returned by GetNextItem.
        /// </summary>
        private bool SeekEnumStart(string sEnumText)
        {
            bool bReturn = false;
            bool bEnumEnd = false;
            string sBuffer = "";
            int iItemsFound = 0;
            try
            {
                while (!bEnumEnd)
                {
                    if (ReadLine(ref sBuffer))
                    {
                        // A -1 from LookForEnumStart also counts as below 3, and the next call
                        // then falls into its default case, so the scan runs to end of file and
                        // fails.
                        if ((iItemsFound = LookForEnumStart(sBuffer, sEnumText, iItemsFound)) < 3)
                        {
                            bEnumEnd = false;
                        }
                        else
                        {
                            bEnumEnd = true;
                            bReturn = true;
                        }
                    }
                    else
                    {
                        bEnumEnd = true;
                    }
                }
            }
            catch
            {
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Ordinal, case-sensitive substring test that slides a window of sContain's length across
        /// sBuffer; e.g. "enumerate" contains "enum". An empty sContain matches any buffer.
        /// </summary>
        private bool DoesStringContain(string sBuffer, string sContain)
        {
            bool bFound = false;
            int iIndex = 0;
            int iWindowWidth = 0;
            int iMaxLen = 0;
            string sWindow = "";
            try
            {
                iWindowWidth = sContain.Length;
                iMaxLen = sBuffer.Length;
                if (iWindowWidth <= iMaxLen)
                {

                    for (iIndex = 0; iIndex <= (iMaxLen - iWindowWidth); iIndex++)
                    {
                        sWindow = sBuffer.Substring(iIndex, iWindowWidth);
                        if (sWindow.Equals(sContain))
                        {
                            bFound = true;
                            iIndex = iMaxLen;
                        }
                    }
                }
            }
            catch
            {
                bFound = false;
            }
            return bFound;
        }





        /// <summary>
        /// Advances a stage counter that carries across lines: 0 waits for "enum", 1 for the name
        /// (any name with "*"), 2 for "{", and 3 means found. Several stages can pass on one line,
        /// e.g. "enum Color {" goes from 0 to 3. The name test is a substring test, and once "enum"
        /// is seen the stage never falls back if the name is absent.
        /// </summary>
        private int LookForEnumStart(string sBuffer, string sEnumText, int iItemsFound)
        {

            try
            {
                switch (iItemsFound)
                {
                    case 0:
                        if (DoesStringContain(sBuffer, c_sEnumHead))
                        {
                            iItemsFound = 1;
                            if (DoesStringContain(sBuffer, sEnumText) || sEnumText.Equals(c_sAnyEnum))
                            {
                                iItemsFound = 2;
                                if (DoesStringContain(sBuffer, c_sEnumStart))
                                {
                                    iItemsFound = 3;
                                }

                            }
                        }
                        break;
                    case 1:
                        if (DoesStringContain(sBuffer, sEnumText) || sEnumText.Equals(c_sAnyEnum))
                        {
                            iItemsFound = 2;
                            if (DoesStringContain(sBuffer, c_sEnumStart))
                            {
                                iItemsFound = 3;
                            }

                        }
                        break;
                    case 2:
                        if (DoesStringContain(sBuffer, c_sEnumStart))
                        {
                            iItemsFound = 3;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch
            {
                iItemsFound = -1;
            }

            return iItemsFound;
        }

        /// <summary>
        /// Keeps the text before the first delimiter with tabs and spaces removed, and returns true
        /// only when that text contains "}", which is then removed; e.g. "};" gives "" and true,
        /// while "// note" gives "" and false.
        /// </summary>
        private bool ParsNextEnumItem(string sBuffer, ref string sItemData)
        {
            bool bReturn = false;
            try
            {
                sItemData = sBuffer.Split(m_cDelimitors)[0];
                sItemData = sItemData.Replace(c_sTab, c_sEmptyString);
                sItemData = sItemData.Replace(c_sSpace, c_sEmptyString);

                if (DoesStringContain(sItemData, c_sEnumEnd))
                {
                    bReturn = true;
                    sItemData = sItemData.Replace(c_sEnumEnd, c_sEmptyString);
                }


            }
            catch
            {
                bReturn = false;
            }

            return bReturn;
        }


    }
}
