using System;

namespace EveAI.Logs
{
	/// <summary>
	/// One line of a game log: its type, its time and the text after the type.
	/// </summary>
	public class LogEntry
	{
		private LogType type;
		private DateTime time;
		private string message;

		public LogEntry(LogType type, DateTime time, string message)
		{
			this.type = type;
			this.time = time;
			this.message = message;
		}

		public LogType Type
		{
			get { return type; }
			set { type = value; }
		}
		public DateTime Time
		{
			get { return time; }
			set { time = value; }
		}
		public string Message
		{
			get { return message; }
			set { message = value; }
		}
	}
}
