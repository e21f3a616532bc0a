/*
 * Holds one agent's level, quality, type, name, division and station as plain settable properties,
 * with no checks on any value. ExpandableObjectConverter lets a property grid open an Agent as a
 * nested object.
 */
using System;

namespace EveAI
{
	[Serializable]
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class Agent
	{
		private int level;
		private int quality;
		private AgentType type;
		private string name;
		private Station station;
		private Division division;
	
		/// <summary>
		/// Level of the agent.
		/// </summary>
		public int Level {
			get { return level; }
			set { level = value; }
		}
		
		/// <summary>
		/// Quality of the agent.
		/// </summary>
		public int Quality {
			get { return quality; }
			set { quality = value; }
		}

		/// <summary>
		/// Type of the agent.
		/// </summary>
		public AgentType Type {
			get { return type; }
			set { type = value; }
		}
	
		public string Name {
			get { return name; }
			set { name = value; }
		}
		
		/// <summary>
		/// Formats the name, division, level and quality. For example, Name "X", Division.Security,
		/// Level 3 and Quality 10 give "X (Security L3 Q10)".
		/// </summary>
		public override string ToString ()
		{
			return Name + " (" + Division.ToString() + " L" + Level.ToString() + " Q" + Quality.ToString() + ")";
		}

		public Station Station {
			get { return station; }
			set { station = value; }
		}
		
		public Division Division {
			get { return division; }
			set { division = value; }
		}
	}
}
