using System;
using Xunit;

namespace EMdasArray.Tests
{
    public class UTMTests
    {
        //WGS84, como lo llama Form1
        [Theory]
        [InlineData(-99.1332, 19.4326, 1, 486017.33, 2148700.22)] //Ciudad de México, zona 14 norte
        [InlineData(-70.6693, -33.4489, 0, 344846.72, 6297700.16)] //Santiago, zona 19 sur: suma 10 000 000 m
        public void GEOtoUTM_da_las_coordenadas_conocidas(double lon, double lat, int hemi, double E, double N)
        {
            UTMtransform utm = new UTMtransform();
            // Semi-major and semi-minor axes in metres; hemi is 1 for north and 0 for south, as in
            // the data rows.
            utm.GEOtoUTM(lon, lat, new Ellipsoid(6378137, 6356752.314245), hemi);
            // Easting and northing each pass within one metre either side of the expected value.
            Assert.InRange(utm.E, E - 1, E + 1);
            Assert.InRange(utm.N, N - 1, N + 1);
        }
    }
}
