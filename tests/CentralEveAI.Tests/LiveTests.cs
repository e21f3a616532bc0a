/*
 * Exercises the web-API classes and the live-galaxy control against a FileServer that serves
 * canned answers from a folder. EveApi.BaseAddress is static, so each test points it at its own
 * server before any request. Tests that save answers run inside a TempDirectory, which they use as
 * the current directory where EveApi writes. Together they cover the alliance list and map
 * markers, saving and rereading an answer, the credential query string and wallet parsing, and the
 * false result from an error answer or a missing server.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EveAI;
using EveAI.Live;
using EveAIControls;
using Xunit;

namespace CentralEveAI.Tests
{
	public class LiveTests
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so each test reads its own DataCore from the
		/// stub dump.
		/// </summary>
		readonly DataCore core = Stubs.ReadCore();

		/// <summary>
		/// Gives null when no system has that name.
		/// </summary>
		SolarSystem System(string name) { return core.SolarSystems.Find(s => s.Name == name); }

		[Fact]
		public void LiveGalaxyUpdateListsTheAlliancesAndMarksTheirSystems()
		{
			using (new TempDirectory())
			using (FileServer server = new FileServer(Stubs.ApiFolder))
			using (LiveGalaxy galaxy = new LiveGalaxy())
			{
				EveApi.BaseAddress = server.Address;
				galaxy.Init(core);
				galaxy.UpdateData();
				// A second update reads the saved alliance list again.
				galaxy.UpdateData();

				// The first entry counts the systems with AllianceID 0; the alliance counts 2, 1
				// and 1 add up to the 4 claimed systems that the status line reports.
				Assert.Equal(new[] { "4 unclaimed Systems", "Northern Compact: 2", "Ember Syndicate: 1", "Drift Wardens: 1" },
					Stubs.Find<ListBox>(galaxy, "factionsList").Items.Cast<object>().Select(i => i.ToString()));
				Label status = Stubs.Find<Label>(galaxy, "timeOut");
				// The status starts with the answer's currentTime in DateTime's default format for
				// the current culture, which is why the expected text builds a DateTime instead of
				// a literal.
				Assert.Equal(new DateTime(2026, 12, 14, 12, 0, 0) + "; Alliances: 4; Claimed Systems: 4", status.Text);

				MapControl mapControl = Stubs.Find<MapControl>(galaxy, "mapControl");
				Dictionary<string, PointF> points = new Dictionary<string, PointF>();
				mapControl.Map.MapPointDrawing += delegate(MapServices m, Graphics g, PointF point, SolarSystem system) { points[system.Name] = point; };
				// Setting SelectedItem redraws the map for Cinder, and the handler attached just
				// before records where each dot lands.
				Stubs.Find<ComboBox>(mapControl, "selectItem").SelectedItem = core.Constellations.Find(c => c.Name == "Cinder");
				// The marker's frame is drawn in the alliance's colour left of the system's dot.
				Assert.Equal(Color.Blue.ToArgb(), mapControl.Map.Image.GetPixel((int)points["Vael"].X - 11, (int)points["Vael"].Y).ToArgb());
				Assert.Equal(Color.Yellow.ToArgb(), mapControl.Map.Image.GetPixel((int)points["Kor"].X - 11, (int)points["Kor"].Y).ToArgb());

				// The tool-tip text comes from a private handler, so the test calls it by
				// reflection.
				MethodInfo toolTip = typeof(LiveGalaxy).GetMethod("mapControl_ToolTipDrawing", BindingFlags.NonPublic | BindingFlags.Instance);
				Assert.Equal("Vael" + Environment.NewLine + "Alliance: Northern Compact" + Environment.NewLine + "Sovereignty:3" + Environment.NewLine + "Constellation:1",
					toolTip.Invoke(galaxy, new object[] { System("Vael") }));
				Assert.Equal("", toolTip.Invoke(galaxy, new object[] { null }));

				// With the server gone, the next request throws a WebException, which UpdateData
				// turns into false.
				server.Dispose();
				galaxy.UpdateData();
				Assert.Equal("Request failed", status.Text);
			}
		}

		[Fact]
		public void SavedMapDataIsReadBack()
		{
			using (TempDirectory dir = new TempDirectory())
			using (FileServer server = new FileServer(Stubs.ApiFolder))
			{
				EveApi.BaseAddress = server.Address;
				// With PersistData set, a successful update writes the answer to the current
				// directory, so the temporary folder ends up holding just that one file.
				MapData live = new MapData();
				live.PersistData = true;
				Assert.True(live.UpdateData());

				string saved = Directory.GetFiles(dir.Path).Single();
				// The name starts with the class name and a space, so MapData's file name differs
				// from the default Name.xml.
				Assert.StartsWith("MapData ", Path.GetFileName(saved));
				MapData read = new MapData();
				Assert.True(read.UpdateData(saved));
				Assert.Equal(live.Data.Select(e => e.SolarSystemName), read.Data.Select(e => e.SolarSystemName));
				Assert.Equal(99000001, read.Data.Single(e => e.SolarSystemName == "Vael").AllianceID);
				// UpdateTime comes from the answer's currentTime, so the reread copy carries the
				// same time.
				Assert.Equal(live.UpdateTime, read.UpdateTime);
			}
		}

		[Fact]
		public void AuthenticatedRequestsSendTheCredentials()
		{
			using (FileServer server = new FileServer(Stubs.ApiFolder))
			{
				EveApi.BaseAddress = server.Address;
				AccountData account = new AccountData();
				account.UserID = 1234;
				account.ApiKey = "key with space";
				Assert.True(account.UpdateData());
				// Uri.EscapeDataString turns each space of the key into %20; CharacterID was never
				// set, so it is sent as 0.
				Assert.Equal("?userID=1234&apiKey=key%20with%20space&characterID=0", server.LastQuery);
				Assert.Equal(new[] { "Mira Solenne", "Tavik Orr" }, account.Data.Select(c => c.Name));
				Assert.Equal(98000011, account.Data[0].CorporationID);

				CharWalletTransaction wallet = new CharWalletTransaction();
				wallet.UserID = 1234;
				wallet.ApiKey = "k";
				wallet.CharacterID = account.Data[0].CharacterID;
				Assert.True(wallet.UpdateData());
				// The character ID comes from the account answer, so this request relies on the
				// account request having succeeded first.
				Assert.Equal("?userID=1234&apiKey=k&characterID=90000101", server.LastQuery);
				Assert.Equal(new[] { TransactionType.Sell, TransactionType.Buy, TransactionType.Buy }, wallet.Data.Select(t => t.TransactionType).ToArray());
				WalletTransactionEntry sale = wallet.Data[0];
				Assert.Equal(9150.5, sale.Price);
				// The answer's date is parsed with the invariant culture, whatever the culture of
				// the machine running the test.
				Assert.Equal(new DateTime(2026, 12, 13, 20, 15, 0), sale.TransactionDateTime);
				Assert.Equal("Halden I - Trade Hub", sale.StationName);
			}
		}

		[Fact]
		public void AnErrorAnswerOrNoServerGivesFalse()
		{
			using (TempDirectory dir = new TempDirectory())
			{
				// The error answer sits at the path under the served folder that a MapData request
				// asks for.
				Directory.CreateDirectory("map");
				File.WriteAllText(Path.Combine("map", "Sovereignty.xml.aspx"),
					"<eveapi version=\"2\"><currentTime>2026-12-14 12:00:00</currentTime><error code=\"203\">Authentication failure.</error></eveapi>");
				MapData map = new MapData();
				map.PersistData = true;
				using (FileServer server = new FileServer(dir.Path))
				{
					EveApi.BaseAddress = server.Address;
					// The answer has no result element, so Process returns false before
					// ProcessXMLData or the save runs.
					Assert.False(map.UpdateData());
				}
				// With the server disposed, the download throws and UpdateData gives false too.
				Assert.False(map.UpdateData());
				Assert.Empty(map.Data);
				// Only the map folder remains: neither update succeeded, so nothing was saved.
				Assert.Single(Directory.GetFileSystemEntries(dir.Path));
			}
		}
	}
}
