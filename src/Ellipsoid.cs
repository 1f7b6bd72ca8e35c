/*
 * Holds an ellipsoid's major and minor axes and, once in the constructor, derives its first and
 * second eccentricity and polar radius of curvature from them.
 */
using System;

namespace EMdasArray
{
    public class Ellipsoid
    {
        public double major_axis;
        public double minor_axis;
        public double e;
        public double e2;
        public double c;

        public Ellipsoid(double maxaxis, double minaxis)
        {
            minor_axis = minaxis;
            major_axis = maxaxis;
            // The major axis must be at least the minor axis, or the square root gets a negative
            // and yields NaN.
            e = (Math.Sqrt(Math.Pow(major_axis, 2) - Math.Pow(minor_axis, 2)) / major_axis);
            e2 = (Math.Sqrt(Math.Pow(major_axis, 2) - Math.Pow(minor_axis, 2)) / minor_axis);
            c = (Math.Pow(major_axis, 2) / minor_axis);
        }
    }
}
