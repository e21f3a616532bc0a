/*
 * Lists the products of a MarketPriceSet and edits the price of the selected one. Assigning Prices
 * rebuilds the list. Selecting a product loads its price into the numeric box, and every change of
 * that box writes back into the set's MarketPrices dictionary.
 */
using System;
using System.Windows.Forms;
using EveAI;
using EveAI.Market;


namespace CentralEveAI
{
	public partial class MarketPriceSetEditor : UserControl
	{
		/// <summary>
		/// Assigning the same instance again does not rebuild the list; assigning null empties it.
		/// </summary>
		MarketPriceSet prices;
		public MarketPriceSet Prices
		{
			set
			{
				if (prices != value)
				{
					prices = value;
					Create();
				}
			}
			get
			{
				return prices;
			}
		}
		/// <summary>
		/// Null until a product is selected, so numeric box changes before that write nothing.
		/// </summary>
		ProductType selectedProduct;
		public MarketPriceSetEditor()
		{
			InitializeComponent();
		}
		void Create()
		{
			marketPrices.Items.Clear();
			if (prices != null)
			{
				foreach (ProductType item in prices.MarketPrices.Keys)
				{
					marketPrices.Items.Add(item);
				}
			}
		}
		void MarketPricesSelectedIndexChanged(object sender, EventArgs e)
		{
			selectedProduct=(ProductType)marketPrices.SelectedItem;
			if (selectedProduct == null) return;
			// Stored prices must not be negative or setting Value throws. Setting it also raises
			// ValueChanged, which writes the same price back.
			priceSelector.Value=(decimal)prices.MarketPrices[selectedProduct];
		}
		void priceSelector_ValueChanged(object sender, EventArgs e)
		{
			if (selectedProduct == null) return;
			prices.MarketPrices[selectedProduct] = (double)priceSelector.Value;
		}
	}
}
