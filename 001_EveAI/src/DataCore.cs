/*
 * Holds the game data as eleven lists: units, product types, market groups, blueprints, schools,
 * agents, stations, solar systems, regions, constellations and celestials. It also answers two
 * market-group lookups over them. Each list is created empty here and exposed only through a
 * getter, so callers fill and change that same instance rather than replacing it. AgentFinder
 * reads its candidates from Agents.
 */
using System;
using System.Collections.Generic;

namespace EveAI
{
	[Serializable]
	public class DataCore
	{
		List<Unit> units = new List<Unit>();
		List<ProductType> productTypes = new List<ProductType>();
		List<MarketGroup> marketGroups = new List<MarketGroup>();
		List<BlueprintType> blueprintTypes = new List<BlueprintType>();
		List<School> schools = new List<School>();
		List<Agent> agents = new List<Agent>();
		List<Station> stations = new List<Station>();
		List<SolarSystem> solarSystems = new List<SolarSystem>();
		List<Region> regions = new List<Region>();
		List<Constellation> constellations = new List<Constellation>();
		List<Celestial> celestials = new List<Celestial>();

		#region Props

		public List<Unit> Units
		{
			get { return units; }
		}

		public List<ProductType> ProductTypes
		{
			get { return productTypes; }
		}
		public List<MarketGroup> MarketGroups
		{
			get { return marketGroups; }
		}
		public List<BlueprintType> BlueprintTypes
		{
			get { return blueprintTypes; }
		}
		public List<School> Schools
		{
			get { return schools; }
		}
		public List<Agent> Agents
		{
			get { return agents; }
		}
		public List<Region> Regions
		{
			get { return regions; }
		}
		public List<Constellation> Constellations
		{
			get { return constellations; }
		}
		public List<Station> Stations
		{
			get { return stations; }
		}
		public List<SolarSystem> SolarSystems
		{
			get { return solarSystems; }
		}
		public List<Celestial> Celestials
		{
			get { return celestials; }
		}

		#endregion


		/// <summary>
		/// Scans every market group and keeps those whose ParentGroup equals parent, so only direct
		/// children are returned, not their descendants; passing null returns the groups that have
		/// no parent.
		/// </summary>
		public List<MarketGroup> GetMarketGroupChildren(MarketGroup parent)
		{
			List<MarketGroup> list = new List<MarketGroup>();
			foreach(MarketGroup child in marketGroups)
				if(child.ParentGroup == parent)
					list.Add(child);
			return list;
		}
		/// <summary>
		/// Uses the same linear scan over ProductTypes, matching on MarketGroup, so products that
		/// sit in child groups of parent are left out.
		/// </summary>
		public List<ProductType> GetMarketGroupProductTypes(MarketGroup parent)
		{
			List<ProductType> list = new List<ProductType>();
			foreach(ProductType product in ProductTypes)
				if(product.MarketGroup == parent)
					list.Add(product);
			return list;
		}



	}
}
