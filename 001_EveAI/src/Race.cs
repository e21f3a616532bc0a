/*
 * A race as a name, a description and a TypeQuantity count. It is serializable and expandable in a
 * property grid.
 */
using System;
using System.ComponentModel;

namespace EveAI
{
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Race
	{
		private string name;
		private string description;
		private int typeQuantity;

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
		public int TypeQuantity
		{
			get { return typeQuantity; }
			set { typeQuantity = value; }
		}

		#endregion


		/// <summary>
		/// Returns Name, so a race is listed by its name.
		/// </summary>
		public override string ToString()
		{
			return this.Name;
		}
	}
}
