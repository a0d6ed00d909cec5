using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NaviViewer
{
    /// <summary>
    /// The ENU map: the replayed fixes as east, north and up offsets in metres from their mean
    /// position, computed through earth-centred (ECEF) coordinates on WGS84.
    /// </summary>
    public partial class Form5 : Form
    {
        private const double SemiMajorAxis = 6378137.0;
        private const double Flattening = 1 / 298.257223563;

        private frmTerminal terminal;
        // Each fix as { latitude, longitude, altitude }, signed decimal degrees and metres.
        private List<double[]> fixes = new List<double[]>();

        /// <summary>
        /// Running sums of the latitudes and longitudes on the map.
        /// </summary>
        public double Acculat;
        public double Acculon;

        public Form5(frmTerminal terminal)
        {
            InitializeComponent();
            this.terminal = terminal;
        }

        private void Form5_FormClosed(object sender, FormClosedEventArgs e)
        {
            terminal.opened5 = false;
        }

        public void ClearImage()
        {
            picMap.Image = null;
        }

        public void TClear()
        {
            fixes.Clear();
        }

        /// <summary>
        /// Replay path: rows of { latitude, longitude, altitude, fix quality }. Draws east against
        /// north as the deviation map does, with the range of the up offsets.
        /// </summary>
        public void TDisplaySatellites(List<double[]> rows)
        {
            foreach (double[] row in rows)
            {
                Acculat += row[0];
                Acculon += row[1];
                fixes.Add(row);
            }

            List<VECTOR3> enu = Offsets();
            double lowest = 0, highest = 0;
            foreach (VECTOR3 p in enu)
            {
                lowest = Math.Min(lowest, p.z);
                highest = Math.Max(highest, p.z);
            }
            Form4.DrawMap(picMap, enu, "Up: " + lowest.ToString("F2") + " to " + highest.ToString("F2") + " m");
        }

        /// <summary>
        /// Each fix's east (x), north (y) and up (z) offset in metres about the mean fix.
        /// </summary>
        internal List<VECTOR3> Offsets()
        {
            double height = 0;
            foreach (double[] fix in fixes)
                height += fix[2];

            double lat0 = Acculat / fixes.Count * Math.PI / 180;
            double lon0 = Acculon / fixes.Count * Math.PI / 180;
            VECTOR3 origin = ToEcef(lat0, lon0, height / fixes.Count);

            List<VECTOR3> points = new List<VECTOR3>();
            foreach (double[] fix in fixes)
            {
                VECTOR3 p = ToEcef(fix[0] * Math.PI / 180, fix[1] * Math.PI / 180, fix[2]);
                double dx = p.x - origin.x, dy = p.y - origin.y, dz = p.z - origin.z;

                VECTOR3 enu = new VECTOR3();
                enu.x = -Math.Sin(lon0) * dx + Math.Cos(lon0) * dy;
                enu.y = -Math.Sin(lat0) * Math.Cos(lon0) * dx - Math.Sin(lat0) * Math.Sin(lon0) * dy + Math.Cos(lat0) * dz;
                enu.z = Math.Cos(lat0) * Math.Cos(lon0) * dx + Math.Cos(lat0) * Math.Sin(lon0) * dy + Math.Sin(lat0) * dz;
                points.Add(enu);
            }
            return points;
        }

        /// <summary>
        /// Latitude and longitude in radians and height in metres to ECEF metres on WGS84.
        /// </summary>
        private static VECTOR3 ToEcef(double lat, double lon, double height)
        {
            double e2 = Flattening * (2 - Flattening);
            double n = SemiMajorAxis / Math.Sqrt(1 - e2 * Math.Sin(lat) * Math.Sin(lat));

            VECTOR3 p = new VECTOR3();
            p.x = (n + height) * Math.Cos(lat) * Math.Cos(lon);
            p.y = (n + height) * Math.Cos(lat) * Math.Sin(lon);
            p.z = (n * (1 - e2) + height) * Math.Sin(lat);
            return p;
        }
    }
}
