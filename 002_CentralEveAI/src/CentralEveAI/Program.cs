using System;
using System.IO;
using System.Windows.Forms;
using EveAI;
using EveAI.Market;
using EveAIControls;

namespace CentralEveAI
{
	public static class Program
	{
		/// <summary>
		/// Reads the static data dump from the folder given as the first argument and shows the
		/// main window.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			if(args.Length < 1)
			{
				Console.WriteLine("Usage: mono CentralEveAI.exe <folder of the static data dump>");
				return;
			}
			DataCore core = new DataCore();
			new DataReader(core, args[0]).Read();

			Application.EnableVisualStyles();
			Application.Run(CreateMainWindow(core));
		}

		/// <summary>
		/// One tab for each control. The editor edits the calculator's own price set, which is
		/// loaded from and saved to ItemPrices.xml in the current directory.
		/// </summary>
		public static Form CreateMainWindow(DataCore core)
		{
			MapControl map = new MapControl();
			map.Core = core;
			LiveGalaxy liveGalaxy = new LiveGalaxy();
			liveGalaxy.Init(core);
			PriceCalculator calculator = new PriceCalculator();
			calculator.Core = core;
			MarketPriceSet prices = calculator.Market.CurrentSet;
			if(File.Exists(Path.Combine(Environment.CurrentDirectory, "ItemPrices.xml")))
				prices.LoadPrices();
			MarketPriceSetEditor editor = new MarketPriceSetEditor();
			editor.Prices = prices;

			Form window = new Form();
			window.Text = "CentralEveAI";
			window.ClientSize = new System.Drawing.Size(760, 620);
			TabControl tabs = new TabControl();
			tabs.Dock = DockStyle.Fill;
			window.Controls.Add(tabs);
			AddTab(tabs, "Map", map);
			AddTab(tabs, "Live Galaxy", liveGalaxy);
			AddTab(tabs, "Price Calculator", calculator);
			AddTab(tabs, "Prices", editor);
			AddTab(tabs, "Stuff Files", new StuffControl());
			window.FormClosed += delegate { prices.SavePrices(); };
			return window;
		}

		static void AddTab(TabControl tabs, string title, Control control)
		{
			TabPage page = new TabPage(title);
			tabs.TabPages.Add(page);
			control.Dock = DockStyle.Fill;
			page.Controls.Add(control);
		}
	}
}
