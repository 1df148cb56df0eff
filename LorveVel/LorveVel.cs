/*
 * Hosts a GMap.NET map in a WinForms user control that shows a car marker and a layer of POD arrow
 * markers, and reports POD edits to the host through three events. The host adds PODs either one
 * at a time or as a batch. A timer drains a batch in chunks and then runs an optional callback.
 * Mouse handlers let the user add a POD by double-clicking empty map, drag one with the left
 * button, rotate one with left or right clicks, and delete one with the middle button. The
 * overlays, the car marker and the flags are static fields, so every instance of the control
 * shares them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;

namespace LorveVel
{

    public class LorveVel : UserControl
    {
        /// <summary>
        /// Set when the car is first shown and set back to null when it is hidden;
        /// Show_Or_Hide_Car_On_Map is the only code that writes it.
        /// </summary>
        static GMapMarker Car_Marker;
      

        #region Events

        /// <summary>
        /// Raised on a double-click over empty map. The handler assigns the new POD's ID to
        /// Result_POD; leaving it at uint.MaxValue tells the control not to draw a marker.
        /// </summary>
        public delegate void On_Add_New_POD(double Lat,double Long,int Heaading, ref uint Result_POD );
        public event On_Add_New_POD On_Add_New_POD_Event;

        /// <summary>
        /// Raised after a POD is rotated by a click, or released after a left-button press, with
        /// its current position and its heading cast to int.
        /// </summary>
        public delegate void On_Update_POD(uint POD_ID, double Lat,double Long, int Heaading );
        public event On_Update_POD On_Update_POD_Event;

        /// <summary>
        /// Raised after the user confirms deleting a POD with the middle button; by then the marker
        /// has already been removed from the overlay.
        /// </summary>
        public delegate void On_Delete_POD(uint POD_ID);
        public event On_Delete_POD On_Delete_POD_Event;

        #endregion

        #region Private Data Members

        static readonly GMapOverlay top = new GMapOverlay();
        /// <summary>
        /// Meant to hold VELRADORArrowMarker items only, because the ID searches below cast each
        /// marker to that type.
        /// </summary>
        internal static readonly GMapOverlay PODs_Locations_OverLay = new GMapOverlay("PODs_Locations_OverLay");
        /// <summary>
        /// Holds at most one car marker, since Show_Or_Hide_Car_On_Map adds a marker only while
        /// this overlay is empty.
        /// </summary>
        internal static readonly GMapOverlay Car_Location_OverLay = new GMapOverlay("Car_Location_OverLay");

        /// <summary>
        /// Drag target, set by On_Map_Mouse_Down, moved by On_Map_Mouse_Move and set back to null
        /// by On_Map_Mouse_Up.
        /// </summary>
        static VELRADORArrowMarker currentMarker = null;
        static bool MapFallowAfterCar = true;
        static bool Draw_POD_Radius_If_Need = true;

        /// <summary>
        /// True from a left press on a POD until the left button is released; On_Map_Mouse_Move
        /// moves the marker only while it is set.
        /// </summary>
        static bool isMouseDown = false;

        /// <summary>
        /// Callback for the current batch, run once by Add_Icons_Timer_Tick when the queue empties
        /// and then set back to null.
        /// </summary>
        static EventHandler CallBack_Function = null;
        /// <summary>
        /// Rows still waiting to be added by the timer; each row uses the 11-item layout read by
        /// Add_POD_To_Map.
        /// </summary>
        static List<List<object>> PODs_List_To_Add = new List<List<object>>();

        #endregion

        #region Construction

        public LorveVel()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Data Members

        /// <summary>
        /// When true, every car position update also re-centres the map on the car.
        /// </summary>
        public bool Map_Fallow_After_Car
        {
            get
            {
                return MapFallowAfterCar;
            }
            set
            {
                MapFallowAfterCar = value;
            }
        }

        /// <summary>
        /// Changing this flag repaints the map at once, so existing markers are redrawn with or
        /// without their radius without waiting for another redraw.
        /// </summary>
        public bool Draw_POD_Radius_If_Needed
        {
            get
            {
                return Draw_POD_Radius_If_Need;
            }
            set
            {
                Draw_POD_Radius_If_Need = value;

                Main_Map.Update();
                Main_Map.Refresh();
            }
        }

        #endregion

        #region Map Operations

        /// <summary>
        /// Static, so it can be read without a control instance; it simply returns the shared flag.
        /// </summary>
        public static bool Is_Need_To_Draw_Radius()
        {
            if(Draw_POD_Radius_If_Need)
                return true;

            return false;
        }

        /// <summary>
        /// Runs when the map control loads and replaces the designer's zoom settings: MaxZoom goes
        /// from 17 to 18 and the view starts at zoom 14 around a fixed start point. The two
        /// overlays are attached here, so markers added before the control loads are held but not
        /// shown until then.
        /// </summary>
        private void Main_Map_Load(object sender, EventArgs e)
        {
            Main_Map.MapProvider = VELRADORMapProvider.Instance;
            Main_Map.Position = new PointLatLng(31.776708, 35.2344870);

            Main_Map.MinZoom = 2;
            Main_Map.MaxZoom = 18;
            Main_Map.Zoom = 14;

            Main_Map.IgnoreMarkerOnMouseWheel = true;
            Main_Map.ShowCenter = false;
            
            Main_Map.Overlays.Add(PODs_Locations_OverLay);
            Main_Map.Overlays.Add(Car_Location_OverLay);
        }

        /// <summary>
        /// The marker is created only while the car overlay is empty; later calls just move it.
        /// Hiding clears the overlay and sets the field to null, so the next show creates a new
        /// marker. Any exception is swallowed.
        /// </summary>
        public void Show_Or_Hide_Car_On_Map(bool Show, double Lat, double Long)
        {
            try
            {
                if (Show)
                {
                    if (Car_Location_OverLay.Markers.Count == 0)
                    {
                        Car_Marker = new GMarkerGoogle(new PointLatLng(Lat, Long), Properties.Resources.Car);
                        Car_Location_OverLay.Markers.Add(Car_Marker);
                    }

                    Car_Marker.Position = new PointLatLng(Lat, Long);
                    // Recomputes the marker's screen coordinates from its new latitude and
                    // longitude so it is drawn in the right place.
                    Main_Map.UpdateMarkerLocalPosition(Car_Marker);

                    if (MapFallowAfterCar)
                        Main_Map.Position = Car_Marker.Position;
                }
                else
                {
                    Car_Location_OverLay.Markers.Clear();
                    Car_Marker = null;
                }
            }
            catch { }
        }

        #endregion

        #region POD's Handling

        /// <summary>
        /// Searches by ID in a straight loop that stops at the first match, then centres on that
        /// marker and zooms to MaxZoom. An unknown ID leaves the view unchanged.
        /// </summary>
        public void Show_POD_On_Map_Center(uint POD_ID)
        {
            try
            {
                if (PODs_Locations_OverLay.Markers != null && PODs_Locations_OverLay.Markers.Count > 0)
                {
                    for (int Index = 0; Index < PODs_Locations_OverLay.Markers.Count; Index++)
                    {
                        if (((VELRADORArrowMarker)PODs_Locations_OverLay.Markers[Index]).POD_ID == POD_ID)
                        {
                            Main_Map.UpdateMarkerLocalPosition((VELRADORArrowMarker)PODs_Locations_OverLay.Markers[Index]);
                            Main_Map.Position = ((VELRADORArrowMarker)PODs_Locations_OverLay.Markers[Index]).Position;
                            Main_Map.Zoom = Main_Map.MaxZoom;
                            break;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Replaces any batch still pending: the timer is stopped and the queue emptied before the
        /// new rows are copied in. A null or empty list leaves the queue empty and the timer
        /// stopped, and the callback passed with it is never stored or called.
        /// </summary>
        public void Add_PODs_List_To_Map(List<List<object>> _PODsList, EventHandler _CallBack_Function = null)
        {
            try
            {
                Add_Icons_Timer.Stop();
                PODs_List_To_Add.Clear();
            }
            catch { }

            if (_PODsList != null && _PODsList.Count > 0)
            {
                PODs_List_To_Add.AddRange(_PODsList);

                CallBack_Function = _CallBack_Function;
                Add_Icons_Timer.Start();
            }
        }

        /// <summary>
        /// Expects at least 11 items in this order: ID, latitude, longitude, type, name, address,
        /// max speed, the two alert values, effect radius and heading. Shorter lists are ignored. A
        /// failed conversion, such as a type outside the Int16 range, drops the row silently. IDs
        /// are not checked for duplicates, so adding an existing ID gives a second marker.
        /// </summary>
        public void Add_POD_To_Map(List<object> POD_Data)
        {
            try
            {
                if (POD_Data != null && POD_Data.Count >= 11)
                {
                    uint POD_ID = Convert.ToUInt32(POD_Data[0]);
                    double Lat = Convert.ToDouble(POD_Data[1]);
                    double Long = Convert.ToDouble(POD_Data[2]);
                    int POD_Custom_Type = Convert.ToInt16(POD_Data[3]);
                    string POD_Name = Convert.ToString(POD_Data[4]);
                    string POD_Address = Convert.ToString(POD_Data[5]);
                    uint Max_Speed = Convert.ToUInt32(POD_Data[6]);
                    string Alert_On_Arrive_Max_Speed = Convert.ToString(POD_Data[7]);
                    string Alert_On_Arrive_Radius = Convert.ToString(POD_Data[8]);
                    string POD_Effect_Radius = Convert.ToString(POD_Data[9]);
                    string POD_Heading = Convert.ToString(POD_Data[10]);

                    // Rows outside these bounds are skipped, and the caller is not told.
                    if (Lat >= -90000000.0 && Lat <= 90000000.0 && Long >= -180000000.0 && Long <= 180000000.0)
                    {
                        PODs_Locations_OverLay.Markers.Add(new VELRADORArrowMarker(POD_ID,
                                                                              POD_Custom_Type,
                                                                              POD_Name,
                                                                              POD_Address,
                                                                              Max_Speed,
                                                                              Alert_On_Arrive_Max_Speed,
                                                                              Alert_On_Arrive_Radius,
                                                                              POD_Effect_Radius,
                                                                              POD_Heading,
                                                                              new PointLatLng(Lat, Long)));
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Removes only the first marker with this ID. Breaking right after RemoveAt also stops the
        /// loop from reading the list after its items have shifted.
        /// </summary>
        public void Remove_POD_From_Map(uint POD_ID)
        {
            try
            {
                if (PODs_Locations_OverLay.Markers != null && PODs_Locations_OverLay.Markers.Count > 0)
                {
                    for (int Index = 0; Index < PODs_Locations_OverLay.Markers.Count; Index++)
                    {
                        if (((VELRADORArrowMarker)PODs_Locations_OverLay.Markers[Index]).POD_ID == POD_ID)
                        {
                            PODs_Locations_OverLay.Markers.RemoveAt(Index);
                            break;
                        }
                    }
                }
            }
            catch { }
        }

        public void Remove_All_PODs_From_Map()
        {
            try
            {
                PODs_Locations_OverLay.Markers.Clear();
            }
            catch { }
        }

        /// <summary>
        /// Works as remove then add, so if the new row is rejected the old marker is gone as well.
        /// Update and Refresh then repaint the map at once.
        /// </summary>
        public void Add_Or_Update_POD_On_Map(List<object> POD_Data)
        {
            try
            {
                if (POD_Data != null && POD_Data.Count >= 11)
                {
                    uint POD_ID = Convert.ToUInt32(POD_Data[0]);

                    Remove_POD_From_Map(POD_ID);
                    Add_POD_To_Map(POD_Data);

                    Main_Map.Update();
                    Main_Map.Refresh();
                }
            }
            catch { }
        }

        #endregion

        #region Map Events Handling

        /// <summary>
        /// Double-clicks on a marker are ignored. The clicked screen point is turned into a
        /// latitude and longitude and offered to the host; uint.MaxValue means no ID was assigned,
        /// so a marker with fixed default values is added only when the handler replaced it.
        /// </summary>
        private void On_Map_Double_Click(object sender, MouseEventArgs e)
        {
            try
            {
                if (!Main_Map.IsMouseOverMarker)
                {
                    uint POD_ID = uint.MaxValue;
                    PointLatLng point = Main_Map.FromLocalToLatLng(e.X, e.Y);

                    On_Add_New_POD_Event(point.Lat, point.Lng, 0, ref POD_ID);

                    if (POD_ID != uint.MaxValue)
                        PODs_Locations_OverLay.Markers.Add(new VELRADORArrowMarker(POD_ID,
                                                                          0,
                                                                          "Fixed Camera",
                                                                          "50",
                                                                          0,
                                                                          "15",
                                                                          "5",
                                                                          "",
                                                                          "",
                                                                          point));
                }
            }
            catch { }
        }

        /// <summary>
        /// Handles marker clicks by button: the middle button asks for confirmation and then
        /// deletes the POD, while the right and left buttons rotate the arrow and report its new
        /// heading through On_Update_POD_Event.
        /// </summary>
        private void On_Map_Marker_Click(GMapMarker item, MouseEventArgs e)
        {
            try
            {
                // Clicks on a marker that is not an VELRADORArrowMarker, such as the car, throw here
                // and are silently ignored.
                VELRADORArrowMarker POD_Marker = (VELRADORArrowMarker)item;

                if (POD_Marker != null)
                {
                    if (e.Button == MouseButtons.Middle)
                    {
                        if (MessageBox.Show("Are You Sure That You Want To Delete POD # " + POD_Marker.POD_ID.ToString() + " From POD's List",
                                                   "VELRADOR Map",
                                                    MessageBoxButtons.YesNoCancel,
                                                     MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // The marker leaves the overlay before the host is told, so the
                            // overlay no longer holds it when the event runs.
                            PODs_Locations_OverLay.Markers.Remove(item);
                            On_Delete_POD_Event(POD_Marker.POD_ID);
                        }

                    }
                    else if (e.Button == MouseButtons.Right)
                    {
                        POD_Marker.Rotate_To_Right();
                        On_Update_POD_Event(POD_Marker.POD_ID, POD_Marker.Position.Lat, POD_Marker.Position.Lng, (int)POD_Marker.POD_Heading);
                    }
                    else if (e.Button == MouseButtons.Left)
                    {
                        POD_Marker.Rotate_To_Left();
                        On_Update_POD_Event(POD_Marker.POD_ID, POD_Marker.Position.Lat, POD_Marker.Position.Lng, (int)POD_Marker.POD_Heading);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Picks the first POD marker under the cursor as the drag target. A left press anywhere
        /// that is not over a marker changes nothing, so a later move does not move any marker.
        /// </summary>
        private void On_Map_Mouse_Down(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (Main_Map.IsMouseOverMarker)
                {
                    if (PODs_Locations_OverLay.Markers != null && PODs_Locations_OverLay.Markers.Count > 0)
                    {
                        for (int Index = 0; Index < PODs_Locations_OverLay.Markers.Count; Index++)
                        {
                            if (PODs_Locations_OverLay.Markers[Index].IsMouseOver)
                            {
                                try
                                {
                                    // isMouseDown is set before the cast, so if the cast fails the
                                    // mouse still counts as down and moves only repaint the map.
                                    isMouseDown = true;
                                    currentMarker = (VELRADORArrowMarker)PODs_Locations_OverLay.Markers[Index];
                                }
                                catch { }

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reports the dragged marker's final position even when it did not move, then ends the
        /// drag.
        /// </summary>
        private void On_Map_Mouse_Up(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    isMouseDown = false;

                    if (currentMarker != null)
                        On_Update_POD_Event(currentMarker.POD_ID, currentMarker.Position.Lat, currentMarker.Position.Lng, (int)currentMarker.POD_Heading);

                    currentMarker = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// While the left button is held after a press on a POD, the marker follows the cursor, and
        /// the map is repainted on every move.
        /// </summary>
        private void On_Map_Mouse_Move(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (isMouseDown)
                    {
                        if (currentMarker != null)
                        {
                            currentMarker.Position = Main_Map.FromLocalToLatLng(e.X, e.Y);
                        }

                        Main_Map.Refresh();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Geocodes the typed text through the map provider. The map moves and zooms in only when a
        /// point comes back with a success status; otherwise a message box shows the text that was
        /// not found.
        /// </summary>
        private void Go_To_Button_Click(object sender, EventArgs e)
        {
            GeoCoderStatusCode status;
            PointLatLng? pos = VELRADORMapProvider.Instance.GetPoint(Search_Location_TextBox.Text, out status);
            if (pos != null && status == GeoCoderStatusCode.G_GEO_SUCCESS)
            {
                Main_Map.Position = pos.Value;
                Main_Map.Zoom = Main_Map.MaxZoom;
            }
            else
            {
                MessageBox.Show("Can't find: '" + Search_Location_TextBox.Text + "'", "VELRADOR Map", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Stops the timer, adds up to 1000 queued rows, and restarts the timer if rows remain, so
        /// the UI thread handles other messages between chunks. Each row is removed from the queue
        /// even if adding it failed. With 2500 rows, the ticks add 1000, then 1000, then 500, and
        /// only then is the callback run once and cleared.
        /// </summary>
        private void Add_Icons_Timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The counter is a UInt16, so this chunk size must stay at or below 65535.
                UInt16 Num_Of_Tasks_To_Be_Done = 1000;

                Add_Icons_Timer.Stop();

                while (PODs_List_To_Add.Count > 0 && Num_Of_Tasks_To_Be_Done > 0)
                {
                    try
                    {
                        Add_POD_To_Map(PODs_List_To_Add[0]);
                    }
                    catch { }

                    PODs_List_To_Add.RemoveAt(0);
                    Num_Of_Tasks_To_Be_Done--;
                }


                if (PODs_List_To_Add.Count == 0)
                {
                    Add_Icons_Timer.Stop();

                    if (CallBack_Function != null)
                        CallBack_Function(new object(), new EventArgs());

                    CallBack_Function = null;
                }
                else
                    Add_Icons_Timer.Start();
            }
            catch { }
        }
        #endregion

        #region Component Designer

        private IContainer components = null;
        private GMapControl Main_Map;
        private PictureBox pictureBox1;
        private TextBox Search_Location_TextBox;
        private Button Go_To_Button;
        private Timer Add_Icons_Timer;

        /// <summary>
        /// Disposing the designer container also disposes Add_Icons_Timer, which was created with
        /// that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the map fills the control, the search box and Go button are anchored
        /// to the top right, and the logo to the bottom left. Once started, the timer ticks every
        /// millisecond. The MaxZoom and Zoom values set here are replaced later in Main_Map_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LorveVel));
            this.Main_Map = new GMap.NET.WindowsForms.GMapControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.Search_Location_TextBox = new System.Windows.Forms.TextBox();
            this.Go_To_Button = new System.Windows.Forms.Button();
            this.Add_Icons_Timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // Main_Map
            // 
            this.Main_Map.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.Main_Map.Bearing = 0F;
            this.Main_Map.CanDragMap = true;
            this.Main_Map.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Main_Map.EmptyTileColor = System.Drawing.Color.Navy;
            this.Main_Map.GrayScaleMode = false;
            this.Main_Map.HelperLineOption = GMap.NET.WindowsForms.HelperLineOptions.DontShow;
            this.Main_Map.LevelsKeepInMemmory = 5;
            this.Main_Map.Location = new System.Drawing.Point(0, 0);
            this.Main_Map.MarkersEnabled = true;
            this.Main_Map.MaxZoom = 17;
            this.Main_Map.MinZoom = 2;
            this.Main_Map.MouseWheelZoomType = GMap.NET.MouseWheelZoomType.MousePositionAndCenter;
            this.Main_Map.Name = "Main_Map";
            this.Main_Map.NegativeMode = false;
            this.Main_Map.PolygonsEnabled = true;
            this.Main_Map.RetryLoadTile = 0;
            this.Main_Map.RoutesEnabled = false;
            this.Main_Map.ScaleMode = GMap.NET.WindowsForms.ScaleModes.Integer;
            this.Main_Map.SelectedAreaFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(65)))), ((int)(((byte)(105)))), ((int)(((byte)(225)))));
            this.Main_Map.ShowTileGridLines = false;
            this.Main_Map.Size = new System.Drawing.Size(555, 375);
            this.Main_Map.TabIndex = 1;
            this.Main_Map.Zoom = 0D;
            this.Main_Map.OnMarkerClick += new GMap.NET.WindowsForms.MarkerClick(this.On_Map_Marker_Click);
            this.Main_Map.Load += new System.EventHandler(this.Main_Map_Load);
            this.Main_Map.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.On_Map_Double_Click);
            this.Main_Map.MouseDown += new System.Windows.Forms.MouseEventHandler(this.On_Map_Mouse_Down);
            this.Main_Map.MouseMove += new System.Windows.Forms.MouseEventHandler(this.On_Map_Mouse_Move);
            this.Main_Map.MouseUp += new System.Windows.Forms.MouseEventHandler(this.On_Map_Mouse_Up);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Image = global::LorveVel.Properties.Resources.velrador_logo;
            this.pictureBox1.Location = new System.Drawing.Point(9, 345);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(62, 21);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // Search_Location_TextBox
            // 
            this.Search_Location_TextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Search_Location_TextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.Search_Location_TextBox.ForeColor = System.Drawing.Color.Blue;
            this.Search_Location_TextBox.Location = new System.Drawing.Point(360, 7);
            this.Search_Location_TextBox.Name = "Search_Location_TextBox";
            this.Search_Location_TextBox.Size = new System.Drawing.Size(156, 22);
            this.Search_Location_TextBox.TabIndex = 4;
            // 
            // Go_To_Button
            // 
            this.Go_To_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Go_To_Button.Image = ((System.Drawing.Image)(resources.GetObject("Go_To_Button.Image")));
            this.Go_To_Button.Location = new System.Drawing.Point(522, 3);
            this.Go_To_Button.Name = "Go_To_Button";
            this.Go_To_Button.Size = new System.Drawing.Size(30, 30);
            this.Go_To_Button.TabIndex = 5;
            this.Go_To_Button.UseVisualStyleBackColor = true;
            this.Go_To_Button.Click += new System.EventHandler(this.Go_To_Button_Click);
            // 
            // Add_Icons_Timer
            // 
            this.Add_Icons_Timer.Interval = 1;
            this.Add_Icons_Timer.Tick += new System.EventHandler(this.Add_Icons_Timer_Tick);
            // 
            // LorveVel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.Go_To_Button);
            this.Controls.Add(this.Search_Location_TextBox);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.Main_Map);
            this.Name = "LorveVel";
            this.Size = new System.Drawing.Size(555, 375);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
