/*
 * Reads game log text files from one directory into LogEntry objects and can write them out,
 * filtered and optionally gzipped, as a single file. ReadGameLogs has to run first, because it
 * sets entries, which WriteLogs walks. A *.txt file is read only if it opens with a divider, the
 * Gamelog header and a second divider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace EveAI.Logs
{
	public class LogReader
	{
		const string SearchPattern = "*.txt";
		const string DivisorLine = "------------------------------------------------------------";
		const string HeaderLine = "  Gamelog";

		string path;

		List<LogEntry> entries;

		public List<LogEntry> Entries
		{
			get { return entries; }
		}

		public LogReader(string path)
		{
			this.path = path;
		}

		public void WriteLogs()
		{
			WriteLogs(LogType.None, DateTime.MinValue, DateTime.MaxValue, false);
		}
		public void WriteLogs(bool compress)
		{
			WriteLogs(LogType.None, DateTime.MinValue, DateTime.MaxValue, compress);
		}
		/// <summary>
		/// LogType.None here means no type filter, and from and to are inclusive bounds. The
		/// compressed output is a gzip stream, even though the file is named .zip.
		/// </summary>
		public void WriteLogs(LogType type, DateTime from, DateTime to, bool compress)
		{
			string fileName;
			if(compress)
				fileName = Path.Combine(path, "Log.txt.zip");
			else
				fileName = Path.Combine(path, "Log.txt");
			Stream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
			if(compress)
				stream = new System.IO.Compression.GZipStream(stream, System.IO.Compression.CompressionMode.Compress, false);
			StreamWriter writer = new StreamWriter(stream);
			foreach(LogEntry entry in entries)
			{
				if(type == LogType.None || type == entry.Type)
					if(!(entry.Time < from || entry.Time > to))
						writer.WriteLine("[" + entry.Time + "] (" + entry.Type + ") " + entry.Message);
			}
			writer.Close();
			stream.Close();
		}

		public List<LogEntry> ReadGameLogs()
		{
			entries = new List<LogEntry>();
			StreamReader reader;
			string strLine;
			LogEntry entry;
			foreach(string file in Directory.GetFiles(path, SearchPattern))
			{
				reader = new StreamReader(file);
				if(IsGameLog(reader))
				{
					strLine = reader.ReadLine();
					while(strLine != null)
					{
						if(strLine.Length > 0)
						{
							entry = ParseLine(strLine);
							// If the line after this one does not start with '[', it is appended
							// to this message with no separator; only one such line is joined.
							if(reader.Peek() != '[')
								entry.Message += reader.ReadLine();
							entries.Add(entry);
						}
						strLine = reader.ReadLine();
					}
				}
				reader.Close();
			}
			return entries;
		}

		private LogEntry ParseLine(string line)
		{
			DateTime time;
			LogType type;
			try
			{
				// A line too short, or one without a timestamp at characters 2 to 21, becomes a
				// NotDefined entry stamped with the current time and holding the whole line.
				time = DateTime.Parse(line.Substring(2, 20));
			}
			catch
			{
				return new LogEntry(LogType.NotDefined, DateTime.Now, line);
			}
			int indexOfBr = line.IndexOf(')');
			string typeStr = line.Substring(25, indexOfBr - 25);
			switch(typeStr)
			{
				case "notify":
					type = LogType.Notify;
					break;
				case "None":
					type = LogType.None;
					break;
				case "question":
					type = LogType.Question;
					break;
				case "info":
					type = LogType.Info;
					break;
				case "warning":
					type = LogType.Warning;
					break;
				case "combat":
					type = LogType.Combat;
					break;
				default:
					type = LogType.NotDefined;
					break;
			}
			return new LogEntry(type, time, line.Substring(indexOfBr + 2));
		}

		/// <summary>
		/// Checks the non-empty lines in three steps: divider, then the Gamelog header, then any
		/// lines up to a closing divider. Reaching the end first returns false. On true, the reader
		/// stands just past the header block, ready for parsing.
		/// </summary>
		private bool IsGameLog(StreamReader reader)
		{
			int state = 0;
			for(string nextLine = reader.ReadLine(); nextLine != null; nextLine = reader.ReadLine())
				if(nextLine.Length > 0)
					switch(state)
					{
						case 0:
							if(nextLine != DivisorLine)
								return false;
							state++;
							break;
						case 1:
							if(nextLine != HeaderLine)
								return false;
							state++;
							break;
						case 2:
							if(nextLine == DivisorLine)
								return true;
							break;
					}
			return false;
		}

	}
}
