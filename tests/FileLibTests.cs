/*
 * Drives FileLib's line reader and writer, its section-based record file, its Intel hex reader and
 * its enum source parser against real files. xUnit builds a new instance for each test, so the
 * constructor gives every test an empty folder of its own and Dispose removes it with everything
 * written there. Each test walks one object through its open, read or write, and close calls,
 * checking the returned flags and values after each step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FileLib;
using Xunit;

namespace MPControl.Tests
{
	/// <summary>
	/// FileLib through its public API, on files each test writes into its own temp folder.
	/// </summary>
	public class FileLibTests : IDisposable
	{
		/// <summary>
		/// The "N" format gives 32 hex digits without dashes, so every instance gets its own folder
		/// name.
		/// </summary>
		private readonly string m_sDir = Path.Combine(Path.GetTempPath(), "filelib_" + Guid.NewGuid().ToString("N"));

		public FileLibTests()
		{
			Directory.CreateDirectory(m_sDir);
		}

		public void Dispose()
		{
			// The recursive delete also removes files a test left open or named through OpenNew.
			Directory.Delete(m_sDir, true);
		}

		private string WriteFile(string sName, string sText)
		{
			string sFile = Path.Combine(m_sDir, sName);
			File.WriteAllText(sFile, sText);
			return sFile;
		}

		/// <summary>A log is appended to (made on first use), read back, then overwritten by OpenNew.</summary>
		[Fact]
		public void FileIOAppendsReadsAndOverwrites()
		{
			string sFile = Path.Combine(m_sDir, "log.txt");
			string sLine = "";
			FileIO pFile = new FileIO();

			// The file does not exist yet, so OpenRead must fail; the first OpenAppend with the
			// LOG filter is expected to create it.
			Assert.False(pFile.OpenRead(sFile));
			// Two open, write, close rounds: the second must add to the file, not truncate it, so
			// reading back gives "one" and then "two".
			foreach (string sText in new[] { "one", "two" })
			{
				Assert.True(pFile.OpenAppend(sFile, FILE_FILTER.LOG));
				Assert.True(pFile.WriteLine(sText));
				pFile.CloseWrite();
			}
			Assert.Equal(m_sDir, pFile.GetPath(sFile));
			Assert.Equal("log.txt", pFile.GetFilename(sFile));

			Assert.True(pFile.OpenRead(sFile));
			Assert.True(pFile.ReadLine(ref sLine));
			Assert.Equal("one", sLine);
			Assert.True(pFile.ReadLine(ref sLine));
			Assert.Equal("two", sLine);
			// A third read after the two lines must report the end of the file with false.
			Assert.False(pFile.ReadLine(ref sLine));
			pFile.CloseRead();

			// OpenNew takes the name by ref, so the check below reads whatever name it leaves;
			// only "three" may remain, so the file is replaced, not appended to.
			Assert.True(pFile.OpenNew("Save", ref sFile, FILE_FILTER.TXT));
			pFile.WriteLine("three");
			pFile.CloseWrite();
			Assert.Equal(new[] { "three" }, File.ReadAllLines(sFile));
		}

		/// <summary>Sections written with CFileRecord read back by name, by index and by position.</summary>
		[Fact]
		public void RecordFileReadsBackWhatItWrote()
		{
			string sFile = Path.Combine(m_sDir, "bars.cfg");
			string sValue = "", sName = "", sSection = "";
			string[] pValues = null;
			CFileRecord pWrite = new CFileRecord();

			// Writing order: NewRecordFile, then for each section NewRecord, its WriteRecord name
			// and value pairs and CloseRecord, and CloseRecordFile at the end.
			Assert.True(pWrite.NewRecordFile(sFile));
			Assert.True(pWrite.NewRecord("Bar1"));
			pWrite.WriteRecord("Output", "50");
			pWrite.WriteRecord("Limits", "10;90");
			pWrite.CloseRecord();
			pWrite.NewRecord("Bar2");
			pWrite.WriteRecord("Output", "75");
			pWrite.CloseRecord();
			Assert.True(pWrite.CloseRecordFile());

			CFileRecord pRead = new CFileRecord();
			// The section is found although the case differs ("bar1" for "Bar1"). The result is
			// its entry count: 2 for Bar1 (Output, Limits), 1 for Bar2 below, and -1 for a missing
			// section.
			Assert.Equal(2, pRead.OpenRecord(sFile, "bar1"));
			Assert.True(pRead.ReadRecord("Output", ref sValue));
			Assert.Equal("50", sValue);
			// The array overload splits the value at ';': "10;90" becomes {"10", "90"}.
			Assert.True(pRead.ReadRecord("Limits", ref pValues));
			Assert.Equal(new[] { "10", "90" }, pValues);
			// The position is zero-based, so 1 is Limits; 2 lies past Bar1's two entries and
			// fails.
			Assert.True(pRead.ReadNextRecord(ref sName, ref sValue, 1));
			Assert.Equal("Limits", sName);
			Assert.Equal("10;90", sValue);
			Assert.False(pRead.ReadRecord("Missing", ref sValue));
			Assert.False(pRead.ReadRecord("Missing", ref pValues));
			Assert.False(pRead.ReadNextRecord(ref sName, ref pValues, 2));

			// The position overload opens section 1, the second one written, and returns its name
			// in upper case.
			Assert.Equal(1, pRead.OpenRecord(sFile, ref sSection, 1));
			Assert.Equal("BAR2", sSection);
			Assert.True(pRead.ReadRecord("Output", ref sValue));
			Assert.Equal("75", sValue);
			Assert.Equal(-1, pRead.OpenRecord(sFile, "Bar3"));
			pRead.CloseRecordFile();
			// Once the file is closed, a read must fail.
			Assert.False(pRead.ReadLine(ref sValue));
		}

		/// <summary>
		/// Count, address, type and data of each Intel hex line, parsed by Utilities'
		/// hex conversions; a record of more than 16 data bytes keeps them all.
		/// </summary>
		[Fact]
		public void IntelHexReaderSplitsEachRecord()
		{
			// Four records: 3 bytes at 0x0030, 16 bytes at 0x0100, an end record, and a record
			// counting 0x11 = 17 bytes at 0 whose data is 32 zero digits (16 bytes) followed by
			// 05.
			string sFile = WriteFile("fw.hex", ":0300300002337A1E\n:10010000214601360121470136007EFE09D2190140\n"
				+ ":00000001FF\n:11000000" + new string('0', 32) + "05EA\n");
			IntelHexFileReader pHex = new IntelHexFileReader();
			stHexFileRecord pRecord = new stHexFileRecord();
			Assert.True(pHex.OpenRead(sFile));

			Assert.True(pHex.ReadNextHexRecord(ref pRecord));
			Assert.Equal((byte)3, pRecord.bByteCount);
			Assert.Equal(0x0030, pRecord.iAddress);
			Assert.Equal((byte)IntelHexFileReader.RecordType.DATA, pRecord.bType);
			// The data buffer is longer than the byte count; the slot after the three bytes is
			// expected to hold 0.
			Assert.Equal(new byte[] { 0x02, 0x33, 0x7A, 0 }, new ArraySegment<byte>(pRecord.bData, 0, 4));

			Assert.True(pHex.ReadNextHexRecord(ref pRecord));
			Assert.Equal((byte)16, pRecord.bByteCount);
			Assert.Equal(0x0100, pRecord.iAddress);
			Assert.Equal(0x21, pRecord.bData[0]);
			Assert.Equal(0x01, pRecord.bData[15]);

			Assert.True(pHex.ReadNextHexRecord(ref pRecord));
			Assert.Equal((byte)IntelHexFileReader.RecordType.TERMINATION, pRecord.bType);
			Assert.Equal((byte)0, pRecord.bByteCount);

			// The reader does not stop at the end record; the record after it is still returned.
			Assert.True(pHex.ReadNextHexRecord(ref pRecord));
			Assert.Equal((byte)17, pRecord.bByteCount);
			Assert.Equal(5, pRecord.bData[16]);

			Assert.False(pHex.ReadNextHexRecord(ref pRecord));
			pHex.CloseRead();
		}

		/// <summary>
		/// The items of a named enum (or of the first one, "*"), one line per call; the
		/// call on the closing brace returns true.
		/// </summary>
		[Theory]
		[InlineData("Colour", "Red,Green,Blue,")]
		[InlineData("*", "Dark,Light,")]
		public void EnumParsorListsTheItems(string sEnum, string sItems)
		{
			// Shade comes first, so "*" picks it. Colour has an initializer and a trailing
			// comment, and the expected items have neither.
			string sFile = WriteFile("Enums.cs", "namespace Demo\n{\n\tpublic enum Shade\n\t{\n\t\tDark = 1,\n\t\tLight\n\t}\n"
				+ "\tpublic enum Colour\n\t{\n\t\tRed,\t// first\n\t\tGreen = 4,\n\t\tBlue\n\t}\n}\n");
			EnumParsor pParser = new EnumParsor();
			List<string> pItems = new List<string>();
			string sItem = "";
			bool bLast = false;

			Assert.True(pParser.OpenEnum(sFile, sEnum));
			// GetNextItem returns true on the call that reaches the closing brace and leaves the
			// item empty there, which gives the trailing comma: "Red", "Green", "Blue", "" join to
			// "Red,Green,Blue,". The cap of 10 ends the loop if that true never comes.
			while (!bLast && pItems.Count < 10)
			{
				bLast = pParser.GetNextItem(ref sItem);
				pItems.Add(sItem);
			}
			pParser.CloseRead();
			Assert.Equal(sItems, string.Join(",", pItems));
			// An enum name that is not in the file must make OpenEnum fail.
			Assert.False(new EnumParsor().OpenEnum(sFile, "Size"));
		}
	}
}
