/*
 * Drives the NMEA rate dialog against the shared receiver fixture, checking both the commands the
 * receiver logs and the sentences the terminal console shows afterwards, and checks that the about
 * box shows the assembly's name and version.
 */
using System.Linq;
using System.Windows.Forms;
using NaviViewer;
using Xunit;

namespace NaviViewer.Tests
{
    /// <summary>
    /// Setting > NMEA (Form2) and Help > About (Form3).
    /// </summary>
    [Collection("receiver")]
    public class DialogTests
    {
        private readonly Receiver receiver;

        public DialogTests(Receiver receiver)
        {
            this.receiver = receiver;
        }

        [Fact]
        public void NmeaRatesReachTheReceiverAndSwitchSentencesOffAndOn()
        {
            frmTerminal terminal = Ui.NewTerminal();
            Ui.Open(terminal);
            ListBox console = Ui.Get<ListBox>(terminal, "listBox1");
            Form2 dialog = new Form2(terminal);
            dialog.Show();

            // Takes a baseline so only this click's six commands are counted; GSV is row index 03,
            // so rate 0 gives "$PSRF103,03,00,00,01*".
            int sent = receiver.Lines().Length;
            Ui.Get<NumericUpDown>(dialog, "nudGSV").Value = 0;
            Ui.Get<Button>(dialog, "btnSend").PerformClick();
            Assert.True(Ui.WaitFor(() => receiver.Lines().Skip(sent).Count(l => l.StartsWith("received $PSRF103,") && l.EndsWith("(checksum good)")) == 6, 3000));
            Assert.Contains(receiver.Lines().Skip(sent), l => l.StartsWith("received $PSRF103,03,00,00,01*"));
            // The condition is never true, so this just waits 1.5 s for sentences sent before the
            // change to drain.
            Ui.WaitFor(() => false, 1500);
            int lines = console.Items.Count;
            // Two RMC lines after the baseline mean a full output cycle passed, in which no GSV
            // may appear.
            Assert.True(Ui.WaitFor(() => console.Items.Cast<string>().Skip(lines).Count(line => line.StartsWith("$GNRMC")) == 2, 5000));
            Assert.DoesNotContain(console.Items.Cast<string>().Skip(lines), line => line.Contains("GSV"));

            Ui.Get<NumericUpDown>(dialog, "nudGSV").Value = 1;
            Ui.Get<Button>(dialog, "btnSend").PerformClick();
            lines = console.Items.Count;
            Assert.True(Ui.WaitFor(() => console.Items.Cast<string>().Skip(lines).Any(line => line.StartsWith("$GPGSV")), 5000));
            dialog.Dispose();
            Ui.Close(terminal);
        }

        [Fact]
        public void AboutShowsNameAndVersion()
        {
            Form3 about = new Form3();

            Assert.Equal("NaviViewer", Ui.Text(about, "lblName"));
            // Form3 reads this from the assembly version, so changing that version means changing
            // this string.
            Assert.Equal("Version 0.0.0.9", Ui.Text(about, "lblVersion"));
            about.Dispose();
        }
    }
}
