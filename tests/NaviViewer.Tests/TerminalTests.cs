/*
 * Checks what frmTerminal shows for NMEA sentences handed to ParseBuffer, as its receive thread
 * does, after ClearAllVariables resets the parsed state. Parse builds most of these windows. The
 * tests then read labels, the console, the clipboard or a log file, and a few drive the console
 * and sky plot through raised events. The sentences are written by hand, so each expected label
 * can be traced from its fields: the checksum rule, bad checksums, other talker IDs and empty
 * fields each get their own case.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NaviViewer;
using Xunit;

namespace NaviViewer.Tests
{
    /// <summary>
    /// The main window, and NMEA bytes handed to it as its receive thread does (ParseBuffer) after
    /// Open has cleared the parsed state.
    /// </summary>
    [Collection("receiver")]
    public class TerminalTests
    {
        private const string GGA = "$GPGGA,101500.00,2503.1234,N,12133.5678,E,1,07,0.95,52.3,M,15.0,M,,*6C";
        private const string GSA = "$GPGSA,A,3,02,05,12,13,15,20,25,,,,,,1.80,0.95,1.53*07";
        private const string GSV = "$GPGSV,1,1,04,02,45,123,42,05,30,045,38,12,60,200,45,13,25,080,40*7B";
        private const string RMC = "$GPRMC,101500.00,A,2503.1234,N,12133.5678,E,0.12,45.3,141226,,,A*56";

        private static frmTerminal Parse(params string[] sentences)
        {
            frmTerminal terminal = Ui.NewTerminal();
            terminal.ClearAllVariables();
            // Each sentence, the last one included, ends with CRLF as the receiver sends them.
            terminal.ParseBuffer(Encoding.ASCII.GetBytes(string.Join("\r\n", sentences) + "\r\n"));
            return terminal;
        }

        [Fact]
        public void MainWindowStartsWithEmptySkyPlot()
        {
            frmTerminal terminal = Ui.NewTerminal();

            Assert.True(terminal.Visible);
            Assert.NotNull(Ui.Get<PictureBox>(terminal, "picSats").Image);
            Assert.Contains(Receiver.Port, Ui.Get<ComboBox>(terminal, "cmbPortName").Items.Cast<string>());
            Assert.Equal("&Open Port", Ui.Text(terminal, "btnOpenPort"));
            Ui.Close(terminal);
        }

        [Fact]
        public void CycleSetsPositionDopCourseSpeedFixAndSatellites()
        {
            frmTerminal terminal = Parse(GGA, GSA, GSV, RMC);

            // 2503.1234 is 25° and 3.1234'. Since 3.1234/60 = 0.052057, the label reads 25.05206,
            // and 121° 33.5678' gives 121.55946 the same way.
            Assert.Equal("LAT:N 25.05206°", Ui.Text(terminal, "lblLatitude"));
            Assert.Equal("LON:E 121.55946°", Ui.Text(terminal, "lblLongitude"));
            Assert.Equal("ALT:52.3", Ui.Text(terminal, "lblAltitude"));
            Assert.Equal("PDOP:1.80", Ui.Text(terminal, "lblPDOP"));
            Assert.Equal("HDOP:0.95", Ui.Text(terminal, "lblHDOP"));
            Assert.Equal("VDOP:1.53", Ui.Text(terminal, "lblVDOP"));
            Assert.Equal("Course:45.3°", Ui.Text(terminal, "lblCourse"));
            // RMC speed is in knots: 0.12 × 0.5144 = 0.0617, shown as 0.062 m/sec.
            Assert.Equal("Speed:0.062 m/sec", Ui.Text(terminal, "lblSpeed"));
            Assert.Equal("3D", Ui.Text(terminal, "lblFixed"));
            // The count is seven, matching GGA's 07 field and GSA's seven PRNs, not the 04 that
            // GSV gives.
            Assert.Equal("7", Ui.Text(terminal, "labelSatellitesInView"));
            Assert.NotNull(Ui.Get<PictureBox>(terminal, "picSNR").Image);
            Ui.Close(terminal);
        }

        [Fact]
        public void SouthAndWestPositionsAreLabelledSAndW()
        {
            frmTerminal terminal = Parse("$GPGGA,101500.00,2332.9946,S,04637.7940,W,1,07,0.95,760.0,M,-3.0,M,,*4C", "$GPRMC,101500.00,A,2332.9946,S,04637.7940,W,0.12,45.3,141226,,,A*59");

            // 23 + 32.9946/60 = 23.54991 and 46 + 37.794/60 = 46.62990. The hemisphere is shown as
            // a letter and the number stays positive.
            Assert.Equal("LAT:S 23.54991°", Ui.Text(terminal, "lblLatitude"));
            Assert.Equal("LON:W 46.62990°", Ui.Text(terminal, "lblLongitude"));
            Ui.Close(terminal);
        }

        [Fact]
        public void ConsolePausesOnClickAndCopiesTheSelectedLines()
        {
            frmTerminal terminal = Ui.NewTerminal();
            ListBox console = Ui.Get<ListBox>(terminal, "listBox1");
            terminal.ClearAllVariables();

            // The first click pauses the console, so the GGA parsed next must not be listed. The
            // second click resumes it.
            Ui.Raise(console, "OnClick", EventArgs.Empty);
            terminal.ParseBuffer(Encoding.ASCII.GetBytes(GGA + "\r\n"));
            Assert.Empty(console.Items);
            Ui.Raise(console, "OnClick", EventArgs.Empty);
            terminal.ParseBuffer(Encoding.ASCII.GetBytes(GGA + "\r\n" + RMC + "\r\n"));
            Assert.Equal(2, console.Items.Count);

            console.SetSelected(0, true);
            console.SetSelected(1, true);
            Ui.Get<ToolStripMenuItem>(terminal, "Copy").PerformClick();
            // Selected lines are joined with CRLF, with none after the last.
            Assert.Equal(GGA + "\r\n" + RMC, Clipboard.GetText());
            Ui.Close(terminal);
        }

        [Fact]
        public void SkyPlotClickTogglesCompassAndDoubleClickTheCompactView()
        {
            frmTerminal terminal = Ui.NewTerminal();
            Panel plot = Ui.Get<Panel>(terminal, "panel1");
            Label east = Ui.Get<Label>(terminal, "lblE");

            Ui.Raise(plot, "OnClick", EventArgs.Empty);
            Assert.True(east.Visible);
            Ui.Raise(plot, "OnClick", EventArgs.Empty);
            Assert.False(east.Visible);

            // The double-click checks below depend on the terminal being the active form, so the
            // test waits for that first.
            terminal.Activate();
            Assert.True(Ui.WaitFor(() => Form.ActiveForm == terminal, 3000));
            Ui.Raise(plot, "OnDoubleClick", EventArgs.Empty);
            Assert.False(Ui.Get<MenuStrip>(terminal, "menuStrip1").Visible || Ui.Get<ListBox>(terminal, "listBox1").Visible);
            Ui.Raise(plot, "OnDoubleClick", EventArgs.Empty);
            Assert.True(Ui.Get<MenuStrip>(terminal, "menuStrip1").Visible && Ui.Get<ListBox>(terminal, "listBox1").Visible);
            Ui.Close(terminal);
        }

        [Fact]
        public void ChecksumIsTheXorBetweenDollarAndStar()
        {
            frmTerminal terminal = Ui.NewTerminal();

            // '$' and '*' are left out: 'A' (0x41) XOR 'B' (0x42) = 0x03, written as two hex
            // digits.
            Assert.Equal("03", terminal.getChecksum("$AB*"));
            Assert.Equal("6C", terminal.getChecksum(GGA));
            Assert.True(terminal.IsValid(GGA));
            // One changed altitude digit leaves the stated *6C wrong, so IsValid must reject the
            // sentence.
            Assert.False(terminal.IsValid(GGA.Replace("52.3", "52.4")));
            Ui.Close(terminal);
        }

        [Fact]
        public void SentenceWithBadChecksumChangesNothing()
        {
            frmTerminal terminal = Parse(GGA.Replace("*6C", "*6D"), RMC);

            // The bad GGA is dropped whole. Latitude and altitude keep their bare prefixes even
            // though RMC carries a latitude too, while RMC's course still shows.
            Assert.Equal("LAT:", Ui.Text(terminal, "lblLatitude"));
            Assert.Equal("ALT:", Ui.Text(terminal, "lblAltitude"));
            Assert.Equal("Course:45.3°", Ui.Text(terminal, "lblCourse"));
            Ui.Close(terminal);
        }

        [Theory]
        [InlineData("$GNGGA,101500.00,2503.1234,N,12133.5678,E,1,07,0.95,52.3,M,15.0,M,,*72", "$GNGSA,A,3,02,05,12,13,15,20,25,,,,,,1.80,0.95,1.53*19", "$GNRMC,101500.00,A,2503.1234,N,12133.5678,E,0.12,45.3,141226,,,A*48")]
        [InlineData("$GLGGA,101500.00,2503.1234,N,12133.5678,E,1,07,0.95,52.3,M,15.0,M,,*70", "$GLGSA,A,3,02,05,12,13,15,20,25,,,,,,1.80,0.95,1.53*1B", "$GLRMC,101500.00,A,2503.1234,N,12133.5678,E,0.12,45.3,141226,,,A*4A")]
        [InlineData("$GBGGA,101500.00,2503.1234,N,12133.5678,E,1,07,0.95,52.3,M,15.0,M,,*7E", "$GBGSA,A,3,02,05,12,13,15,20,25,,,,,,1.80,0.95,1.53*15", "$GBRMC,101500.00,A,2503.1234,N,12133.5678,E,0.12,45.3,141226,,,A*44")]
        public void OtherTalkersSetTheSameLabels(string gga, string gsa, string rmc)
        {
            frmTerminal terminal = Parse(gga, gsa, rmc);

            // GN, GL and GB talkers must fill the same labels as GP does.
            Assert.Equal("LAT:N 25.05206°", Ui.Text(terminal, "lblLatitude"));
            Assert.Equal("ALT:52.3", Ui.Text(terminal, "lblAltitude"));
            Assert.Equal("PDOP:1.80", Ui.Text(terminal, "lblPDOP"));
            Assert.Equal("Speed:0.062 m/sec", Ui.Text(terminal, "lblSpeed"));
            Ui.Close(terminal);
        }

        [Fact]
        public void LogWritesEachReceivedLine()
        {
            string file = System.IO.Path.GetTempFileName();
            // WriteFile is static and is set before the window is made. Closing it flushes the
            // text before the file is read.
            frmTerminal.WriteFile = new System.IO.StreamWriter(file);
            frmTerminal terminal = Ui.NewTerminal();
            terminal.writelog = true;
            terminal.ClearAllVariables();
            terminal.ParseBuffer(Encoding.ASCII.GetBytes(GGA + "\r\n" + RMC + "\r\n"));
            frmTerminal.WriteFile.Close();

            // Each received line is written with its own CRLF, in the order it arrived.
            Assert.Equal(GGA + "\r\n" + RMC + "\r\n", System.IO.File.ReadAllText(file));
            Ui.Close(terminal);
        }

        [Fact]
        public void EmptyFieldsGiveNoFixValues()
        {
            // With no position, a V status and empty numeric fields, the labels fall back to zeros
            // and Non Fix.
            frmTerminal terminal = Parse("$GPGGA,101500.00,,,,,0,00,,,M,,M,,*4D", "$GPGSA,A,1,,,,,,,,,,,,,,,*1E", "$GPRMC,101500.00,V,,,,,,,141226,,,N*7A");

            Assert.Equal("Non Fix", Ui.Text(terminal, "lblFixed"));
            Assert.Equal("PDOP:0.00", Ui.Text(terminal, "lblPDOP"));
            Assert.Equal("0", Ui.Text(terminal, "labelSatellitesInView"));
            Assert.Equal("Speed:0.000 m/sec", Ui.Text(terminal, "lblSpeed"));
            Ui.Close(terminal);
        }
    }
}
