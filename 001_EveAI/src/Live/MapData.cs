/*
 * Loads sovereignty rows from /map/Sovereignty.xml.aspx into MapEntry objects, one for each rowset
 * child, holding system, alliance, faction and sovereignty numbers plus the system name. The list
 * is cleared before each parse.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace EveAI.Live
{
	public class MapData : EveApi
	{
		private List<MapEntry> data = new List<MapEntry>();

		public List<MapEntry> Data
		{
			get { return data; }
		}

		protected override string RelativePath
		{
			get { return "/map/Sovereignty.xml.aspx"; }
		}
		protected override string PersistFileNameInternal
		{
			// The file name is the type name plus a short date: an update before 11:00 counts for
			// the previous day, so 10:30 files under the day before and 11:00 under its own day.
			get { return GetType().Name + " " + (UpdateTime.Hour < 11 ? UpdateTime - new TimeSpan(1, 0, 0, 0) : UpdateTime).ToShortDateString() + ".xml"; }
		}

		protected override void ProcessXMLData(XmlNode resultNode)
		{
			data.Clear();

			XmlNode rowset = resultNode["rowset"];


			MapEntry entry;
			foreach(XmlNode nd in rowset.ChildNodes)
			{
				entry = new MapEntry();
				entry.SolarSystemID = int.Parse(nd.Attributes["solarSystemID"].Value);
				entry.AllianceID = int.Parse(nd.Attributes["allianceID"].Value);
				entry.ConstellationSovereignty = int.Parse(nd.Attributes["constellationSovereignty"].Value);
				entry.SovereigntyLevel = int.Parse(nd.Attributes["sovereigntyLevel"].Value);
				entry.FactionID = int.Parse(nd.Attributes["factionID"].Value);
				entry.SolarSystemName = nd.Attributes["solarSystemName"].Value;
				data.Add(entry);
			}


		}



	}
}
