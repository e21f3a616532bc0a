using System;
using System.IO;
using System.Text;

namespace EveAI.Stuff
{
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class StuffFile
	{
		Stream fileStream;
		StuffFileEntry[] entries;
		
		public StuffFileEntry[] Entries {
			get {
				return entries;
			}
		}

		/// <summary>
		/// Create a stuff file reader from the file with the given name.
		/// </summary>
		public StuffFile(string fileName) {
			// The stream stays open after reading so SaveEntryAs can seek into it.
			fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			ReadFile();
		}

		/// <summary>
		/// Read in the whole file, creating all needed lists.
		/// </summary>
		private void ReadFile() {
			// First read the count of files
			int length = ReadInt(fileStream);

			StuffFileEntry[] tmp = new StuffFileEntry[length];
			// This starts at 4 for the count and ends equal to the total header size.
			int currentOffset = 4;

			// Used to save where real file data begins.
			int realFileOffset = 0;

			for(int entryCounter = 0; entryCounter < length; ++ entryCounter) {
				// Each file has the following header ...
				// Length: Int
				tmp[entryCounter].Length = ReadInt(fileStream);

				tmp[entryCounter].Offset = realFileOffset;
				
				realFileOffset += tmp[entryCounter].Length;
				
				// Filename length: Int
				int fileNameLength = ReadInt(fileStream);
				
				// Raw filename
				byte[] fileName = new byte[fileNameLength];
				fileStream.Read(fileName, 0, fileNameLength);
				tmp[entryCounter].FileName = Encoding.ASCII.GetString(fileName);

				// Zeroterminator
				if(fileStream.ReadByte() != 0)
					throw new FormatException("Wrong fileformat");
				
				// For example, a 10-character name adds 4 + 4 + 10 + 1 = 19 bytes.
				currentOffset += (4 + 4 + fileNameLength + 1);
			}
			
			// Offsets so far are relative to the first data byte. For example, with 47 header
			// bytes, an entry after a 100-byte first file starts at 147.
			for(int index = 0; index < length; ++ index) {
				tmp[index].Offset += currentOffset;
			}
			
			entries = tmp;
		}

		public void SaveEntryAs(StuffFileEntry entry, string fileName) {
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
			// CreateNew throws IOException if the target file already exists.
			Stream file = new FileStream(fileName, FileMode.CreateNew);
			
			byte[] buffer = new byte[entry.Length];
			fileStream.Position = entry.Offset;
			fileStream.Read(buffer, 0, entry.Length);
			file.Write(buffer, 0, buffer.Length);
			file.Close();
		}
		
		public override string ToString()
		{
			return "StuffFile (" + this.entries.Length + " entries)";
		}

		/// <summary>
		/// Little-endian: the bytes 0x10 0x00 0x00 0x00 give 16.
		/// </summary>
		private static int ReadInt(Stream stream) {
			int value = 0;
			value += stream.ReadByte();
			value += stream.ReadByte() << 8;
			value += stream.ReadByte() << 16;
			value += stream.ReadByte() << 24;

			return value;
		}
	}
}
