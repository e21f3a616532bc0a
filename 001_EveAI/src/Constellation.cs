/*
 * Holds only a constellation's name, and ToString returns it, so lists and property grids show the
 * constellation by its name.
 */
using System;
using System.ComponentModel;

namespace EveAI
{
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Constellation
	{
		private string name;

		#region Props

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		#endregion



		public override string ToString()
		{
			return this.Name;
		}
	}
}
