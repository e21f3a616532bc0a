using System;
using System.Collections.Generic;

namespace EveAI
{
	public class AgentFinder
	{
		private DataCore core;
		private List<Agent> agents = new List<Agent>();

		public AgentFinder(DataCore core)
		{
			this.core = core;
		}

		public List<Agent> Agents
		{
			get { return agents; }
		}
		/// <summary>
		/// Each search replaces the agents list, so the Sort methods act only on the most recent
		/// result.
		/// </summary>
		public List<Agent> FindAgents(int minLevel, int minQuality)
		{
			agents = new List<Agent>();
			foreach(Agent agent in core.Agents)
			{
				if(agent.Level >= minLevel && agent.Quality >= minQuality)
				{
					agents.Add(agent);
				}
			}
			return agents;
		}
		/// <summary>
		/// Agents without a station are skipped. A station's SolarSystem must not be null.
		/// </summary>
		public List<Agent> FindAgents(int minLevel, int minQuality, double minSystemSecurity)
		{
			agents = new List<Agent>();
			foreach(Agent agent in core.Agents)
			{
				if(agent.Level >= minLevel && agent.Quality >= minQuality && agent.Station != null)
				{
					if(agent.Station.SolarSystem.Security >= minSystemSecurity)
					{
						agents.Add(agent);
					}
				}
			}
			return agents;
		}
		/// <summary>
		/// Division.None matches every division. Like the overload above, the minimum security
		/// itself counts.
		/// </summary>
		public List<Agent> FindAgents(Division division, int minLevel, int minQuality, double minSystemSecurity, int securitySustainedForNumberOfSystems)
		{
			agents = new List<Agent>();
			foreach(Agent agent in core.Agents)
			{
				if(agent.Level >= minLevel && agent.Quality >= minQuality && agent.Station != null)
				{
					if(division == Division.None || agent.Division == division)
					{
						// A fresh dictionary for each agent, so systems visited for one agent don't
						// limit the walk for the next.
						Dictionary<SolarSystem, int> checkedSystems = new Dictionary<SolarSystem, int>();
						double minSecFound = CheckSystem(agent.Station.SolarSystem, checkedSystems, securitySustainedForNumberOfSystems);
						if(minSecFound >= minSystemSecurity)
						{
							agents.Add(agent);
						}
					}
				}
			}
			return agents;
		}

		public void SortByName()
		{
			agents.Sort(new Comparison<Agent>(SortByName));
		}
		public void SortByLevelAndQuality()
		{
			agents.Sort(new Comparison<Agent>(SortByLevelAndQuality));
		}
		public void SortByDivisionAndName()
		{
			agents.Sort(new Comparison<Agent>(SortByDivisionAndName));
		}

		private static int SortByName(Agent a, Agent b)
		{
			return a.Name.CompareTo(b.Name);
		}
		/// <summary>
		/// Descending: higher level first, then higher quality within the same level.
		/// </summary>
		private static int SortByLevelAndQuality(Agent a, Agent b)
		{
			int i = b.Level.CompareTo(a.Level);
			if(i == 0)
				return b.Quality.CompareTo(a.Quality);
			return i;
		}
		private static int SortByDivisionAndName(Agent a, Agent b)
		{
			int i = a.Division.CompareTo(b.Division);
			if(i == 0)
				return a.Name.CompareTo(b.Name);
			return i;
		}

		/// <summary>
		/// Returns the lowest security within depth-1 jumps. Depth 1 checks sys alone. At depth 2,
		/// with sys at 0.9 and neighbours at 0.4 and 0.7, the result is 0.4. checkedSystems holds the
		/// depth each system was entered with; a system is entered again only with more depth left,
		/// so one first reached by a longer path still gets its neighbours checked.
		/// </summary>
		private double CheckSystem(SolarSystem sys, Dictionary<SolarSystem, int> checkedSystems, int depth)
		{
			double minSecFound = sys.Security;
			if(depth > 1)
			{
				foreach(SolarSystem next in sys.Jumps)
				{
					int checkedDepth;
					if(!checkedSystems.TryGetValue(next, out checkedDepth) || checkedDepth < depth - 1)
					{
						checkedSystems[next] = depth - 1;
						minSecFound = Math.Min(minSecFound, CheckSystem(next, checkedSystems, depth - 1));
					}
				}
			}
			return minSecFound;
		}
	}
}
