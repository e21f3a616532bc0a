using System;

namespace EveAI
{
	/// <summary>
	/// Which data to read in.
	/// </summary>
	[Flags()]
	public enum DataTypes
	{
		/// <summary>
		/// Names is 0, so every request holds it: agents always need their names. Celestials
		/// hold the bits of Products and BasicMapData too, since they link to both.
		/// </summary>
		Names = 0,
		Products = 1,
		BasicMapData = 2,
		Celestials = 4 | Products | BasicMapData,
		All = Names | Products | BasicMapData | Celestials
	}

	/// <summary>
	/// Raised for each solar system point drawn on a map.
	/// </summary>
	public delegate void MapPointDrawingEventHandler(MapServices map, System.Drawing.Graphics g, System.Drawing.PointF point, SolarSystem system);

	/// <summary>
	/// Returns the tooltip text for a solar system; system is null when none is under the cursor.
	/// </summary>
	public delegate string ToolTipEventHandler(SolarSystem system);
	
	[Flags()]
	[Serializable()]
	public enum StationServices
	{
		/// <summary>
		/// Each flag is a distinct power of two and can be combined; Market | Fitting is 64 + 65536
		/// = 65600.
		/// </summary>
		BountyMissions = 1,
		AssassinationMissions = 2,
		CourierMissions = 4,
		Interbus = 8,
		ReprocessingPlant = 16,
		Refinery = 32,
		Market = 64,
		BlackMarket = 128,
		StockExchange = 256,
		Cloning = 512,
		Surgery = 1024,
		DNATherapy = 2048,
		RepairFacilities = 4096,
		Factory = 8192,
		Laboratory = 16384,
		Gambling = 32768,
		Fitting = 65536,
		Paintshop = 131072,
		News = 262144,
		Storage = 524288,
		Insurance = 1048576,
		Docking = 2097152,
		OfficeRental = 4194304,
		JumpCloneFacility = 8388608
	}
	
	/// <summary>
	/// The different kinds of an agent.
	/// </summary>
	[Serializable()]
	public enum AgentType : byte
	{
		/// <summary>
		/// Values start at 1, so default(AgentType) is 0, which is not the same as None.
		/// </summary>
		None = 1,
		Basic = 2,
		Tutorial = 3,
		Research = 4,
		CONCORD = 5,
		GenericStorylineMission = 6,
		StorylineMission = 7,
		EventMission = 8
	}
	
	/// <summary>
	/// How <see cref="ProductType"/>s are usable in blueprints.
	/// </summary>
	[Serializable()]
	public enum Activity : byte
	{
		/// <summary>
		/// Values match the numbers stored in the activity data column; reordering would misread
		/// them.
		/// </summary>
		None = 0,
		Manufacturing = 1,
		ResearchTechnology = 2,
		ResearchTimeProductivity = 3,
		ResearchMaterialProductivity = 4,
		Copying = 5,
		Duplicating = 6,
		ReverseEngineering = 7,
		Invention = 8
	}
	
	/// <summary>
	/// Division of an agent.
	/// </summary>
	[Serializable()]
	public enum Division : byte
	{
		Unknown = 0,
		Accounting = 1,
		Administration = 2,
		Advisory = 3,
		/// <summary>
		/// Archives through Surveillance number on implicitly from 4 to 21, so inserting a member
		/// shifts every value after it.
		/// </summary>
		Archives,
		Astrosurveying,
		Command,
		Distribution,
		Financial,
		Intelligence,
		InternalSecurity,
		Legal,
		Manufacturing,
		Marketing,
		Mining,
		Personnel,
		Production,
		PublicRelations,
		ResearchAndDevelopment,
		Security,
		Storage,
		Surveillance,
		/// <summary>
		/// Matches every division in AgentFinder; it stands last so no stored number changes.
		/// </summary>
		None
	}
}
