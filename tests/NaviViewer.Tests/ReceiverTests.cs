using System.Linq;
using System.Windows.Forms;
using NaviViewer;
using Xunit;

namespace NaviViewer.Tests
{
    /// <summary>
    /// frmTerminal's own buttons and combo boxes against the receiver stand-in.
    /// </summary>
    [Collection("receiver")]
    public class ReceiverTests
    {
        private readonly Receiver receiver;

        public ReceiverTests(Receiver receiver)
        {
            this.receiver = receiver;
        }

        [Fact]
        public void OpenInGeneralModeShowsACycle()
        {
            frmTerminal terminal = Ui.NewTerminal();
            Ui.Open(terminal);

            Assert.True(Ui.WaitFor(() => Ui.Text(terminal, "lblFixed") == "3D", 5000));
            Assert.StartsWith("LAT:N 25.05", Ui.Text(terminal, "lblLatitude"));
            Assert.Contains(Ui.Get<ListBox>(terminal, "listBox1").Items.Cast<string>(), line => line.StartsWith("$GNRMC"));
            Assert.NotNull(Ui.Get<PictureBox>(terminal, "picSNR").Image);
            Ui.Close(terminal);
        }

        [Fact]
        public void BaudRateDetectFindsTheReceiversRate()
        {
            frmTerminal terminal = Ui.NewTerminal();
            Ui.Get<ComboBox>(terminal, "cmbPortName").Text = Receiver.Port;
            Ui.Get<ComboBox>(terminal, "cmbBaudRate").Text = "1200";
            Ui.Get<ComboBox>(terminal, "cmbDetect").Text = "BR Detect";
            Ui.Get<Button>(terminal, "btnOpenPort").PerformClick();

            Assert.True(terminal.comport.IsOpen);
            Assert.Equal(4800, terminal.comport.BaudRate);
            Assert.Equal("4800", Ui.Text(terminal, "cmbBaudRate"));
            Ui.Close(terminal);
        }

        [Fact]
        public void HotStartReachesTheReceiverAndTimesTheFix()
        {
            frmTerminal terminal = Ui.NewTerminal();
            Ui.Open(terminal);
            Assert.True(Ui.WaitFor(() => Ui.Text(terminal, "lblFixed") == "3D", 5000));

            Ui.Get<Button>(terminal, "btnHotStart").PerformClick();

            Assert.True(Ui.WaitFor(() => receiver.Lines().Any(l => l.StartsWith("received $PSRF104,0,0,0,96000,237759,922,12,1*") && l.EndsWith("(checksum good)")), 3000));
            Assert.True(Ui.WaitFor(() => Ui.Text(terminal, "lblFixed") == "3D" && !Ui.Get<Timer>(terminal, "timer1").Enabled, 12000));
            int seconds = int.Parse(Ui.Text(terminal, "lbl3D").Split(':', ' ')[1]);
            Assert.InRange(seconds, 4, 8);
            Ui.Close(terminal);
        }

        [Fact]
        public void PortOpenAtCloseIsReopenedAtNextStart()
        {
            frmTerminal terminal = Ui.NewTerminal();
            Ui.Open(terminal);
            Assert.True(terminal.comport.IsOpen);
            terminal.Close();
            terminal.comport.Close();
            frmTerminal.PortInfo.Clear();

            frmTerminal next = new frmTerminal();
            next.Show();
            Assert.True(next.comport.IsOpen);
            Assert.Equal(Receiver.Port, next.comport.PortName);
            Assert.Equal(4800, next.comport.BaudRate);
            Ui.Close(next);
        }
    }
}
