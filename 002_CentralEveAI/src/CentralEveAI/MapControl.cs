/*
 * Renders a star map from a DataCore into a bitmap through MapServices and shows it in a picture
 * box inside a scrolling panel. Setting Core creates the MapServices, builds the first bitmap and
 * fills the selection list. After that, picking an item, changing the size box, the marker size
 * box or the names check box each updates the map and redraws it through UpdateGraphics. The
 * bitmap either follows the panel size or uses ManualSize. Mouse moves look up the system under
 * the pointer for the tooltip, and the save button writes the current bitmap to a PNG file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EveAI;
using Region = EveAI.Region;

namespace CentralEveAI
{
	public partial class MapControl : UserControl
	{
		/// <summary>
		/// Raised whenever the map raises its own MapPointDrawing, with the same arguments, so a
		/// host can add marks on the map's Graphics at that point.
		/// </summary>
		public event MapPointDrawingEventHandler MapPointDrawing;
        /// <summary>
        /// When a handler is attached, the string it returns replaces the default tooltip, which is
        /// the system name; it is called with whatever FindSystem returned, null included.
        /// </summary>
        public event ToolTipEventHandler ToolTipDrawing;

        /// <summary>
        /// An empty size means the bitmap follows the panel; any other size is used as is by
        /// ResizeImage. Setting the property alone does not redraw.
        /// </summary>
        Size manualSize;
        public Size ManualSize
        {
            get { return manualSize; }
            set { manualSize = value; }
        }

        /// <summary>
        /// Created only in the Core setter, so it stays null until Core gets a non-null value.
        /// ResizeImage checks for that; the other handlers assume Core was set first.
        /// </summary>
        MapServices map;

        public MapServices Map
        {
            get { return map; }
        }

        EveAI.DataCore core;
        public EveAI.DataCore Core
        {
            get { return core; }
            set
            {
                // The map must exist before ResizeImage, which does nothing while map is null, and
                // before InitForm, which reads core. Assigning null keeps the previous map.
                core = value;
                if (value != null)
                {
                    map = new MapServices(core);
                    map.MapPointDrawing += new MapPointDrawingEventHandler(map_MapPointDrawing);
                    ResizeImage();
                    InitForm();
                }
            }
        }

        /// <summary>
        /// Passes the call on unchanged; with no host handler attached the point gets no extra
        /// drawing.
        /// </summary>
        void map_MapPointDrawing(MapServices map, Graphics g, PointF point, SolarSystem system)
        {
            if (MapPointDrawing != null) MapPointDrawing(map, g, point, system);
        }

		public MapControl()
		{
			InitializeComponent();

            // The label reads "Running" while the worker reports progress and goes back to "-"
            // when it completes.
            worker.DoWork += new DoWorkEventHandler(BackgroundUpdateGraphics);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

		}

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressOut.Text = "-";
        }

        void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressOut.Text="Running";
        }

        /// <summary>
        /// Fixes the list order: index 0 is the whole-universe entry, then separator and heading
        /// strings, then all regions, then all constellations. selectItem_SelectedIndexChanged
        /// treats index 0 as the only string that is a real choice.
        /// </summary>
        void InitForm()
        {
            selectItem.Items.Add("Complete Universe");
            selectItem.Items.Add("------------------------------------------");
            selectItem.Items.Add("Regions:");
            selectItem.Items.Add("------------------------------------------");
            selectItem.Items.AddRange(core.Regions.ToArray());
            selectItem.Items.Add("------------------------------------------");
            selectItem.Items.Add("Constellations:");
            selectItem.Items.Add("------------------------------------------");
            selectItem.Items.AddRange(core.Constellations.ToArray());
        }

        /// <summary>
        /// Each call makes a new bitmap and sets it as the panel's scroll minimum, so larger manual
        /// sizes scroll. Example: a manual size of 2000 in a 576x554 panel gives a 2000x2000 bitmap
        /// and both scrollbars.
        /// </summary>
        private void ResizeImage()
        {
            if (map != null)
            {
                if (manualSize.IsEmpty)
                {
                    // Example: a 576x554 panel gives a 566x544 bitmap. The scroll minimum then
                    // stays below the panel size and no scrollbars appear. A panel of 10 pixels or
                    // less still gets a bitmap of one pixel.
                    map.Image = new Bitmap(Math.Max(1, scrollPanel.Size.Width - 10), Math.Max(1, scrollPanel.Size.Height - 10));
                }
                else
                {
                    map.Image = new Bitmap(manualSize.Width, manualSize.Height);
                }

                scrollPanel.AutoScrollMinSize = map.Image.Size;
                UpdateGraphics();
            }
        }

        void MapControl_Resize(object sender, EventArgs e)
        {
            ResizeImage();
        }

        void selectSize_TextUpdate(object sender, EventArgs e)
        {
            SizeUpdate();
        }

        void selectSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            SizeUpdate();
        }

        /// <summary>
        /// A positive integer gives a square bitmap, so "1500" makes 1500x1500. Empty text, words,
        /// zero or negatives switch back to the panel-following size. Both branches rebuild the
        /// bitmap.
        /// </summary>
        private void SizeUpdate()
        {
            int value;
            if (int.TryParse(selectSize.Text, out value) && value>0)
            {
                ManualSize = new Size(value, value);
                ResizeImage();
            }
            else
            {
                ManualSize = new Size();
                ResizeImage();
            }

        }


        /// <summary>
        /// Separator and heading strings are ignored and the previous selection stays. A real
        /// choice resets the marker size to 2 for the universe and to 25 for a region or
        /// constellation, overriding the marker box.
        /// </summary>
        void selectItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(selectItem.SelectedIndex==0 || (! (selectItem.SelectedItem is string) ))
            {
                selectedObject = selectItem.SelectedItem;
                if (selectedObject is string)
                {
                    map.PointSize = 2;
                }
                else if (selectedObject is Constellation)
                {
                    map.PointSize = 25;
                }
                else if (selectedObject is Region)
                {
                    map.PointSize = 25;
                }
                UpdateGraphics();
            }
        }

        /// <summary>
        /// Holds the last real choice: the index-0 string, a Region or a Constellation. It stays
        /// null until the user picks one, so redraws from resizing or option changes before that do
        /// nothing.
        /// </summary>
        object selectedObject;
        /// <summary>
        /// Draws on the calling thread: the whole map for the string, otherwise only the chosen
        /// region or constellation. The picture box gets map.Image again because ResizeImage may
        /// have replaced the bitmap.
        /// </summary>
        private void UpdateGraphics()
        {
            if(selectedObject==null)
            {
                return;
            }
            if (selectedObject is string)
            {
                map.CreateMap();
            }
            else if (selectedObject is Constellation)
            {
                map.CreateMap((Constellation)selectedObject);
            }
            else if (selectedObject is Region)
            {
                map.CreateMap((Region)selectedObject);
            }
            imageOut.Image = map.Image;
        }

        /// <summary>
        /// Uses the same choice of map as UpdateGraphics, but takes the item from the worker's
        /// argument instead of selectedObject.
        /// </summary>
        void BackgroundUpdateGraphics(object sender, DoWorkEventArgs e)
        {
            object item = e.Argument;
            if (item is string)
            {
                map.CreateMap();
            }
            else if (item is Constellation)
            {
                map.CreateMap((Constellation)item);
            }
            else if (item is Region)
            {
                map.CreateMap((Region)item);
            }
            imageOut.Image = map.Image;
        }


        void showNames_CheckedChanged(object sender, EventArgs e)
        {
            map.ShowNames = showNames.Checked;
            UpdateGraphics();
        }

        void selectMarkerSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            MarkerUpdate();
        }

        void selectMarkerSize_TextUpdate(object sender, EventArgs e)
        {
            MarkerUpdate();
        }

        /// <summary>
        /// Only a positive number changes the size. With a '.' decimal separator, "7.5" gives 7.5;
        /// empty text or "0" keeps the old size and skips the redraw. Parsing uses the current
        /// culture.
        /// </summary>
        private void MarkerUpdate()
        {
            float value;
            if (float.TryParse(selectMarkerSize.Text, out value) && value > 0)
            {
                map.PointSize = value;
                UpdateGraphics();
            }
        }

        /// <summary>
        /// The pointer position in the picture box goes to FindSystem unchanged. Without a host
        /// handler, the tooltip shows the system name, or is cleared when no system is found.
        /// </summary>
        void imageOut_MouseMove(object sender, MouseEventArgs e)
        {
            SolarSystem system= map.FindSystem(new PointF(e.X,e.Y));
            if (ToolTipDrawing != null)
            {
                tooltip.SetToolTip(imageOut, ToolTipDrawing(system));
            }
            else
            {
                if (system == null) { tooltip.SetToolTip(imageOut, null); return; }
                tooltip.SetToolTip(imageOut, system.Name);
            }
        }

        /// <summary>
        /// Cancelling the dialog does nothing. The bitmap is always written as PNG, whatever
        /// extension the user types.
        /// </summary>
        void saveImage_Click(object sender, EventArgs e)
        {
            DialogResult rslt=saveImageDialog.ShowDialog();
            if(rslt!=DialogResult.OK)return;
            map.Image.Save(saveImageDialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
        }
    }
}
