using System;
using System.Windows.Forms;

namespace NaviViewer
{
    /// <summary>
    /// Sets which NMEA sentences the SiRF receiver sends and how often, one row per sentence type
    /// with its rate in seconds (0 = off).
    /// </summary>
    public partial class Form2 : Form
    {
        private frmTerminal terminal;

        public Form2(frmTerminal terminal)
        {
            InitializeComponent();
            this.terminal = terminal;
        }

        /// <summary>
        /// Sends one $PSRF103 (query/rate control, mode 00 = set rate, checksum on) per row, in the
        /// receiver's message order GGA, GLL, GSA, GSV, RMC, VTG; only while the port is open.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            if (terminal.comport.IsOpen)
            {
                NumericUpDown[] rates = { nudGGA, nudGLL, nudGSA, nudGSV, nudRMC, nudVTG };
                for (int msg = 0; msg < rates.Length; msg++)
                {
                    string RateCommand = "$PSRF103," + msg.ToString("00") + ",00," + ((int)rates[msg].Value).ToString("00") + ",01*";
                    RateCommand = RateCommand + terminal.getChecksum(RateCommand) + "\r\n";
                    terminal.comport.Write(RateCommand);
                }
            }
        }
    }
}
