using System;
using System.Collections.Generic;
using System.Drawing;

namespace EveAI
{
	/// <summary>
	/// Draws maps of the solar systems onto Image: X across, Z up, fitted into the bitmap.
	/// </summary>
	public class MapServices
	{
		public event MapPointDrawingEventHandler MapPointDrawing;

		private DataCore core;
		private Bitmap image;
		private bool showNames;
		private float pointSize = 2;
		private Pen linePen = new Pen(Color.Gray);
		/// <summary>
		/// Where each system of the last map was drawn.
		/// </summary>
		private Dictionary<SolarSystem, PointF> points = new Dictionary<SolarSystem, PointF>();

		public MapServices(DataCore core)
		{
			this.core = core;
		}

		#region Props

		public Bitmap Image
		{
			get { return image; }
			set { image = value; }
		}
		public bool ShowNames
		{
			get { return showNames; }
			set { showNames = value; }
		}
		/// <summary>
		/// Diameter of a system's dot in pixels.
		/// </summary>
		public float PointSize
		{
			get { return pointSize; }
			set { pointSize = value; }
		}
		public Pen LinePen
		{
			get { return linePen; }
			set { linePen = value; }
		}

		#endregion

		/// <summary>
		/// The whole universe.
		/// </summary>
		public void CreateMap()
		{
			CreateMap(core.SolarSystems);
		}
		public void CreateMap(Region region)
		{
			CreateMap(core.SolarSystems.FindAll(delegate(SolarSystem system) { return system.Region == region; }));
		}
		public void CreateMap(Constellation constellation)
		{
			CreateMap(core.SolarSystems.FindAll(delegate(SolarSystem system) { return system.Constellation == constellation; }));
		}

		private void CreateMap(List<SolarSystem> systems)
		{
			points.Clear();
			using(Graphics g = Graphics.FromImage(image))
			{
				g.Clear(Color.White);
				if(systems.Count == 0)
					return;

				double minX = double.MaxValue, maxX = double.MinValue, minZ = double.MaxValue, maxZ = double.MinValue;
				foreach(SolarSystem system in systems)
				{
					minX = Math.Min(minX, system.Location.X);
					maxX = Math.Max(maxX, system.Location.X);
					minZ = Math.Min(minZ, system.Location.Z);
					maxZ = Math.Max(maxZ, system.Location.Z);
				}
				// The map keeps its proportions and is centred in the room left by the margin.
				float margin = 10 + pointSize / 2;
				double roomX = image.Width - 2 * margin, roomZ = image.Height - 2 * margin;
				double scale = Math.Min(roomX / Math.Max(maxX - minX, 1), roomZ / Math.Max(maxZ - minZ, 1));
				double left = margin + (roomX - (maxX - minX) * scale) / 2;
				double bottom = image.Height - margin - (roomZ - (maxZ - minZ) * scale) / 2;
				foreach(SolarSystem system in systems)
					points[system] = new PointF((float) (left + (system.Location.X - minX) * scale), (float) (bottom - (system.Location.Z - minZ) * scale));

				foreach(SolarSystem system in systems)
					foreach(SolarSystem next in system.Jumps)
						if(points.ContainsKey(next))
							g.DrawLine(linePen, points[system], points[next]);

				foreach(SolarSystem system in systems)
				{
					PointF point = points[system];
					g.FillEllipse(Brushes.Black, point.X - pointSize / 2, point.Y - pointSize / 2, pointSize, pointSize);
					if(showNames)
						g.DrawString(system.Name, SystemFonts.DefaultFont, Brushes.Black, point);
					if(MapPointDrawing != null)
						MapPointDrawing(this, g, point, system);
				}
			}
		}

		/// <summary>
		/// The system of the last map whose dot holds the point, or null.
		/// </summary>
		public SolarSystem FindSystem(PointF point)
		{
			foreach(KeyValuePair<SolarSystem, PointF> drawn in points)
			{
				float dx = drawn.Value.X - point.X, dy = drawn.Value.Y - point.Y;
				if(dx * dx + dy * dy <= pointSize * pointSize / 4)
					return drawn.Key;
			}
			return null;
		}
	}
}
