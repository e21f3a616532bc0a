/*
 * Turns an alliance list result into a list and an ID-keyed dictionary of AllianceEntry objects,
 * rebuilt from scratch on each ProcessXMLData call. RelativePath and PersistFileNameInternal
 * override EveApi members with this request's path and a file name.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace EveAI.Live
{
	public class AllianceData : EveApi
	{
		private List<AllianceEntry> data = new List<AllianceEntry>();
		private Dictionary<long, AllianceEntry> dataDictionary = new Dictionary<long, AllianceEntry>();
		
		public Dictionary<long, AllianceEntry> DataDictionary {
			get {
				return dataDictionary;
			}
		}
		
		public List<AllianceEntry> Data {
			get {
				return data;
			}
		}
		
		protected override string RelativePath {
			get { return @"/eve/AllianceList.xml.aspx"; }
		}
		
		protected override string PersistFileNameInternal {
			get {
				return "AllianceData.xml.alliancedata";
			}
		}
		
		protected override void ProcessXMLData(System.Xml.XmlNode resultNode) {
			data.Clear();
			dataDictionary.Clear();

			// A placeholder entry named Universe with ID 0 always comes first in both collections;
			// an alliance row with ID 0 would make the dictionary Add throw.
			AllianceEntry universe = new AllianceEntry();
			universe.Name = "Universe";
			universe.AllianceID = 0;
			data.Add(universe);
			dataDictionary.Add(universe.AllianceID, universe);

			XmlNode rowset = resultNode["rowset"];
			foreach(XmlNode row in rowset.ChildNodes) {
				AllianceEntry alliance = new AllianceEntry();
				alliance.Name = row.Attributes["name"].Value;
				// IDs are parsed as int before being widened to long, so a value above
				// int.MaxValue throws OverflowException.
				alliance.AllianceID = int.Parse(row.Attributes["allianceID"].Value);
				alliance.ExecutorCorpID = int.Parse(row.Attributes["executorCorpID"].Value);
				alliance.MemberCount = int.Parse(row.Attributes["memberCount"].Value);
				alliance.ShortName = row.Attributes["shortName"].Value;
				// The start date is parsed with the shared transferCulture rather than the
				// machine's culture.
				alliance.StartDate = DateTime.Parse(row.Attributes["startDate"].Value, EveApi.transferCulture);

				data.Add(alliance);
				dataDictionary.Add(alliance.AllianceID, alliance);
			}
		}
	}
	
	public class AllianceEntry
	{
		private long allianceID;
		private string name;
		private string shortName;
		private long executorCorpID;
		private long memberCount;
		private DateTime startDate; 
		
		public long AllianceID {
			get { return allianceID; }
			set { allianceID = value; }
		}

		public string Name {
			get { return name; }
			set { name = value; }
		}

		public string ShortName {
			get { return shortName; }
			set { shortName = value; }
		}

		public long ExecutorCorpID {
			get { return executorCorpID; }
			set { executorCorpID = value; }
		}

		public long MemberCount {
			get { return memberCount; }
			set { memberCount = value; }
		}

		public DateTime StartDate {
			get { return startDate; }
			set { startDate = value; }
		} 
	}
}
