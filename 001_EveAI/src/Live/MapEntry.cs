/*
 * Plain settable data for one solar system's row of the sovereignty answer. It is keyed by
 * SolarSystemID and carries the system's name, its alliance and faction, and two sovereignty
 * levels. It holds no logic, and nothing here checks the values against the static data.
 */
namespace EveAI.Live
{
	/// <summary>
	/// The sovereignty of one solar system; AllianceID 0 means unclaimed.
	/// </summary>
	public class MapEntry
	{
		private int solarSystemID;
		private int allianceID;
		private int constellationSovereignty;
		private int sovereigntyLevel;
		private int factionID;
		/// <summary>
		/// The name comes from the answer, so entries from a live read and from a saved copy can be
		/// compared by it.
		/// </summary>
		private string solarSystemName;

		public int SolarSystemID
		{
			get { return solarSystemID; }
			set { solarSystemID = value; }
		}
		public int AllianceID
		{
			get { return allianceID; }
			set { allianceID = value; }
		}
		public int ConstellationSovereignty
		{
			get { return constellationSovereignty; }
			set { constellationSovereignty = value; }
		}
		public int SovereigntyLevel
		{
			get { return sovereigntyLevel; }
			set { sovereigntyLevel = value; }
		}
		public int FactionID
		{
			get { return factionID; }
			set { factionID = value; }
		}
		public string SolarSystemName
		{
			get { return solarSystemName; }
			set { solarSystemName = value; }
		}
	}
}
