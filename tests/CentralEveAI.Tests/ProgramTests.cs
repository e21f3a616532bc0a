/*
 * Tests the program's entry point and main window. Main with no arguments prints usage. The
 * window's tab pages hold five controls filled from one core. A price edited on the editor tab
 * changes the calculator's total on another tab, is saved when the window closes and is loaded by
 * the next window. Window tests run inside a TempDirectory, so the saved ItemPrices.xml stays
 * within one test. The stuff control test sets its file by reflection and checks the status text
 * after each save.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EveAI;
using EveAI.Stuff;
using EveAIControls;
using Xunit;

namespace CentralEveAI.Tests
{
	public class ProgramTests
	{
		readonly DataCore core = Stubs.ReadCore();

		[Fact]
		public void MainWithoutAFolderPrintsHowToCallIt()
		{
			// Output is restored in finally so that a throwing Main does not leave later tests
			// writing to this StringWriter.
			TextWriter old = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try { Program.Main(new string[0]); }
			finally { Console.SetOut(old); }
			Assert.StartsWith("Usage:", output.ToString());
		}

		[Fact]
		public void MainWindowHoldsTheFiveControlsFilledFromTheData()
		{
			using (new TempDirectory())
			using (Form window = Program.CreateMainWindow(core))
			{
				TabControl tabs = (TabControl)window.Controls[0];
				// Tab order matters: the helper below reaches the calculator at index 2 and the
				// editor at index 3.
				Assert.Equal(new[] { typeof(MapControl), typeof(LiveGalaxy), typeof(PriceCalculator), typeof(MarketPriceSetEditor), typeof(StuffControl) },
					tabs.TabPages.Cast<TabPage>().Select(p => p.Controls[0].GetType()));
				Assert.Equal(12, Stubs.Find<ComboBox>(tabs.TabPages[0], "selectItem").Items.Count);
				Assert.Equal(17, Stubs.Find<ListBox>(tabs.TabPages[3], "marketPrices").Items.Count);
				// The calculator tab searches the same core; "Tri" matches only Tritanium.
				Stubs.Find<TextBox>(tabs.TabPages[2], "searchText").Text = "Tri";
				Assert.Equal(1, Stubs.Find<ListBox>(tabs.TabPages[2], "searchList").Items.Count);
			}
		}

		/// <summary>
		/// Sets Tritanium's price in the editor and returns the calculator's total for a Patrol Frigate.
		/// </summary>
		static string EditTritaniumAndPriceAFrigate(Form window, decimal price)
		{
			TabControl tabs = (TabControl)window.Controls[0];
			ListBox products = Stubs.Find<ListBox>(tabs.TabPages[3], "marketPrices");
			// FindIndex returns -1 when Tritanium is absent, and setting that as SelectedIndex
			// clears the selection.
			products.SelectedIndex = products.Items.Cast<ProductType>().ToList().FindIndex(p => p.Name == "Tritanium");
			NumericUpDown selector = Stubs.Find<NumericUpDown>(tabs.TabPages[3], "priceSelector");
			// A price of 0 leaves the value loaded by the selection, so the caller reads the
			// stored price back instead of writing one.
			if (price > 0)
				selector.Value = price;
			Stubs.Find<TextBox>(tabs.TabPages[2], "searchText").Text = "Patrol Frigate";
			Stubs.Find<ListBox>(tabs.TabPages[2], "searchList").SelectedIndex = 0;
			// The selector value and the total are joined by a space, e.g. "3 52,000.00 ISK".
			return selector.Value + " " + Stubs.Find<Label>(tabs.TabPages[2], "dataOut").Text;
		}

		[Fact]
		public void EditedPricesAreCalculatedSavedOnCloseAndLoadedAtTheNextStart()
		{
			// The invariant culture fixes how "3" and "52,000.00" are formatted.
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			using (new TempDirectory())
			{
				using (Form window = Program.CreateMainWindow(core))
				{
					// The window is shown before the edit; the file check after Close expects the
					// prices to have been saved by then.
					window.Show();
					// Tritanium goes from 2 to 3: the frigate's 2000 and the armor plates' 4 * 100 cost 2400 more.
					Assert.Equal("3 52,000.00 ISK", EditTritaniumAndPriceAFrigate(window, 3));
					window.Close();
				}
				Assert.True(File.Exists("ItemPrices.xml"));
				// A second core is read, so the price of 3 can only come from the saved file and
				// not from objects edited in the first window.
				using (Form window = Program.CreateMainWindow(Stubs.ReadCore()))
					Assert.Equal("3 52,000.00 ISK", EditTritaniumAndPriceAFrigate(window, 0));
			}
		}

		[Fact]
		public void StuffControlSavesAllEntriesAndReportsAFileThatExists()
		{
			using (TempDirectory dir = new TempDirectory())
			using (StuffControl control = new StuffControl())
			{
				// A unique name keeps the saved file from clashing with any file already beside
				// the executable.
				string name = Guid.NewGuid().ToString("N") + ".txt";
				// Layout: entry count 1, data length 5, name length, name characters, a zero
				// terminator byte, then the data.
				using (BinaryWriter writer = new BinaryWriter(File.Create("a.stuff")))
				{
					writer.Write(1);
					writer.Write(5);
					writer.Write(name.Length);
					writer.Write(name.ToCharArray());
					writer.Write((byte)0);
					writer.Write("Hello".ToCharArray());
				}
				// What "Select stuff file..." opens.
				typeof(StuffControl).GetField("currentStuff", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(control, new StuffFile("a.stuff"));
				Button saveAll = Stubs.Find<Button>(control, "doSaveAll");
				// The button is enabled by hand here, since no file was picked through the
				// control.
				saveAll.Enabled = true;
				ToolStripItem status = Stubs.Find<StatusStrip>(control, "statusStrip").Items[0];
				// Entries are saved next to the executable, not in the current directory.
				string saved = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), name);
				try
				{
					saveAll.PerformClick();
					Assert.Equal("All files saved", status.Text);
					Assert.Equal("Hello", File.ReadAllText(saved));
					// The second save hits the file the first one wrote and is reported as an
					// error.
					saveAll.PerformClick();
					Assert.Equal("Error saving file", status.Text);
				}
				finally
				{
					// Deleted in finally because the file lies outside the temporary folder.
					File.Delete(saved);
				}
			}
		}
	}
}
