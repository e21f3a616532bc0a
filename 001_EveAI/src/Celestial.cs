/*
 * One celestial object's item type, owning solar system, position and radius, held as plain
 * settable data with no logic of its own. It is serializable, and its properties expand in a
 * property grid.
 */
using System;
using System.ComponentModel;

namespace EveAI
{
	/// <summary>
	/// A sun, planet, moon or other object of a solar system.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Celestial
	{
		private ProductType type;
		private SolarSystem solarSystem;
		private Coordinate location;
		private double radius;

		#region Props

		public ProductType Type
		{
			get { return type; }
			set { type = value; }
		}
		public SolarSystem SolarSystem
		{
			get { return solarSystem; }
			set { solarSystem = value; }
		}
		public Coordinate Location
		{
			get { return location; }
			set { location = value; }
		}
		public double Radius
		{
			get { return radius; }
			set { radius = value; }
		}

		#endregion

	}
}
