using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NaviViewer
{
    /// <summary>
    /// The deviation map: a plan view of the position fixes around their mean position, in
    /// metres, north up.
    /// </summary>
    public partial class Form4 : Form
    {
        private const double EarthRadius = 6378137.0;

        private frmTerminal terminal;
        // Each fix as { latitude, longitude } in signed decimal degrees.
        private List<double[]> fixes = new List<double[]>();

        /// <summary>
        /// Running sums of the latitudes and longitudes on the map; each over the number of fixes
        /// is the mean position.
        /// </summary>
        public double Acculat;
        public double Acculon;

        public Form4(frmTerminal terminal)
        {
            InitializeComponent();
            this.terminal = terminal;
        }

        private void Form4_FormClosed(object sender, FormClosedEventArgs e)
        {
            terminal.opened = false;
        }

        /// <summary>
        /// Live path, called on the receive thread: adds the terminal's last fix and redraws on
        /// the form's own thread. Once the map has been closed it does nothing.
        /// </summary>
        public void DisplaySatellites()
        {
            double lat, lon;
            if (IsDisposed || !double.TryParse(terminal.lastLat, out lat) || !double.TryParse(terminal.lastLon, out lon))
                return;
            try
            {
                Invoke(new MethodInvoker(delegate
                {
                    AddFix(lat, lon);
                    DrawMap(picMap, Offsets(), "");
                }));
            }
            catch (InvalidOperationException ex)
            {
                frmTerminal.Debug("Form4.DisplaySatellites:" + ex.Message);
            }
        }

        /// <summary>
        /// Replay path: rows of { latitude, longitude, altitude, fix quality }.
        /// </summary>
        public void TDisplaySatellites(List<double[]> rows)
        {
            foreach (double[] row in rows)
                AddFix(row[0], row[1]);
            DrawMap(picMap, Offsets(), "");
        }

        public void ClearImage()
        {
            picMap.Image = null;
        }

        public void TClear()
        {
            fixes.Clear();
        }

        private void AddFix(double lat, double lon)
        {
            Acculat += lat;
            Acculon += lon;
            fixes.Add(new double[] { lat, lon });
        }

        /// <summary>
        /// Each fix's offset from the mean position: x east and y north, in metres.
        /// </summary>
        internal List<VECTOR3> Offsets()
        {
            double meanLat = Acculat / fixes.Count;
            double meanLon = Acculon / fixes.Count;
            List<VECTOR3> points = new List<VECTOR3>();
            foreach (double[] fix in fixes)
            {
                VECTOR3 p = new VECTOR3();
                p.x = (fix[1] - meanLon) * Math.PI / 180 * EarthRadius * Math.Cos(meanLat * Math.PI / 180);
                p.y = (fix[0] - meanLat) * Math.PI / 180 * EarthRadius;
                points.Add(p);
            }
            return points;
        }

        /// <summary>
        /// Draws points (x east, y north, in metres) as dots about the mean at the centre, with
        /// axes and a ring at the farthest point's distance, and the number of fixes, the scale
        /// and the extra text as captions. The ENU map draws through here too.
        /// </summary>
        internal static void DrawMap(PictureBox pic, List<VECTOR3> points, string extra)
        {
            Bitmap bm = new Bitmap(pic.Width, pic.Height);
            Graphics g = Graphics.FromImage(bm);
            g.Clear(Color.Black);
            Font font = new Font("Verdana", 8, FontStyle.Regular);

            int centerX = bm.Width / 2;
            int centerY = bm.Height / 2;
            float radius = Math.Min(centerX, centerY) - 30;

            double scale = 0;
            foreach (VECTOR3 p in points)
                scale = Math.Max(scale, Math.Sqrt(p.x * p.x + p.y * p.y));
            if (scale == 0)
                scale = 1;

            Pen pen = new Pen(Color.Gray, 1);
            g.DrawEllipse(pen, centerX - radius, centerY - radius, 2 * radius, 2 * radius);
            g.DrawLine(pen, centerX - radius, centerY, centerX + radius, centerY);
            g.DrawLine(pen, centerX, centerY - radius, centerX, centerY + radius);
            g.DrawString("N", font, Brushes.White, centerX + 2, centerY - radius - 14);
            g.DrawString("E", font, Brushes.White, centerX + radius + 2, centerY + 2);

            foreach (VECTOR3 p in points)
            {
                float x = (float)(centerX + p.x / scale * radius);
                float y = (float)(centerY - p.y / scale * radius);
                g.FillEllipse(Brushes.Lime, x - 2, y - 2, 4, 4);
            }
            g.FillEllipse(Brushes.Red, centerX - 3, centerY - 3, 6, 6);

            g.DrawString("Fixes: " + points.Count + "\nRing radius: " + scale.ToString("F2") + " m\n" + extra, font, Brushes.White, 2, 2);
            pic.Image = bm;
        }
    }
}
