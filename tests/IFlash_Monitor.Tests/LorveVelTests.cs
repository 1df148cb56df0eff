/*
 * Drives the LorveVel map control inside a real Form. Host clears the shared static overlays,
 * docks the control in a form, shows it and pumps messages until the map has finished its Load
 * setup. It reaches the private GMapControl through reflection. The tests cover bulk and single
 * POD marker changes, heading rotation and bitmap release, mouse gestures turned into add, update
 * and delete events, and the search box. Pump and Application.DoEvents process window messages on
 * the test thread, which has no Application.Run loop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GMap.NET;
using GMap.NET.WindowsForms;
using LorveVel;
using Xunit;

// The LorveVel overlays are static and the tests show forms: no test runs in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IFlash_Monitor.Tests
{
    public class LorveVelTests
    {
        /// <summary>A form hosting one LorveVel control, as the host program does.</summary>
        sealed class Host : IDisposable
        {
            public readonly Form Form = new Form();
            public readonly LorveVel.LorveVel Map = new LorveVel.LorveVel();
            /// <summary>
            /// The private GMapControl, read by reflection, so tests can convert pixels to
            /// coordinates and call its mouse handlers directly.
            /// </summary>
            public readonly GMapControl Main_Map;

            public Host()
            {
                // The overlays are static and shared by every LorveVel instance. Without clearing
                // them, markers from an earlier test would be counted here.
                LorveVel.LorveVel.PODs_Locations_OverLay.Markers.Clear();
                LorveVel.LorveVel.Car_Location_OverLay.Markers.Clear();

                // A fixed size keeps the pixel points used by the mouse test, up to (400, 300),
                // inside the map.
                Form.ClientSize = new System.Drawing.Size(555, 375);
                Map.Dock = DockStyle.Fill;
                Form.Controls.Add(Map);
                Main_Map = (GMapControl)typeof(LorveVel.LorveVel)
                    .GetField("Main_Map", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Map);
                Form.Show();
                // LorveVel sets up the map (provider, centre, zoom, overlays) on the map's Load.
                Assert.True(Pump(() => Main_Map.MapProvider != null));
                // 14 is the starting zoom set during that Load.
                Assert.Equal(14, Main_Map.Zoom);
            }

            /// <summary>
            /// Invokes the protected OnMouse* method on the map by reflection, bypassing the input
            /// queue, then pumps once so work queued by the handler runs before the next step.
            /// Double-clicks pass clicks = 2.
            /// </summary>
            public void Mouse(string method, MouseButtons button, int x, int y, int clicks = 1)
            {
                typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(Main_Map, new object[] { new MouseEventArgs(button, clicks, x, y, 0) });
                Application.DoEvents();
            }

            /// <summary>
            /// Press and release at the same pixel with no move between them, so no drag takes
            /// place.
            /// </summary>
            public void Click(MouseButtons button, int x, int y)
            {
                Mouse("OnMouseDown", button, x, y);
                Mouse("OnMouseUp", button, x, y);
            }

            public void Dispose()
            {
                // Pumping after disposal lets pending messages for the closed form run before the
                // next test builds a new one.
                Form.Dispose();
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Checks the condition, pumps messages and sleeps 5 ms, until it holds or the time runs
        /// out. The final check is returned, so a condition that turns true at the last moment
        /// still counts. Pump(() =&gt; false, n) serves as a plain pumped wait of n milliseconds.
        /// </summary>
        static bool Pump(Func<bool> done, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return done();
        }

        static IList<VELRADORArrowMarker> PODs
        {
            // A new list on each call, reflecting the overlay at that moment. Cast throws if any
            // marker is not a VELRADORArrowMarker.
            get { return LorveVel.LorveVel.PODs_Locations_OverLay.Markers.Cast<VELRADORArrowMarker>().ToList(); }
        }

        static VELRADORArrowMarker POD(uint id)
        {
            // Single throws when the id is missing or appears twice, so every lookup also checks
            // there is one marker per id.
            return PODs.Single(m => m.POD_ID == id);
        }

        /// <summary>In the order Add_POD_To_Map reads it (and the host's Get_Icon_Details_From_POD builds it).</summary>
        static List<object> PODData(uint id, double lat, double lng, short heading)
        {
            // Eleven items; index 6 holds the area as a uint and the last item the name. The
            // heading is a short, so 9999 fits.
            return new List<object> { id, lat, lng, heading, "Fixed Camera", "90", 150u, "15", "5", "", "POD " + id };
        }

        [Fact]
        public void PODs_List_Add_Update_And_Remove()
        {
            using (Host host = new Host())
            {
                // 1500 valid PODs take two timer ticks (1000 per tick); a 10-item POD is ignored.
                List<List<object>> list = new List<List<object>>();
                for (uint id = 1; id <= 1500; id++)
                    list.Add(PODData(id, 31.7 + id / 100000.0, 35.2, 0));
                // Cut to ten items, one short of what is read, so id 5000 must not show up.
                list.Add(PODData(5000, 31.7, 35.2, 0).Take(10).ToList());

                int callbacks = 0;
                host.Map.Add_PODs_List_To_Map(list, delegate { callbacks++; });

                Assert.True(Pump(() => callbacks > 0));
                // A further 200 ms of pumping would catch a second callback fired by a later tick.
                Pump(() => false, 200);
                Assert.Equal(1, callbacks);
                Assert.Equal(1500, PODs.Count);
                Assert.DoesNotContain(PODs, m => m.POD_ID == 5000);
                Assert.Equal("POD 1", POD(1).POD_Name);
                Assert.Equal(150u, POD(1).POD_Area);

                // Add or update keeps one marker per id, with the new data.
                host.Map.Add_Or_Update_POD_On_Map(PODData(2, 32.5, 34.9, 45));
                // 9999 is the all-directions heading, the same value the rotation test reaches
                // after 337.5.
                host.Map.Add_Or_Update_POD_On_Map(PODData(1501, 32.0, 35.0, 9999));
                Assert.Equal(1501, PODs.Count);
                Assert.Single(PODs, m => m.POD_ID == 2);
                Assert.Equal(32.5, POD(2).Position.Lat);
                Assert.Equal(34.9, POD(2).Position.Lng);
                Assert.Equal(45f, POD(2).POD_Heading);
                Assert.Equal(9999f, POD(1501).POD_Heading);

                // Too short data is ignored by add-or-update as well.
                host.Map.Add_Or_Update_POD_On_Map(PODData(3, 30.0, 30.0, 0).Take(10).ToList());
                // The position is still the bulk-load one, 31.7 + 0.00003, so the short list
                // changed nothing.
                Assert.Equal(31.7 + 3 / 100000.0, POD(3).Position.Lat);

                host.Map.Remove_POD_From_Map(2);
                Assert.Equal(1500, PODs.Count);
                Assert.DoesNotContain(PODs, m => m.POD_ID == 2);

                host.Map.Remove_All_PODs_From_Map();
                Assert.Empty(PODs);
            }
        }

        [Fact]
        public void Arrow_Marker_Rotates_In_22_5_Degree_Steps_With_The_Circle_At_Both_Ends()
        {
            // Starts at heading 0, so each right rotation below adds one 22.5 degree step.
            VELRADORArrowMarker marker = new VELRADORArrowMarker(1, 0, "Fixed Camera", "50", 0, "15", "5", "", "", new PointLatLng(31.7, 35.2));

            // Right: 0, 22.5 ... 337.5, then the circle (9999), then 0 again.
            for (int step = 1; step < 16; step++)
            {
                marker.Rotate_To_Right();
                Assert.Equal(step * 22.5f, marker.POD_Heading);
            }
            marker.Rotate_To_Right();
            Assert.Equal(9999f, marker.POD_Heading);
            Assert.Contains("Heading:From All Directions", marker.ToolTipText);
            marker.Rotate_To_Right();
            Assert.Equal(0f, marker.POD_Heading);

            // Left: 0 -> 337.5 -> 315; 22.5 -> 9999 -> 0.
            marker.Rotate_To_Left();
            Assert.Equal(337.5f, marker.POD_Heading);
            marker.Rotate_To_Left();
            Assert.Equal(315f, marker.POD_Heading);
            // Going left, the circle sits between 22.5 and 0. Going right, it sits between 337.5
            // and 0, and from 0 a left turn goes straight to 337.5.
            marker.POD_Heading = 22.5f;
            marker.Rotate_To_Left();
            Assert.Equal(9999f, marker.POD_Heading);
            marker.Rotate_To_Left();
            Assert.Equal(0f, marker.POD_Heading);

            // A heading between steps snaps to the next step on the right.
            marker.POD_Heading = 30f;
            marker.Rotate_To_Right();
            Assert.Equal(45f, marker.POD_Heading);

            // Each rebuild releases the bitmap it replaces, the circle's as well as an arrow's.
            FieldInfo Bitmap_Field = typeof(VELRADORArrowMarker).GetField("_Bitmap", BindingFlags.Instance | BindingFlags.NonPublic);
            // 9999 covers the circle's bitmap and 90 an arrow's.
            foreach (float heading in new[] { 9999f, 90f })
            {
                marker.POD_Heading = heading;
                System.Drawing.Image Old = (System.Drawing.Image)Bitmap_Field.GetValue(marker);
                marker.Rotate_To_Right();
                Assert.Throws<ArgumentException>(() => Old.Width);
            }
        }

        [Fact]
        public void Map_Mouse_Raises_Add_Update_And_Delete_Events()
        {
            using (Host host = new Host())
            {
                List<string> events = new List<string>();
                uint next_id = 77;
                // The id is passed by ref: what the handler leaves in it becomes the new marker's
                // id.
                host.Map.On_Add_New_POD_Event += (double lat, double lng, int heading, ref uint id) =>
                {
                    // Six decimals, so the text compares equal with points computed by
                    // FromLocalToLatLng.
                    events.Add(string.Format("add {0:0.000000} {1:0.000000} {2}", lat, lng, heading));
                    id = next_id;
                };
                host.Map.On_Update_POD_Event += (id, lat, lng, heading) =>
                    events.Add(string.Format("update {0} {1:0.000000} {2:0.000000} {3}", id, lat, lng, heading));
                host.Map.On_Delete_POD_Event += id => events.Add("delete " + id);

                // Double-click on empty map: the host gives the id, a marker with heading 0 appears there.
                PointLatLng at = host.Main_Map.FromLocalToLatLng(100, 100);
                host.Mouse("OnMouseDoubleClick", MouseButtons.Left, 100, 100, 2);
                Assert.Equal(new[] { string.Format("add {0:0.000000} {1:0.000000} 0", at.Lat, at.Lng) }, events);
                Assert.Equal(at, POD(77).Position);
                Assert.Equal(0f, POD(77).POD_Heading);

                // The host refusing (id left at uint.MaxValue) adds no marker; a double-click on a marker asks nothing.
                next_id = uint.MaxValue;
                host.Mouse("OnMouseDoubleClick", MouseButtons.Left, 300, 200, 2);
                Assert.Equal(2, events.Count);
                Assert.Single(PODs);
                // Pixel (100, 100) now lies on marker 77, so no add event is raised.
                host.Mouse("OnMouseDoubleClick", MouseButtons.Left, 100, 100, 2);
                Assert.Equal(2, events.Count);
                events.Clear();

                // Drag the marker: one update, on release, at the release point.
                host.Mouse("OnMouseDown", MouseButtons.Left, 100, 100);
                host.Mouse("OnMouseMove", MouseButtons.Left, 130, 110);
                host.Mouse("OnMouseMove", MouseButtons.Left, 150, 120);
                Assert.Empty(events);
                // The update comes only with the release. It carries the release pixel converted
                // to coordinates and the unchanged heading 0.
                host.Mouse("OnMouseUp", MouseButtons.Left, 150, 120);
                PointLatLng dropped = host.Main_Map.FromLocalToLatLng(150, 120);
                string where = string.Format("{0:0.000000} {1:0.000000}", dropped.Lat, dropped.Lng);
                Assert.Equal(new[] { "update 77 " + where + " 0" }, events);
                events.Clear();

                // A drag on empty map pans the map and sends nothing.
                PointLatLng centre = host.Main_Map.Position;
                host.Mouse("OnMouseDown", MouseButtons.Left, 400, 300);
                host.Mouse("OnMouseMove", MouseButtons.Left, 380, 300);
                host.Mouse("OnMouseUp", MouseButtons.Left, 380, 300);
                Assert.Empty(events);
                // Dragging left by 20 pixels moves the view east, so the centre longitude grows.
                // Restoring the centre afterwards keeps pixel (150, 120) on the marker.
                Assert.True(host.Main_Map.Position.Lng > centre.Lng);
                host.Main_Map.Position = centre;
                Application.DoEvents();

                // Right click rotates right, left click rotates left; each reports the heading.
                host.Click(MouseButtons.Right, 150, 120);
                // Right turns 0 into 22.5, which the event reports as the int 22.
                Assert.Equal(new[] { "update 77 " + where + " 22" }, events);
                events.Clear();
                host.Click(MouseButtons.Left, 150, 120);
                Assert.NotEmpty(events);
                // A left click from 22.5 gives 9999. More than one update may arrive for the
                // click, so each one is checked.
                Assert.All(events, e => Assert.Equal("update 77 " + where + " 9999", e));
                events.Clear();

                // Middle click asks first: No keeps the POD, Yes removes it and tells the host.
                Ui.Answer(DialogResult.No);
                host.Click(MouseButtons.Middle, 150, 120);
                Assert.Empty(events);
                Assert.Single(PODs);

                Ui.Answer(DialogResult.Yes);
                host.Click(MouseButtons.Middle, 150, 120);
                Assert.Equal(new[] { "delete 77" }, events);
                Assert.Empty(PODs);
            }
        }

        [Fact]
        public void Search_Box_Moves_The_Map_To_A_Position_Or_Says_It_Is_Not_Found()
        {
            using (Host host = new Host())
            {
                // Passing true to Controls.Find searches nested children, so the box and button
                // are found wherever they sit inside the control.
                TextBox box = (TextBox)host.Map.Controls.Find("Search_Location_TextBox", true)[0];
                Button go = (Button)host.Map.Controls.Find("Go_To_Button", true)[0];

                box.Text = "32.5,34.9";
                go.PerformClick();
                Assert.Equal(32.5, host.Main_Map.Position.Lat, 6);
                Assert.Equal(34.9, host.Main_Map.Position.Lng, 6);
                // A found position also zooms in to the map's maximum zoom.
                Assert.Equal(host.Main_Map.MaxZoom, host.Main_Map.Zoom);

                Ui.Answer(DialogResult.OK);
                Ui.Messages.Clear();
                box.Text = "Atlantis";
                go.PerformClick();
                Assert.Equal("Can't find: 'Atlantis'", Ui.Last_Message);
                // A text that is not a coordinate pair leaves the map where it was.
                Assert.Equal(32.5, host.Main_Map.Position.Lat, 6);
            }
        }
    }
}
