/*
 * Describes one station: its name, location, the SolarSystem it sits in, an integer security
 * value, and docking and office-rental costs. AgentFinder reads Station.SolarSystem.Security, so
 * SolarSystem must be set on every station linked to an agent. That security is a separate double
 * from the int Security here. ToString returns Name.
 */
using System;
using System.ComponentModel;

namespace EveAI
{
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Station
	{
		private int security;
		private double dockingCostPerVolume = 0;
		private double maxShipVolumeDockable = 0;
		private double officeRentalCost = 0;
		private SolarSystem solarSystem;
		private string name;
		private Coordinate location;

		#region Props

		public int Security
		{
			get { return security; }
			set { security = value; }
		}
		public double DockingCostPerVolume
		{
			get { return dockingCostPerVolume; }
			set { dockingCostPerVolume = value; }
		}
		public double MaxShipVolumeDockable
		{
			get { return maxShipVolumeDockable; }
			set { maxShipVolumeDockable = value; }
		}
		public double OfficeRentalCost
		{
			get { return officeRentalCost; }
			set { officeRentalCost = value; }
		}
		public SolarSystem SolarSystem
		{
			get { return solarSystem; }
			set { solarSystem = value; }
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

		#endregion



		public override string ToString()
		{
			return this.Name;
		}
	}
}
