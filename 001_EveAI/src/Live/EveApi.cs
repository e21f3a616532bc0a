using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Net;
using System.Xml;

namespace EveAI.Live
{
	/// <summary>
	/// Base of every request to the game's web API. An answer is an &lt;eveapi&gt; document with a
	/// &lt;currentTime&gt; and either a &lt;result&gt; or an &lt;error&gt; element.
	/// </summary>
	public abstract class EveApi
	{
		/// <summary>
		/// The API writes dates as "yyyy-MM-dd HH:mm:ss" whatever the machine's culture.
		/// </summary>
		public static CultureInfo transferCulture = CultureInfo.InvariantCulture;

		/// <summary>
		/// Read from the appSettings key ApiBaseAddress.
		/// </summary>
		private static string baseAddress = ConfigurationManager.AppSettings["ApiBaseAddress"];

		private DateTime updateTime;
		private bool persistData;

		public static string BaseAddress
		{
			get { return baseAddress; }
			set { baseAddress = value; }
		}

		/// <summary>
		/// The server's time of the last answer read.
		/// </summary>
		public DateTime UpdateTime
		{
			get { return updateTime; }
		}

		/// <summary>
		/// When set, each answer from the server is saved in the current directory.
		/// </summary>
		public bool PersistData
		{
			get { return persistData; }
			set { persistData = value; }
		}

		protected abstract string RelativePath { get; }

		protected virtual string PersistFileNameInternal
		{
			get { return GetType().Name + ".xml"; }
		}

		/// <summary>
		/// The query string that follows RelativePath; empty unless the request needs parameters.
		/// </summary>
		protected virtual string Query
		{
			get { return ""; }
		}

		protected abstract void ProcessXMLData(XmlNode resultNode);

		/// <summary>
		/// Asks the server. False when it can't be reached or answers with an error.
		/// </summary>
		public bool UpdateData()
		{
			string answer;
			try
			{
				using(WebClient client = new WebClient())
					answer = client.DownloadString(BaseAddress + RelativePath + Query);
			}
			catch(WebException)
			{
				return false;
			}
			if(!Process(answer))
				return false;
			if(PersistData)
				File.WriteAllText(PersistFileName(), answer);
			return true;
		}

		/// <summary>
		/// With useSavedData, reads the saved answer when there is one instead of asking the server.
		/// </summary>
		public bool UpdateData(bool useSavedData)
		{
			string fileName = PersistFileName();
			if(useSavedData && File.Exists(fileName))
				return UpdateData(fileName);
			return UpdateData();
		}

		/// <summary>
		/// Reads an answer saved earlier.
		/// </summary>
		public bool UpdateData(string fileName)
		{
			return Process(File.ReadAllText(fileName));
		}

		private bool Process(string answer)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(answer);
			XmlNode result = document.DocumentElement["result"];
			if(result == null)
				return false;
			updateTime = DateTime.Parse(document.DocumentElement["currentTime"].InnerText, transferCulture);
			ProcessXMLData(result);
			return true;
		}

		/// <summary>
		/// PersistFileNameInternal in the current directory, with each character that a file name
		/// can't hold replaced.
		/// </summary>
		private string PersistFileName()
		{
			string name = PersistFileNameInternal;
			foreach(char c in Path.GetInvalidFileNameChars())
				name = name.Replace(c, '-');
			return Path.Combine(Environment.CurrentDirectory, name);
		}
	}
}
