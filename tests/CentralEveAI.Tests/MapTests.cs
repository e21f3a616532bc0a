/*
 * Checks MapServices directly and through MapControl. A region map draws only its systems, with Z
 * pointing up, and FindSystem hits a system only within its dot's radius. The control picks a
 * marker size for each map, redraws when names are shown, and sizes the bitmap from the chosen
 * size or from its panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EveAI;
using Xunit;

namespace CentralEveAI.Tests
{
	public class MapTests
	{
		readonly DataCore core = Stubs.ReadCore();

		[Fact]
		public void RegionMapDrawsOnlyItsSystemsAndFindsThemAgain()
		{
			MapServices map = new MapServices(core);
			map.Image = new Bitmap(300, 200);
			// A 10-pixel dot has radius 5, so FindSystem compares dx²+dy² with 25: 4 pixels off
			// gives 16 and a hit, 6 pixels off gives 36 and null.
			map.PointSize = 10;
			Dictionary<SolarSystem, PointF> drawn = new Dictionary<SolarSystem, PointF>();
			// Add throws on a duplicate key, so this also checks that each system is drawn only
			// once.
			map.MapPointDrawing += delegate(MapServices m, Graphics g, PointF point, SolarSystem system) { drawn.Add(system, point); };

			map.CreateMap(core.Regions.Find(r => r.Name == "Ashen Drift"));

			Assert.Equal(new[] { "Vael", "Kor", "Drusk" }, drawn.Keys.Select(s => s.Name));
			PointF kor = drawn.First(d => d.Key.Name == "Kor").Value;
			Assert.Equal("Kor", map.FindSystem(new PointF(kor.X + 4, kor.Y)).Name);
			Assert.Null(map.FindSystem(new PointF(kor.X + 6, kor.Y)));
			// Z is up: Kor lies north of Vael.
			Assert.True(kor.Y < drawn.First(d => d.Key.Name == "Vael").Value.Y);
			// Dots are filled black after the jump lines, so the centre pixel is black even where
			// a line passes through it.
			Assert.Equal(Color.Black.ToArgb(), map.Image.GetPixel((int)kor.X, (int)kor.Y).ToArgb());
		}

		[Fact]
		public void MapControlDrawsTheChosenMapAtTheChosenSize()
		{
			using (MapControl control = new MapControl())
			{
				control.Core = core;
				ComboBox items = Stubs.Find<ComboBox>(control, "selectItem");
				Panel panel = Stubs.Find<Panel>(control, "scrollPanel");

				// Index 0 draws a map that includes Halden, with 2-pixel dots.
				items.SelectedIndex = 0;
				Assert.Equal(2, control.Map.PointSize);
				Assert.NotNull(FindDot(control.Map, "Halden"));

				items.SelectedItem = core.Constellations.Find(c => c.Name == "Cinder");
				Assert.Equal(25, control.Map.PointSize);
				// Cloned so the picture without names can be compared after ShowNames redraws into
				// the control's own image.
				Bitmap before = (Bitmap)control.Map.Image.Clone();
				Assert.Null(FindDot(control.Map, "Halden"));

				items.SelectedIndex = 1;
				Assert.Equal(25, control.Map.PointSize);
				Assert.NotNull(FindDot(control.Map, "Kor"));

				Stubs.Find<CheckBox>(control, "showNames").Checked = true;
				Assert.NotEqual(Pixels(before), Pixels(control.Map.Image));

				Stubs.Find<ComboBox>(control, "selectMarkerSize").SelectedItem = "10";
				Assert.Equal(10, control.Map.PointSize);

				ComboBox size = Stubs.Find<ComboBox>(control, "selectSize");
				size.SelectedItem = "1000";
				// Both the map's bitmap and the PictureBox's picture follow the chosen size.
				Assert.Equal(new Size(1000, 1000), control.Map.Image.Size);
				Assert.Equal(new Size(1000, 1000), Stubs.Find<PictureBox>(control, "imageOut").Image.Size);
				// As typed by a user.
				size.Text = "-5";
				// Setting Text alone doesn't raise TextUpdate, so the protected OnTextUpdate is
				// invoked by reflection, as typing would raise it.
				typeof(ComboBox).GetMethod("OnTextUpdate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(size, new object[] { EventArgs.Empty });
				// A size that isn't positive falls back to the panel's size less 10 pixels.
				Assert.Equal(new Size(panel.Width - 10, panel.Height - 10), control.Map.Image.Size);
				// A panel of 10 pixels or less, as in a minimised window.
				control.Size = new Size(8, 8);
				// A panel of 10 pixels or less would give a size of zero or below, so the bitmap
				// is held at 1 by 1.
				Assert.Equal(new Size(1, 1), control.Map.Image.Size);
			}
		}

		/// <summary>
		/// The point of the last map where the named system was found, or null.
		/// </summary>
		static PointF? FindDot(MapServices map, string name)
		{
			// Asks FindSystem at every pixel, column by column, and returns the first hit for the
			// named system, or null when that system wasn't drawn.
			for (int x = 0; x < map.Image.Width; x++)
				for (int y = 0; y < map.Image.Height; y++)
				{
					SolarSystem system = map.FindSystem(new PointF(x, y));
					if (system != null && system.Name == name)
						return new PointF(x, y);
				}
			return null;
		}

		static int[] Pixels(Bitmap image)
		{
			List<int> pixels = new List<int>();
			// Samples every second pixel in each direction; drawn names need only change some of
			// the samples for the comparison to differ.
			for (int x = 0; x < image.Width; x += 2)
				for (int y = 0; y < image.Height; y += 2)
					pixels.Add(image.GetPixel(x, y).ToArgb());
			return pixels.ToArray();
		}
	}
}
