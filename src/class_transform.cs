using System;

namespace EMdasArray
{
    public class UTMtransform
    {
        public double N;
        public double E;
        public double elev;
        public double zone;
        public double lat;
        public double lon;


        //Converts GPS in decimal degres to UTM NAD84 easting and northing values
        public string GEOtoUTM(double alon, double alat, Ellipsoid Ell, int Hemi)
        {
            //Converts GPS in decimal degres to UTM NAD84 easting and noring calues

            double a, c, e, i, k, l, m;
            double c1 = Ell.c;
            double e3 = Ell.e2;
            // Scale factor on the central meridian.
            double k0 = 0.9996;
            double M0, M1, M2, m3, m4, n0, nth, nd, no, md;
            double Nd;
            nd = 10000000;
            // False easting keeps eastings positive across the zone.
            no = 500000;

            //converting GPS to radians
            lon = (alon / 180) * Math.PI;
            lat = (alat / 180) * Math.PI;

            //Calculate longitudinal zone "a"
            a = Math.Truncate(alon / 6 + 31);

            //calcutate the central meridian of UTM zone "a"
            c = 6 * a - 183;
            e = lon - ((c * Math.PI) / 180);
            i = Math.Cos(lat) * Math.Sin(e);
            // Inverse hyperbolic tangent of i; if i reaches ±1, k becomes infinite.
            k = (.5) * Math.Log((1 + i) / (1 - i));
            l = Math.Atan(Math.Tan(lat) / Math.Cos(e)) - lat;
            m = c1 / Math.Sqrt(1 + Math.Pow(e3, 2) * Math.Pow(Math.Cos(lat), 2)) * k0;
            M0 = (Math.Pow(e3, 2) / 2) * Math.Pow(k, 2) * Math.Pow(Math.Cos(lat), 2);
            M1 = Math.Sin(2 * lat);
            M2 = M1 * Math.Pow(Math.Cos(lat), 2);
            m3 = lat + M1 / 2;
            m4 = (3 * m3 + M2) / 4;
            n0 = (5 * m4 + M2 * Math.Pow(Math.Cos(lat), 2)) / 3;
            nth = Math.Pow(e3, 2) * .75;
            // The factors 5/3 and 35/27 are meridian arc series coefficients.
            md = 1.6666666666666667 * Math.Pow(nth, 2);
            Nd = 1.2962962962962963 * Math.Pow(nth, 3);

            //output of values
            E = k * m * (1 + M0 / 3) + no;
            // Hemi 0 adds the false northing; any other value adds none.
            switch (Hemi)
            {
                case 0:
                    N = l * m * (1 + M0) + k0 * c1 * (lat - nth * m3 + md * m4 - Nd * n0) + nd;
                    break;
                default:
                    N = l * m * (1 + M0) + k0 * c1 * (lat - nth * m3 + md * m4 - Nd * n0);
                    break;
            }

            return E + "\n" + N;
        }
    }
}
