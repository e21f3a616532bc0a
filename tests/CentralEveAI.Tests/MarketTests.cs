/*
 * Tests price calculation over blueprint material trees, the search-and-total calculator control,
 * the price editor control, and saving and loading a price set. Each test builds a MarketPriceSet
 * over the test's own DataCore, read from the stub data. Prices are keyed by that core's
 * ProductType objects, so lookups go through the same core. The first test assigns the set to
 * MarketManager.CurrentSet before any CalculatePrice call.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EveAI;
using EveAI.Market;
using Xunit;

namespace CentralEveAI.Tests
{
	public class MarketTests
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so each test gets a freshly read core and
		/// edits stay within one test.
		/// </summary>
		readonly DataCore core = Stubs.ReadCore();

		/// <summary>
		/// List.Find gives null when no product has the name, so a misspelt name shows up later as
		/// a null product.
		/// </summary>
		ProductType Product(string name) { return core.ProductTypes.Find(p => p.Name == name); }

		[Fact]
		public void CalculatePriceBuildsTheTreeFromTheBlueprints()
		{
			MarketManager market = new MarketManager();
			market.CurrentSet = new MarketPriceSet(core);

			PriceItem frigate = market.CalculatePrice(Product("Patrol Frigate"));

			// 2000 Tritanium at 2, 300 Mexallon at 20, 4 Armor Plates at (100 * 2 + 40 * 5 + 8000),
			// 5 Salvaged Alloy at an unknown price, and one Hypersynaptic Fibers at 12000 of which a
			// job uses half. The copying row of the blueprint is no material.
			Assert.Equal(4000 + 6000 + 4 * 8400 + 0 + 6000, frigate.TotalPrice);
			Assert.Equal(5, frigate.SubItems.Count);
			// 4 * 8400 = 33,600, shown with group separators, two decimals and the unit.
			Assert.Equal("4 Armor Plate (33,600.00 ISK)", frigate.SubItems[0].ToString());
			// The armor plate's own materials come from its blueprint; they are sorted here
			// because their order is not what is being checked.
			Assert.Equal(new[] { "Nanotransistors", "Pyerite", "Tritanium" }, frigate.SubItems[0].SubItems.Select(i => i.Product.Name).OrderBy(n => n));
			PriceItem alloy = frigate.SubItems[4];
			Assert.Equal("Salvaged Alloy", alloy.Product.Name);
			// A product with no known price adds zero to the total.
			Assert.Equal(0, alloy.TotalPrice);

			PriceItem tritanium = market.CalculatePrice(Product("Tritanium"));
			Assert.Equal(2, tritanium.TotalPrice);
			// Tritanium has no blueprint, so it is priced straight from the set and has nothing
			// below it.
			Assert.Empty(tritanium.SubItems);
		}

		[Fact]
		public void PriceCalculatorSearchesAndShowsTheTotal()
		{
			// The invariant culture fixes the separators in "49,600.00 ISK".
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			PriceCalculator calculator = new PriceCalculator();
			calculator.Core = core;
			ListBox results = Stubs.Find<ListBox>(calculator, "searchList");

			// Setting the text runs the search without any further call, and "Pat" matches both
			// names.
			Stubs.Find<TextBox>(calculator, "searchText").Text = "Pat";
			Assert.Equal(new[] { "Patrol Frigate", "Patrol Frigate Blueprint" }, results.Items.Cast<object>().Select(i => i.ToString()));
			// Checking the box leaves only the product that can be built.
			Stubs.Find<CheckBox>(calculator, "checkConstructable").Checked = true;
			Assert.Equal(new[] { "Patrol Frigate" }, results.Items.Cast<object>().Select(i => i.ToString()));

			results.SelectedIndex = 0;
			// The same tree as in the first test: 4000 + 6000 + 33,600 + 0 + 6000 = 49,600.
			Assert.Equal("49,600.00 ISK", Stubs.Find<Label>(calculator, "dataOut").Text);
			PriceItem[] materials = (PriceItem[])Stubs.Find<PropertyGrid>(calculator, "priceData").SelectedObject;
			Assert.Equal(3, materials[0].SubItems.Count);
		}

		[Fact]
		public void PriceEditorEditsTheChosenProductAtAnyPrice()
		{
			MarketPriceSet prices = new MarketPriceSet(core);
			// 2,500,000,000 is above Int32.MaxValue (2,147,483,647), so this checks that large
			// prices survive in the editor.
			prices.MarketPrices[Product("Morphite")] = 2500000000;
			using (MarketPriceSetEditor editor = new MarketPriceSetEditor())
			{
				editor.Prices = prices;
				NumericUpDown selector = Stubs.Find<NumericUpDown>(editor, "priceSelector");
				// No product is chosen yet, so the price belongs to none.
				selector.Value = 5;
				// The count is unchanged, so a value set with nothing selected is stored under no
				// product.
				Assert.Equal(17, prices.MarketPrices.Count);

				Stubs.Find<ListBox>(editor, "marketPrices").SelectedItem = Product("Morphite");
				// Selecting Morphite loads its price into the selector as a decimal.
				Assert.Equal(2500000000m, selector.Value);
			}
		}

		[Fact]
		public void SavedPricesComeBackInANewSet()
		{
			// The empty temporary folder holds the saved file and is deleted at the end.
			using (new TempDirectory())
			{
				MarketPriceSet prices = new MarketPriceSet(core);
				prices.MarketPrices[Product("Isogen")] = 61.5;
				prices.SavePrices();

				MarketPriceSet loaded = new MarketPriceSet(core);
				loaded.LoadPrices();
				// 61.5 comes back exactly after the save and load.
				Assert.Equal(61.5, loaded.GetMarketPrice(Product("Isogen")));
				Assert.Equal(17, loaded.MarketPrices.Count);
			}
		}
	}
}
