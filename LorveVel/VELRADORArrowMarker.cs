/*
 * Draws a GMap marker as a heading arrow or, for the heading value 9999, as a circle, with a hover
 * tooltip that lists the marker's stored details. Each property setter, both rotate methods and
 * Refresh_Icon call PrepareArrow, which rebuilds the bitmap, centres it on the point and rewrites
 * the tooltip text in one pass. The rotate methods step the heading through 22.5-degree slots and
 * the 9999 value. OnRender paints the cached bitmap and, when the shared radius check returns
 * true, a translucent circle scaled from the area in metres to pixels at the current zoom.
 */
using System;
using System.Drawing;
using GMap.NET.WindowsForms;
using GMap.NET;

namespace LorveVel
{
    class VELRADORArrowMarker : GMapMarker
    {
       
        /// <summary>
        /// The bitmap belongs to this marker and is replaced on every rebuild.
        /// </summary>
        Bitmap _Bitmap;
        uint _ID;
        /// <summary>
        /// Degrees, applied clockwise to the arrow; 9999 means no direction, drawn as the circle
        /// and shown as "From All Directions".
        /// </summary>
        float _heading;
        string _Type;
        string _Speed;
        /// <summary>
        /// Metres: the tooltip prints it and OnRender scales the ring from it.
        /// </summary>
        uint _Area;
        String _Far_Alert_Radius;
        String _Near_Alert_Radius;
        String _Expiration_Date;
        String _Name;

        /// <summary>
        /// The int heading is stored as float. PrepareArrow runs last so the bitmap, Size, Offset
        /// and tooltip are built from fields that are already assigned; Position is set by the base
        /// constructor, so the tooltip coordinates are filled in here too.
        /// </summary>
        public VELRADORArrowMarker(uint POD_ID, int Heading, String Type,String Speed, uint POD_Area, String Far_Alert_Radius, String Near_Alert_Radius, String Expiration_Date, String Name, PointLatLng Location) : base(Location)
        {
            _ID = POD_ID;
            _heading = Heading;
            _Type = Type;
            _Speed = Speed;
            _Area = POD_Area;
            _Far_Alert_Radius = Far_Alert_Radius;
            _Near_Alert_Radius = Near_Alert_Radius;
            _Expiration_Date = Expiration_Date;
            _Name = Name;
            

            this.ToolTipMode = MarkerTooltipMode.OnMouseOver;
            PrepareArrow();
        }

        /// <summary>
        /// Every setter below runs PrepareArrow again, so changing any single value, text included,
        /// rebuilds both the bitmap and the tooltip.
        /// </summary>
        public uint POD_ID
        {
            
            get
            {
                return _ID;
            }

            set
            {
                _ID = value;
                PrepareArrow();
            }

        }

        public float POD_Heading
        {

            get
            {
                return _heading;
            }

            set
            {
                _heading = value;
                PrepareArrow();
            }

        }

        public String POD_Type
        {

            get
            {
                return _Type;
            }

            set
            {
                _Type = value;
                PrepareArrow();
            }

        }

        public String POD_Speed
        {

            get
            {
                return _Speed;
            }

            set
            {
                _Speed = value;
                PrepareArrow();
            }

        }

        public uint POD_Area
        {
            get
            {
                return _Area;
            }

            set
            {
                _Area = value;
                PrepareArrow();
            }
        }

        public String POD_Far_Alert_Radius
        {
            get
            {
                return _Far_Alert_Radius;
            }

            set
            {
                _Far_Alert_Radius = value;
                PrepareArrow();
            }
        }

        public String POD_Near_Alert_Radius
        {
            get
            {
                return _Near_Alert_Radius;
            }

            set
            {
                _Near_Alert_Radius = value;
                PrepareArrow();
            }
        }

        public String POD_Expiration_Date
        {
            get
            {
                return _Expiration_Date;
            }

            set
            {
                _Expiration_Date = value;
                PrepareArrow();
            }
        }


        public String POD_Name
        {
           
            get
            {
                return _Name;
            }

            set
            {
                _Name = value;
                PrepareArrow();
            }
        }

        /// <summary>
        /// The tooltip reads latitude and longitude from Position only during a rebuild, so after
        /// the marker moves this refreshes them without changing any other value.
        /// </summary>
        public void Refresh_Icon()
        {
            PrepareArrow();
        }

         /// <summary>
         /// Steps clockwise to the next multiple of 22.5: 30 gives floor(1.33)+1 = 2, so 45; 337.5
         /// gives 16 × 22.5 = 360, which becomes 9999; 9999 goes back to 0, so the cycle is 0, 22.5
         /// … 337.5, 9999, 0.
         /// </summary>
         public void Rotate_To_Right()
        {
            if (_heading==9999)
            {
                _heading = 0;
            }
            else
            {
                _heading = ((int)Math.Floor(_heading / 22.5F)+1) * 22.5F;
                

                // Using >= also sends headings above 360 to 9999, for example 400 steps to 405.
                if (_heading >= 360)
                {
                    _heading = 9999;
                }
            }

            PrepareArrow();
           
        }

        /// <summary>
        /// Steps anticlockwise to the slot below: 40 gives floor(1.78)−1 = 1, so 22.5; 22.5 gives
        /// 0, which becomes 9999; 0 gives −22.5, which wraps to 337.5. Going left, 9999 therefore
        /// sits between 22.5 and 0.
        /// </summary>
        public void Rotate_To_Left()
        {
            if (_heading == 9999)
            {
                _heading = 0;
            }
            else
            {
                _heading = ((int)Math.Floor(_heading / 22.5F) - 1) * 22.5F;


                // Exact comparison works because the result is a whole number times 22.5, which a
                // float holds exactly.
                if (_heading == 0)
                {
                    _heading = 9999;
                }
                else if (_heading < 0)
                {
                    _heading = 337.5F;
                }
            }

            PrepareArrow();

        }


        /// <summary>
        /// Returns a new bitmap the same size as the source, so corners that rotate past its edges
        /// are cut off; the caller owns the result.
        /// </summary>
        private Bitmap RotateImageByAngle(System.Drawing.Image oldBitmap, float angle)
        {
            Bitmap returnBitmap = new Bitmap(oldBitmap.Width, oldBitmap.Height);
            // Copying the DPI keeps DrawImage at a point from rescaling the source, since that
            // overload draws at the image's physical size.
            returnBitmap.SetResolution(oldBitmap.HorizontalResolution, oldBitmap.VerticalResolution);
            Graphics g = Graphics.FromImage(returnBitmap);
            g.TranslateTransform((float)oldBitmap.Width / 2, (float)oldBitmap.Height / 2); //set the rotation point as the center into the matrix
            // The angle is in degrees; with screen y pointing down, positive values turn the image
            // clockwise.
            g.RotateTransform(angle);
            g.TranslateTransform(-(float)oldBitmap.Width / 2, -(float)oldBitmap.Height / 2); //restore rotation point into the matrix
            g.DrawImage(oldBitmap, new Point(0, 0));
            g.Dispose();

            return returnBitmap;
        }

        void PrepareArrow()
        {
            // Each resource read loads a new bitmap, so the one replaced here is released.
            Bitmap Old_Bitmap = _Bitmap;
            // The circle is used as loaded, with no rotation.
            if (_heading == 9999)
            {
                _Bitmap = global::LorveVel.Properties.Resources.Circle;
            }
            else
            {
                // The loaded arrow is disposed right after rotation, since only the rotated copy
                // is kept.
                using (Bitmap Arrow = global::LorveVel.Properties.Resources.Arrow)
                    _Bitmap = RotateImageByAngle(Arrow, _heading);
            }
            if (Old_Bitmap != null)
                Old_Bitmap.Dispose();
           
            // The offset is half the size, for example (-16,-16) for a 32×32 image, so the image
            // centre sits on the geographic point.
            Size = _Bitmap.Size;
            Offset = new Point(-Size.Width / 2, -Size.Height / 2);

            
            Prpare_ToolTip_Details();

           
            
        }

        /// <summary>
        /// Builds one newline-ended line per value. Name, Speed, both radii and the expiration date
        /// are left out when null or empty; ID, Type, coordinates, area and heading always appear.
        /// </summary>
        private void Prpare_ToolTip_Details()
        { 
            
            this.ToolTipText = "";

            if (_Name != null && _Name!="")
            {
                this.ToolTipText += "Name:" + _Name + "\n";
            }

            this.ToolTipText += "ID:" + _ID.ToString() + "\n";
            this.ToolTipText += "Type:" + _Type + "\n";
            // Six decimals, read from Position at rebuild time.
            this.ToolTipText += "Latitude:" + Position.Lat.ToString("0.000000") + "\n";
            this.ToolTipText += "Longitude:" + Position.Lng.ToString("0.000000") + "\n";
            this.ToolTipText += "Area:" + ((int)_Area).ToString() + " Meters\n";


            if (_heading != 9999)
            { 
                // The cast truncates, so a heading of 22.5 shows as 22.
                this.ToolTipText += "Heading:" + ((int)_heading).ToString() + "\n";
            }
            else
            {
                this.ToolTipText += "Heading:From All Directions\n";
            }

            if (_Speed != null && _Speed != "")
            {
                this.ToolTipText += "Speed(Km/h):" + _Speed + "\n";
            }

            if (_Far_Alert_Radius != null && _Far_Alert_Radius != "")
            {
                this.ToolTipText += "Far Alert Radius(Seconds):" + _Far_Alert_Radius + "\n";
            }

            if (_Near_Alert_Radius != null && _Near_Alert_Radius != "")
            {
                this.ToolTipText += "Near Alert Radius(Seconds):" + _Near_Alert_Radius + "\n";
            }

            if (_Expiration_Date != null && _Expiration_Date != "")
            {
                this.ToolTipText += "Expiration Date:" + _Expiration_Date + "\n";
            }      
        }
        
        

        /// <summary>
        /// Paints the bitmap with its top-left corner at LocalPosition, then, if enabled, the area
        /// ring centred on the icon.
        /// </summary>
        public override void OnRender(Graphics g)
        {

            g.DrawImage(_Bitmap, LocalPosition.X, LocalPosition.Y, Size.Width, Size.Height);



            // The check runs on every render, so a change takes effect at the next redraw.
            if (LorveVel.Is_Need_To_Draw_Radius())
            {
                Point Center;


                Center = new Point(LocalPosition.X + Size.Width / 2, LocalPosition.Y + Size.Height / 2);



                // GetGroundResolution gives metres per pixel at this zoom and latitude, so the
                // area divided by it is pixels; the truncated result is doubled into a diameter.
                // Example: 100 m at 2.5 m/px gives 40, so the circle is 80 pixels wide.
                int POD_AREA_RADIUS_In_Pixels = (int)(_Area / this.Overlay.Control.MapProvider.Projection.GetGroundResolution((int)this.Overlay.Control.Zoom, this.Position.Lat)) * 2;


                // The ring is skipped while it would fit within the icon's width, so at low zoom
                // only the icon shows.
                if (POD_AREA_RADIUS_In_Pixels > Size.Width)
                {

                    // Alpha 155 keeps the fill and outline partly transparent, so the map stays
                    // visible beneath them.
                    using (SolidBrush Brush = new SolidBrush(Color.FromArgb(155, Color.AliceBlue)))
                        g.FillEllipse(Brush, new Rectangle(Center.X - POD_AREA_RADIUS_In_Pixels / 2, Center.Y - POD_AREA_RADIUS_In_Pixels / 2, POD_AREA_RADIUS_In_Pixels, POD_AREA_RADIUS_In_Pixels));
                    using (Pen Pen = new Pen(Color.FromArgb(155, Color.MidnightBlue)))
                        g.DrawEllipse(Pen, new Rectangle(Center.X - POD_AREA_RADIUS_In_Pixels / 2, Center.Y - POD_AREA_RADIUS_In_Pixels / 2, POD_AREA_RADIUS_In_Pixels, POD_AREA_RADIUS_In_Pixels));
                }



            }


        }

        public override void Dispose()
        {
             // The bitmap is the marker's own, as each resource read loads a new one.
             _Bitmap.Dispose();
             base.Dispose();
        }

       
       


    }
}
