/*
 * Checks the Deviation map (Form4) and the ENU map (Form5) by feeding them fixes and reading back
 * their offsets in metres. Replay pushes a fixed capture through the terminal's parser and hands
 * the parsed DataArray to a map's TDisplaySatellites. The live tests instead open the receiver's
 * port and let frmTerminal feed the Deviation map it keeps in obj. Every test builds its own
 * terminal and ends with Ui.Close, and the receiver collection makes them run one at a time.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NaviViewer;
using Xunit;

namespace NaviViewer.Tests
{
    /// <summary>
    /// The Deviation and ENU maps, fed as Play feeds them (GGA lines of a captured file through
    /// TProcessNMEA) and, for Deviation, live from the receiver.
    /// </summary>
    [Collection("receiver")]
    public class MapTests
    {
        // Four fixes 0.01' north, south, east and west of 25°N 121°E, the east one 10 m higher
        // and the west one 10 m lower than the others.
        private const string Capture =
            "$GPGGA,101500.00,2500.0100,N,12100.0000,E,1,07,0.95,60.0,M,15.0,M,,*64\r\n" +
            "$GPGGA,101500.00,2459.9900,N,12100.0000,E,1,07,0.95,60.0,M,15.0,M,,*68\r\n" +
            "$GPGGA,101500.00,2500.0000,N,12100.0100,E,1,07,0.95,70.0,M,15.0,M,,*65\r\n" +
            "$GPGGA,101500.00,2500.0000,N,12059.9900,E,1,07,0.95,50.0,M,15.0,M,,*6B\r\n";

        /// <summary>
        /// DataArray is private, so it is read by name once the last line's CRLF has been fed.
        /// </summary>
        private static List<double[]> Replay(frmTerminal terminal)
        {
            foreach (byte b in Encoding.ASCII.GetBytes(Capture))
                terminal.TProcessNMEA(b);
            return Ui.Get<List<double[]>>(terminal, "DataArray");
        }

        [Fact]
        public void ReplayedFixesLandAtTheirOffsetsInMetres()
        {
            frmTerminal terminal = Ui.NewTerminal();
            Form4 map = new Form4(terminal);
            map.TDisplaySatellites(Replay(terminal));

            // Each fix lies 0.01' (1/6000°) from the centre. 18.553 m north works out to about
            // 111.3 km per degree of latitude, and east is shorter by cos 25° (18.553 × 0.9063 ≈
            // 16.815), so the east offsets depend on latitude.
            List<VECTOR3> points = map.Offsets();
            Assert.Equal(4, points.Count);
            Assert.Equal(18.553, points[0].y, 3);
            Assert.Equal(-18.553, points[1].y, 3);
            Assert.Equal(16.815, points[2].x, 3);
            Assert.Equal(-16.815, points[3].x, 3);
            Assert.Equal(0, points[0].x, 3);
            Assert.NotNull(Ui.Get<PictureBox>(map, "picMap").Image);
            map.Dispose();
            Ui.Close(terminal);
        }

        [Fact]
        public void LiveFixesReachTheDeviationMapUntilItCloses()
        {
            frmTerminal terminal = Ui.NewTerminal();
            Ui.Get<ToolStripMenuItem>(terminal, "tmiDeviation").PerformClick();
            Ui.Open(terminal);
            // The map fills only from fixes sent after the port opens, so messages are pumped
            // until two have arrived.
            Assert.True(Ui.WaitFor(() => terminal.obj.Offsets().Count >= 2, 5000));
            Assert.NotNull(Ui.Get<PictureBox>(terminal.obj, "picMap").Image);

            terminal.obj.Close();
            ListBox console = Ui.Get<ListBox>(terminal, "listBox1");
            // Only a $GNRMC arriving after this count shows that the receive path still runs once
            // the map is closed.
            int lines = console.Items.Count;
            Assert.True(Ui.WaitFor(() => console.Items.Cast<string>().Skip(lines).Any(line => line.StartsWith("$GNRMC")), 5000));
            Ui.Close(terminal);
        }

        [Fact]
        public void LiveFixesSouthAndWestAreSigned()
        {
            frmTerminal terminal = Ui.NewTerminal();
            Ui.Get<ToolStripMenuItem>(terminal, "tmiDeviation").PerformClick();
            terminal.ClearAllVariables();
            terminal.ParseBuffer(Encoding.ASCII.GetBytes(
                "$GPGGA,101500.00,2332.9946,S,04637.7940,W,1,07,0.95,760.0,M,-3.0,M,,*4C\r\n" +
                "$GPGGA,101501.00,2332.9846,S,04637.7840,W,1,07,0.95,760.0,M,-3.0,M,,*4D\r\n"));

            List<VECTOR3> points = terminal.obj.Offsets();
            Assert.True(terminal.obj.Acculat < 0 && terminal.obj.Acculon < 0);
            // The second fix is 0.01' less south and 0.01' less west, so it lies north and east of
            // the first: its y and x must be larger, not smaller.
            Assert.True(points[1].y > points[0].y && points[1].x > points[0].x);
            terminal.obj.Close();
            Ui.Close(terminal);
        }

        [Fact]
        public void MapsOpenAgainAfterTheyClose()
        {
            frmTerminal terminal = Ui.NewTerminal();
            ToolStripMenuItem deviation = Ui.Get<ToolStripMenuItem>(terminal, "tmiDeviation");
            ToolStripMenuItem enu = Ui.Get<ToolStripMenuItem>(terminal, "tmiENU");
            deviation.PerformClick();
            enu.PerformClick();
            Form4 firstDeviation = terminal.obj;
            Form5 firstEnu = terminal.obj5;
            firstDeviation.Close();
            firstEnu.Close();

            deviation.PerformClick();
            enu.PerformClick();
            // A second click must create new forms rather than bring back the closed instances.
            Assert.NotSame(firstDeviation, terminal.obj);
            Assert.NotSame(firstEnu, terminal.obj5);
            Assert.True(terminal.obj.Visible && terminal.obj5.Visible);
            terminal.obj.Close();
            terminal.obj5.Close();
            Ui.Close(terminal);
        }

        [Fact]
        public void EnuMapGivesEastNorthAndUp()
        {
            frmTerminal terminal = Ui.NewTerminal();
            Form5 map = new Form5(terminal);
            map.TDisplaySatellites(Replay(terminal));

            List<VECTOR3> points = map.Offsets();
            // The ENU north scale (18.46) differs slightly from Form4's (18.553), so each map's
            // expected values hold only for that map.
            Assert.Equal(18.46, points[0].y, 2);
            Assert.Equal(-18.46, points[1].y, 2);
            Assert.Equal(0, points[0].z, 2);
            Assert.Equal(16.83, points[2].x, 2);
            // Up is the height difference. The east fix at 70.0 m against 60.0 m gives +10, the
            // west at 50.0 m gives -10, and the north fix at 60.0 m gives 0.
            Assert.Equal(10, points[2].z, 2);
            Assert.Equal(0, points[2].y, 2);
            Assert.Equal(-10, points[3].z, 2);
            Assert.NotNull(Ui.Get<PictureBox>(map, "picMap").Image);
            map.Dispose();
            Ui.Close(terminal);
        }
    }
}
