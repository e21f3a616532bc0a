/*
 * Tests reading the stub static data into DataCore: row counts and links between rows, and partial
 * reads chosen by DataTypes flags that also pull in the data they depend on. Also covers Compress,
 * AgentFinder filtering and sorting, the market group tree, reading game logs and writing them
 * filtered, and parsing and extracting stuff archives. The WriteStuff helper builds archives in
 * the byte layout that StuffFile expects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using EveAI;
using EveAI.Logs;
using EveAI.Stuff;
using Xunit;

namespace CentralEveAI.Tests
{
	public class StaticDataTests
	{
		readonly DataCore core = Stubs.ReadCore();

		/// <summary>
		/// Find gives null when the name is absent.
		/// </summary>
		SolarSystem System(string name) { return core.SolarSystems.Find(s => s.Name == name); }
		ProductType Product(string name) { return core.ProductTypes.Find(p => p.Name == name); }
		/// <summary>
		/// Uses each item's ToString, which for these rows is its name.
		/// </summary>
		static string[] Names<T>(IEnumerable<T> items) { return items.Select(i => i.ToString()).ToArray(); }

		[Fact]
		public void ReadFillsTheCoreAndLinksTheRows()
		{
			int[] counts = { core.Units.Count, core.ProductTypes.Count, core.MarketGroups.Count, core.BlueprintTypes.Count, core.Schools.Count,
				core.Agents.Count, core.Stations.Count, core.SolarSystems.Count, core.Regions.Count, core.Constellations.Count, core.Celestials.Count };
			// Counts follow the order of the array above: units, product types, market groups,
			// blueprint types, schools, agents, stations, solar systems, regions, constellations,
			// celestials.
			Assert.Equal(new[] { 4, 24, 9, 2, 2, 8, 5, 8, 2, 3, 4 }, counts);

			SolarSystem halden = System("Halden");
			Assert.Equal("Verdant Reach", halden.Region.Name);
			Assert.Equal("Kestrel", halden.Constellation.Name);
			Assert.Equal(new[] { "Morrow", "Pell" }, Names(halden.Jumps));
			// The float literal matches the stored float exactly.
			Assert.Equal(-0.3f, System("Drusk").Security);
			// Assert.Same checks that the station points to the very same SolarSystem object.
			Assert.Same(halden, core.Stations.Find(s => s.Name == "Halden I - Trade Hub").SolarSystem);

			Agent agent = core.Agents[0];
			Assert.Equal("Ilka Varro (Security L1 Q10)", agent.ToString());
			Assert.Same(halden, agent.Station.SolarSystem);
			// An agent with no matching station is still read, with a null station.
			Assert.Null(core.Agents.Find(a => a.Name == "Fenn Arlo").Station);
			Assert.Equal("Hale Venn", core.Schools[0].NewAgent.Name);
			Assert.Null(core.Schools[1].NewAgent);

			ProductType frigate = Product("Patrol Frigate");
			Assert.Equal("Frigate", frigate.Group.Name);
			Assert.Equal("Frigates", frigate.MarketGroup.Name);
			Assert.Equal("Aurelian", frigate.Race.Name);
			ProductType blueprint = frigate.CorrespondingBlueprint;
			Assert.Equal("Patrol Frigate Blueprint", blueprint.Name);
			Assert.Same(frigate, blueprint.Blueprint.Product);
			// The production time is stored as a TimeSpan of 6000 seconds.
			Assert.Equal(TimeSpan.FromSeconds(6000), blueprint.Blueprint.ProductionTime);
			Assert.Equal(6, blueprint.Activities.Count);
			// Products that are not blueprints have null Activities, not an empty list.
			Assert.Null(Product("Tritanium").Activities);
			Assert.Equal("Materials", core.MarketGroups.Find(m => m.Name == "Minerals").ParentGroup.Name);

			// Both lists come out in alphabetical order.
			Assert.Equal(new[] { "Amber", "Cinder", "Kestrel" }, Names(core.Constellations));
			Assert.Equal(new[] { "Ashen Drift", "Verdant Reach" }, Names(core.Regions));
		}

		[Fact]
		public void ReadTakesTheRequestedDataAndWhatItNeeds()
		{
			DataCore names = new DataCore();
			// Names alone fills the agents but no systems, products or celestials.
			new DataReader(names, Stubs.DataFolder).Read(DataTypes.Names);
			Assert.Equal(new[] { 8, 0, 0, 0 }, new[] { names.Agents.Count, names.SolarSystems.Count, names.ProductTypes.Count, names.Celestials.Count });

			DataCore both = new DataCore();
			// Flags combine with |; together these two give agents, systems and products but no
			// celestials.
			new DataReader(both, Stubs.DataFolder).Read(DataTypes.Products | DataTypes.BasicMapData);
			Assert.Equal(new[] { 8, 8, 24, 0 }, new[] { both.Agents.Count, both.SolarSystems.Count, both.ProductTypes.Count, both.Celestials.Count });
			Assert.Equal("Ilka Varro", both.Agents[0].Name);

			// Celestials link to product types and systems, so those are read with them.
			DataCore celestials = new DataCore();
			new DataReader(celestials, Stubs.DataFolder).Read(DataTypes.Celestials);
			Assert.Equal(new[] { 8, 8, 24, 4 }, new[] { celestials.Agents.Count, celestials.SolarSystems.Count, celestials.ProductTypes.Count, celestials.Celestials.Count });
		}

		[Fact]
		public void CompressKeepsEveryList()
		{
			// The lists are copied first so that their contents can be compared after Compress.
			List<Agent> agents = new List<Agent>(core.Agents);
			List<ActivityUsage> activities = new List<ActivityUsage>(Product("Patrol Frigate Blueprint").Activities);

			DataReader.Compress(core);

			Assert.Equal(agents, core.Agents);
			// Capacity equal to Count shows that the list was trimmed.
			Assert.Equal(core.Agents.Count, core.Agents.Capacity);
			Assert.Equal(activities, Product("Patrol Frigate Blueprint").Activities);
			// Compress does not drop any product type.
			Assert.Equal(24, core.ProductTypes.Count);
		}

		[Fact]
		public void AgentFinderSearchesAndSorts()
		{
			AgentFinder finder = new AgentFinder(core);

			// Level and quality only: an agent without a station counts.
			finder.FindAgents(3, 10);
			finder.SortByName();
			Assert.Equal(new[] { "Dov Harrek", "Esme Tolland", "Fenn Arlo", "Gale Rusk" }, finder.Agents.Select(a => a.Name));

			// Security of the agent's own system, at least the minimum (Ostra is 0.5).
			finder.FindAgents(1, 0, 0.5);
			finder.SortByLevelAndQuality();
			Assert.Equal(new[] { "Gale Rusk", "Cala Mirren", "Bren Osk", "Ilka Varro", "Hale Venn" }, finder.Agents.Select(a => a.Name));

			// Division.None takes every division; Drusk (-0.3) is below 0.
			finder.FindAgents(Division.None, 1, 0, 0.0, 1);
			finder.SortByDivisionAndName();
			Assert.Equal(new[] { "Hale Venn", "Bren Osk", "Gale Rusk", "Cala Mirren", "Dov Harrek", "Ilka Varro" }, finder.Agents.Select(a => a.Name));

			// Halden and its neighbours are at least 0.7; one jump further is Ostra at 0.5, which
			// meets a minimum of 0.5 but not one of 0.6.
			Assert.Equal(new[] { "Ilka Varro" }, finder.FindAgents(Division.Security, 1, 0, 0.6, 2).Select(a => a.Name));
			Assert.Equal(new[] { "Ilka Varro" }, finder.FindAgents(Division.Security, 1, 0, 0.5, 3).Select(a => a.Name));
			Assert.Empty(finder.FindAgents(Division.Security, 1, 0, 0.6, 3));

			// From Morrow the walk first reaches Ostra by way of Halden and back, three jumps; yet
			// Ostra is a neighbour, so Tarsis (0.4) and Vael (0.2) lie within three jumps too.
			Assert.Equal(new[] { "Gale Rusk" }, finder.FindAgents(Division.Distribution, 1, 0, 0.3, 4).Select(a => a.Name));
		}

		[Fact]
		public void MarketGroupChildrenAndProducts()
		{
			MarketGroup materials = core.MarketGroups.Find(m => m.Name == "Materials");
			// A null parent gives the top-level groups.
			Assert.Equal(new[] { "Materials", "Ships", "Blueprints" }, Names(core.GetMarketGroupChildren(null)));
			Assert.Equal(new[] { "Minerals", "Ice Products", "Components" }, Names(core.GetMarketGroupChildren(materials)));
			// Materials holds only subgroups and no products of its own.
			Assert.Empty(core.GetMarketGroupProductTypes(materials));
			// Index 0 is Minerals, as the assertion above shows.
			Assert.Equal(8, core.GetMarketGroupProductTypes(core.GetMarketGroupChildren(materials)[0]).Count);
		}

		/// <summary>
		/// The dashed line frames the header lines of a game log.
		/// </summary>
		const string Divisor = "------------------------------------------------------------";

		[Fact]
		public void LogReaderReadsGameLogsAndWritesThemFiltered()
		{
			using (TempDirectory dir = new TempDirectory())
			{
				// The line " to the shield." has no timestamp, so it is appended to the previous
				// message.
				File.WriteAllLines("game.txt", new[] { Divisor, "  Gamelog", "  Listener: Mira Solenne", Divisor,
					"[ 2026.12.14 10:00:05 ] (notify) You have docked.",
					"[ 2026.12.14 10:01:00 ] (combat) Hit for 50 damage",
					" to the shield.",
					"[ 2026.12.14 10:02:00 ] (info) Order placed." });
				// This file has no game log header, so none of its lines appear among the entries
				// read.
				File.WriteAllLines("notes.txt", new[] { "[ 2026.12.14 10:00:05 ] (notify) Not a game log." });

				LogReader reader = new LogReader(dir.Path);
				List<LogEntry> entries = reader.ReadGameLogs();
				Assert.Equal(new[] { LogType.Notify, LogType.Combat, LogType.Info }, entries.Select(e => e.Type).ToArray());
				Assert.Equal("Hit for 50 damage to the shield.", entries[1].Message);
				Assert.Equal(new DateTime(2026, 12, 14, 10, 1, 0), entries[1].Time);

				// The start time is inclusive, so the combat entry logged at exactly that time
				// comes first, then the info entry: 2 lines. With false the output is plain
				// Log.txt.
				reader.WriteLogs(LogType.None, new DateTime(2026, 12, 14, 10, 1, 0), DateTime.MaxValue, false);
				string[] lines = File.ReadAllLines("Log.txt");
				Assert.Equal(2, lines.Length);
				Assert.EndsWith("(Combat) Hit for 50 damage to the shield.", lines[0]);

				// With true the output is gzip data in Log.txt.zip, and the Notify filter keeps
				// only the docking entry.
				reader.WriteLogs(LogType.Notify, DateTime.MinValue, DateTime.MaxValue, true);
				using (StreamReader zipped = new StreamReader(new GZipStream(File.OpenRead("Log.txt.zip"), CompressionMode.Decompress)))
					Assert.EndsWith("(Notify) You have docked.", zipped.ReadToEnd().Trim());
			}
		}

		/// <summary>
		/// Writes an int entry count; then, for each entry, its data length, name length, ASCII
		/// name and one terminator byte; then all data in entry order. Names and data alternate in
		/// namesAndData.
		/// </summary>
		static void WriteStuff(string fileName, byte terminator, params string[] namesAndData)
		{
			using (BinaryWriter writer = new BinaryWriter(File.Create(fileName)))
			{
				writer.Write(namesAndData.Length / 2);
				for (int i = 0; i < namesAndData.Length; i += 2)
				{
					writer.Write(namesAndData[i + 1].Length);
					writer.Write(namesAndData[i].Length);
					writer.Write(Encoding.ASCII.GetBytes(namesAndData[i]));
					writer.Write(terminator);
				}
				for (int i = 1; i < namesAndData.Length; i += 2)
					writer.Write(Encoding.ASCII.GetBytes(namesAndData[i]));
			}
		}

		[Fact]
		public void StuffFileListsAndSavesItsEntries()
		{
			using (TempDirectory dir = new TempDirectory())
			{
				// The second entry's name contains a folder part.
				WriteStuff("a.stuff", 0, "readme.txt", "Hello.", "res/b.bin", "0123456789");
				StuffFile stuff = new StuffFile("a.stuff");

				// Header: 4 + (4 + 4 + 10 + 1) + (4 + 4 + 9 + 1) = 41 bytes.
				Assert.Equal(new[] { "readme.txt", "res/b.bin" }, stuff.Entries.Select(e => e.FileName));
				// The first entry's data starts right after the header; the second starts 6 bytes
				// later, after "Hello.": 41 + 6 = 47.
				Assert.Equal(new[] { 41, 47 }, stuff.Entries.Select(e => e.Offset));
				Assert.Equal("res/b.bin (10 bytes)", stuff.Entries[1].ToString());

				string target = Path.Combine(dir.Path, "out", "b.bin");
				// The missing "out" folder is created by the save.
				stuff.SaveEntryAs(stuff.Entries[1], target);
				Assert.Equal("0123456789", File.ReadAllText(target));
				// Saving again to an existing file throws instead of overwriting.
				Assert.Throws<IOException>(() => stuff.SaveEntryAs(stuff.Entries[1], target));
				// A relative target resolves against the temporary current directory.
				stuff.SaveEntryAs(stuff.Entries[0], "readme.txt");
				Assert.Equal("Hello.", File.ReadAllText("readme.txt"));

				WriteStuff("bad.stuff", 1, "readme.txt", "Hello.");
				// A terminator byte other than zero is rejected while the header is read.
				Assert.Throws<FormatException>(() => new StuffFile("bad.stuff"));
			}
		}
	}
}
