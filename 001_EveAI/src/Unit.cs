/*
 * A unit of measure as three strings: a name, a display name and a description. It is serializable
 * and expandable in a property grid, and ToString shows Name, not DisplayName.
 */
using System;
using System.ComponentModel;

namespace EveAI
{
	/// <summary>
	/// A unit of measure, read from the units table.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Unit
	{
		private string name;
		private string displayName;
		private string description;

		#region Props

		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		public string DisplayName
		{
			get { return displayName; }
			set { displayName = value; }
		}
		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		#endregion


		/// <summary>
		/// Returns Name, so a unit is listed by its name.
		/// </summary>
		public override string ToString()
		{
			return this.Name;
		}
	}
}
