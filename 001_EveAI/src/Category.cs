/*
 * A named, described category of the static data with an optional Graphic; it is serializable and
 * its properties expand in a property grid.
 */
using System;
using System.ComponentModel;

namespace EveAI
{
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Category
	{
		private string name;
		private string description;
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
		public Graphic Graphic
		{
			get { return graphic; }
			set { graphic = value; }
		}

		#endregion


		/// <summary>
		/// Returns Name, so lists and combo boxes show a category by its name.
		/// </summary>
		public override string ToString()
		{
			return this.Name;
		}
	}
}
