// Plain stand-in for the GMap.NET map library (no package registry serves it), written from
// LorveVel's calls only: it keeps the types and members LorveVel uses, draws Web Mercator tiles
// (256 pixels) from the map provider, draws the overlays' markers, and handles hover, marker
// click, map drag and wheel zoom. It is not GMap.NET and has none of its other features.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using GMap.NET.MapProviders;

namespace GMap.NET
{
    public struct PointLatLng
    {
        public PointLatLng(double lat, double lng)
        {
            Lat = lat;
            Lng = lng;
        }

        public double Lat { get; set; }
        public double Lng { get; set; }
    }

    /// <summary>Tile coordinates (column X, row Y) at one zoom level.</summary>
    public struct GPoint
    {
        public GPoint(long x, long y)
        {
            X = x;
            Y = y;
        }

        public long X { get; set; }
        public long Y { get; set; }
    }

    /// <summary>One tile's picture.</summary>
    public class PureImage : IDisposable
    {
        public PureImage(Image img)
        {
            Img = img;
        }

        public Image Img { get; private set; }

        public void Dispose()
        {
            if (Img != null)
                Img.Dispose();
            Img = null;
        }
    }

    public enum GeoCoderStatusCode
    {
        /// <summary>
        /// GMap.NET gives these members the values 200 and 602 and has more codes. Code that casts
        /// the status to a number sees 0 and 1 in this stub.
        /// </summary>
        G_GEO_SUCCESS,
        G_GEO_UNKNOWN_ADDRESS,
    }

    /// <summary>The wheel zooms on the point under the mouse and makes it the map centre.</summary>
    public enum MouseWheelZoomType
    {
        MousePositionAndCenter,
    }

    /// <summary>Web Mercator with 256-pixel tiles: global pixel = tile * 256 + pixel in tile.</summary>
    public class MercatorProjection
    {
        public static readonly MercatorProjection Instance = new MercatorProjection();

        internal const int TileSize = 256;
        const double EarthRadius = 6378137.0;
        const double MaxLatitude = 85.05112878;

        internal static double MapSize(int zoom)
        {
            return TileSize * Math.Pow(2, zoom);
        }

        internal static double ClampLatitude(double lat)
        {
            return Math.Max(-MaxLatitude, Math.Min(MaxLatitude, lat));
        }

        internal void ToPixel(PointLatLng p, int zoom, out double x, out double y)
        {
            double size = MapSize(zoom);
            double sinLat = Math.Sin(ClampLatitude(p.Lat) * Math.PI / 180.0);
            x = (p.Lng + 180.0) / 360.0 * size;
            y = (0.5 - Math.Log((1 + sinLat) / (1 - sinLat)) / (4 * Math.PI)) * size;
        }

        internal PointLatLng FromPixel(double x, double y, int zoom)
        {
            double size = MapSize(zoom);
            double lng = x / size * 360.0 - 180.0;
            double lat = Math.Atan(Math.Sinh(Math.PI * (1 - 2 * y / size))) * 180.0 / Math.PI;
            return new PointLatLng(lat, lng);
        }

        /// <summary>Metres per pixel at this zoom and latitude.</summary>
        public double GetGroundResolution(int zoom, double latitude)
        {
            return Math.Cos(ClampLatitude(latitude) * Math.PI / 180.0) * 2 * Math.PI * EarthRadius / MapSize(zoom);
        }
    }
}

namespace GMap.NET.MapProviders
{
    public abstract class GMapProvider
    {
        public abstract Guid Id { get; }
        public abstract string Name { get; }
        public abstract GMapProvider[] Overlays { get; }
        public abstract PureImage GetTileImage(GPoint pos, int zoom);

        public MercatorProjection Projection
        {
            get { return MercatorProjection.Instance; }
        }

        public string Copyright { get; set; }
        public string UserAgent { get; set; }

        /// <summary>Plain HTTP GET of one tile picture; null on any failure.</summary>
        protected PureImage GetTileImageUsingHttp(string url)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.UserAgent = UserAgent;
                request.Timeout = 5000;
                request.ReadWriteTimeout = 5000;

                using (WebResponse response = request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                {
                    MemoryStream data = new MemoryStream();
                    stream.CopyTo(data);
                    data.Position = 0;
                    using (Image img = Image.FromStream(data))
                        return new PureImage(new Bitmap(img));
                }
            }
            catch
            {
                return null;
            }
        }
    }

    public abstract class OpenStreetMapProviderBase : GMapProvider
    {
        /// <summary>
        /// No geocoding server can be reached, so only text of the form "lat,lng" (invariant
        /// culture) is answered; anything else is not found.
        /// </summary>
        public PointLatLng? GetPoint(string keywords, out GeoCoderStatusCode status)
        {
            // GMap.NET's OpenStreetMap providers send the keywords to the Nominatim geocoder. Here
            // a place name or street address always ends with G_GEO_UNKNOWN_ADDRESS and null.
            status = GeoCoderStatusCode.G_GEO_UNKNOWN_ADDRESS;
            if (keywords == null)
                return null;

            string[] parts = keywords.Split(',');
            double lat, lng;
            if (parts.Length == 2
                && double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out lat)
                && double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out lng)
                && lat >= -90 && lat <= 90 && lng >= -180 && lng <= 180)
            {
                status = GeoCoderStatusCode.G_GEO_SUCCESS;
                return new PointLatLng(lat, lng);
            }
            return null;
        }
    }
}

namespace GMap.NET.WindowsForms
{
    public delegate void MarkerClick(GMapMarker item, MouseEventArgs e);

    public enum MarkerTooltipMode
    {
        Never,
        OnMouseOver,
    }

    public enum HelperLineOptions
    {
        DontShow,
    }

    public enum ScaleModes
    {
        Integer,
    }

    public abstract class GMapMarker : IDisposable
    {
        PointLatLng position;

        protected GMapMarker(PointLatLng pos)
        {
            position = pos;
        }

        /// <summary>Setting it moves the marker on the control its overlay belongs to.</summary>
        public PointLatLng Position
        {
            get { return position; }
            set
            {
                position = value;
                GMapControl control = Overlay != null ? Overlay.Control : null;
                if (control != null && !control.IsDisposed)
                {
                    control.UpdateMarkerLocalPosition(this);
                    control.Invalidate();
                }
            }
        }

        /// <summary>Top-left pixel of the marker in the control (the point's pixel plus Offset).</summary>
        public Point LocalPosition { get; set; }
        public Point Offset { get; set; }
        public Size Size { get; set; }
        public bool IsMouseOver { get; internal set; }
        public string ToolTipText { get; set; }
        public MarkerTooltipMode ToolTipMode { get; set; }
        public GMapOverlay Overlay { get; internal set; }

        public virtual void OnRender(Graphics g)
        {
        }

        public virtual void Dispose()
        {
        }
    }

    public class GMapOverlay
    {
        public GMapOverlay() : this(null)
        {
        }

        public GMapOverlay(string id)
        {
            Id = id;
            Markers = new MarkerCollection(this);
        }

        public string Id { get; private set; }
        public Collection<GMapMarker> Markers { get; private set; }
        public GMapControl Control { get; internal set; }

        void Changed()
        {
            if (Control != null && !Control.IsDisposed)
                Control.Invalidate();
        }

        sealed class MarkerCollection : Collection<GMapMarker>
        {
            readonly GMapOverlay owner;

            public MarkerCollection(GMapOverlay owner)
            {
                this.owner = owner;
            }

            void Attach(GMapMarker item)
            {
                item.Overlay = owner;
                if (owner.Control != null && !owner.Control.IsDisposed)
                    owner.Control.UpdateMarkerLocalPosition(item);
            }

            protected override void InsertItem(int index, GMapMarker item)
            {
                base.InsertItem(index, item);
                Attach(item);
                owner.Changed();
            }

            protected override void SetItem(int index, GMapMarker item)
            {
                this[index].Overlay = null;
                base.SetItem(index, item);
                Attach(item);
                owner.Changed();
            }

            protected override void RemoveItem(int index)
            {
                this[index].Overlay = null;
                base.RemoveItem(index);
                owner.Changed();
            }

            protected override void ClearItems()
            {
                foreach (GMapMarker item in this)
                    item.Overlay = null;
                base.ClearItems();
                owner.Changed();
            }
        }
    }

    /// <summary>The map: tiles of MapProvider around Position at Zoom, then the overlays' markers.</summary>
    public class GMapControl : UserControl
    {
        readonly Collection<GMapOverlay> overlays;
        readonly object tileLock = new object();
        // A null value is a tile being fetched or one that failed: it is not fetched again.
        readonly Dictionary<Tuple<int, long, long>, PureImage> tiles = new Dictionary<Tuple<int, long, long>, PureImage>();

        GMapProvider mapProvider;
        PointLatLng position;
        double zoom;
        Color emptyTileColor = Color.Navy;

        bool draggingMap;
        Point dragStart;
        double dragCenterX, dragCenterY;
        GMapMarker pressedMarker;
        MouseButtons pressedButton;
        Point pressPoint;

        public GMapControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                     | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            overlays = new OverlayCollection(this);
            MinZoom = 2;
            MaxZoom = 17;
            zoom = MinZoom;
            CanDragMap = true;
            MarkersEnabled = true;
        }

        public event MarkerClick OnMarkerClick;

        #region Kept settings (the stand-in does not use them)
        /// <summary>
        /// In GMap.NET, Bearing turns the map, GrayScaleMode draws tiles in grey and NegativeMode
        /// draws them inverted. This stub only stores these values and draws tiles unchanged.
        /// </summary>
        public float Bearing { get; set; }
        public bool GrayScaleMode { get; set; }
        public HelperLineOptions HelperLineOption { get; set; }
        /// <summary>
        /// In GMap.NET this bounds how many zoom levels of tiles stay in memory. Here every fetched
        /// tile is kept until MapProvider changes or the control is disposed.
        /// </summary>
        public int LevelsKeepInMemmory { get; set; }
        public bool NegativeMode { get; set; }
        public bool PolygonsEnabled { get; set; }
        /// <summary>
        /// GMap.NET retries a failed tile download this many times. This stub ignores the value and
        /// never retries.
        /// </summary>
        public int RetryLoadTile { get; set; }
        public bool RoutesEnabled { get; set; }
        public ScaleModes ScaleMode { get; set; }
        public Color SelectedAreaFillColor { get; set; }
        /// <summary>
        /// GMap.NET draws tile borders for ShowTileGridLines and a cross at the map centre for
        /// ShowCenter. This stub draws neither.
        /// </summary>
        public bool ShowTileGridLines { get; set; }
        public bool ShowCenter { get; set; }
        public MouseWheelZoomType MouseWheelZoomType { get; set; }
        #endregion

        public bool CanDragMap { get; set; }
        public bool MarkersEnabled { get; set; }
        /// <summary>When true the wheel zooms even with the cursor over a marker.</summary>
        public bool IgnoreMarkerOnMouseWheel { get; set; }
        public int MinZoom { get; set; }
        public int MaxZoom { get; set; }
        public bool IsMouseOverMarker { get; private set; }
        public Collection<GMapOverlay> Overlays { get { return overlays; } }

        public Color EmptyTileColor
        {
            get { return emptyTileColor; }
            set { emptyTileColor = value; Invalidate(); }
        }

        public GMapProvider MapProvider
        {
            get { return mapProvider; }
            set
            {
                lock (tileLock)
                {
                    if (mapProvider == value)
                        return;
                    DropTiles();
                    mapProvider = value;
                }
                Invalidate();
            }
        }

        /// <summary>The map centre.</summary>
        public PointLatLng Position
        {
            get { return position; }
            set
            {
                position = new PointLatLng(MercatorProjection.ClampLatitude(value.Lat), value.Lng);
                Invalidate();
            }
        }

        /// <summary>Kept within MinZoom..MaxZoom; only whole levels are drawn (ScaleModes.Integer).</summary>
        public double Zoom
        {
            get { return zoom; }
            set
            {
                zoom = Math.Max(MinZoom, Math.Min(MaxZoom, Math.Round(value)));
                Invalidate();
            }
        }

        int ZoomLevel { get { return (int)zoom; } }

        void CenterPixel(out double x, out double y)
        {
            MercatorProjection.Instance.ToPixel(position, ZoomLevel, out x, out y);
        }

        public PointLatLng FromLocalToLatLng(int x, int y)
        {
            double cx, cy;
            CenterPixel(out cx, out cy);
            return MercatorProjection.Instance.FromPixel(cx + x - Width / 2.0, cy + y - Height / 2.0, ZoomLevel);
        }

        public void UpdateMarkerLocalPosition(GMapMarker marker)
        {
            double cx, cy, px, py;
            CenterPixel(out cx, out cy);
            MercatorProjection.Instance.ToPixel(marker.Position, ZoomLevel, out px, out py);
            marker.LocalPosition = new Point((int)Math.Round(px - cx + Width / 2.0) + marker.Offset.X,
                                             (int)Math.Round(py - cy + Height / 2.0) + marker.Offset.Y);
        }

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(emptyTileColor);
            DrawTiles(g);

            if (MarkersEnabled)
            {
                GMapMarker tip = null;
                foreach (GMapOverlay overlay in overlays)
                {
                    foreach (GMapMarker marker in overlay.Markers)
                    {
                        UpdateMarkerLocalPosition(marker);
                        try
                        {
                            marker.OnRender(g);
                        }
                        catch
                        {
                            // One marker that cannot draw does not stop the rest.
                        }
                        if (marker.IsMouseOver && marker.ToolTipMode == MarkerTooltipMode.OnMouseOver
                            && !string.IsNullOrEmpty(marker.ToolTipText))
                            tip = marker;
                    }
                }
                if (tip != null)
                    DrawToolTip(g, tip);
            }

            base.OnPaint(e);
        }

        void DrawTiles(Graphics g)
        {
            GMapProvider provider = mapProvider;
            if (provider == null)
                return;

            int z = ZoomLevel;
            long count = 1L << z;
            double cx, cy;
            CenterPixel(out cx, out cy);
            double left = cx - Width / 2.0;
            double top = cy - Height / 2.0;
            int size = MercatorProjection.TileSize;

            long x0 = Math.Max(0, (long)Math.Floor(left / size));
            long x1 = Math.Min(count - 1, (long)Math.Floor((left + Width) / size));
            long y0 = Math.Max(0, (long)Math.Floor(top / size));
            long y1 = Math.Min(count - 1, (long)Math.Floor((top + Height) / size));

            for (long y = y0; y <= y1; y++)
            {
                for (long x = x0; x <= x1; x++)
                {
                    Tuple<int, long, long> key = Tuple.Create(z, x, y);
                    PureImage tile;
                    bool known;
                    lock (tileLock)
                    {
                        known = tiles.TryGetValue(key, out tile);
                        if (!known)
                            tiles[key] = null;
                        if (tile != null && tile.Img != null)
                            g.DrawImage(tile.Img, new Rectangle((int)Math.Round(x * size - left), (int)Math.Round(y * size - top), size, size));
                    }
                    if (!known)
                        FetchTile(provider, key);
                }
            }
        }

        void FetchTile(GMapProvider provider, Tuple<int, long, long> key)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                PureImage image = null;
                try
                {
                    image = provider.GetTileImage(new GPoint(key.Item2, key.Item3), key.Item1);
                }
                catch
                {
                }

                bool kept = false;
                lock (tileLock)
                {
                    if (provider == mapProvider && tiles.ContainsKey(key))
                    {
                        tiles[key] = image;
                        kept = true;
                    }
                }

                if (!kept)
                {
                    if (image != null)
                        image.Dispose();
                }
                else if (image != null)
                {
                    try
                    {
                        if (IsHandleCreated && !IsDisposed)
                            BeginInvoke((MethodInvoker)Invalidate);
                    }
                    catch
                    {
                    }
                }
            });
        }

        void DropTiles()
        {
            foreach (PureImage tile in tiles.Values)
                if (tile != null)
                    tile.Dispose();
            tiles.Clear();
        }

        void DrawToolTip(Graphics g, GMapMarker marker)
        {
            SizeF text = g.MeasureString(marker.ToolTipText, Font);
            Rectangle box = new Rectangle(marker.LocalPosition.X + marker.Size.Width + 4, marker.LocalPosition.Y,
                                          (int)Math.Ceiling(text.Width) + 8, (int)Math.Ceiling(text.Height) + 8);
            // Kept inside the control: left of the marker near the right edge, raised near the bottom.
            if (box.Right > Width)
                box.X = Math.Max(0, marker.LocalPosition.X - box.Width - 4);
            if (box.Bottom > Height)
                box.Y = Math.Max(0, Height - box.Height);
            g.FillRectangle(Brushes.White, box);
            g.DrawRectangle(Pens.Black, box);
            g.DrawString(marker.ToolTipText, Font, Brushes.Black, box.X + 4, box.Y + 4);
        }

        #endregion

        #region Mouse

        /// <summary>Sets IsMouseOver of every marker and IsMouseOverMarker; returns the topmost marker under p.</summary>
        GMapMarker UpdateHover(Point p, bool inside)
        {
            GMapMarker topMost = null;
            bool changed = false;
            foreach (GMapOverlay overlay in overlays)
            {
                foreach (GMapMarker marker in overlay.Markers)
                {
                    UpdateMarkerLocalPosition(marker);
                    bool over = inside && MarkersEnabled && new Rectangle(marker.LocalPosition, marker.Size).Contains(p);
                    if (over != marker.IsMouseOver)
                    {
                        marker.IsMouseOver = over;
                        changed = true;
                    }
                    if (over)
                        topMost = marker;
                }
            }
            IsMouseOverMarker = topMost != null;
            if (changed)
                Invalidate();
            return topMost;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            GMapMarker marker = UpdateHover(e.Location, true);
            pressedMarker = marker;
            pressedButton = e.Button;
            pressPoint = e.Location;

            // GMap.NET drags the map with its DragButton, which is the right button unless
            // changed. This stub has no DragButton and drags only with the left button, and only
            // when the press is not on a marker.
            if (e.Button == MouseButtons.Left && marker == null && CanDragMap)
            {
                draggingMap = true;
                dragStart = e.Location;
                CenterPixel(out dragCenterX, out dragCenterY);
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (draggingMap && (e.Button & MouseButtons.Left) != 0)
                Position = MercatorProjection.Instance.FromPixel(dragCenterX - (e.X - dragStart.X), dragCenterY - (e.Y - dragStart.Y), ZoomLevel);

            UpdateHover(e.Location, true);
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                draggingMap = false;

            UpdateHover(e.Location, true);

            // A press and release of the same button on a marker, without moving further than
            // a drag, is a click on that marker.
            GMapMarker clicked = pressedMarker;
            pressedMarker = null;
            Size drag = SystemInformation.DragSize;
            if (clicked != null && e.Button == pressedButton
                && Math.Abs(e.X - pressPoint.X) <= drag.Width && Math.Abs(e.Y - pressPoint.Y) <= drag.Height
                && OnMarkerClick != null)
                OnMarkerClick(clicked, e);

            base.OnMouseUp(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            UpdateHover(e.Location, true);
            base.OnMouseDoubleClick(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            UpdateHover(Point.Empty, false);
            base.OnMouseLeave(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            UpdateHover(e.Location, true);
            if (e.Delta != 0 && (IgnoreMarkerOnMouseWheel || !IsMouseOverMarker))
            {
                // MouseWheelZoomType.MousePositionAndCenter: the point under the mouse becomes
                // the centre, then the zoom changes by one level.
                Position = FromLocalToLatLng(e.X, e.Y);
                Zoom = zoom + Math.Sign(e.Delta);
            }
            base.OnMouseWheel(e);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                lock (tileLock)
                    DropTiles();
            }
            base.Dispose(disposing);
        }

        sealed class OverlayCollection : Collection<GMapOverlay>
        {
            readonly GMapControl owner;

            public OverlayCollection(GMapControl owner)
            {
                this.owner = owner;
            }

            protected override void InsertItem(int index, GMapOverlay item)
            {
                base.InsertItem(index, item);
                item.Control = owner;
                owner.Invalidate();
            }

            protected override void SetItem(int index, GMapOverlay item)
            {
                this[index].Control = null;
                base.SetItem(index, item);
                item.Control = owner;
                owner.Invalidate();
            }

            protected override void RemoveItem(int index)
            {
                this[index].Control = null;
                base.RemoveItem(index);
                owner.Invalidate();
            }

            protected override void ClearItems()
            {
                foreach (GMapOverlay item in this)
                    item.Control = null;
                base.ClearItems();
                owner.Invalidate();
            }
        }
    }
}

namespace GMap.NET.WindowsForms.Markers
{
    /// <summary>Marker that draws its bitmap above the point (bottom centre on the point).</summary>
    public class GMarkerGoogle : GMapMarker
    {
        readonly Bitmap bitmap;

        public GMarkerGoogle(PointLatLng p, Bitmap bitmap) : base(p)
        {
            this.bitmap = bitmap;
            Size = bitmap.Size;
            Offset = new Point(-Size.Width / 2, -Size.Height);
        }

        public override void OnRender(Graphics g)
        {
            g.DrawImage(bitmap, LocalPosition.X, LocalPosition.Y, Size.Width, Size.Height);
        }
    }
}
