/*
 * Supplies GMap.NET map tiles from a fixed HTTP tile server, using the OpenStreetMap provider
 * base. Because the constructor is private, the static constructor builds the only instance and
 * exposes it as Instance. Each tile request formats zoom, x and y into the URL pattern and fetches
 * the image through the base class's HTTP helper.
 */
using System;
using GMap.NET;
using GMap.NET.MapProviders;

namespace LorveVel
{
    public class VELRADORMapProvider : OpenStreetMapProviderBase
    {

        public static readonly VELRADORMapProvider Instance;


        static VELRADORMapProvider()
        {
            Instance = new VELRADORMapProvider();
        }


        readonly Guid id = new Guid("C955D36F-4DA8-4419-97F5-F474D90DBC54");
        readonly string name = ("VELRADOR");



        static readonly string UrlFormat = "http://tiles.example/{0}/{1}/{2}.png";
        static readonly string GeocoderUrlFormat = "http://tiles.example/geocode/?q={0}&format=xml";

        private VELRADORMapProvider()
        {
            Copyright = String.Empty;
            UserAgent = "VELRADOR Maps DLL/1.00";
        }

        #region GMapProvider Members

        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        public override string Name
        {
            get
            {
                return name;
            }
        }

        GMapProvider[] overlays;
        public override GMapProvider[] Overlays
        {
            get
            {
                // Built on first read and then reused; the array holds only this provider, so
                // tiles come from a single layer.
                if (overlays == null)
                {
                    overlays = new GMapProvider[] { this };
                }
                return overlays;
            }
        }



        public override PureImage GetTileImage(GPoint pos, int zoom)
        {


            string url = MakeTileImageUrl(pos, zoom, "");

            return GetTileImageUsingHttp(url);
        }

        #endregion

        /// <summary>
        /// Fills the pattern in zoom, x, y order, so tile (3,5) at zoom 4 gives the path 4/3/5.png;
        /// the language argument does not change the URL.
        /// </summary>
        string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            return string.Format(UrlFormat, zoom, pos.X, pos.Y);
        }
    }
}
