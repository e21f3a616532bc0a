using System;
using System.Collections.Generic;

namespace EveAI.Market
{
	/// <summary>
	/// Builds price trees for products from blueprint materials and the current price set.
	/// </summary>
	public class MarketManager
	{
		private MarketPriceSet currentSet;

		public MarketManager()
		{
			
		}
		
		public MarketPriceSet CurrentSet {
			get {
				return currentSet;
			}
			set {
				currentSet = value;
			}
		}
		
		/// <summary>
		/// Calculates the price of an item based on the build costs and the market
		/// prices currently published by the market manager.
		/// </summary>
		/// <param name="product">The product.</param>
		/// <returns>A price item for the product given.</returns>
		public PriceItem CalculatePrice(ProductType product) {
			// A product with a blueprint gets one sub-item per manufacturing material,
			// recursively. Any other product takes its stored market price, or 0 if there is none.
			// Price is not assigned on the blueprint path.
			PriceItem result = new PriceItem();
			
			// Set value for this product
			result.Product = product;
			
			List<ActivityUsage> blueprintCosts = null;
			
			// FindAll returns an empty list rather than null, so a blueprint with no manufacturing
			// rows gives a result with no sub-items.
			if(product.CorrespondingBlueprint != null)
				blueprintCosts = product.CorrespondingBlueprint.Activities.FindAll(
					delegate(ActivityUsage activity) {
						return activity.Activity == Activity.Manufacturing;
				});
			
			if(blueprintCosts == null) {
				// Cannot be build, must be bought!
				if(currentSet.MarketPrices.ContainsKey(product))
					result.Price = currentSet.MarketPrices[product];
				else
					result.Price = 0;
				return result;
			}
			
			// Calculate submaterial prices
			foreach(ActivityUsage usage in blueprintCosts) {
				PriceItem item = CalculatePrice(usage.RequiredType);
				item.Quantity = usage.Quantity;
				item.Damage = usage.Damage;
				// Only add valid items
				if(item.Quantity > 0)
					result.SubItems.Add(item);
			}
			
			result.SubItems.Sort(PriceItem.sort);
			
			return result;
		}
	}
}
