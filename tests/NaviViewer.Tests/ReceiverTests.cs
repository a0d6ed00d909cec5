/*
 * Drives frmTerminal's own buttons, combo boxes and console against the receiver shared through
 * the receiver collection. Each test opens a fresh window and works its controls by name through
 * Ui. It then waits with Ui.WaitFor, which pumps messages, until the window's labels change or
 * until the receiver's output lines report what it received and whether the checksum matched. The
 * DeviceChange helper builds a WM_DEVICECHANGE message by hand and passes it straight to WndProc,
 * so port arrival and removal can be tested without hardware.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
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

        /// <summary>
        /// xUnit hands in the one Receiver the collection fixture started, so every test here reads
        /// the same process and its full output.
        /// </summary>
        public ReceiverTests(Receiver receiver)
        {
            this.receiver = receiver;
        }

        [Fact]
        public void OpenInGeneralModeShowsACycle()
        {
            frmTerminal terminal = Ui.NewTerminal();
            Ui.Open(terminal);

            // The labels change only after received sentences have been handed to the window's
            // thread, so messages are pumped until the fix reads 3D.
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
            // The test starts at a rate the receiver does not send at. BR Detect must reach 4800,
            // open there and write that rate back into the combo.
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

            // Only the sentence's start is matched, together with the receiver's checksum verdict,
            // so the checksum the terminal appended must be right for the line to count.
            Assert.True(Ui.WaitFor(() => receiver.Lines().Any(l => l.StartsWith("received $PSRF104,0,0,0,96000,237759,922,12,1*") && l.EndsWith("(checksum good)")), 3000));
            // Both conditions must hold: the label at 3D and timer1 stopped. Only then does lbl3D
            // hold the time taken.
            Assert.True(Ui.WaitFor(() => Ui.Text(terminal, "lblFixed") == "3D" && !Ui.Get<Timer>(terminal, "timer1").Enabled, 12000));
            // Splitting on ':' and space leaves the seconds count as the second piece.
            int seconds = int.Parse(Ui.Text(terminal, "lbl3D").Split(':', ' ')[1]);
            Assert.InRange(seconds, 4, 8);
            Ui.Close(terminal);
        }

        [Fact]
        public void PortDetectSettlesOnTheReceiversPort()
        {
            frmTerminal terminal = Ui.NewTerminal();
            // At a rate the receiver does not send at, the search finds nothing and keeps no port.
            Ui.Get<ComboBox>(terminal, "cmbBaudRate").Text = "9600";
            Ui.Get<ComboBox>(terminal, "cmbDetect").Text = "Port Detect";
            Ui.Get<Button>(terminal, "btnOpenPort").PerformClick();
            Assert.False(terminal.comport.IsOpen);
            // A failed search also leaves the static PortInfo empty.
            Assert.Empty(frmTerminal.PortInfo);

            // With a wrong port name in the combo, Port Detect must search the listed ports,
            // settle on the receiver's and update the combo.
            Ui.Get<ComboBox>(terminal, "cmbPortName").Text = "/dev/ttyS0";
            Ui.Get<ComboBox>(terminal, "cmbBaudRate").Text = "4800";
            Ui.Get<ComboBox>(terminal, "cmbDetect").Text = "Port Detect";
            Ui.Get<Button>(terminal, "btnOpenPort").PerformClick();

            Assert.True(terminal.comport.IsOpen);
            Assert.Equal(Receiver.Port, terminal.comport.PortName);
            Assert.Equal(Receiver.Port, Ui.Text(terminal, "cmbPortName"));
            Ui.Close(terminal);
        }

        [Fact]
        public void CommandModeSendsTheTypedSentenceWithItsChecksum()
        {
            frmTerminal terminal = Ui.NewTerminal();
            Ui.Open(terminal);
            RichTextBox editor = Ui.Get<RichTextBox>(terminal, "richTextBox1");

            // Double-clicking the console opens the command editor. The next double-click is on
            // the editor itself, before the fields are typed.
            Ui.Raise(Ui.Get<ListBox>(terminal, "listBox1"), "OnDoubleClick", EventArgs.Empty);
            Assert.True(editor.Visible);
            Ui.Raise(editor, "OnDoubleClick", EventArgs.Empty);
            editor.AppendText("103,03,00,01,01");
            // On Enter, the receiver must see $PSRF ahead of the typed fields and *26 after them,
            // the XOR of everything between $ and *. The editor hides again.
            Ui.Raise(editor, "OnKeyPress", new KeyPressEventArgs('\r'));

            Assert.True(Ui.WaitFor(() => receiver.Lines().Contains("received $PSRF103,03,00,01,01*26 (checksum good)"), 3000));
            Assert.False(editor.Visible);
            Ui.Close(terminal);
        }

        [Fact]
        public void SetAndDumpReachTheReceiver()
        {
            frmTerminal terminal = Ui.NewTerminal();
            Ui.Open(terminal);
            // The rate is chosen in the combo before the Set button is pressed, and the receiver
            // must then see that 38400.
            Ui.Get<ComboBox>(terminal, "cmbLogPortBaudRate").Text = "38400";

            Ui.Get<Button>(terminal, "btnLogPortBaudrate").PerformClick();
            Ui.Get<Button>(terminal, "btnDump").PerformClick();

            // These two commands go out with no checksum, as the receiver's "(checksum none)"
            // verdict shows.
            Assert.True(Ui.WaitFor(() => receiver.Lines().Contains("received $LOGPORT,38400 (checksum none)"), 3000));
            Assert.True(Ui.WaitFor(() => receiver.Lines().Contains("received $DUMPLOG (checksum none)"), 3000));
            // Each $OK reply opens a box on the receive thread, which waits there until it is closed.
            for (int reply = 0; reply < 2; reply++)
            {
                Form box = null;
                // box is assigned inside the condition so that the form found can be closed
                // afterwards.
                Assert.True(Ui.WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Text == "Message")) != null, 3000));
                // The box belongs to the receive thread, so Close is run there through Invoke
                // rather than from the test thread.
                box.Invoke(new MethodInvoker(box.Close));
                Assert.True(Ui.WaitFor(() => !Application.OpenForms.Cast<Form>().Contains(box), 3000));
            }
            Ui.Close(terminal);
        }

        /// <summary>
        /// Sends the window the WM_DEVICECHANGE message Windows sends when a serial port arrives
        /// (0x8000) or is removed (0x8004): LParam points at a DEV_BROADCAST_PORT block.
        /// </summary>
        private static void DeviceChange(frmTerminal terminal, int change, string port)
        {
            // The name is UTF-16 with a terminating NUL. For example, "/dev/ttyUSB9" is 12
            // characters plus NUL, which is 26 bytes, so the block is 38 bytes.
            byte[] name = Encoding.Unicode.GetBytes(port + "\0");
            IntPtr block = Marshal.AllocHGlobal(12 + name.Length);
            // The header holds the total size at offset 0, device type 3 (a port) at 4 and
            // reserved 0 at 8. The name starts at 12.
            Marshal.WriteInt32(block, 12 + name.Length);
            Marshal.WriteInt32(block, 4, 3);
            Marshal.WriteInt32(block, 8, 0);
            Marshal.Copy(name, 0, block + 12, name.Length);
            // The change code goes in WParam and the block in LParam. WndProc is protected, so it
            // is reached by reflection, and the block is freed only after it returns.
            Message message = Message.Create(terminal.Handle, 0x0219, (IntPtr)change, block);
            typeof(frmTerminal).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(terminal, new object[] { message });
            Marshal.FreeHGlobal(block);
        }

        [Fact]
        public void RemovingTheOpenPortClosesItAndItsArrivalReopensIt()
        {
            frmTerminal terminal = Ui.NewTerminal();
            Ui.Open(terminal);
            // The port is closed again by its button, so the arrival of another port must not open
            // anything.
            Ui.Get<Button>(terminal, "btnOpenPort").PerformClick();
            DeviceChange(terminal, 0x8000, "/dev/ttyS0");
            Assert.False(terminal.comport.IsOpen);

            Ui.Open(terminal);
            // A removed name that merely begins with the open port's name must not close it; only
            // the exact name does.
            DeviceChange(terminal, 0x8004, Receiver.Port + "9");
            Assert.True(terminal.comport.IsOpen);
            DeviceChange(terminal, 0x8004, Receiver.Port);
            Assert.False(terminal.comport.IsOpen);
            Assert.Equal("&Open Port", Ui.Text(terminal, "btnOpenPort"));

            // The arrival of the removed port reopens it, and the console's command editor must
            // still open afterwards.
            DeviceChange(terminal, 0x8000, Receiver.Port);
            Assert.True(terminal.comport.IsOpen);
            Assert.Equal(Receiver.Port, terminal.comport.PortName);
            Ui.Raise(Ui.Get<ListBox>(terminal, "listBox1"), "OnDoubleClick", EventArgs.Empty);
            Assert.True(Ui.Get<RichTextBox>(terminal, "richTextBox1").Visible);
            Ui.Close(terminal);
        }

        [Fact]
        public void PortOpenAtCloseIsReopenedAtNextStart()
        {
            frmTerminal terminal = Ui.NewTerminal();
            Ui.Open(terminal);
            Assert.True(terminal.comport.IsOpen);
            // Closing the window is expected to remember the open port. The port is then closed by
            // hand and PortInfo cleared, so the new window can open only from what the first one
            // left behind.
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
