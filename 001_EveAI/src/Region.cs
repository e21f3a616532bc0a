/*
 * A region reduced to its name. Maps select systems by comparing Region references, not names.
 */
using System;
using System.ComponentModel;

namespace EveAI
{
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Region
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
