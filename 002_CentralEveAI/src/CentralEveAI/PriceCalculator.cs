/*
 * Searches a DataCore's product types by name and shows the price MarketManager calculates for the
 * picked one: the total in a label and the sub-items in a property grid. Setting Core creates a
 * price set only when the market has none, so a set given earlier through Market is kept.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EveAI;
using EveAI.Market;
using System.Linq;


namespace CentralEveAI
{
	public partial class PriceCalculator : UserControl
	{
		EveAI.DataCore core;
		MarketManager market = new MarketManager();
        public EveAI.Market.MarketManager Market
        {
            get { return market; }
            set { market = value; }
        }

		public EveAI.DataCore Core {
			get { return core; }
			set {
				core = value;
				if (value != null && market.CurrentSet == null) {
					market.CurrentSet = new MarketPriceSet(core);
				}
			}
		}

		public PriceCalculator()
		{
			InitializeComponent();
		}

		void SearchTextTextChanged(object sender, EventArgs e)
		{
			UpdateSearchResults();
		}

		/// <summary>
		/// Matching is a case-sensitive substring test, so empty text matches every type. With the
		/// check box on, only types that have a blueprint are kept. Core must be set before this
		/// runs.
		/// </summary>
		private void UpdateSearchResults()
		{
			List<ProductType> validtypes = new List<ProductType>();
			foreach (var current in core.ProductTypes) {
				if (!checkConstructable.Checked || current.CorrespondingBlueprint != null) {
					if (current.Name.Contains(searchText.Text)) {
						validtypes.Add(current);
					}
				}
			}
			searchList.Items.Clear();
			searchList.Items.AddRange(validtypes.ToArray());
		}

		void CheckConstructableCheckedChanged(object sender, EventArgs e)
		{
			UpdateSearchResults();
		}

		void SearchListSelectedIndexChanged(object sender, EventArgs e)
		{
			ProductType productItem=(ProductType)searchList.SelectedItem;
			if (productItem == null) return;
			PriceItem price= market.CalculatePrice(productItem);
			// For example 1234567.5 shows as "1,234,567.50 ISK" and 0.5 as "0.50 ISK"; separators
			// follow the current culture.
			dataOut.Text=price.TotalPrice.ToString("###,###,###,##0.00 ISK");
			priceData.SelectedObject=price.SubItems.ToArray();
		}
	}
}
