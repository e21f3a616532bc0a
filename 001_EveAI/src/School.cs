using System;
using System.ComponentModel;

namespace EveAI
{
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class School
	{
		private Race race;
		private string name;
		private string description;
		private Agent newAgent;

		#region Props

		public Race Race
		{
			get { return race; }
			set { race = value; }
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
		/// <summary>
		/// The agent that new pilots of this school start with; null when the dump lacks it.
		/// </summary>
		public Agent NewAgent
		{
			get { return newAgent; }
			set { newAgent = value; }
		}

		#endregion


		public override string ToString()
		{
			return this.Name;
		}
	}
}
