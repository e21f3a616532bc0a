/*
 * Holds a single market group's name, description, type flag and parent link; the parent links
 * make the groups a tree, and the converter lets a property grid expand each group in place.
 */
using System;
using System.ComponentModel;

namespace EveAI
{
	/// <summary>
	/// A node of the market tree; ParentGroup is null for a top-level group.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class MarketGroup
	{
		private string name;
		private string description;
		private bool hasTypes;
		private MarketGroup parentGroup;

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
		public bool HasTypes
		{
			get { return hasTypes; }
			set { hasTypes = value; }
		}
		public MarketGroup ParentGroup
		{
			get { return parentGroup; }
			set { parentGroup = value; }
		}

		#endregion


		/// <summary>
		/// Lets lists and property grids label the group by its Name.
		/// </summary>
		public override string ToString()
		{
			return this.Name;
		}
	}
}
