/*
 * Defines two descriptive records. Group carries a name and description, its Category, flags for
 * base price, manufacture, recycling, anchoring and non-singleton fitting, and a Graphic. Name
 * links a display string to a Category, a Group and a ProductType. Both override ToString to
 * return their name, so lists and property grids show them by that text.
 */
using System;
using System.ComponentModel;

namespace EveAI
{
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Group
	{
		private string name;
		private string description;

		private Category category;
		private bool useBasePrice;
		private bool allowManufacture;
		private bool allowRecycle;
		private bool anchored;
		private bool anchorable;
		private bool fittableNonSingleton;
		private Graphic graphic;

		#region Props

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
		public Category Category
		{
			get { return category; }
			set { category = value; }
		}
		public bool UseBasePrice
		{
			get { return useBasePrice; }
			set { useBasePrice = value; }
		}
		public bool AllowManufacture
		{
			get { return allowManufacture; }
			set { allowManufacture = value; }
		}
		public bool AllowRecycle
		{
			get { return allowRecycle; }
			set { allowRecycle = value; }
		}
		public bool Anchored
		{
			get { return anchored; }
			set { anchored = value; }
		}
		public bool Anchorable
		{
			get { return anchorable; }
			set { anchorable = value; }
		}
		public bool FittableNonSingleton
		{
			get { return fittableNonSingleton; }
			set { fittableNonSingleton = value; }
		}
		public Graphic Graphic
		{
			get { return graphic; }
			set { graphic = value; }
		}

		#endregion


		public override string ToString()
		{
			return this.Name;
		}
	}

	/// <summary>
	/// Name is not marked Serializable, unlike Group, so it can't be binary-serialized, and neither
	/// can any Serializable object that holds one in a field.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Name
	{
		private string name;
		private Category category;
		private Group group;
		private ProductType type;

		#region Props

		/// <summary>
		/// DisplayName reads and writes the field called name; ToString returns it as is, so a null
		/// DisplayName gives null text.
		/// </summary>
		public string DisplayName
		{
			get { return name; }
			set { name = value; }
		}
		public Category Category
		{
			get { return category; }
			set { category = value; }
		}
		public Group Group
		{
			get { return group; }
			set { group = value; }
		}
		public ProductType Type
		{
			get { return type; }
			set { type = value; }
		}

		#endregion

		public override string ToString()
		{
			return DisplayName;
		}
	}
}
