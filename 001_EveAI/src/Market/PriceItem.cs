using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace EveAI.Market
{
	/// <summary>
	/// One node of a price tree: a product, how many of it one job needs, and what it costs.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class PriceItem
	{
		private ProductType product;
		private double price;
		private long quantity = 1;
		private double damage = 1;
		private List<PriceItem> subItems = new List<PriceItem>();

		#region Props

		public ProductType Product
		{
			get { return product; }
			set { product = value; }
		}
		/// <summary>
		/// What one unit is bought for; used only when there are no sub-items.
		/// </summary>
		public double Price
		{
			get { return price; }
			set { price = value; }
		}
		public long Quantity
		{
			get { return quantity; }
			set { quantity = value; }
		}
		/// <summary>
		/// The share of the material that one job uses up.
		/// </summary>
		public double Damage
		{
			get { return damage; }
			set { damage = value; }
		}
		public List<PriceItem> SubItems
		{
			get { return subItems; }
		}
		/// <summary>
		/// The cost of one unit (Price, or the sum of the sub-items' totals) times Quantity and
		/// Damage.
		/// </summary>
		public double TotalPrice
		{
			get
			{
				double unitPrice = price;
				if(subItems.Count > 0)
				{
					unitPrice = 0;
					foreach(PriceItem item in subItems)
						unitPrice += item.TotalPrice;
				}
				return unitPrice * quantity * damage;
			}
		}

		#endregion


		/// <summary>
		/// Puts the dearest item first.
		/// </summary>
		public static int sort(PriceItem a, PriceItem b)
		{
			return b.TotalPrice.CompareTo(a.TotalPrice);
		}

		public override string ToString()
		{
			return Quantity + " " + Product.Name + " (" + TotalPrice.ToString("###,###,###,##0.00 ISK") + ")";
		}
	}
}
