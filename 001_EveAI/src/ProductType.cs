using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace EveAI
{
	/// <summary>
	/// An item type. A product that can be built links to its blueprint item through
	/// CorrespondingBlueprint; a blueprint item holds the materials in Activities and its
	/// blueprint data in Blueprint.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ProductType
	{
		private Group group;
		private string name;
		private string description;
		private double radius;
		private double mass;
		private double volume;
		private double capacity;
		private double portionSize;
		private Race race;
		private double basePrice;
		private bool published;
		private MarketGroup marketGroup;
		/// <summary>
		/// Null until the reader finds a row of activity data for this type.
		/// </summary>
		private List<ActivityUsage> activities;
		private ProductType correspondingBlueprint;
		private BlueprintType blueprint;

		#region Props

		public Group Group
		{
			get { return group; }
			set { group = value; }
		}
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		public string Description
		{
			get { return description; }
			set { description = value; }
		}
		public double Radius
		{
			get { return radius; }
			set { radius = value; }
		}
		public double Mass
		{
			get { return mass; }
			set { mass = value; }
		}
		public double Volume
		{
			get { return volume; }
			set { volume = value; }
		}
		public double Capacity
		{
			get { return capacity; }
			set { capacity = value; }
		}
		public double PortionSize
		{
			get { return portionSize; }
			set { portionSize = value; }
		}
		public Race Race
		{
			get { return race; }
			set { race = value; }
		}
		public double BasePrice
		{
			get { return basePrice; }
			set { basePrice = value; }
		}
		public bool Published
		{
			get { return published; }
			set { published = value; }
		}
		public MarketGroup MarketGroup
		{
			get { return marketGroup; }
			set { marketGroup = value; }
		}
		public List<ActivityUsage> Activities
		{
			get { return activities; }
			set { activities = value; }
		}
		public ProductType CorrespondingBlueprint
		{
			get { return correspondingBlueprint; }
			set { correspondingBlueprint = value; }
		}
		public BlueprintType Blueprint
		{
			get { return blueprint; }
			set { blueprint = value; }
		}

		#endregion


		public override string ToString()
		{
			return this.Name;
		}
	}
}
