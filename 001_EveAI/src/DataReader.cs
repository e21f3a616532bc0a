/*
 * Loads '$'-separated table dumps from dataDirectory into the DataCore, turning each row into an
 * object and resolving integer IDs through private dictionaries filled by earlier reads. The order
 * in Read is therefore required: groups look up categories and graphics, agents look up names and
 * stations, and product types look up groups, races and market groups. Activity, blueprint and
 * celestial rows then look up product types. Every Read* method runs the same cycle:
 * InitDataStream, a ReadEntry loop that fills currentLine, column reads by index, then
 * DeInitDataStream, so only one file is open at a time.
 */
namespace EveAI
{
	public class DataReader
	{
		/// <summary>
		/// Target of the load. Its lists receive the objects, while the dictionaries below stay
		/// inside this reader for ID lookups.
		/// </summary>
		DataCore core;
		/// <summary>
		/// Shared by every Read* method; InitDataStream sets it and DeInitDataStream closes it, so
		/// reads must not nest.
		/// </summary>
		System.IO.StreamReader reader;
		string dataDirectory;
		/// <summary>
		/// Fields of the row last returned by ReadEntry, already split and trimmed; the column
		/// helpers index into it.
		/// </summary>
		string[] currentLine;
		bool loadDescriptions = true;
		/// <summary>
		/// Fixed '.' decimal and ',' group separators make parsing independent of the machine
		/// culture, so "1.5" reads as 1.5 everywhere.
		/// </summary>
		System.Globalization.NumberFormatInfo readInfo = new System.Globalization.NumberFormatInfo();
		/// <summary>
		/// ID-to-object maps filled with Dictionary.Add and never cleared, so a second Read on the
		/// same instance throws on the first repeated ID.
		/// </summary>
		System.Collections.Generic.Dictionary<int, Unit> units = new System.Collections.Generic.Dictionary<int, Unit>();
		System.Collections.Generic.Dictionary<int, Graphic> graphics = new System.Collections.Generic.Dictionary<int, Graphic>();
		System.Collections.Generic.Dictionary<int, Category> categories = new System.Collections.Generic.Dictionary<int, Category>();
		System.Collections.Generic.Dictionary<int, Group> groups = new System.Collections.Generic.Dictionary<int, Group>();
		System.Collections.Generic.Dictionary<int, MarketGroup> marketGroups = new System.Collections.Generic.Dictionary<int, MarketGroup>();
		System.Collections.Generic.Dictionary<int, ProductType> types = new System.Collections.Generic.Dictionary<int, ProductType>();
		System.Collections.Generic.Dictionary<int, Race> races = new System.Collections.Generic.Dictionary<int, Race>();
		System.Collections.Generic.Dictionary<int, Name> names = new System.Collections.Generic.Dictionary<int, Name>();
		System.Collections.Generic.Dictionary<int, Region> regions = new System.Collections.Generic.Dictionary<int, Region>();
		System.Collections.Generic.Dictionary<int, Constellation> constellations = new System.Collections.Generic.Dictionary<int, Constellation>();
		System.Collections.Generic.Dictionary<int, SolarSystem> solarSystems = new System.Collections.Generic.Dictionary<int, SolarSystem>();
		System.Collections.Generic.Dictionary<int, Station> stations = new System.Collections.Generic.Dictionary<int, Station>();
		System.Collections.Generic.Dictionary<int, Agent> agents = new System.Collections.Generic.Dictionary<int, Agent>();
		char splitChar = '$';
		/// <summary>
		/// Fields are split on '$' and stripped of surrounding spaces and double quotes.
		/// </summary>
		char[] trimChars = new char[] {' ', '\u0022'};
		
		public DataReader(DataCore core, string dataDirectory)
		{
			this.core = core;
			this.dataDirectory = dataDirectory;
			
			readInfo.NumberDecimalSeparator = ".";
			readInfo.NumberGroupSeparator = ",";
		}
		
		/// <summary>
		/// Sets if category, group, unit, race and product descriptions
		/// are loaded; turning it off requires less memory.
		/// </summary>
		public bool LoadDescriptions {
			get {
				return loadDescriptions;
			}
			set {
				loadDescriptions = value;
			}
		}

		public void Read() {
			Read(DataTypes.All);
		}
		
		/// <summary>
		/// Flags only gate optional tables; units, graphics, categories, groups, market groups and
		/// races are always read first because later tables refer to them.
		/// </summary>
		public void Read(DataTypes typesToRead) {
			// Read fundamental data
			ReadUnits();
			ReadGraphics();
			ReadCategories();
			ReadGroups();
			ReadMarketGroups();
			ReadRaces();
			
			// Names is 0, so this test is always true and names are always read; ReadAgents below
			// depends on that.
			if((typesToRead & DataTypes.Names) == DataTypes.Names)
				ReadNames();
			
			if((typesToRead & DataTypes.BasicMapData) == DataTypes.BasicMapData) {
				ReadRegions();
				ReadConstellations();
				ReadSolarSystems();
				ReadSolarSystemsJumps();
				ReadStations();
			}
			
			// Agents and schools are read under every flag. A missing station or school agent is
			// tolerated through ContainsKey checks, which leave the reference unset.
			ReadAgents();
			ReadSchools();
			
			if((typesToRead & DataTypes.Products) == DataTypes.Products) {
				ReadProductTypes();
				ReadActivityData();
				ReadBlueprintTypes();
			}

			// Celestials carries the Products and BasicMapData bits, so types and solar systems
			// are already loaded when this runs.
			if((typesToRead & DataTypes.Celestials) == DataTypes.Celestials) {
				ReadCelestials();
			}
			
			// Sorting runs after all lookups, so it only changes the order of the core lists, not
			// the ID dictionaries.
			core.Constellations.Sort(SortConstellationByName);
			core.Regions.Sort(SortRegionByName);
		}
		
		/// <summary>
		/// Compress the current data core, shortens list capacities to size.
		/// </summary>
		/// <param name="core"></param>
		public static void Compress(DataCore core) {
			// Trims each list's spare capacity to its count; adding items afterwards grows the
			// lists again.
			core.Agents.Capacity = core.Agents.Count;
			core.BlueprintTypes.Capacity = core.BlueprintTypes.Count;
			core.Celestials.Capacity = core.Celestials.Count;
			core.Constellations.Capacity = core.Constellations.Count;
			core.MarketGroups.Capacity = core.MarketGroups.Count;
			core.ProductTypes.Capacity = core.ProductTypes.Count;
			core.Regions.Capacity = core.Regions.Count;
			core.Schools.Capacity = core.Schools.Count;
			core.SolarSystems.Capacity = core.SolarSystems.Count;
			core.Stations.Capacity = core.Stations.Count;
			core.Units.Capacity = core.Units.Count;
			
			// Activities stays null for types that had no activity rows, hence the check.
			foreach(ProductType type in core.ProductTypes)
				if(type.Activities != null)
					type.Activities.Capacity = type.Activities.Count;
		}

		#region Sorting
		private static int SortConstellationByName(Constellation a, Constellation b) {
			return a.Name.CompareTo(b.Name);
		}
		private static int SortRegionByName(Region a, Region b) {
			return a.Name.CompareTo(b.Name);
		}
		#endregion
		
		#region Reading
		void ReadUnits() {
			InitDataStream("dbo_eveUnits.csv");
			
			while(ReadEntry()) {
				Unit u = new Unit();
				
				u.Name = ReadString(1);
				u.DisplayName = ReadString(2);
				
				if(LoadDescriptions)
					u.Description = ReadString(3);
				
				// Each unit goes into both the lookup map and the core list; graphics, categories,
				// groups and races go only into their maps.
				units.Add(ReadID(0), u);
				core.Units.Add(u);
			}
			
			DeInitDataStream();
		}
		
		void ReadGraphics() {
			InitDataStream("dbo_eveGraphics.csv");
			
			while(ReadEntry()) {
				Graphic u = new Graphic();
				
				u.Url3D = ReadString(1);
				u.UrlWeb = ReadString(2);
				
				if(LoadDescriptions)
					u.Description = ReadString(3);
				
				u.Published = ReadBool(4);
				u.Obsolete = ReadBool(5);
				u.UrlIcon = ReadString(6);
				u.UrlSound = ReadString(7);

				graphics.Add(ReadID(0), u);
			}
			
			DeInitDataStream();
		}
		
		void ReadCategories() {
			InitDataStream("dbo_invCategories.csv");
			
			while(ReadEntry()) {
				Category u = new Category();
				
				u.Name = ReadString(1);
				
				if(LoadDescriptions)
					u.Description = ReadString(2);
				
				// ReadID returns int.MinValue for an empty cell, marking a category with no
				// graphic. Any other ID must exist in graphics or the indexer throws.
				if(ReadID(3) != int.MinValue)
					u.Graphic = graphics[ReadID(3)];
				
				categories.Add(ReadID(0), u);
			}
			
			DeInitDataStream();
		}
		
		void ReadGroups() {
			InitDataStream("dbo_invGroups.csv");
			
			while(ReadEntry()) {
				Group u = new Group();
				
				// Unlike the graphic column, the category column has no empty check, so each group
				// needs a known category.
				u.Category = categories[ReadID(1)];
				u.Name = ReadString(2);
				
				if(LoadDescriptions)
					u.Description = ReadString(3);
				
				if(ReadID(4) != int.MinValue)
					u.Graphic = graphics[ReadID(4)];
				
				u.UseBasePrice = ReadBool(5);
				u.AllowManufacture = ReadBool(6);
				u.AllowRecycle = ReadBool(7);
				u.Anchored = ReadBool(8);
				u.Anchorable = ReadBool(9);
				u.FittableNonSingleton = ReadBool(10);

				groups.Add(ReadID(0), u);
			}

			DeInitDataStream();
		}
		
		void ReadMarketGroups() {
			InitDataStream("dbo_invMarketGroups.csv");
			
			System.Collections.Generic.Dictionary<MarketGroup, int> parents = new System.Collections.Generic.Dictionary<MarketGroup, int>();
			
			while(ReadEntry()) {
				MarketGroup u = new MarketGroup();
				
				// Parents are recorded now and resolved after the loop, so a parent row that
				// appears after its child still links.
				parents.Add(u, ReadID(1));
				
				u.Name = ReadString(2);
				
				if(LoadDescriptions)
					u.Description = ReadString(3);

				// Column 4 is skipped.
				u.HasTypes = ReadBool(5);
				
				marketGroups.Add(ReadID(0), u);
				core.MarketGroups.Add(u);
			}
			
			foreach (MarketGroup m in parents.Keys)
				if (parents[m] != int.MinValue)
					m.ParentGroup = marketGroups[parents[m]];

			DeInitDataStream();
		}
		
		void ReadRaces() {
			InitDataStream("dbo_chrRaces.csv");

			while(ReadEntry()) {
				Race u = new Race();
				u.Name = ReadString(1);
				
				if(LoadDescriptions)
					u.Description = ReadString(2);
				
				u.TypeQuantity = (int) ReadDouble(3);

				races.Add(ReadID(0), u);
			}

			DeInitDataStream();
		}

		void ReadNames() {
			InitDataStream("dbo_eveNames.csv");
			
			while(ReadEntry()) {
				Name u = new Name();
				
				u.DisplayName = ReadString(1);
				u.Category = categories[ReadID(2)];
				u.Group = groups[ReadID(3)];
				
				names.Add(ReadID(0), u);
			}
			
			DeInitDataStream();
		}
		
		void ReadRegions() {
			InitDataStream("dbo_mapRegions.csv");
			
			while(ReadEntry()) {
				Region u = new Region();

				u.Name = ReadString(1);
				
				regions.Add(ReadID(0), u);
				core.Regions.Add(u);
			}
			
			DeInitDataStream();
		}
		
		void ReadConstellations() {
			InitDataStream("dbo_mapConstellations.csv");
			
			while(ReadEntry()) {
				Constellation u = new Constellation();
				
				u.Name = ReadString(2);
				
				// The key comes from column 1 and column 0 is not read; solar systems look
				// constellations up by this key.
				constellations.Add(ReadID(1), u);
				core.Constellations.Add(u);
			}
			
			DeInitDataStream();
		}
		
		void ReadSolarSystems() {
			InitDataStream("dbo_mapSolarSystems.csv");
			
			while(ReadEntry()) {
				SolarSystem u = new SolarSystem();
				
				u.Region = regions[ReadID(0)];
				u.Constellation = constellations[ReadID(1)];

				u.Name = ReadString(3);
				u.Location = new Coordinate(ReadDouble(4), ReadDouble(5), ReadDouble(6));
				// Min takes columns 7, 9 and 11 and max takes 8, 10 and 12, so the bounds
				// alternate column by column.
				u.MinLocation = new Coordinate(ReadDouble(7), ReadDouble(9), ReadDouble(11));
				u.MaxLocation = new Coordinate(ReadDouble(8), ReadDouble(10), ReadDouble(12));

				// Security is narrowed to float here, while stations keep only the integer part of
				// theirs.
				u.Security = (float) ReadDouble(21);

				u.Radius = ReadDouble(23);
				
				solarSystems.Add(ReadID(2), u);
				core.SolarSystems.Add(u);
			}
			
			DeInitDataStream();
		}
		
		void ReadSolarSystemsJumps() {
			InitDataStream("dbo_mapSolarSystemJumps.csv");
			
			while(ReadEntry()) {
				// Each row adds one directed link from the system in column 2 to the one in column
				// 3; both systems must already be loaded.
				SolarSystem from = solarSystems[ReadID(2)];
				
				from.Jumps.Add(solarSystems[ReadID(3)]);
			}
			
			DeInitDataStream();
		}
		
		void ReadStations() {
			InitDataStream("dbo_staStations.csv");
			
			while(ReadEntry()) {
				Station u = new Station();
				
				// The cast truncates toward zero, so 0.9 becomes 0.
				u.Security = (int) ReadDouble(1);
				u.DockingCostPerVolume = ReadDouble(2);
				u.MaxShipVolumeDockable = ReadDouble(3);
				u.OfficeRentalCost = ReadDouble(4);
				
				// A station whose solar system was not loaded keeps SolarSystem unset instead of
				// failing.
				if(solarSystems.ContainsKey(ReadID(8)))
					u.SolarSystem = solarSystems[ReadID(8)];

				u.Name = ReadString(11);
				u.Location = new Coordinate(ReadDouble(12), ReadDouble(13), ReadDouble(14));
				
				stations.Add(ReadID(0), u);
				core.Stations.Add(u);
			}
			
			DeInitDataStream();
		}
		
		void ReadCelestials() {
			InitDataStream("dbo_mapDenormalize.csv");
			
			while(ReadEntry()) {
				Celestial u = new Celestial();
				
				// The type lookup is unchecked, so every celestial row must name a loaded product
				// type.
				u.Type = types[ReadID(1)];
				
				if(solarSystems.ContainsKey(ReadID(3)))
					u.SolarSystem = solarSystems[ReadID(3)];

				u.Location = new Coordinate(ReadDouble(7), ReadDouble(8), ReadDouble(9));
				u.Radius = ReadDouble(10);
				
				core.Celestials.Add(u);
			}
			
			DeInitDataStream();
		}
		
		void ReadAgents() {
			InitDataStream("dbo_agtAgents.csv");
			
			while(ReadEntry()) {
				Agent u = new Agent();
				
				// The agent's own ID in column 0 keys into names, which is why names must be read
				// first.
				u.Name = names[ReadID(0)].DisplayName;
				// Numeric columns go through double, then byte, then the enum. For example, "5"
				// becomes Division.Astrosurveying.
				u.Division = (Division) (byte) ReadDouble(1);
				
				if(stations.ContainsKey(ReadID(3)))
					u.Station = stations[ReadID(3)];
				
				u.Level = (int) ReadDouble(4);
				u.Quality = (int) ReadDouble(5);
				u.Type = (AgentType) (byte) ReadDouble(6);

				agents.Add(ReadID(0), u);
				core.Agents.Add(u);
			}
			
			DeInitDataStream();
		}
		
		void ReadSchools() {
			InitDataStream("dbo_chrSchools.csv");
			
			while(ReadEntry()) {
				School u = new School();
				
				u.Race = races[ReadID(0)];
				u.Name = ReadString(2);
				// Schools read their description regardless of LoadDescriptions.
				u.Description = ReadString(3);

				// Column 7 links a school to an agent only if that agent was loaded.
				if(agents.ContainsKey(ReadID(7)))
					u.NewAgent = agents[ReadID(7)];
				
				core.Schools.Add(u);
			}
			
			DeInitDataStream();
		}

		void ReadProductTypes() {
			InitDataStream("dbo_invTypes.csv");
			
			while(ReadEntry()) {
				ProductType type = new ProductType();
				
				type.Group = groups[ReadID(1)];
				type.Name = ReadString(2);
				
				if(LoadDescriptions)
					type.Description = ReadString(3);
					
				type.Radius = ReadDouble(5);
				type.Mass = ReadDouble(6);
				type.Volume = ReadDouble(7);
				type.Capacity = ReadDouble(8);
				type.PortionSize = ReadDouble(9);
				
				// Empty race and market group cells are checked as strings, because ReadID would
				// return int.MinValue, which is not a key.
				if(ReadString(10) != "")
					type.Race = races[ReadID(10)];
					
				type.BasePrice = ReadDouble(11);
				type.Published = ReadBool(12);
				
				if(ReadString(13) != "")
					type.MarketGroup = marketGroups[ReadID(13)];
				
				types.Add(ReadID(0), type);
				core.ProductTypes.Add(type);
			}
			
			DeInitDataStream();
		}
		
		void ReadActivityData() {
			InitDataStream("dbo_TL2MaterialsForTypeWithActivity.csv");
			
			while(ReadEntry()) {
				ActivityUsage p = new ActivityUsage();
				// Activity
				p.Activity = (Activity) (byte) ReadDouble(1);

				// typeID
				p.RequiredType = types[ReadID(2)];

				// quantity
				p.Quantity = (long) ReadDouble(3);

				// damageperjob
				p.Damage = ReadDouble(4);

				// Column 0 is the type that owns this usage. Its Activities list is created on its
				// first row, so types without rows keep null.
				ProductType type = types[ReadID(0)];
				if(type.Activities == null)
					type.Activities = new System.Collections.Generic.List<ActivityUsage>();
				// ActivityUsage is a struct, so the list stores a copy of p.
				type.Activities.Add(p);
			}
			
			DeInitDataStream();
		}

		void ReadBlueprintTypes() {
			InitDataStream("dbo_invBlueprintTypes.csv");
			
			while(ReadEntry()) {
				BlueprintType p = new BlueprintType();
				
				// Column 2 is the manufactured product and column 0 the blueprint item; both must
				// be loaded product types.
				p.Product = types[ReadID(2)];
				// Times are stored in seconds, so 600 becomes a ten-minute TimeSpan.
				p.ProductionTime = ReadTime(3);
				p.TechLevel = (int) ReadDouble(4);
				p.ResearchProductivityTime = ReadTime(5);
				p.ResearchMaterialTime = ReadTime(6);
				p.ResearchCopyTime = ReadTime(7);
				p.ResearchTechTime = ReadTime(8);
				p.ProductivityModifier = ReadDouble(9);
				p.MaterialModifier = ReadDouble(10);
				p.WasteFactor = ReadDouble(11);
				p.ChanceOfReverseEngineering = (float) ReadDouble(12);
				p.MaxProductionLimit = (int) ReadDouble(13);
				
				ProductType blueprintItem = types[ReadID(0)];
				
				// Links both ways: the product points to the blueprint item, and the blueprint
				// item holds the BlueprintType.
				p.Product.CorrespondingBlueprint = blueprintItem;
				blueprintItem.Blueprint = p;
				core.BlueprintTypes.Add(p);
			}
			
			DeInitDataStream();
		}
		#endregion
		
		#region Utility

		void InitDataStream(string fileName) {
			// Opens read-only; a missing file throws from the FileStream constructor.
			System.IO.Stream stream = new System.IO.FileStream(System.IO.Path.Combine(dataDirectory, fileName), System.IO.FileMode.Open, System.IO.FileAccess.Read);
			reader = new System.IO.StreamReader(stream);
			// First dump header
			reader.ReadLine();
		}

		bool ReadEntry() {
			string line = reader.ReadLine();
			// Reaching the end of the file ends the caller's while loop.
			if(line == null)
				return false;
				
			// Empty fields stay as empty strings; the column helpers turn them into int.MinValue,
			// 0 or false.
			currentLine = line.Split(splitChar);
			for(int index = 0; index < currentLine.Length; ++ index)
				currentLine[index] = currentLine[index].Trim(trimChars);
			return true;
		}
		
		string ReadString(int index) {
			return currentLine[index];
		}
		
		int ReadID(int index) {
			string value = currentLine[index];
			// An empty cell yields int.MinValue as a no-reference marker, while non-numeric text
			// throws FormatException.
			if(value == "")
				return int.MinValue;
			return int.Parse(value, readInfo);
		}

		double ReadDouble(int index) {
			string value = currentLine[index];
			if(value == "")
				return 0;
			return double.Parse(value, readInfo);
		}
		
		System.TimeSpan ReadTime(int index) {
			return System.TimeSpan.FromSeconds(ReadDouble(index));
		}

		bool ReadBool(int index) {
			string value = currentLine[index];
			// Only the exact lowercase "true" counts; "True" or "1" read as false.
			return value == "true";
		}

		void DeInitDataStream() {
			// The base stream is taken before closing the reader so that it can be closed as well.
			System.IO.Stream str = reader.BaseStream;
			reader.Close();
			str.Close();
		}
		#endregion
	}
}
