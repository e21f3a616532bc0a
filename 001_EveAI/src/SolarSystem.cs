/*
 * A solar system of the static data: its region and constellation, position and bounds, security,
 * radius and the systems one jump away. MapServices places it by Location's X and Z and draws
 * lines along Jumps. It overrides neither Equals nor GetHashCode, so as a dictionary key it is
 * compared by reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace EveAI
{
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class SolarSystem
	{
		private Region region;
		private Constellation constellation;
		private string name;
		/// <summary>
		/// Only X and Z place the dot on a map; Y is not used there.
		/// </summary>
		private Coordinate location;
		private Coordinate minLocation;
		private Coordinate maxLocation;
		private float security;
		private double radius;
		/// <summary>
		/// The systems one jump away; filled by the reader from the jumps table.
		/// </summary>
		private List<SolarSystem> jumps = new List<SolarSystem>();

		#region Props

		public Region Region
		{
			get { return region; }
			set { region = value; }
		}
		public Constellation Constellation
		{
			get { return constellation; }
			set { constellation = value; }
		}
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		public Coordinate Location
		{
			get { return location; }
			set { location = value; }
		}
		public Coordinate MinLocation
		{
			get { return minLocation; }
			set { minLocation = value; }
		}
		public Coordinate MaxLocation
		{
			get { return maxLocation; }
			set { maxLocation = value; }
		}
		public float Security
		{
			get { return security; }
			set { security = value; }
		}
		public double Radius
		{
			get { return radius; }
			set { radius = value; }
		}
		/// <summary>
		/// Getter only: callers add to the list in place, and a map draws a jump line only when
		/// both ends are among the systems it draws.
		/// </summary>
		public List<SolarSystem> Jumps
		{
			get { return jumps; }
		}

		#endregion


		public override string ToString()
		{
			return this.Name;
		}
	}
}
