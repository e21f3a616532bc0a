/*
 * Holds the data of one blueprint as plain mutable properties: the product it makes, its tech
 * level, production and research durations, productivity and material modifiers, a waste factor, a
 * reverse-engineering chance and a production limit. No setter checks its value, and every field
 * starts at zero, TimeSpan.Zero or null, so a new instance carries no data until it is filled in.
 * The Serializable and ExpandableObjectConverter attributes let it be binary-serialized and
 * expanded in a property grid.
 */
using System;

namespace EveAI
{
	[Serializable]
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class BlueprintType
	{
		private ProductType product = null;
		private TimeSpan productionTime = new TimeSpan();
		private int techLevel = 0;
		private TimeSpan researchProductivityTime = new TimeSpan();
		private TimeSpan researchMaterialTime = new TimeSpan();
		private TimeSpan researchCopyTime = new TimeSpan();
		private TimeSpan researchTechTime = new TimeSpan();
		private double productivityModifier = 0;
		private double materialModifier = 0;
		private double wasteFactor = 0;
		/// <summary>
		/// Stored as a float, while the modifiers above are doubles.
		/// </summary>
		private float chanceOfReverseEngineering = 0;
		private int maxProductionLimit = 0;

		public ProductType Product
		{
			get { return product; }
			set { product = value; }
		}
		public TimeSpan ProductionTime
		{
			get { return productionTime; }
			set { productionTime = value; }
		}
		public int TechLevel
		{
			get { return techLevel; }
			set { techLevel = value; }
		}
		public TimeSpan ResearchProductivityTime
		{
			get { return researchProductivityTime; }
			set { researchProductivityTime = value; }
		}
		public TimeSpan ResearchMaterialTime
		{
			get { return researchMaterialTime; }
			set 
			{ 
				researchMaterialTime = value; 
			}
		}
		public TimeSpan ResearchCopyTime
		{
			get { return researchCopyTime; }
			set { researchCopyTime = value; }
		}
		public TimeSpan ResearchTechTime
		{
			get { return researchTechTime; }
			set { researchTechTime = value; }
		}
		/// <summary>
		/// Reads Product.Name, so Product must be set before the blueprint is shown as text; if
		/// Product is null, this throws NullReferenceException.
		/// </summary>
		public override string ToString()
		{
			return Product.Name;
		}
		public double ProductivityModifier
		{
			get { return productivityModifier; }
			set { productivityModifier = value; }
		}
		public double MaterialModifier
		{
			get { return materialModifier; }
			set { materialModifier = value; }
		}
		public double WasteFactor
		{
			get { return wasteFactor; }
			set { wasteFactor = value; }
		}
		public float ChanceOfReverseEngineering
		{
			get { return chanceOfReverseEngineering; }
			set { chanceOfReverseEngineering = value; }
		}
		public int MaxProductionLimit
		{
			get { return maxProductionLimit; }
			set { maxProductionLimit = value; }
		}
	}
}
