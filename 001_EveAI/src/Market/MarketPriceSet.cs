/*
 * Keeps a price per product type, seeded at construction with a fixed list of materials looked up
 * by name in the DataCore. GetMarketPrice adds a missing product on first request, priced from
 * BasePrice or 0 depending on UseBasePrice at that moment, and returns the stored value.
 * SavePrices and LoadPrices write and read these pairs as Product elements with Name and Price
 * attributes in ItemPrices.xml in the current directory.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace EveAI.Market
{
	public class MarketPriceSet
	{
		private DataCore core;
		private Dictionary<ProductType, double> marketPrices = new Dictionary<ProductType, double>();
		bool useBasePrice = true;

		/// <summary>
		/// Constructs a price manager.
		/// </summary>
		/// <param name="core"></param>
		public MarketPriceSet(DataCore core) {
			this.core = core;
			
			// Seeding runs before any caller can change UseBasePrice, so seeded entries always
			// take BasePrice.
			this.Initialize(core);
		}
		
		public bool UseBasePrice {
			get {
				return useBasePrice;
			}
			set {
				useBasePrice = value;
			}
		}

		public Dictionary<ProductType, double> MarketPrices {
			get {
				return marketPrices;
			}
		}
		
		private void Initialize(DataCore core) {
			InitializeProduct(core, "Tritanium");
			InitializeProduct(core, "Pyerite");
			InitializeProduct(core, "Mexallon");
			InitializeProduct(core, "Isogen");
			InitializeProduct(core, "Nocxium");
			InitializeProduct(core, "Zydrine");
			InitializeProduct(core, "Megacyte");
			InitializeProduct(core, "Morphite");

			InitializeProduct(core, "Helium Isotopes");
			InitializeProduct(core, "Hydrogen Isotopes");
			InitializeProduct(core, "Nitrogen Isotopes");
			InitializeProduct(core, "Oxygen Isotopes");
			
			InitializeProduct(core, "Heavy Water");
			InitializeProduct(core, "Liquid Ozone");
			InitializeProduct(core, "Strontium Clathrates");

			InitializeProduct(core, "Nanotransistors");
			InitializeProduct(core, "Hypersynaptic Fibers");
		}
		
		private void InitializeProduct(DataCore core, string productName)
		{
			// A name with no match makes Find return null, and the dictionary lookup in
			// GetMarketPrice then throws ArgumentNullException.
			ProductType product = FindProductByName(productName);
			GetMarketPrice(product);
		}
		
		/// <summary>
		/// Gets the market price for a product
		/// </summary>
		/// <param name="product">The product</param>
		/// <returns>The price</returns>
		public double GetMarketPrice(ProductType product) {
			if(marketPrices.ContainsKey(product))
				return marketPrices[product];
			else {
				if(useBasePrice)
					marketPrices.Add(product, product.BasePrice);
				else
					marketPrices.Add(product, 0);
				return marketPrices[product];
			}
		}
		
		private ProductType FindProductByName(string productName) {
			return core.ProductTypes.Find(delegate(ProductType product) { return product.Name == productName; });
		}

		public void SavePrices() {
			XmlDocument document = new XmlDocument();
			 
			// Prepending to the empty document makes Products the root element.
			XmlNode main = document.PrependChild(document.CreateNode(XmlNodeType.Element, "Products", ""));

			foreach(ProductType t in marketPrices.Keys) {
				XmlNode product = document.CreateNode(XmlNodeType.Element, "Product", "");
				
				XmlAttribute nameAttribute = document.CreateAttribute("Name");
				nameAttribute.Value = t.Name;
				product.Attributes.Append(nameAttribute);

				XmlAttribute priceAttribute = document.CreateAttribute("Price");
				// Prices are written with the current culture and LoadPrices parses them the same
				// way, so both must run under the same culture.
				priceAttribute.Value = marketPrices[t].ToString();
				product.Attributes.Append(priceAttribute);
				
				main.AppendChild(product);
			}
			
			document.Save(Path.Combine(Environment.CurrentDirectory, "ItemPrices.xml"));
		}
		
		public void LoadPrices() {
			XmlDocument document = new XmlDocument();
			
			document.Load(Path.Combine(Environment.CurrentDirectory, "ItemPrices.xml"));
			
			foreach(XmlNode node in document.DocumentElement.ChildNodes) {
				ProductType product = FindProductByName(node.Attributes["Name"].Value);
				
				// The indexer overwrites existing prices and adds new ones; a product name not in
				// the core leaves product null, which throws.
				marketPrices[product] = double.Parse(node.Attributes["Price"].Value);
			}
		}
	}
}
