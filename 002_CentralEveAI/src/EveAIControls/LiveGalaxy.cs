/*
 * Shows a galaxy map marked by alliance sovereignty, beside a list of alliances ranked by how many
 * systems they hold. Map entries come either from the EVE server (UpdateData) or from a saved XML
 * file (loadFile_Click). Both paths end in InternalUpdate, which rebuilds the ranked alliances
 * list from liveData and allianceData. The map's per-system drawing and tooltip callbacks look
 * each system up in liveData by name. Each alliance's rank in alliances picks its brush, so map
 * squares and list swatches share colours. Init must supply the DataCore before the map can draw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EveAI;
using EveAI.Live;
using CentralEveAI;

namespace EveAIControls
{
    public class LiveGalaxy : UserControl
    {
        public LiveGalaxy()
        {
            InitializeComponent();
            // The map control calls back here for each system's marker and hover text, so what it
            // shows depends on liveData.
            mapControl.MapPointDrawing += new MapPointDrawingEventHandler(mapControl_MapPointDrawing);
            mapControl.ToolTipDrawing += new ToolTipEventHandler(mapControl_ToolTipDrawing);
            liveData.PersistData = true;
            allianceData.PersistData = true;
            // The brush table is built in a fixed order: black first, then ten solid colours, then
            // seven hatch patterns over the same ten colours, giving 81 brushes. The alliance
            // ranked first therefore gets black, ranks 2 to 11 get solid colours, and ranks beyond
            // 81 fall back to white.
            allianceBrushes.Add(new SolidBrush(Color.Black));
            foreach (Color element in allianceColors)
            {
                allianceBrushes.Add(new SolidBrush(element));
            }
            foreach (Color element in allianceColors)
            {
                allianceBrushes.Add(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.DarkUpwardDiagonal, element));
            }
            foreach (Color element in allianceColors)
            {
                allianceBrushes.Add(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.DarkVertical, element));
            }
            foreach (Color element in allianceColors)
            {
                allianceBrushes.Add(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.DarkDownwardDiagonal, element));
            }
            foreach (Color element in allianceColors)
            {
                allianceBrushes.Add(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.DarkHorizontal, element));
            }
            foreach (Color element in allianceColors)
            {
                allianceBrushes.Add(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Wave, element));
            }
            foreach (Color element in allianceColors)
            {
                allianceBrushes.Add(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.DiagonalCross, element));
            }
            foreach (Color element in allianceColors)
            {
                allianceBrushes.Add(new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.SmallConfetti, element));
            }
        }

        private MapData liveData = new MapData();
        private AllianceData allianceData = new AllianceData();
        private Color[] sovereignty = new Color[4] { Color.White,
            Color.Yellow, Color.Blue, Color.Green };
        private Color[] allianceColors = new Color[10] { Color.Blue, 
            Color.Yellow, Color.Green, Color.Red, Color.Brown, Color.Violet, Color.Pink, Color.Olive, Color.Aqua, Color.Lime };

        private List<Brush> allianceBrushes = new List<Brush>();

        #region MapData tooltip

        /// <summary>
        /// Returns text for the first liveData entry whose system name matches, or an empty string
        /// for a null system or an unlisted one. An alliance ID with no known name is shown as its
        /// number.
        /// </summary>
        string mapControl_ToolTipDrawing(SolarSystem system)
        {
            if (system == null)
            {
                return String.Empty;
            }
            foreach (MapEntry entry in liveData.Data)
            {
                if (entry.SolarSystemName == system.Name)
                {
                    string allianceName = allianceData.DataDictionary.ContainsKey(entry.AllianceID)
                        ? allianceData.DataDictionary[entry.AllianceID].Name
                        : entry.AllianceID.ToString();
                    return entry.SolarSystemName + Environment.NewLine + "Alliance: " +
                        allianceName + Environment.NewLine +
                        "Sovereignty:" + entry.SovereigntyLevel + Environment.NewLine +
                        "Constellation:" + entry.ConstellationSovereignty;
                }
            }
            return String.Empty;
        }

        #endregion

        #region Init & data update functionality
        private DataCore core;
        /// <summary>
        /// Hands the shared DataCore to the map control and gives the map a light grey line pen.
        /// </summary>
        public void Init(DataCore core)
        {
            this.core = core;
            mapControl.Core = core;
            mapControl.Map.LinePen = new Pen(Color.LightGray);
        }

        public void UpdateData()
        {
            // The status text is set and painted by Refresh before the server requests block the
            // UI thread.
            timeOut.Text = "Requesting data from EVE server...";
            this.Refresh();
            // Alliance names are fetched before map data so InternalUpdate can label alliances. If
            // the map request reports failure, InternalUpdate is skipped and the list keeps its
            // previous contents.
            allianceData.UpdateData(true);
            if (!liveData.UpdateData())
            {
                timeOut.Text = "Request failed";
                return;
            }
            InternalUpdate();
        }

        private void loadFile_Click(object sender, EventArgs e)
        {
            // Presets the dialog to an "*.xml" pattern in the current directory so it opens there.
            openFileDialog.FileName = System.IO.Path.Combine(Environment.CurrentDirectory, "*.xml");
            DialogResult result = openFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                string filename = openFileDialog.FileName;
                liveData.UpdateData(filename);
                InternalUpdate();
            }
        }

        /// <summary>
        /// Groups liveData entries by AllianceID into holders that count systems. For example,
        /// entries with IDs 7, 7 and 0 yield holders (7, 2) and (0, 1). The status then reads
        /// "Alliances: 2; Claimed Systems: 2", because ID 0 gets a holder but is excluded from the
        /// claimed total.
        /// </summary>
        private void InternalUpdate()
        {
            alliances = new List<AllianceDataHolder>();
            foreach (MapEntry element in liveData.Data)
            {
                // FindAlliance reads the static findID, so it must be assigned before each Find
                // call.
                findID = element.AllianceID;
                AllianceDataHolder holder = alliances.Find(FindAlliance);
                if (holder != null)
                {
                    holder.SystemCount++;
                }
                else
                {
                    if (allianceData.DataDictionary.ContainsKey(element.AllianceID))
                    {
                        alliances.Add(new AllianceDataHolder(element.AllianceID, 1, allianceData.DataDictionary[element.AllianceID].Name));
                    }
                    else
                    {
                        alliances.Add(new AllianceDataHolder(element.AllianceID, 1, element.AllianceID.ToString()));
                    }
                }
            }
            // Sorts by descending system count (see CompareTo), which fixes the rank each alliance
            // uses as its brush index on the map and in the list.
            alliances.Sort();
            factionsList.Items.Clear();
            int systemCount = 0;
            foreach (AllianceDataHolder element in alliances)
            {
                factionsList.Items.Add(element);
                if (element.AllianceID != 0)
                {
                    systemCount += element.SystemCount;
                }
            }
            timeOut.Text = liveData.UpdateTime.ToString() + "; Alliances: " + alliances.Count +
                "; Claimed Systems: " + systemCount;
        }

        /// <summary>
        /// One row per alliance ID with the number of systems it holds; this is also the item type
        /// shown in factionsList.
        /// </summary>
        private class AllianceDataHolder : IComparable<AllianceDataHolder>
        {
            public int AllianceID;
            public int SystemCount;
            public string Name;

            public AllianceDataHolder(int allianceID, int systemCount, string name)
            {
                this.AllianceID = allianceID;
                this.SystemCount = systemCount;
                this.Name = name;
            }

            public int CompareTo(AllianceDataHolder other)
            {
                // Arguments are swapped relative to the usual order, so larger counts sort first.
                return other.SystemCount.CompareTo(this.SystemCount);
            }

            public override string ToString()
            {
                // ID 0 marks systems without an alliance and gets its own label.
                if (AllianceID == 0)
                {
                    return SystemCount + " unclaimed Systems";
                }
                return (this.Name != null ? this.Name : AllianceID.ToString()) + ": " + SystemCount;
            }
        }
        #endregion


        #region Support Functions

        void mapControl_MapPointDrawing(MapServices map, Graphics g, PointF point, SolarSystem system)
        {
            // Linear scan with no break, so if several entries share a name the last one is drawn.
            MapEntry mapEntry = null;
            foreach (MapEntry entry in liveData.Data)
            {
                if (entry.SolarSystemName == system.Name)
                {
                    mapEntry = entry;
                }
            }
            if (mapEntry == null)
            {
                return;
            }

            // The halo diameter grows with ConstellationSovereignty, and at 0 the halo is skipped.
            // The gradient fades from half-transparent black at the centre to transparent at the
            // ellipse edge, so filling the bounding square leaves a round shadow.
            float baseSize = map.PointSize * mapEntry.ConstellationSovereignty;
            if (baseSize != 0)
            {
                System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
                path.AddEllipse(point.X - baseSize / 2, point.Y - baseSize / 2, baseSize, baseSize);
                System.Drawing.Drawing2D.PathGradientBrush halo = new System.Drawing.Drawing2D.PathGradientBrush(path);
                halo.CenterColor = Color.FromArgb(128, Color.Black);
                halo.SurroundColors = new Color[] { Color.Transparent };
                g.FillRectangle(halo, point.X - baseSize / 2, point.Y - baseSize / 2, baseSize, baseSize);
                halo.Dispose();
                path.Dispose();
            }
            // Stroke width grows with SovereigntyLevel. With PointSize 8 and level 2, the width is
            // 1 + 1 × 2 = 3 and shade is 1.5. The rectangle's origin is shifted by shade and its
            // size reduced by shade to allow for the wider stroke.
            float scaledPenSize = 1 + map.PointSize / 8f * mapEntry.SovereigntyLevel;
            float shade = scaledPenSize / 2;
            findID = mapEntry.AllianceID;
            // The alliance's rank in the sorted list selects the brush, matching the swatch
            // factionsList_DrawItem paints for that row.
            int allianceIndex = alliances.FindIndex(FindAlliance);
            Pen pen;
            if (allianceIndex >= allianceBrushes.Count)
            {
                pen = new Pen(Color.White, scaledPenSize);
            }
            else
            {
                pen = new Pen(allianceBrushes[allianceIndex], scaledPenSize);
            }
            float offset = map.PointSize / 2f;
            g.DrawRectangle(pen, point.X - offset + shade, point.Y - offset + shade, map.PointSize - shade, map.PointSize - shade);
            pen.Dispose();
            if (map.ShowNames)
            {
                g.DrawString(system.Name, SystemFonts.DefaultFont, Brushes.Black, point);
            }
        }

        /// <summary>
        /// Built by InternalUpdate and read by both drawing callbacks and the list drawing.
        /// </summary>
        List<AllianceDataHolder> alliances;
        /// <summary>
        /// Static search key for FindAlliance, because the predicate given to Find and FindIndex
        /// receives only the holder. It is shared across all instances.
        /// </summary>
        private static int findID;
        private static bool FindAlliance(AllianceDataHolder alliance)
        {
            if (alliance.AllianceID == findID) return true;
            return false;
        }

        #endregion

        #region UI Functions

        /// <summary>
        /// Owner-draws each row as a colour swatch as wide as the row is tall, then a grey bar and
        /// the holder's text. The bar divides the row's count by the count at index 1, or index 0
        /// when only one row exists. For 10 systems against 20, the bar fills half the width right
        /// of the swatch.
        /// </summary>
        private void factionsList_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
            {
                return;
            }
            Brush brush;
            int index = e.Index;
            // Rows past the 81 prepared brushes get a plain white swatch.
            if (index >= allianceBrushes.Count)
            {
                brush = Brushes.White;
            }
            else
            {
                brush = allianceBrushes[index];
            }
            int columnSize = e.Bounds.Height;
            e.Graphics.FillRectangle(brush, e.Bounds.Left, e.Bounds.Top, columnSize, columnSize);
            float barSize = (e.Bounds.Width - columnSize) * ((float)alliances[index].SystemCount / alliances[Math.Min(1, alliances.Count - 1)].SystemCount);
            e.Graphics.FillRectangle(Brushes.LightGray, e.Bounds.Left + columnSize, e.Bounds.Top, barSize, e.Bounds.Height);
            e.Graphics.DrawString(alliances[index].ToString(), e.Font, Brushes.Black,
                e.Bounds.Left + columnSize, e.Bounds.Top);
        }
        #endregion

        private void doUpdate_Click(object sender, EventArgs e)
        {
            UpdateData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LiveGalaxy));
            this.factionsList = new System.Windows.Forms.ListBox();
            this.doUpdate = new System.Windows.Forms.Button();
            this.timeOut = new System.Windows.Forms.Label();
            this.loadFile = new System.Windows.Forms.Button();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.mapControl = new CentralEveAI.MapControl();
            this.SuspendLayout();
            // 
            // factionsList
            // 
            this.factionsList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.factionsList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.factionsList.FormattingEnabled = true;
            this.factionsList.Location = new System.Drawing.Point(584, 11);
            this.factionsList.Name = "factionsList";
            this.factionsList.Size = new System.Drawing.Size(158, 537);
            this.factionsList.TabIndex = 1;
            this.factionsList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.factionsList_DrawItem);
            // 
            // doUpdate
            // 
            this.doUpdate.ImageIndex = 1;
            this.doUpdate.ImageList = this.imageList;
            this.doUpdate.Location = new System.Drawing.Point(36, 3);
            this.doUpdate.Name = "doUpdate";
            this.doUpdate.Size = new System.Drawing.Size(72, 23);
            this.doUpdate.TabIndex = 2;
            this.doUpdate.Text = "Update";
            this.doUpdate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.doUpdate.UseVisualStyleBackColor = true;
            this.doUpdate.Click += new System.EventHandler(this.doUpdate_Click);
            // 
            // timeOut
            // 
            this.timeOut.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.timeOut.Location = new System.Drawing.Point(114, 8);
            this.timeOut.Name = "timeOut";
            this.timeOut.Size = new System.Drawing.Size(464, 18);
            this.timeOut.TabIndex = 3;
            // 
            // loadFile
            // 
            this.loadFile.ImageIndex = 0;
            this.loadFile.ImageList = this.imageList;
            this.loadFile.Location = new System.Drawing.Point(3, 3);
            this.loadFile.Name = "loadFile";
            this.loadFile.Size = new System.Drawing.Size(27, 23);
            this.loadFile.TabIndex = 6;
            this.loadFile.UseVisualStyleBackColor = true;
            this.loadFile.Click += new System.EventHandler(this.loadFile_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList.Images.SetKeyName(0, "Control_OpenFileDialog.bmp");
            this.imageList.Images.SetKeyName(1, "genericInternet.bmp");
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "xml";
            this.openFileDialog.FileName = "*.*";
            this.openFileDialog.Filter = "XML files|*.xml";
            this.openFileDialog.Title = "Open existing file";
            // 
            // mapControl
            // 
            this.mapControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mapControl.Core = null;
            this.mapControl.Location = new System.Drawing.Point(3, 32);
            this.mapControl.ManualSize = new System.Drawing.Size(0, 0);
            this.mapControl.Name = "mapControl";
            this.mapControl.Size = new System.Drawing.Size(575, 516);
            this.mapControl.TabIndex = 0;
            // 
            // LiveGalaxy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.loadFile);
            this.Controls.Add(this.timeOut);
            this.Controls.Add(this.doUpdate);
            this.Controls.Add(this.factionsList);
            this.Controls.Add(this.mapControl);
            this.Name = "LiveGalaxy";
            this.Size = new System.Drawing.Size(742, 551);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private CentralEveAI.MapControl mapControl;
        private System.Windows.Forms.ListBox factionsList;
        private System.Windows.Forms.Button doUpdate;
        private System.Windows.Forms.Label timeOut;
        private System.Windows.Forms.Button loadFile;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
