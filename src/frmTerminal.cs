/*
 * Reads NMEA sentences from a receiver on a serial port and shows them as a sky plot, signal bars,
 * a satellites-in-solution strip and position, time, DOP and fix labels. A background thread
 * (DoReceive) polls the port and passes each byte through ParseBuffer to ProcessNMEA, which
 * assembles '$'-to-LF sentences, checks the XOR checksum, echoes and logs them, and hands valid
 * ones to ParserCmd. ParserCmd routes each header to a Process* method that fills the shared
 * per-talker fields. An RMC sentence ends a cycle: the three Display methods draw from those
 * fields, then ClearAllVariables resets them. Buttons send $PSRF reset commands, the registry
 * keeps the last port for reopening, and file replay feeds TProcessNMEA for the map forms.
 */
using System;
using System.Linq;
using System.Threading;
using System.Text;
using System.IO;
using System.IO.Ports;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

namespace NaviViewer
{
    public partial class frmTerminal : Form
    {
        #region NavParser Constants

        private const int NP_MAX_CMD_LEN = 8;
        /// <summary>
        /// Caps one sentence in testData at 100 bytes. The byte that would be the 101st resets
        /// tindex to 0 and is dropped, so an overlong line is never parsed whole.
        /// StatusParse.NAV_PARSE_STATE uses the same size for its buffer.
        /// </summary>
        private const int NP_MAX_DATA_LEN = 100;
        private const int NP_MAX_CHAN = 36;
        private const int NP_WAYPOINT_ID_LEN = 32;
        #endregion
        #region Reset Command Parameters
        /// <summary>
        /// These strings are pasted as text into the $PSRF104 reset command, in the order clock
        /// offset, time of week, week number and channel count. channelCount also goes into the
        /// $PSRF101 factory reset.
        /// </summary>
        private const string clkOffset = "96000";
        private const string timeOfWeek = "237759";
        private const string weekNo = "922";
        private const string channelCount = "12";
        /// <summary>
        /// Last field of a reset command, chosen by the button pressed: hot 1, warm 2 and cold 4 go
        /// into $PSRF104, and factory 8 goes into $PSRF101.
        /// </summary>
        private const string hotResetCfg = "1";
        private const string warmResetCfg = "2";
        private const string coldResetCfg = "4";
        private const string factoryResetCfg = "8";
        #endregion
        #region FormVariables
        /// <summary>
        /// Maps a port name to its baud-rate text for the port this form opened. btnOpen_Click adds
        /// the entry once the port is open, and clears the dictionary on close or when a detect
        /// attempt fails. WndProc reopens from it when a port arrives, and frmTerminal_FormClosed
        /// saves it to the registry for the next start.
        /// </summary>
        public static Dictionary<string, string> PortInfo = new Dictionary<string, string>();
        /// <summary>
        /// Holds the text of the last sentence assembled by ProcessNMEA or TProcessNMEA, including
        /// its line ending; each LF overwrites it.
        /// </summary>
        private string dispStr = "";//顯示接收到的所有數據，用於debug
        #endregion
        #region Variables

       
        /// <summary>
        /// Per-talker parse results. The GSA, GGA, RMC and GNS holders are structs kept as fields,
        /// so the Process* methods change them in place. The display methods read them at the end
        /// of each RMC cycle, and ClearAllVariables resets selected members afterwards.
        /// </summary>
        public GPGSAData GPGSA = new GPGSAData();
        public GNGSAData GNGSA = new GNGSAData();
        public GBGSAData GBGSA = new GBGSAData();
        public GLGSAData GLGSA = new GLGSAData();

        /// <summary>
        /// GSV holders are classes whose satellite lists grow with every GSV message of a cycle;
        /// DisplaySNR and ClearAllVariables empty them.
        /// </summary>
        public GPGSVData GPGSV = new GPGSVData();
        public GLGSVData GLGSV = new GLGSVData();
        public GBGSVData GBGSV = new GBGSVData();

        public GNGNSData GNGNS = new GNGNSData();
        public GPGGAData GPGGA = new GPGGAData();
        public GNGGAData GNGGA = new GNGGAData();
        public GBGGAData GBGGA = new GBGGAData();
        public GLGGAData GLGGA = new GLGGAData();
        public GPRMBData GPRMB = new GPRMBData();
        public GPRMCData GPRMC = new GPRMCData();
        public GNRMCData GNRMC = new GNRMCData();
        public GBRMCData GBRMC = new GBRMCData();
        public GLRMCData GLRMC = new GLRMCData();

       

        public GPZDAData GPZDA = new GPZDAData();

        /// <summary>
        /// The one SerialPort used by opening, the detect loops, the receive thread and every
        /// command button, so a single port is open at a time.
        /// </summary>
        public SerialPort comport = new SerialPort();
        Color[] LogMsgTypeColor = 
		{
		    Color.Blue,
            Color.Green,
			Color.Black,
			Color.Orange,
			Color.Red
		};

        /// <summary>
        /// Application settings; their PortName and BaudRate seed the combo boxes in
        /// InitializeControlValues.
        /// </summary>
        NaviViewer.Properties.Settings settings = NaviViewer.Properties.Settings.Default;

        /// <summary>
        /// Serializes Debug writes, which come from both the UI thread and the receive thread.
        /// </summary>
        private static object lockMe = new object();
        private byte[] command = new byte[NP_MAX_CMD_LEN];
        private byte[] data = new byte[NP_MAX_DATA_LEN];
        public int CommandCount = 0;
       
        /// <summary>
        /// Checked by myUI when its queued call runs on the UI thread. While true, sentences are
        /// still parsed and logged but are not added to listBox1.
        /// </summary>
        private bool consoleStopFlag = false;    //控制資料是否顯示到 ListBox

        /// <summary>
        /// Opened by btnLog_Click in append mode. ProcessNMEA writes to it on the receive thread
        /// while writelog is true.
        /// </summary>
        public static StreamWriter WriteFile;
        public bool writelog = false;

        /// <summary>
        /// Set by a GSV parser when the last message of its group arrives, and cleared by
        /// DisplaySatellites once the sky plot has been drawn.
        /// </summary>
        public bool ToDisplay = false;
        /// <summary>
        /// Same trigger as ToDisplay; cleared by DisplaySNR after the bars are drawn.
        /// </summary>
        private bool ToDisplaySNR = false;
        /// <summary>
        /// Set by double-clicking richTextBox1. Only while it is set does Enter in that box send
        /// the typed text as a command.
        /// </summary>
        private bool CmdMode = false;
        /// <summary>
        /// Sky-plot image shown in picSats. DrawCircle and DrawCross draw on whatever bitmap this
        /// field holds, and DisplaySatellites replaces it with a fresh 342 by 342 bitmap each time
        /// it plots.
        /// </summary>
        private Bitmap bmSat = new Bitmap(342, 342);
        /// <summary>
        /// True while the full layout is shown; panel1_DoubleClick switches the layout and flips
        /// it.
        /// </summary>
        private bool flag_zoomin = true;

        /// <summary>
        /// Number of ports the system reported at the last list refresh.
        /// </summary>
        private int CurrentPortNo = 0;
        /// <summary>
        /// The reset and replay buttons set these flags. The next sentence of each type stores fix
        /// mode 1 or zero satellites instead of its received value, then clears its flag. This
        /// discards one sentence after the reset.
        /// </summary>
        private bool ClearGPGSAGarbageFlg = false;
        private bool ClearGNGSAGarbageFlg = false;
        private bool ClearGBGSAGarbageFlg = false;
        private bool ClearGLGSAGarbageFlg = false;
        private bool ClearGPGGAGarbageFlg = false;
        private bool ClearGNGGAGarbageFlg = false;
        private bool ClearGBGGAGarbageFlg = false;
        private bool ClearGLGGAGarbageFlg = false;
        private bool ClearGNGNSGarbageFlg = false;

        /// <summary>
        /// Set by ProcessNMEA when a checksum-valid sentence arrives while tmAutoDetect is enabled.
        /// The detect loops in btnOpen_Click read it after each one-second wait to decide whether
        /// the port and rate under test carry NMEA.
        /// </summary>
        private bool AutoDetectNmeaFlg = false;
        /// <summary>
        /// Set and cleared inside each RMC case of ParserCmd.
        /// </summary>
        private bool parserOK = false;
        /// <summary>
        /// Debug writes only while this is non-null.
        /// </summary>
        public static StreamWriter DebugFile = null;

        /// <summary>
        /// Loop condition of DoReceive. Setting it false lets the thread leave its loop after the
        /// current read and 16 ms sleep. It must be true before a new thread starts, or that loop
        /// ends at once.
        /// </summary>
        private bool receiving = false;
        /// <summary>
        /// The most recently started receive thread; each open creates a new one and keeps no
        /// handle to earlier ones.
        /// </summary>
        Thread t = null;


        /// <summary>
        /// Sentence assembly state shared by ProcessNMEA and TProcessNMEA: testData holds the
        /// bytes, tindex the next free slot, and plusF whether a '$' has started a sentence.
        /// </summary>
        private byte[] testData = new byte[NP_MAX_DATA_LEN];
        private int tindex = 0;
        private bool plusF = false;
        /// <summary>
        /// While true, live GGA and RMC positions update lastLat and lastLon and refresh the Form4
        /// map, and file replay keeps feeding bytes. btnStop_Click clears it.
        /// </summary>
        public bool playStatus;
        /// <summary>
        /// Whichever of GGA or RMC first reaches the play branch of ProcessNMEA clears the other's
        /// flag, so later map refreshes come from that sentence type only. button1_Click sets both
        /// back to true.
        /// </summary>
        private bool ggaPlay = true;
        private bool rmcPlay = true;

        /// <summary>
        /// Rows of latitude, longitude, altitude and fix quality built by TProcessNMEA during
        /// replay and handed to the map forms.
        /// </summary>
        List<double[]> DataArray = new List<double[]>();

        /// <summary>
        /// Replay locks onto one talker. While getNMEAFlag is true, the first GGA sets mainNMEA to
        /// its two-letter talker, for example "GP", and clears the flag.
        /// </summary>
        private bool getNMEAFlag = true;
        private string mainNMEA = "";

        /// <summary>
        /// Signed decimal degrees formatted with five decimals, written by ProcessNMEA during play.
        /// </summary>
        public string lastLat;
        public string lastLon;
        /// <summary>
        /// Map forms opened from the Map menu; replay and live play drive them only while these are
        /// set.
        /// </summary>
        public Form4 obj = null;
        public Form5 obj5 = null;
        #endregion

        /// <summary>
        /// Builds the form in a fixed order. Settings are reloaded before InitializeComponent and
        /// InitializeControlValues so the combo boxes get saved values. The rings are drawn once
        /// the controls exist, since DrawCircle reads the picSats size. Only then is the registry
        /// checked for a port to reopen.
        /// </summary>
        public frmTerminal()
        {
            settings.Reload();
            InitializeComponent();

            InitializeControlValues();

            EnableControls();

            // A one-pixel white pen draws the elevation rings onto bmSat before the bitmap is
            // assigned to picSats.
            Pen mypen = new Pen(Color.White, 1);
            DrawCircle(mypen);
            picSats.Image = bmSat;

            // Opened with write access. A missing key is created holding the sentinel values
            // "NULL" and "0", which mean no port was saved.
            RegistryKey portInfo = Registry.CurrentUser.OpenSubKey(@"Software\NaviViewerSf\PortInfo", true);

            //預設 Port 設為 NULL 而 BaudRate 為 0；
            if (portInfo == null)
            {
                portInfo = Registry.CurrentUser.CreateSubKey(@"Software\NaviViewerSf\PortInfo");

                portInfo.SetValue("Port", "NULL");
                portInfo.SetValue("BaudRate", "0");
            }
            //Port不為NULL BaudRate不為0且沒開過，就開該Port
            else
            {
                // Reopens only when both saved values differ from their sentinels. The casts to
                // String hold because this class writes both values as strings.
                if ((String)portInfo.GetValue("Port") != "NULL" && (String)portInfo.GetValue("BaudRate") != "0" && !comport.IsOpen)
                {
                    try
                    {
                        // Resets the parse state so nothing from before the open reaches the
                        // displays.
                        ClearAllVariables();

                        // Framing is fixed at 8 data bits, one stop bit and no parity; only the
                        // name and the rate come from the registry.
                        comport.DataBits = 8;
                        comport.StopBits = (StopBits)Enum.Parse(typeof(StopBits), "One");
                        comport.Parity = (Parity)Enum.Parse(typeof(Parity), "None");

                        comport.PortName = (String)portInfo.GetValue("Port");
                        // int.Parse throws on a non-numeric saved rate before Open is reached; the
                        // catch below logs it and the port stays closed.
                        comport.BaudRate = int.Parse((String)portInfo.GetValue("BaudRate"));

                        comport.Open();

                        // receiving is set before the thread starts so that its while loop runs.
                        receiving = true;
                        t = new Thread(new ThreadStart(DoReceive));
                        // A background thread does not keep the process alive after the form
                        // closes.
                        t.IsBackground = true;
                        t.Start();
                        // Recording the pair here keeps it for the save on close and for reopening
                        // in WndProc.
                        PortInfo.Add((String)portInfo.GetValue("Port"), (String)portInfo.GetValue("BaudRate"));

                        toolStripStatusLabel1.Text = "Open";
                        toolStripStatusLabel2.Text = (String)portInfo.GetValue("Port");
                        toolStripStatusLabel3.Text = "BR:" + (String)portInfo.GetValue("BaudRate") + "bps";

                        cmbPortName.Text = (String)portInfo.GetValue("Port");
                        cmbBaudRate.Text = (String)portInfo.GetValue("BaudRate");
                        btnOpenPort.Text = "&Close Port";
                    }
                    catch (Exception ex)                    {
                        // A failed reopen is only logged; the status strip keeps its designer text
                        // of "Close".
                        Debug("AutoOpenPort:" + ex.Message);
                    }
                }

            }

            // The registry handle is closed on both paths.
            portInfo.Close();
        }

        /// <summary>
        /// Appends one line such as "(0007)14:05:09 text" under lockMe and flushes at once; a
        /// thread id of 7 is padded to four digits by "D4". It is static and locked, so any thread
        /// may call it.
        /// </summary>
        public static void Debug(object msg)
        {
            lock (lockMe)
            {
                if (DebugFile != null)
                {                        
                    DebugFile.WriteLine("(" + Thread.CurrentThread.ManagedThreadId.ToString("D4") + ")" + DateTime.Now.ToString("HH:mm:ss ") + msg);
                    DebugFile.Flush();                        
                }
            }
        }

        //Make sure Port Timely Update
        protected override void WndProc(ref Message m)
        {
            // Windows device-change message and event codes. WParam carries the event, and LParam
            // points to a broadcast header whose first 32-bit value is its size and whose second
            // is the device type.
            const int WM_DEVICECHANGE = 0x0219;
            const int DBT_DEVICEARRIVAL = 0x8000;
            const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
            const int DBT_DEVTYP_PORT = 0x00000003;
            try
            {
                if (m.Msg == WM_DEVICECHANGE)
                {
                    int type = (int)m.WParam;

                    if (type == DBT_DEVICEARRIVAL ||
                        type == DBT_DEVICEREMOVECOMPLETE)
                    {
                        // strSize is the size of the whole structure in bytes, and it bounds the
                        // name read below.
                        Int32 strSize = Marshal.ReadInt32(m.LParam);
                        Int32 strType = Marshal.ReadInt32(m.LParam, 4);

                        if (strType == DBT_DEVTYP_PORT)//Port changed
                        {
                            // The port name starts at byte 12 as UTF-16. Reading every other byte
                            // keeps the low byte of each character, so "COM5" comes out as plain
                            // ASCII.
                            StringBuilder sb = new StringBuilder();

                            //Device name
                            for (int i = 12; i < strSize; i = i + 2)
                                sb.Append((char)Marshal.ReadByte(m.LParam, i));

                            // Masking with 0xFFF keeps the low event bits: arrival 0x8000 gives 0
                            // and removal 0x8004 gives 4.
                            int eventCode = m.WParam.ToInt32() & 0xFFF;
                            if (eventCode == 0)//insert
                            {
                                // The list is refreshed before reopening so that the newly arrived
                                // port appears in the combo box.
                                RefreshComPortList();

                                // Reopens the recorded port only when one was recorded and nothing
                                // is open.
                                if (PortInfo.Count != 0 && !comport.IsOpen)
                                {
                                    foreach (string port in PortInfo.Keys)
                                    {
                                        // Each recorded key sets the name, rate and status text in
                                        // turn, so with more than one key the last one is the port
                                        // that gets opened.
                                        comport.PortName = port;
                                        comport.BaudRate = int.Parse(PortInfo[port]);

                                        toolStripStatusLabel1.Text = "Open";
                                        toolStripStatusLabel2.Text = port;
                                        toolStripStatusLabel3.Text = "BR:" + PortInfo[port] + "bps";

                                        btnOpenPort.Text = "&Close Port";
                                    }

                                    // Opened after the loop, with whatever name the last key set.
                                    // Failures go to the catch below.
                                    comport.Open();
                                    // A new receive thread starts for the reopened port; receiving
                                    // is set first so its loop runs.
                                    receiving = true;
                                    t = new Thread(new ThreadStart(DoReceive));
                                    t.IsBackground = true;
                                    t.Start();
                                }

                            }
                            else//remove
                            {
                                if (eventCode == 4)
                                {
                                    // After a removal, the list is refreshed and the command box
                                    // hidden, whether or not the removed port was the open one.
                                    RefreshComPortList();
                                    richTextBox1.Visible = false;
                                    // Compares the whole removed device name, less its terminating
                                    // NUL characters, with the open port.
                                    if (comport.PortName == sb.ToString().TrimEnd('\0'))
                                    {
                                        // Stopping the loop before Close lets the receive thread
                                        // leave instead of reading a closed port. PortInfo is
                                        // kept, so the same port reopens when it arrives again.
                                        receiving = false;
                                        lbl2D.Text = "2D:0 sec";
                                        lbl3D.Text = "3D:0 sec";
                                        toolStripStatusLabel1.Text = "Close";
                                        btnOpenPort.Text = "&Open Port";
                                        comport.Close();
                                    }                                    
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a port that will not open, is logged, and the message still
                // goes on to base.WndProc.
                Debug("WndProc:" + ex.Message);
            }

            // Default processing runs for every message after the handling above.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Draws three rings for elevations 90, 60 and 0 degrees, each with radius cos(elevation)
        /// times R, plus a 6-pixel cross at the centre. For the 216 by 218 picSats the centre is
        /// (108, 109) and R = (216 - 40) / 2 = 88, so the rings have radii of about 0, 44 and 88;
        /// the 90-degree ring is a dot. It draws on bmSat without clearing it first.
        /// </summary>
        private void DrawCircle(Pen pen)
        {
            Graphics g = Graphics.FromImage(bmSat);

            int centerX = picSats.Width / 2;
            int centerY = picSats.Height / 2;
            double radius = (Math.Min(picSats.Height, picSats.Width) - 40) / 2;
            double[] Elevations ={ Math.PI / 2, Math.PI / 3, 0 };
            foreach (double e in Elevations)
            {
                double X1 = Math.Cos(e) * radius;
                g.DrawEllipse(pen, (int)(centerX - X1), (int)(centerY - X1), (int)(2 * X1), (int)(2 * X1));
            }
            g.DrawLine(pen, new Point(centerX - 3, centerY), new Point(centerX + 3, centerY));
            g.DrawLine(pen, new Point(centerX, centerY - 3), new Point(centerX, centerY + 3));
        }

        /// <summary>
        /// Draws full-width and full-height lines through the centre, 20 pixels in from the edges.
        /// panel1_Click calls it with a black pen to hide the lines against the black picture box
        /// and with a white pen to show them.
        /// </summary>
        private void DrawCross(Pen pen)
        {
            Graphics g = Graphics.FromImage(bmSat);

            int centerX = picSats.Width / 2;
            int centerY = picSats.Height / 2;

            g.DrawLine(pen, new Point(20, centerY), new Point(picSats.Width - 20, centerY));
            g.DrawLine(pen, new Point(centerX, 20 + 1), new Point(centerX, picSats.Height - 20 - 1));
        }


        /// <summary>
        /// Fills the combo boxes: the baud rate from settings, the log-port rate fixed at 115200,
        /// and the detect mode "General". The port combo prefers the saved name, then the last
        /// listed port. With no ports at all it reports the error and calls Close during
        /// construction.
        /// </summary>
        private void InitializeControlValues()
        {
            //Set BaudRate to user setting
            cmbBaudRate.Text = settings.BaudRate.ToString();

            //Set BaudRate of parsing to 115200
            cmbLogPortBaudRate.Text = "115200";

            cmbDetect.Text = "General";

            // Replaces the designer list of COM1 to COM6 with the system's ports when the two sets
            // differ.
            RefreshComPortList();

            // To prevent an error -1 being throwed
            // when there are no ports...
            if (cmbPortName.Items.Contains(settings.PortName))
                cmbPortName.Text = settings.PortName;
            else if (cmbPortName.Items.Count > 0)
                cmbPortName.SelectedIndex = cmbPortName.Items.Count - 1;
            else
            {
                MessageBox.Show(this, "There are no COM Ports detected on this computer.\nPlease install a COM Port and restart this app.", "No COM Ports Installed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        /// <summary>
        /// Only sets the open button caption from comport.IsOpen; callers run it after each change
        /// of port state.
        /// </summary>
        private void EnableControls()
        {
            if (comport.IsOpen)
                btnOpenPort.Text = "&Close Port";
            else
                btnOpenPort.Text = "&Open Port";
        }


        /// <summary>
        /// Toggles the port. Closing stops the receive loop and the fix timer, and drops the
        /// PortInfo record. Opening follows the cmbDetect mode: "General" opens the chosen port and
        /// rate, and the detect modes try ports, rates or both for one second each, keeping the
        /// first that delivers a valid sentence. The waits run on the UI thread, so "Auto Detect"
        /// over 6 ports and 9 rates can block for up to 54 seconds. Any exception shows a message
        /// box and is logged.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            // Clearing first means both opening and closing leave the next session with blank
            // parse state.
            ClearAllVariables();//Reset all variables to default

            try
            {
                // DTR is enabled on every click, before either the open or the close.
                comport.DtrEnable = true;
                if (comport.IsOpen)
                {
                    //If comport is open close it.
                    receiving = false;
                    lbl2D.Text = "2D:0 sec";
                    lbl3D.Text = "3D:0 sec";
                    // Stopping timer1 freezes the time-to-fix counters, whose labels are reset
                    // just above.
                    timer1.Enabled = false;
                    comport.Close();
                    toolStripStatusLabel1.Text = "Close";

                    // An empty PortInfo makes the close handler save the "NULL" and "0" sentinels,
                    // so the port is not reopened at the next start.
                    PortInfo.Clear();
                }
                else
                {
                    toolStripStatusLabel1.Text = "Open";
                    toolStripStatusLabel2.Text = cmbPortName.Text;
                    toolStripStatusLabel3.Text = "BR:" + cmbBaudRate.Text + "bps";

                    // 8N1 framing is used for every open mode.
                    comport.DataBits = 8;
                    comport.StopBits = (StopBits)Enum.Parse(typeof(StopBits), "One");
                    comport.Parity = (Parity)Enum.Parse(typeof(Parity), "None");

                    switch (cmbDetect.Text)
                    {
                        // Opens exactly the chosen port and rate. A failure to open jumps to the
                        // catch below and leaves the port closed.
                        case "General":
                            comport.BaudRate = int.Parse(cmbBaudRate.Text);
                            comport.PortName = cmbPortName.Text;

                            if (!comport.IsOpen)
                            {
                                comport.Open();

                                receiving = true;
                                t = new Thread(new ThreadStart(DoReceive));
                                t.IsBackground = true;
                                t.Start();
                       
                            }
                            break;
                        // Keeps the selected rate and tries each listed port in order.
                        case "Port Detect":
                            // Cleared first so that a detection from an earlier attempt cannot
                            // count for this one.
                            AutoDetectNmeaFlg = false;
                            comport.BaudRate = int.Parse(cmbBaudRate.Text);

                            for (int i = 0; i < cmbPortName.Items.Count; i++)
                            {
                                comport.PortName = cmbPortName.Items[i].ToString();
                                cmbPortName.Text = cmbPortName.Items[i].ToString();
                                // An open failure, for example a port in use, is ignored; the wait
                                // below then finds no sentence and the search moves on.
                                try
                                {
                                    comport.Open();
                                    receiving = true;
                                    t = new Thread(new ThreadStart(DoReceive));
                                    t.IsBackground = true;
                                    t.Start();
                                }
                                catch (Exception)
                                {
                                }


                                // The status strip says "Open" during each attempt, even one whose
                                // open failed.
                                toolStripStatusLabel1.Text = "Open";
                                toolStripStatusLabel2.Text = cmbPortName.Text;
                                toolStripStatusLabel3.Text = "BR:" + cmbBaudRate.Text + "bps";

                                EnableControls();
                                // The one-second window in which the receive thread must deliver a
                                // checksum-valid sentence. ProcessNMEA sets the flag only while
                                // tmAutoDetect is enabled, which the designer sets at start.
                                Thread.Sleep(1000);
                                if (!AutoDetectNmeaFlg)
                                {
                                    // No sentence arrived: stop the thread, close the port and go
                                    // on to the next candidate.
                                    receiving = false;
                                    comport.Close();
                                    toolStripStatusLabel1.Text = "Close";

                                    EnableControls();
                                    PortInfo.Clear();
                                }
                                else
                                {
                                    // Match: the flag is cleared for later use, and the loop ends
                                    // with the port open and the combo showing it.
                                    AutoDetectNmeaFlg = false;
                                    break;
                                }

                            }
                            break;
                        // Keeps the selected port and tries each listed rate in order, from 1200
                        // up to 115200.
                        case "BR Detect":
                            AutoDetectNmeaFlg = false;
                            comport.PortName = cmbPortName.Text;
                            for (int i = 0; i < cmbBaudRate.Items.Count; i++)
                            {
                                // The rate is set on a closed port and takes effect at the Open
                                // below.
                                comport.BaudRate = int.Parse(cmbBaudRate.Items[i].ToString());
                                cmbBaudRate.Text = cmbBaudRate.Items[i].ToString();
                                try
                                {

                                    comport.Open();
                                    receiving = true;
                                    t = new Thread(new ThreadStart(DoReceive));
                                    t.IsBackground = true;
                                    t.Start();

                                }
                                catch (Exception ex)
                                {
                                    // Unlike the port search, a failed open here is logged.
                                    Debug("BR Detect:" + ex.Message);
                                }

                                toolStripStatusLabel1.Text = "Open";
                                toolStripStatusLabel2.Text = cmbPortName.Text;
                                toolStripStatusLabel3.Text = "BR:" + cmbBaudRate.Text + "bps";

                                EnableControls();
                                Thread.Sleep(1000);
                                if (!AutoDetectNmeaFlg)
                                {
                                    receiving = false;
                                    comport.Close();
                                    toolStripStatusLabel1.Text = "Close";

                                    EnableControls();
                                    PortInfo.Clear();
                                }
                                else
                                {
                                    AutoDetectNmeaFlg = false;
                                    break;
                                }

                            }
                            break;
                        // Tries every rate on every port. MatchFlg carries the inner loop's
                        // success out, so the outer loop stops on the same pair.
                        case "Auto Detect":
                            bool MatchFlg = false;
                            AutoDetectNmeaFlg = false;
                            for (int pName = 0; pName < cmbPortName.Items.Count; pName++)
                            {
                                // Each port starts its rate search from the first rate in the
                                // list.
                                comport.PortName = cmbPortName.Items[pName].ToString();
                                cmbPortName.Text = cmbPortName.Items[pName].ToString();
                                for (int br = 0; br < cmbBaudRate.Items.Count; br++)
                                {
                                    // The combo boxes follow the pair under test, so a match
                                    // leaves them showing it and the PortInfo entry below records
                                    // it.
                                    comport.BaudRate = int.Parse(cmbBaudRate.Items[br].ToString());
                                    cmbBaudRate.Text = cmbBaudRate.Items[br].ToString();
                                    try
                                    {
                                        comport.Open();
                                        receiving = true;
                                        t = new Thread(new ThreadStart(DoReceive));
                                        t.IsBackground = true;
                                        t.Start();
                                    }
                                    catch (Exception)
                                    {
                                    }

                                    toolStripStatusLabel1.Text = "Open";
                                    toolStripStatusLabel2.Text = cmbPortName.Text;
                                    toolStripStatusLabel3.Text = "BR:" + cmbBaudRate.Text + "bps";
                                    EnableControls();
                                    Thread.Sleep(1000);
                                    if (!AutoDetectNmeaFlg)
                                    {
                                        receiving = false;
                                        comport.Close();
                                        toolStripStatusLabel1.Text = "Close";
                                        EnableControls();
                                        PortInfo.Clear();
                                    }
                                    else
                                    {
                                        MatchFlg = true;
                                        AutoDetectNmeaFlg = false;
                                        break;
                                    }
                                }
                                if (MatchFlg)
                                    break;
                            }
                            break;
                    }
                    // Records the port and rate shown in the combo boxes, only when the port is
                    // open: a search with no match leaves it closed and records nothing.
                    if (comport.IsOpen)
                        PortInfo.Add(cmbPortName.Text, cmbBaudRate.Text);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
                Debug("btnOpen_Click:" + ex.Message);
            }
            EnableControls();
        }

        /// <summary>
        /// Runs on the receive thread, polling the port every 16 ms until receiving goes false.
        /// Each read takes up to 1024 bytes. The buffer is resized to the count read, so
        /// ParseBuffer sees only those bytes (for example 37), then grown back to 1024. An
        /// exception, such as the port closing under the read, is logged and ends the thread.
        /// </summary>
        private void DoReceive()
        {
            byte[] buffer = new byte[1024];
            try
            {
                while (receiving)
                {
                    if (comport.BytesToRead > 0)
                    {
                        int i = comport.Read(buffer, 0, buffer.Length);
                        Array.Resize(ref buffer, i);
                        ParseBuffer(buffer);
                        Array.Resize(ref buffer, 1024);
                    }
                    Thread.Sleep(16);
                }
            }
            catch(Exception ex)
            {
                Debug("DoReceive:" + ex.Message);
            }
        }

        /// <summary>
        /// Reads up to NP_MAX_DATA_LEN bytes and parses the whole 100-byte buffer. The unread tail
        /// holds zeros, which ProcessNMEA skips because it stores only bytes above 0.
        /// </summary>
        private void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            byte[] buffer = new byte[NP_MAX_DATA_LEN];

            if (!comport.IsOpen)
                return;

            if (comport.Read(buffer, 0, buffer.Length) == 0)
                return;

            ParseBuffer(buffer);
        }

        /// <summary>
        /// Turns a latitude stored as ddmm.mmmm divided by 100 into decimal degrees. For 25.031234
        /// (from 2503.1234), deg is 25 and the fraction 0.031234 is minutes over 100, so 0.031234 /
        /// 60 * 100 = 0.052057 and the label reads "LAT:N 25.05206°". The magnitude is used, so a
        /// negative input gives the same number under S.
        /// </summary>
        private string displayLat(double pos_dms)
        {
            double deg = Math.Floor(Math.Abs(pos_dms));
            double min = Math.Abs(pos_dms) - deg;
            // N5 formatting uses the current culture's decimal and group separators.
            string dispStr = string.Format("{0:N5}", (deg + (min / 60.0) * 100));
            // The hemisphere comes from the sign (the GGA parsers make S and W negative), and
            // positive values are labelled N; 0 shows as S.
            if (pos_dms > 0)
                dispStr = "LAT:N " + dispStr + "°";
            else
                dispStr = "LAT:S " + dispStr + "°";
            return dispStr;
        }
        /// <summary>
        /// Same conversion as displayLat; positive values are labelled E.
        /// </summary>
        private string displayLon(double pos_dms)
        {
            // Example: -121.2345, from 12123.45 with W, gives deg 121 and 0.2345 / 60 * 100 =
            // 0.39083, shown as "LON:W 121.39083°".
            double deg = Math.Floor(Math.Abs(pos_dms));
            double min = Math.Abs(pos_dms) - deg;
            string dispStr = string.Format("{0:N5}", (deg + (min / 60.0) * 100));
            if (pos_dms > 0)
                dispStr = "LON:E " + dispStr + "°";
            else
                dispStr = "LON:W " + dispStr + "°";
            return dispStr;
        }

        /// <summary>
        /// Maps a signal-to-noise value to a bar colour: 1 to 29 red, 30 to 39 yellow, 40 to 49
        /// lime, 50 and above blue, and 0 or negative silver. For example, 42 gives lime. DrawPen
        /// uses the same bands for the sky-plot rings.
        /// </summary>
        public static Color GetChartItemColor(int quality)
        {
            Color color;
            if (quality > 0 && quality < 30)
                color = Color.Red;
            else if (quality >= 30 && quality < 40)
                color = Color.Yellow;
            else if (quality >= 40 && quality < 50)
                color = Color.Lime;
            else if (quality >= 50)
                color = Color.Blue;
            else
                color = Color.Silver;
            return color;
        }

        /// <summary>
        /// Writes the position, altitude, date, time, course, speed and DOP labels from the current
        /// cycle's fields through myTextUI, so it can run on the receive thread. Any exception,
        /// such as a date the DateTime constructor rejects, is logged, and the labels not yet
        /// written keep their old text.
        /// </summary>
        private void DisplayGeneralInfo()
        {
            try
            {
                // An hour of 99 means no GGA time arrived this cycle, because ClearAllVariables
                // sets it after each RMC. The blocks run GP, GN, GB, GL, so when several talkers
                // sent GGA the last one wins; GNGGA beats GPGGA, for example.
                if (GPGGA.Hour != 99 && GPGGA.Minute != 99 && GPGGA.Second != 99)
                {
                    myTextUI(displayLat(GPGGA.Latitude), lblLatitude);
                    myTextUI(displayLon(GPGGA.Longitude), lblLongitude);
                    myTextUI("ALT:" + GPGGA.Altitude.ToString(), lblAltitude);
                }
                if (GNGGA.Hour != 99 && GNGGA.Minute != 99 && GNGGA.Second != 99)
                {
                    myTextUI(displayLat(GNGGA.Latitude), lblLatitude);
                    myTextUI(displayLon(GNGGA.Longitude), lblLongitude);
                    myTextUI("ALT:" + GNGGA.Altitude.ToString(), lblAltitude);
                }
                if (GBGGA.Hour != 99 && GBGGA.Minute != 99 && GBGGA.Second != 99)
                {
                    myTextUI(displayLat(GBGGA.Latitude), lblLatitude);
                    myTextUI(displayLon(GBGGA.Longitude), lblLongitude);
                    myTextUI("ALT:" + GBGGA.Altitude.ToString(), lblAltitude);
                }
                if (GLGGA.Hour != 99 && GLGGA.Minute != 99 && GLGGA.Second != 99)
                {
                    myTextUI(displayLat(GLGGA.Latitude), lblLatitude);
                    myTextUI(displayLon(GLGGA.Longitude), lblLongitude);
                    myTextUI("ALT:" + GLGGA.Altitude.ToString(), lblAltitude);
                }

                // Show date/time information, including time zone.
                DateTime currentDateTime = DateTime.MinValue;
                // A zero date part means no RMC date arrived this cycle. A two-digit year yy
                // becomes 20yy, and the time is taken as UTC.
                if (GPRMC.Year != 0 && GPRMC.Month != 0 && GPRMC.Day != 0)
                {
                    currentDateTime = new DateTime(
                    GPRMC.Year + 2000, GPRMC.Month, GPRMC.Day,
                    GPRMC.Hour, GPRMC.Minute, GPRMC.Second,
                    DateTimeKind.Utc);

                    myTextUI("DATE: " + string.Format("{0:yy/MM/dd}", currentDateTime.ToLocalTime()), lblDate);
                    // The local time uses the 12-hour hh field, with the en-GB AM/PM designator in
                    // brackets.
                    myTextUI(String.Format(CultureInfo.GetCultureInfo("en-GB"), "{0:[tt]:hh:mm:ss}", currentDateTime.ToLocalTime()), lblTimeLocal);
                    // ToUniversalTime leaves a UTC value unchanged; this label also uses the
                    // 12-hour hh field.
                    myTextUI("GMT: " + String.Format("{0:hh:mm:ss}", currentDateTime.ToUniversalTime()), lblTime);
                    myTextUI("Course:" + GPRMC.Course.ToString("F1") + "°", lblCourse);
                    // RMC gives the ground speed in knots; 1 knot = 0.514444 m/s.
                    myTextUI("Speed:" + (GPRMC.GroundSpeed * 0.514444).ToString("F3") + " m/sec", lblSpeed);
                }

                // Same as the GPRMC block. GN, GB and GL follow in turn, so the last talker with a
                // date sets the labels.
                if (GNRMC.Year != 0 && GNRMC.Month != 0 && GNRMC.Day != 0)
                {
                    currentDateTime = new DateTime(
                    GNRMC.Year + 2000, GNRMC.Month, GNRMC.Day,
                    GNRMC.Hour, GNRMC.Minute, GNRMC.Second,
                    DateTimeKind.Utc);

                    myTextUI("DATE: " + string.Format("{0:yy/MM/dd}", currentDateTime.ToLocalTime()), lblDate);
                    myTextUI(String.Format(CultureInfo.GetCultureInfo("en-GB"), "{0:[tt]:hh:mm:ss}", currentDateTime.ToLocalTime()), lblTimeLocal);
                    myTextUI("GMT: " + String.Format("{0:hh:mm:ss}", currentDateTime.ToUniversalTime()), lblTime);
                    myTextUI("Course:" + GNRMC.Course.ToString("F1") + "°", lblCourse);
                    myTextUI("Speed:" + (GNRMC.GroundSpeed * 0.514444).ToString("F3") + " m/sec", lblSpeed);
                }

                if (GBRMC.Year != 0 && GBRMC.Month != 0 && GBRMC.Day != 0)
                {
                    currentDateTime = new DateTime(
                    GBRMC.Year + 2000, GBRMC.Month, GBRMC.Day,
                    GBRMC.Hour, GBRMC.Minute, GBRMC.Second,
                    DateTimeKind.Utc);

                    myTextUI("DATE: " + string.Format("{0:yy/MM/dd}", currentDateTime.ToLocalTime()), lblDate);
                    myTextUI(String.Format(CultureInfo.GetCultureInfo("en-GB"), "{0:[tt]:hh:mm:ss}", currentDateTime.ToLocalTime()), lblTimeLocal);
                    myTextUI("GMT: " + String.Format("{0:hh:mm:ss}", currentDateTime.ToUniversalTime()), lblTime);
                    myTextUI("Course:" + GBRMC.Course.ToString("F1") + "°", lblCourse);
                    myTextUI("Speed:" + (GBRMC.GroundSpeed * 0.514444).ToString("F3") + " m/sec", lblSpeed);
                }

                if (GLRMC.Year != 0 && GLRMC.Month != 0 && GLRMC.Day != 0)
                {
                    currentDateTime = new DateTime(
                    GLRMC.Year + 2000, GLRMC.Month, GLRMC.Day,
                    GLRMC.Hour, GLRMC.Minute, GLRMC.Second,
                    DateTimeKind.Utc);

                    myTextUI("DATE: " + string.Format("{0:yy/MM/dd}", currentDateTime.ToLocalTime()), lblDate);
                    myTextUI(String.Format(CultureInfo.GetCultureInfo("en-GB"), "{0:[tt]:hh:mm:ss}", currentDateTime.ToLocalTime()), lblTimeLocal);
                    myTextUI("GMT: " + String.Format("{0:hh:mm:ss}", currentDateTime.ToUniversalTime()), lblTime);
                    myTextUI("Course:" + GLRMC.Course.ToString("F1") + "°", lblCourse);
                    myTextUI("Speed:" + (GLRMC.GroundSpeed * 0.514444).ToString("F3") + " m/sec", lblSpeed);
                }

                // Show DOP information
                if (GPGSA.PDOP != 0.0)
                {
                    // DOP comes from the first GSA talker with a nonzero PDOP, in the order GP,
                    // GN, GB, GL. When none has one, all three labels show 0.00.
                    myTextUI("PDOP:" + GPGSA.PDOP.ToString("F2"), lblPDOP);
                    myTextUI("HDOP:" + GPGSA.HDOP.ToString("F2"), lblHDOP);
                    myTextUI("VDOP:" + GPGSA.VDOP.ToString("F2"), lblVDOP);
                }
                else if (GNGSA.PDOP != 0.0)
                {
                    myTextUI("PDOP:" + GNGSA.PDOP.ToString("F2"), lblPDOP);
                    myTextUI("HDOP:" + GNGSA.HDOP.ToString("F2"), lblHDOP);
                    myTextUI("VDOP:" + GNGSA.VDOP.ToString("F2"), lblVDOP);
                }
                else if (GBGSA.PDOP != 0.0)
                {
                    myTextUI("PDOP:" + GBGSA.PDOP.ToString("F2"), lblPDOP);
                    myTextUI("HDOP:" + GBGSA.HDOP.ToString("F2"), lblHDOP);
                    myTextUI("VDOP:" + GBGSA.VDOP.ToString("F2"), lblVDOP);
                }
                else if (GLGSA.PDOP != 0.0)
                {
                    myTextUI("PDOP:" + GLGSA.PDOP.ToString("F2"), lblPDOP);
                    myTextUI("HDOP:" + GLGSA.HDOP.ToString("F2"), lblHDOP);
                    myTextUI("VDOP:" + GLGSA.VDOP.ToString("F2"), lblVDOP);
                }
                else
                {
                    myTextUI("PDOP:0.00", lblPDOP);
                    myTextUI("HDOP:0.00", lblHDOP);
                    myTextUI("VDOP:0.00", lblVDOP);
                }
            }
            catch (Exception ex)
            {
                Debug("DisplayGeneralInfo:" + ex.Message);
            }
        }

        
        /// <summary>
        /// Draws the signal-strength bars once a full GSV cycle has arrived (ToDisplaySNR). GPS goes
        /// in the top row, scaled to its own maximum. GLONASS/BeiDou go in the second row, scaled
        /// to a shared maximum. The satellite lists are then emptied for the next cycle.
        /// </summary>
        private void DisplaySNR()
        {
            StringFormat sFormat = new StringFormat();

            sFormat.Alignment = StringAlignment.Center;
            sFormat.LineAlignment = StringAlignment.Center;

            if (ToDisplaySNR)
            {
                // Scale maxima. Each bar is divided by its row's maximum, so the strongest
                // satellite in a row is drawn 40 pixels tall. The second-row maximum takes
                // whichever lists the mode checks below select.
                float maxGPValue = 0, maxGLValue = 0;
                foreach (Satellite sat in GPGSV.Satellites.Values.ToArray())
                    maxGPValue = Convert.ToSingle(sat.SignalQuality) > maxGPValue ? Convert.ToSingle(sat.SignalQuality) : maxGPValue;

                // ProcessGPGSA sets GNGSA.Mode to 'M' whenever GPGSA has a mode field, so this
                // mixed branch runs in any cycle that received GPGSA, not just GNGSA.
                if ((GNGSA.Mode == 'A') || (GNGSA.Mode == 'M'))//混模
                {
                    foreach (Satellite sat in GLGSV.Satellites.Values.ToArray())
                        maxGLValue = Convert.ToSingle(sat.SignalQuality) > maxGLValue ? Convert.ToSingle(sat.SignalQuality) : maxGLValue;

                    // In mixed mode the BeiDou list also feeds the shared second-row maximum.
                    foreach (Satellite sat in GBGSV.Satellites.Values.ToArray())
                        maxGLValue = Convert.ToSingle(sat.SignalQuality) > maxGLValue ? Convert.ToSingle(sat.SignalQuality) : maxGLValue;

                }

                // The BeiDou-only and GLONASS-only checks may scan a list that was already
                // scanned; a repeated scan leaves a maximum unchanged.
                if (GBGSA.Mode == 'A')
                {
                    foreach (Satellite sat in GBGSV.Satellites.Values.ToArray())
                        maxGLValue = Convert.ToSingle(sat.SignalQuality) > maxGLValue ? Convert.ToSingle(sat.SignalQuality) : maxGLValue;
                }

                if (GLGSA.Mode == 'A')
                {
                    foreach (Satellite sat in GLGSV.Satellites.Values.ToArray())
                        maxGLValue = Convert.ToSingle(sat.SignalQuality) > maxGLValue ? Convert.ToSingle(sat.SignalQuality) : maxGLValue;
                }

                // A 216 by 200 bitmap built fresh for each redraw; the top row has its baseline at
                // y 60 and the second row at y 120.
                Bitmap bmSNR = new Bitmap(216, 200);
                Graphics g = Graphics.FromImage(bmSNR);
                g.SmoothingMode = SmoothingMode.Default;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                g.Clear(SystemColors.Control);

                // With no satellites, it returns before anything is drawn. ToDisplaySNR stays set
                // and picSNR keeps its previous image.
                if (GPGSV.Satellites.Values.Count == 0 && GLGSV.Satellites.Values.Count == 0 && GBGSV.Satellites.Values.Count == 0)
                    return;

                float iGPWidth = 0, iGLWidth = 0;
                {
                    PointF iMovePoint = new PointF(2, 0);
                    float iBarHeight;
                    // This starting value is overwritten for every bar before it is used.
                    if (GLGSV.Satellites.Values.Count != 0)
                        iBarHeight = GPGSV.Satellites.Values.Count + GLGSV.Satellites.Values.Count;
                    else if (GBGSV.Satellites.Values.Count != 0)
                        iBarHeight = GPGSV.Satellites.Values.Count + GBGSV.Satellites.Values.Count;

                    try
                    {
                        // Only satellites with a nonzero SNR get bars, so only they count toward
                        // the bar widths.
                        int cntGP = 0, cntGL = 0,cntGB=0;
                        foreach (Satellite sat in GPGSV.Satellites.Values.ToArray())                        
                            if (sat.SignalQuality != 0) cntGP++;
                         
                        foreach (Satellite sat in GLGSV.Satellites.Values.ToArray())
                            if (sat.SignalQuality != 0) cntGL++;

                        foreach (Satellite sat in GBGSV.Satellites.Values.ToArray())
                            if (sat.SignalQuality != 0) cntGB++;

                        // Bar width is 13 pixels for up to 8 bars, otherwise 214 / (2n) in integer
                        // division, with a gap of the same width after each bar. For example, 12
                        // bars give 214 / 24 = 8 pixels, so the row ends near x 194.
                        if (cntGP > 8)
                            iGPWidth = 214 / (cntGP * 2);
                        else
                            iGPWidth = 13;

                        //混模
                        if ((GNGSA.Mode == 'A') || (GNGSA.Mode == 'M'))
                        {
                            // In mixed mode, the GLONASS count sets the width if it is above 8,
                            // otherwise the BeiDou count does, otherwise the width is 13.
                            if (cntGL > 8) 
                                iGLWidth = 214 / (cntGL * 2); 
                            else if (cntGB > 8) 
                                iGLWidth = 214 / (cntGB * 2);
                            else 
                                iGLWidth = 13;
                        }

                        // The BeiDou-only and GLONASS-only checks run after the mixed one and
                        // replace its width when their mode is 'A'.
                        if (GBGSA.Mode == 'A')
                        {
                            if (cntGB > 8)
                                iGLWidth = 214 / (cntGB * 2);
                            else
                                iGLWidth = 13;
                        }

                        if (GLGSA.Mode == 'A')
                        {
                            if (cntGL > 8)
                                iGLWidth = 214 / (cntGL * 2);
                            else
                                iGLWidth = 13;
                        }

                        foreach (Satellite sat in GPGSV.Satellites.Values.ToArray())
                        {
                            if (sat.SignalQuality != 0)
                            {
                                // Example: with a row maximum of 45, an SNR of 30 gives 30 * 40 /
                                // 45 = 26.7 pixels, so the bar's top sits at 60 - 26.7 = 33.3.
                                iBarHeight = Convert.ToSingle(sat.SignalQuality) * 40 / maxGPValue;//40=60-20(Max Height is 60)
                                iMovePoint.Y = 60 - iBarHeight;
                                // Bars start one width to the right of iMovePoint.X. Each bar
                                // moves X on by two widths, leaving a gap equal to one bar.
                                g.FillRectangle(new SolidBrush(GetChartItemColor(Convert.ToInt16(sat.SignalQuality))), iMovePoint.X + iGPWidth, iMovePoint.Y, iGPWidth, iBarHeight);
                                if (sat.Id == 193)
                                {
                                    g.FillRectangle(new SolidBrush(Color.Purple), iMovePoint.X + iGPWidth, iMovePoint.Y - 0 + iBarHeight - 8, iGPWidth, 8);
                                }
                                g.DrawRectangle(new Pen(Color.Black, 1), iMovePoint.X + iGPWidth, iMovePoint.Y, iGPWidth, iBarHeight);
                                // The SNR is printed 5 pixels above the bar top and the id 7
                                // pixels below its base, both centred on the bar.
                                g.DrawString(Convert.ToInt16(sat.SignalQuality).ToString(), new Font("Verdana", 7, FontStyle.Regular), new SolidBrush(Color.Black), new PointF(iMovePoint.X + iGPWidth + iGPWidth / 2, iMovePoint.Y - 5), sFormat);
                                g.DrawString(Convert.ToInt16(sat.Id).ToString(), new Font("Verdana", 7, FontStyle.Regular), new SolidBrush(Color.Black), new PointF(iMovePoint.X + iGPWidth + iGPWidth / 2, iMovePoint.Y + iBarHeight + 7), sFormat);
                                //move to latest GP chart item
                                iMovePoint.X = iMovePoint.X + iGPWidth * 2;
                            }
                        }

                        //重新將 iMovePoint 的位置當成 0,為原點設置
                        iMovePoint.X = 2;
                        //繪製GNSV
                        if ((GNGSA.Mode == 'A') || (GNGSA.Mode == 'M'))
                        {
                            // GLONASS bars come first on the second row; BeiDou bars follow them
                            // because X is not reset between the two lists.
                            foreach (Satellite sat in GLGSV.Satellites.Values.ToArray())
                            {
                                if (sat.SignalQuality != 0)
                                {
                                    iBarHeight = Convert.ToSingle(sat.SignalQuality) * 40 / maxGLValue;
                                    iMovePoint.Y = 60 * 2 - iBarHeight;
                                    g.FillRectangle(new SolidBrush(GetChartItemColor(Convert.ToInt16(sat.SignalQuality))), iMovePoint.X + iGLWidth, iMovePoint.Y, iGLWidth, iBarHeight);
                                    // Ids 65 to 88, the range ProcessGNGSA files into the second
                                    // half of SatsInSolution, get an 8-pixel light-blue band at
                                    // the bar base.
                                    if (sat.Id >= 65 && sat.Id <= 88)
                                    {
                                        g.FillRectangle(new SolidBrush(Color.LightBlue), iMovePoint.X + iGLWidth, iMovePoint.Y - 0 + iBarHeight - 8, iGLWidth, 8);
                                    }
                                    g.DrawRectangle(new Pen(Color.Black, 1), iMovePoint.X + iGLWidth, iMovePoint.Y, iGLWidth, iBarHeight);
                                    g.DrawString(Convert.ToInt16(sat.SignalQuality).ToString(), new Font("Verdana", 7, FontStyle.Regular), new SolidBrush(Color.Black), new PointF(iMovePoint.X + iGLWidth + iGLWidth / 2, iMovePoint.Y - 5), sFormat);
                                    g.DrawString(Convert.ToInt16(sat.Id).ToString(), new Font("Verdana", 7, FontStyle.Regular), new SolidBrush(Color.Black), new PointF(iMovePoint.X + iGLWidth + iGLWidth / 2, iMovePoint.Y + iBarHeight + 7), sFormat);
                                    //move to latest GP chart item
                                    iMovePoint.X = iMovePoint.X + iGLWidth * 2;
                                }
                            }
                            foreach (Satellite sat in GBGSV.Satellites.Values.ToArray())
                            {
                                if (sat.SignalQuality != 0)
                                {
                                    iBarHeight = Convert.ToSingle(sat.SignalQuality) * 40 / maxGLValue;
                                    iMovePoint.Y = 60 * 2 - iBarHeight;
                                    g.FillRectangle(new SolidBrush(GetChartItemColor(Convert.ToInt16(sat.SignalQuality))), iMovePoint.X + iGLWidth, iMovePoint.Y, iGLWidth, iBarHeight);
                                    // BeiDou bars get an orange base band, which matches the
                                    // orange BeiDou disks in the sky plot.
                                    g.FillRectangle(new SolidBrush(Color.Orange), iMovePoint.X + iGLWidth, iMovePoint.Y - 0 + iBarHeight - 8, iGLWidth, 8);
                                    g.DrawRectangle(new Pen(Color.Black, 1), iMovePoint.X + iGLWidth, iMovePoint.Y, iGLWidth, iBarHeight);
                                    g.DrawString(Convert.ToInt16(sat.SignalQuality).ToString(), new Font("Verdana", 7, FontStyle.Regular), new SolidBrush(Color.Black), new PointF(iMovePoint.X + iGLWidth + iGLWidth / 2, iMovePoint.Y - 5), sFormat);
                                    g.DrawString(Convert.ToInt16(sat.Id).ToString(), new Font("Verdana", 7, FontStyle.Regular), new SolidBrush(Color.Black), new PointF(iMovePoint.X + iGLWidth + iGLWidth / 2, iMovePoint.Y + iBarHeight + 7), sFormat);
                                    //move to latest GP chart item
                                    iMovePoint.X = iMovePoint.X + iGLWidth * 2;
                                }
                            }
                        }

                        //BD only
                        if (GBGSA.Mode == 'A')
                        {
                            // When this branch and the mixed branch both apply, these BeiDou bars
                            // are appended after the ones already drawn on the same row.
                            foreach (Satellite sat in GBGSV.Satellites.Values.ToArray())
                            {
                                if (sat.SignalQuality != 0)
                                {
                                    iBarHeight = Convert.ToSingle(sat.SignalQuality) * 40 / maxGLValue;
                                    iMovePoint.Y = 60 * 2 - iBarHeight;
                                    g.FillRectangle(new SolidBrush(GetChartItemColor(Convert.ToInt16(sat.SignalQuality))), iMovePoint.X + iGLWidth, iMovePoint.Y, iGLWidth, iBarHeight);
                                    g.FillRectangle(new SolidBrush(Color.Orange), iMovePoint.X + iGLWidth, iMovePoint.Y + iBarHeight - 8, iGLWidth, 8);
                                    g.DrawRectangle(new Pen(Color.Black, 1), iMovePoint.X + iGLWidth, iMovePoint.Y, iGLWidth, iBarHeight);
                                    g.DrawString(Convert.ToInt16(sat.SignalQuality).ToString(), new Font("Verdana", 7, FontStyle.Regular), new SolidBrush(Color.Black), new PointF(iMovePoint.X + iGLWidth + iGLWidth / 2, iMovePoint.Y - 5), sFormat);
                                    g.DrawString(Convert.ToInt16(sat.Id).ToString(), new Font("Verdana", 7, FontStyle.Regular), new SolidBrush(Color.Black), new PointF(iMovePoint.X + iGLWidth + iGLWidth / 2, iMovePoint.Y + iBarHeight + 7), sFormat);
                                    //move to latest GL chart item
                                    iMovePoint.X = iMovePoint.X + iGLWidth * 2;
                                }
                            }
                        }

                        //GL only
                        if (GLGSA.Mode == 'A')
                        {
                            // GLONASS-only mode. Like the BeiDou case, it appends to whatever the
                            // mixed branch drew.
                            foreach (Satellite sat in GLGSV.Satellites.Values.ToArray())
                            {
                                if (sat.SignalQuality != 0)
                                {
                                    iBarHeight = Convert.ToSingle(sat.SignalQuality) * 40 / maxGLValue;
                                    iMovePoint.Y = 60 * 2 - iBarHeight;
                                    g.FillRectangle(new SolidBrush(GetChartItemColor(Convert.ToInt16(sat.SignalQuality))), iMovePoint.X + iGLWidth, iMovePoint.Y, iGLWidth, iBarHeight);
                                    if (sat.Id >= 65 && sat.Id <= 88)
                                    {
                                        g.FillRectangle(new SolidBrush(Color.LightBlue), iMovePoint.X + iGLWidth, iMovePoint.Y + iBarHeight - 8, iGLWidth, 8);
                                    }
                                    g.DrawRectangle(new Pen(Color.Black, 1), iMovePoint.X + iGLWidth, iMovePoint.Y, iGLWidth, iBarHeight);
                                    g.DrawString(Convert.ToInt16(sat.SignalQuality).ToString(), new Font("Verdana", 7, FontStyle.Regular), new SolidBrush(Color.Black), new PointF(iMovePoint.X + iGLWidth + iGLWidth / 2, iMovePoint.Y - 5), sFormat);
                                    g.DrawString(Convert.ToInt16(sat.Id).ToString(), new Font("Verdana", 7, FontStyle.Regular), new SolidBrush(Color.Black), new PointF(iMovePoint.X + iGLWidth + iGLWidth / 2, iMovePoint.Y + iBarHeight + 7), sFormat);
                                    //move to latest GL chart item
                                    iMovePoint.X = iMovePoint.X + iGLWidth * 2;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A drawing failure is logged; the axes, the image assignment and the list
                        // clearing below still run.
                        Debug("DisplaySNR:" + ex.Message);
                    }
                    // Draws the left axis and the two row baselines at y 60 and y 120.
                    g.DrawLine(new Pen(Color.Black, 2), new Point(2, 0), new Point(2, 120));
                    g.DrawLine(new Pen(Color.Black, 2), new Point(2, 60), new Point(216, 60));
                    g.DrawLine(new Pen(Color.Black, 2), new Point(2, 120), new Point(216, 120));
                    picSNR.Image = bmSNR;

                    // Emptying the lists starts the next cycle's collection, and clearing
                    // ToDisplaySNR stops redraws until the next complete GSV group.
                    GPGSV.Satellites.Clear();
                    GLGSV.Satellites.Clear();
                    GBGSV.Satellites.Clear();
                    ToDisplaySNR = false;
                }
            }
        }

        /// <summary>
        /// Draws the sky plot when a complete GSV group has arrived, then on every call redraws the
        /// in-solution satellite strip, the satellites-in-use count and the fix label. Disk
        /// positions come from GSV elevation and azimuth, fill colour from whether the id is in a
        /// GSA solution, and ring colour from the SNR through DrawPen. The strip and label part
        /// runs even when ToDisplay is false.
        /// </summary>
        private void DisplaySatellites()
        {
            StringFormat sFormat = new StringFormat();

            sFormat.Alignment = StringAlignment.Center;
            sFormat.LineAlignment = StringAlignment.Center;
            SolidBrush sb = new SolidBrush(Color.White);


            if (ToDisplay)
            {
                // First CLS.

                bmSat = new Bitmap(342, 342);
                // The bitmap just created clears the old plot. DrawCircle and DrawCross then draw
                // on it, because they read the bmSat field.
                Graphics g = Graphics.FromImage(bmSat);
                Pen mypen = new Pen(Color.White, 1);

                int centerX = picSats.Width / 2;
                int centerY = picSats.Height / 2;
                // Same centre and radius rule as DrawCircle, so satellites land on the drawn
                // rings.
                double radius = (Math.Min(picSats.Height, picSats.Width) - 40) / 2;

                // When the compass letters are showing, the cross is drawn as well as the rings.
                if (lblE.Visible)
                {
                    DrawCircle(mypen);
                    DrawCross(mypen);
                }
                else
                    DrawCircle(mypen);

                try
                {
                    foreach (Satellite s in GPGSV.Satellites.Values)
                    {
                        // Projection: r = cos(elevation) * R, x = cx + r * sin(azimuth), y = cy -
                        // r * cos(azimuth), so north is up and east is right. With R 88 and centre
                        // (108, 109), elevation 60 and azimuth 90 give r 44 and a disk at (152,
                        // 109).
                        double radiusAdj = Math.Cos(s.Elevation * Math.PI / 180.0) * radius;
                        int x = (int)(centerX + radiusAdj * Math.Sin(s.Azimuth * Math.PI / 180.0));
                        int y = (int)(centerY - radiusAdj * Math.Cos(s.Azimuth * Math.PI / 180.0));
                        // Satellites in use are white disks with black ids; the rest are black
                        // disks with silver ids.
                        if (s.Used)
                        {
                            sb = new SolidBrush(Color.White);
                            g.FillEllipse(sb, x - 12, y - 12, 24, 24);
                            // The point x + 12 - 12 is just the centre; the centred StringFormat
                            // places the id in the middle of the 24-pixel disk.
                            g.DrawString(s.Id.ToString(), new Font("Verdana", 10, FontStyle.Regular), new SolidBrush(Color.Black), new Point(x + 12 - 12, y + 12 - 12), sFormat);

                        }
                        else
                        {
                            sb = new SolidBrush(Color.Black);
                            g.FillEllipse(sb, x - 12, y - 12, 24, 24);
                            g.DrawString(s.Id.ToString(), new Font("Verdana", 10, FontStyle.Regular), new SolidBrush(Color.Silver), new Point(x + 12 - 12, y + 12 - 12), sFormat);
                        }

                        // The ring colour follows the SNR bands of DrawPen.
                        g.DrawEllipse(DrawPen(s.SignalQuality), x - 12, y - 12, 24, 24);

                    }


                    // GLONASS and BeiDou are plotted only when GNGSA.Mode is 'A' or 'M', which
                    // ProcessGPGSA also sets.
                    if ((GNGSA.Mode == 'A') || (GNGSA.Mode == 'M'))
                    {
                        foreach (Satellite s in GLGSV.Satellites.Values)
                        {
                            double radiusAdj = Math.Cos(s.Elevation * Math.PI / 180.0) * radius;
                            int x = (int)(centerX + radiusAdj * Math.Sin(s.Azimuth * Math.PI / 180.0));
                            int y = (int)(centerY - radiusAdj * Math.Cos(s.Azimuth * Math.PI / 180.0));
                            if (s.Used)
                            {
                                sb = new SolidBrush(Color.White);
                                g.FillEllipse(sb, x - 12, y - 12, 24, 24);
                                g.DrawString(s.Id.ToString(), new Font("Verdana", 10, FontStyle.Regular), new SolidBrush(Color.Black), new Point(x + 12 - 12, y + 12 - 12), sFormat);

                            }
                            else
                            {
                                sb = new SolidBrush(Color.Black);
                                g.FillEllipse(sb, x - 12, y - 12, 24, 24);
                                g.DrawString(s.Id.ToString(), new Font("Verdana", 10, FontStyle.Regular), new SolidBrush(Color.Silver), new Point(x + 12 - 12, y + 12 - 12), sFormat);
                            }

                            g.DrawEllipse(DrawPen(s.SignalQuality), x - 12, y - 12, 24, 24);
                        }
                        // BeiDou in the mixed plot: used satellites are orange disks with black
                        // ids, and the others are black disks with orange ids.
                        foreach (Satellite s in GBGSV.Satellites.Values)
                        {
                            double radiusAdj = Math.Cos(s.Elevation * Math.PI / 180.0) * radius;
                            int x = (int)(centerX + radiusAdj * Math.Sin(s.Azimuth * Math.PI / 180.0));
                            int y = (int)(centerY - radiusAdj * Math.Cos(s.Azimuth * Math.PI / 180.0));
                            if (s.Used)
                            {
                                sb = new SolidBrush(Color.Orange);
                                g.FillEllipse(sb, x - 12, y - 12, 24, 24);
                                g.DrawString(s.Id.ToString(), new Font("Verdana", 10, FontStyle.Regular), new SolidBrush(Color.Black), new Point(x + 12 - 12, y + 12 - 12), sFormat);
                            }
                            else
                            {

                                sb = new SolidBrush(Color.Black);
                                g.FillEllipse(sb, x - 12, y - 12, 24, 24);
                                g.DrawString(s.Id.ToString(), new Font("Verdana", 10, FontStyle.Regular), new SolidBrush(Color.Orange), new Point(x + 12 - 12, y + 12 - 12), sFormat);
                            }
                            g.DrawEllipse(DrawPen(s.SignalQuality), x - 12, y - 12, 24, 24);

                        }

                    }


                    // BeiDou-only mode plots the BeiDou list again, over any disks drawn above.
                    if (GBGSA.Mode == 'A')
                    {
                        foreach (Satellite s in GBGSV.Satellites.Values)
                        {
                            double radiusAdj = Math.Cos(s.Elevation * Math.PI / 180.0) * radius;
                            int x = (int)(centerX + radiusAdj * Math.Sin(s.Azimuth * Math.PI / 180.0));
                            int y = (int)(centerY - radiusAdj * Math.Cos(s.Azimuth * Math.PI / 180.0));
                            if (s.Used)
                            {
                                sb = new SolidBrush(Color.Orange);
                                g.FillEllipse(sb, x - 12, y - 12, 24, 24);
                                g.DrawString(s.Id.ToString(), new Font("Verdana", 10, FontStyle.Regular), new SolidBrush(Color.Black), new Point(x + 12 - 12, y + 12 - 12), sFormat);
                            }
                            else
                            {

                                sb = new SolidBrush(Color.Black);
                                g.FillEllipse(sb, x - 12, y - 12, 24, 24);
                                g.DrawString(s.Id.ToString(), new Font("Verdana", 10, FontStyle.Regular), new SolidBrush(Color.Orange), new Point(x + 12 - 12, y + 12 - 12), sFormat);
                            }
                            g.DrawEllipse(DrawPen(s.SignalQuality), x - 12, y - 12, 24, 24);

                        }
                    }

                    // GLONASS-only mode, drawn in the same colours as GPS.
                    if (GLGSA.Mode == 'A')
                    {
                        foreach (Satellite s in GLGSV.Satellites.Values)
                        {
                            double radiusAdj = Math.Cos(s.Elevation * Math.PI / 180.0) * radius;
                            int x = (int)(centerX + radiusAdj * Math.Sin(s.Azimuth * Math.PI / 180.0));
                            int y = (int)(centerY - radiusAdj * Math.Cos(s.Azimuth * Math.PI / 180.0));
                            if (s.Used)
                            {
                                sb = new SolidBrush(Color.White);
                                g.FillEllipse(sb, x - 12, y - 12, 24, 24);
                                g.DrawString(s.Id.ToString(), new Font("Verdana", 10, FontStyle.Regular), new SolidBrush(Color.Black), new Point(x + 12 - 12, y + 12 - 12), sFormat);

                            }
                            else
                            {
                                sb = new SolidBrush(Color.Black);
                                g.FillEllipse(sb, x - 12, y - 12, 24, 24);
                                g.DrawString(s.Id.ToString(), new Font("Verdana", 10, FontStyle.Regular), new SolidBrush(Color.Silver), new Point(x + 12 - 12, y + 12 - 12), sFormat);
                            }

                            g.DrawEllipse(DrawPen(s.SignalQuality), x - 12, y - 12, 24, 24);
                        }
                    }


                    // ToDisplay is cleared only when drawing succeeded, so a failed cycle is tried
                    // again on the next RMC.
                    picSats.Image = bmSat;
                    ToDisplay = false;
                }
                catch (Exception ex)
                {
                    Debug("DisplaySatellites:" + ex.Message);
                }
            }

            {

                #region Satellite Numbers Display

                // The strip is rebuilt on every call in a 240 by 58 bitmap. Its rows sit at
                // centerY - 25 and centerY, which are y 4 and y 29 for the 58-pixel picSatView.
                Bitmap bmSatView = new Bitmap(240, 58);
                Graphics gg = Graphics.FromImage(bmSatView);

                int centerX = picSatView.Width / 2;
                int centerY = picSatView.Height / 2;


                // The satellites-in-use count comes from the first nonzero source. The GNGNS count
                // is first; next, if GLGGA or GNGGA has a count, the GNGSA first-half plus
                // second-half counts are shown (7 + 5 shows 12); then GPGGA plus GBGGA when GBGGA
                // has a count; then GPGGA alone; otherwise 0.
                if (GNGNS.NumberOfSatellitesInUse != 0)
                {
                    myTextUI(GNGNS.NumberOfSatellitesInUse.ToString(), labelSatellitesInView);
                }
                else if (GLGGA.NumberOfSatellitesInUse != 0)
                {
                    myTextUI((GNGSA.Count[0] + GNGSA.Count[1]).ToString(), labelSatellitesInView);
                }
                else if (GNGGA.NumberOfSatellitesInUse != 0)
                {
                    myTextUI((GNGSA.Count[0] + GNGSA.Count[1]).ToString(), labelSatellitesInView);
                }
                else if (GBGGA.NumberOfSatellitesInUse != 0)
                {
                    myTextUI((GPGGA.NumberOfSatellitesInUse + GBGGA.NumberOfSatellitesInUse).ToString(), labelSatellitesInView);
                }
                else if (GPGGA.NumberOfSatellitesInUse != 0)
                {
                    myTextUI(GPGGA.NumberOfSatellitesInUse.ToString(), labelSatellitesInView);
                }
                else
                {
                    myTextUI("0", labelSatellitesInView);
                }

                sb = new SolidBrush(Color.White);

              
                #endregion

                #region Fix Satellites Display

                try
                {
                    // GPGSA in auto or manual mode. The first loop draws GPS ids in the top row up
                    // to the GGA count. The second loop redraws all 12 GPS slots and adds BeiDou
                    // ids in orange on the bottom row. Disks are 20 pixels wide at 14-pixel steps,
                    // so neighbours overlap.
                    if (GPGSA.Mode == 'A' || GPGSA.Mode == 'M')
                    {
                        int numSatellitesInUse = GPGGA.NumberOfSatellitesInUse;


                            // The loop runs up to the GGA count, at most the 12 entries of
                            // SatsInSolution.
                            for (int i = 0; i < Math.Min(numSatellitesInUse, 12); i++)
                            {
                                // The null checks are needed because the reset buttons set every
                                // SatsInSolution to null until the next GSA arrives.
                                if (GPGSA.SatsInSolution != null)
                                {
                                    if (GPGSA.SatsInSolution[i] != 0)
                                    {
                                        gg.DrawEllipse(new Pen(Color.Black, 2), 2 + i * 14, centerY - 25, 20, 20);
                                        gg.FillEllipse(sb, 2 + i * 14, centerY - 25, 20, 20);
                                        gg.DrawString(GPGSA.SatsInSolution[i].ToString(), new Font("Verdana", 8, FontStyle.Regular), new SolidBrush(Color.Black), new Point(2 + i * 14 + 10, centerY - 25 + 10), sFormat);
                                    }
                                }
                            }

                            // This loop covers all 12 slots whatever the GGA count, drawing over
                            // the first loop's disks at the same places.
                            for (int i = 0; i < 12; i++)
                            {
                                if (GPGSA.SatsInSolution != null)
                                {
                                    if (GPGSA.SatsInSolution[i] != 0)
                                    {
                                        gg.DrawEllipse(new Pen(Color.Black, 2), 2 + i * 14, centerY - 25, 20, 20);
                                        gg.FillEllipse(sb, 2 + i * 14, centerY - 25, 20, 20);
                                        gg.DrawString(GPGSA.SatsInSolution[i].ToString(), new Font("Verdana", 8, FontStyle.Regular), new SolidBrush(Color.Black), new Point(2 + i * 14 + 10, centerY - 25 + 10), sFormat);
                                    }
                                }

                                // BeiDou ids go on the bottom row in orange in the same pass.
                                if (GBGSA.SatsInSolution != null)
                                {
                                    if (GBGSA.SatsInSolution[i] != 0)
                                    {
                                        gg.DrawEllipse(new Pen(Color.Black, 2), 2 + i * 14, centerY, 20, 20);
                                        gg.FillEllipse(new SolidBrush(Color.Orange), 2 + i * 14, centerY, 20, 20);
                                        gg.DrawString(GBGSA.SatsInSolution[i].ToString(), new Font("Verdana", 8, FontStyle.Regular), new SolidBrush(Color.Black), new Point(2 + i * 14 + 10, centerY + 10), sFormat);
                                    }
                                }
                            }
                        
                    }
                    else if (GNGSA.Mode == 'A' || GNGSA.Mode == 'M')
                    {
                        // GNGSA slots 0 to 11 go to the top row. Slots 12 to 23 go to the bottom
                        // row, shifted left by 12 positions, in white for ids 65 to 88 and in
                        // orange for any other id.
                        for (int i = 0; i < 24; i++)
                        {
                            if (GNGSA.SatsInSolution != null)
                            {
                                if (GNGSA.SatsInSolution[i] != 0)
                                {
                                    if (i > 11)
                                    {
                                        if (GNGSA.SatsInSolution[i] >= 65 && GNGSA.SatsInSolution[i] <= 88)
                                        {
                                            gg.DrawEllipse(new Pen(Color.Black, 2), 2 + (i - 12) * 14, centerY, 20, 20);
                                            gg.FillEllipse(sb, 2 + (i - 12) * 14, centerY, 20, 20);
                                            gg.DrawString(GNGSA.SatsInSolution[i].ToString(), new Font("Verdana", 8, FontStyle.Regular), new SolidBrush(Color.Black), new Point(2 + (i - 12) * 14 + 10, centerY + 10), sFormat);
                                        }
                                        else
                                        {
                                            gg.DrawEllipse(new Pen(Color.Black, 2), 2 + (i - 12) * 14, centerY, 20, 20);
                                            gg.FillEllipse(new SolidBrush(Color.Orange), 2 + (i - 12) * 14, centerY, 20, 20);
                                            gg.DrawString(GNGSA.SatsInSolution[i].ToString(), new Font("Verdana", 8, FontStyle.Regular), new SolidBrush(Color.Black), new Point(2 + (i - 12) * 14 + 10, centerY + 10), sFormat);
                                        }
                                    }
                                    else
                                    {
                                        gg.DrawEllipse(new Pen(Color.Black, 2), 2 + i * 14, centerY - 25, 20, 20);
                                        gg.FillEllipse(sb, 2 + i * 14, centerY - 25, 20, 20);
                                        gg.DrawString(GNGSA.SatsInSolution[i].ToString(), new Font("Verdana", 8, FontStyle.Regular), new SolidBrush(Color.Black), new Point(2 + i * 14 + 10, centerY + 10 - 25), sFormat);
                                    }
                                }
                            }
                        }
                    }
                    else if (GBGSA.Mode == 'A' || GBGSA.Mode == 'M')
                    {
                        // BeiDou-only: up to the GBGGA count, capped at 12, in orange on the
                        // bottom row.
                        for (int i = 0; i < Math.Min(GBGGA.NumberOfSatellitesInUse, 12); i++)
                        {
                            if (GBGSA.SatsInSolution != null)
                            {
                                if (GBGSA.SatsInSolution[i] != 0)
                                {
                                    gg.DrawEllipse(new Pen(Color.Black, 2), 2 + i * 14, centerY, 20, 20);
                                    gg.FillEllipse(new SolidBrush(Color.Orange), 2 + i * 14, centerY, 20, 20);
                                    gg.DrawString(GBGSA.SatsInSolution[i].ToString(), new Font("Verdana", 8, FontStyle.Regular), new SolidBrush(Color.Black), new Point(2 + i * 14 + 10, centerY + 10), sFormat);
                                }
                            }
                        }
                    }
                    else if (GLGSA.Mode == 'A' || GLGSA.Mode == 'M')
                    {
                        // GLONASS-only: up to the GLGGA count, capped at 12, in white on the
                        // bottom row.
                        for (int i = 0; i < Math.Min(GLGGA.NumberOfSatellitesInUse, 12); i++)
                        {
                            if (GLGSA.SatsInSolution != null)
                            {
                                if (GLGSA.SatsInSolution[i] != 0)
                                {
                                    gg.DrawEllipse(new Pen(Color.Black, 2), 2 + i * 14, centerY, 20, 20);
                                    gg.FillEllipse(sb, 2 + i * 14, centerY, 20, 20);
                                    gg.DrawString(GLGSA.SatsInSolution[i].ToString(), new Font("Verdana", 8, FontStyle.Regular), new SolidBrush(Color.Black), new Point(2 + i * 14 + 10, centerY + 10), sFormat);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Debug("DisplayFixSatellites:" + ex.Message);
                }


                    // Sets the fix label from the GSA fix modes. 2D is tested first, so GPGSA at 2
                    // with GNGSA at 3 shows "2D". timer1_Tick reads this text to decide which
                    // counter still runs.
                    if (GPGSA.mFixMode == 2 || GNGSA.mFixMode == 2 || GBGSA.mFixMode == 2) //2D
                    {
                        myTextColorUI(Color.White, lblFixed);
                        myTextUI("2D", lblFixed);
                    }
                    else if (GPGSA.mFixMode == 3 || GNGSA.mFixMode == 3 || GBGSA.mFixMode == 3) //3D
                    {
                        myTextColorUI(Color.White, lblFixed);
                        myTextUI("3D", lblFixed);
                    }
                    else
                    {
                        myTextColorUI(Color.Red, lblFixed);
                        myTextUI("Non Fix", lblFixed);
                    }
                
                // The strip image is replaced on every call, even when ToDisplay was false.
                picSatView.Image = bmSatView;


                #endregion fix satellite
            }
        }

        /// <summary>
        /// Returns a two-pixel ring pen in the same SNR colour bands as GetChartItemColor; the
        /// white pen created first is replaced in every branch.
        /// </summary>
        private Pen DrawPen(int quality)
        {
            Pen mypen = new Pen(Color.White);
            if (quality > 0 && quality < 30)
                mypen = new Pen(Color.Red, 2);
            else if (quality >= 30 && quality < 40)
                mypen = new Pen(Color.Yellow, 2);
            else if (quality >= 40 && quality < 50)
                mypen = new Pen(Color.Lime, 2);
            else if (quality >= 50)
                mypen = new Pen(Color.Blue, 2);
            else
                mypen = new Pen(Color.Silver, 2);
            return mypen;
        }


        /// <summary>
        /// Writes each byte as two uppercase hex digits and a space, so {0x0A, 0xFF} gives "0A FF
        /// ". The builder is sized at three characters per byte.
        /// </summary>
        private string ByteArrayToHexString(byte[] data)
        {
            StringBuilder sb = new StringBuilder(data.Length * 3);
            foreach (byte b in data)
                sb.Append(Convert.ToString(b, 16).PadLeft(2, '0').PadRight(3, ' '));
            return sb.ToString().ToUpper();
        }

        /// <summary>
        /// Rebuilds cmbPortName, ordered by port number, only when the system's port set differs
        /// from the listed one, and reselects the port picked by the three-argument overload. A
        /// null or empty result means no change, and the list is left alone.
        /// </summary>
        private void RefreshComPortList()
        {
            // Determain if the list of com port names has changed since last checked
            string selected = "";

            // Passes whether a port is open so that the overload can keep the open port selected.
            if (comport != null)
                selected = RefreshComPortList(cmbPortName.Items.Cast<string>(), cmbPortName.SelectedItem as string, comport.IsOpen);
            else
                selected = RefreshComPortList(cmbPortName.Items.Cast<string>(), cmbPortName.SelectedItem as string, false);


            if (!string.IsNullOrEmpty(selected))
            {
                try
                {
                    cmbPortName.Items.Clear();
                    cmbPortName.Items.AddRange(OrderedPortNames());
                    cmbPortName.SelectedItem = selected;
                }
                catch { }
            }
        }

        /// <summary>
        /// Sorts port names by the number after their first three characters, so COM10, COM2, COM3
        /// become COM2, COM3, COM10. Names that are too short or have no numeric suffix sort as 0,
        /// ahead of numbered ones, and OrderBy keeps their original order among equal keys.
        /// </summary>
        private string[] OrderedPortNames()
        {
            // Just a placeholder for a successful parse of a string to an integer
            int num;

            // Order the serial port names in numberic order (if possible)
            return SerialPort.GetPortNames().OrderBy(a => a.Length > 3 && int.TryParse(a.Substring(3), out num) ? num : 0).ToArray();
        }

        /// <summary>
        /// Returns the port to select after a change, or null when the set of names is the same as
        /// before. Except is applied both ways, which ignores order, so a reordered list with the
        /// same names counts as unchanged.
        /// </summary>
        private string RefreshComPortList(IEnumerable<string> PreviousPortNames, string CurrentSelection, bool PortOpen)
        {
            // Create a return variable to hold the new currently selected item
            string newSelected = null;

            // Get the list of com port names
            string[] ports = SerialPort.GetPortNames();

            // Count of ports found at this check.
            CurrentPortNo = ports.Count();

            // Determain if anything has changed since last time the combo list was updated.
            bool updateList = (PreviousPortNames.Except(ports).Count() > 0) || (ports.Except(PreviousPortNames).Count() > 0);




            // After a change, newPortName is the last added name under plain string ordering.
            // Among newly added COM9 and COM10 it picks COM9, because "COM10" sorts before "COM9".
            if (updateList)
            {
                // Order the list of com port names
                ports = OrderedPortNames();

                // Scan for new com ports and take the last port name that has been added
                string newPortName = SerialPort.GetPortNames().Except(PreviousPortNames).OrderBy(a => a).LastOrDefault();

                /// ================================================
                /// The following bit of code is used to correctly pick which port to auto select
                /// in the port name combo box. One issue is that the ordering this combo box list
                /// can change. This would cause the combo box to select a 
                /// different port that before from what the user was last watching/using.
                /// 
                /// Because of this, it is important the code not simply select the previously
                /// selected index from before the combo box is updated but instead select the 
                /// previously selected port.
                ///
                /// There are 3 scenarios that this code must work in properly.
                /// 1. If the port is already open, just keep that port selected.
                /// 2. If the port is closed and no other port has been added, keep the same port selected.
                /// 3. If the port is closed and another port was also added, select the new port.
                /// ================================================

                // If the port is open, selected the port that is already open
                if (PortOpen)
                {
                    // When neither the current selection nor a new name applies, the fallback is
                    // the last, highest-numbered port in the ordered list, or null when there are
                    // no ports.
                    if (ports.Contains(CurrentSelection))
                        newSelected = CurrentSelection;
                    else if (!string.IsNullOrEmpty(newPortName))
                            newSelected = newPortName;
                    else
                        newSelected = ports.LastOrDefault();
                }
                else
                {
                    if (!string.IsNullOrEmpty(newPortName))
                        newSelected = newPortName;
                    else if (ports.Contains(CurrentSelection))
                        newSelected = CurrentSelection;
                    else
                        newSelected = ports.LastOrDefault();
                }
            }
            return newSelected;
        }


        /// <summary>
        /// Looks up the port name of the last instance enumerated under the Ser2pl service. It
        /// reads Count under the service's Enum key, takes the value named Count - 1 as a device
        /// path, and reads PortName from that device's parameters. For example, Count 2 reads the
        /// value "1". Returns null when either key is missing or Count is 0.
        /// </summary>
        public string GetRegistryKey()
        {
            int count = 0;
            string sPortName = null;
            string keyName = null;

            //registry key of last connected port
            string subkey = @"SYSTEM\CurrentControlSet\Services\Ser2pl\Enum";
            RegistryKey OurKey = Registry.LocalMachine;
            RegistryKey ourkey = OurKey.OpenSubKey(subkey);

            if (ourkey != null)
            {
                count = (int)ourkey.GetValue("Count");

                if (count > 0)
                {
                    keyName = (string)ourkey.GetValue((count - 1).ToString());
                    subkey = @"SYSTEM\CurrentControlSet\Enum\" + keyName + @"\Device Parameters\";
                    RegistryKey ourkey2 = OurKey.OpenSubKey(subkey);
                    if (ourkey2 != null)
                    {
                        sPortName = (string)ourkey2.GetValue("PortName");
                    }
                }

            }
            return sPortName;
        }

        #region txtLog

        /// <summary>
        /// Toggles capture. Starting asks for a file and opens it for appending, so an existing
        /// capture grows; cancelling the dialog leaves logging off. Stopping clears writelog before
        /// closing the writer, and the receive thread checks writelog before each write.
        /// </summary>
        private void btnLog_Click(object sender, EventArgs e)
        {
            if (!writelog)
            {
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    WriteFile = new StreamWriter(saveFileDialog1.FileName, true);
                    writelog = true;
                    btnLog.Text = "Stop Log";
                }
            }
            else
            {
                writelog = false;
                WriteFile.Close();
                btnLog.Text = "Log";
            }
        }

        #endregion

        /// <summary>
        /// Splits a sentence into header and body and routes it to the matching parser. For
        /// "$GPGGA,123519,4807.038,N,...*hh", the header is characters 1 to 5, "GPGGA", and the
        /// body runs from index 7 up to the '*', so the parser's field 0 is the time. Unknown
        /// headers are ignored. A missing '*' makes Substring throw, which is logged.
        /// </summary>
        public void ParserCmd(string NMEAString)
        {
            if (NMEAString == "")
                return;

            try
            {
                string header = NMEAString.Substring(1, 5);
                string message = NMEAString.Substring(7, NMEAString.IndexOf('*') - 7);

                switch (header)
                {
                    case "GNGNS":
                        ProcessGNGNS(message);
                        break;
                    case "GPGGA":
                        ProcessGPGGA(message);
                        break;
                    case "GNGGA":
                        ProcessGNGGA(message);
                        break;
                    case "GLGGA":
                        ProcessGLGGA(message);
                        break;
                    case "GBGGA":
                        ProcessGBGGA(message);
                        break;
                    case "GPGSA":
                        ProcessGPGSA(message);
                        break;
                    case "GNGSA":
                        ProcessGNGSA(message);
                        break;
                    case "GBGSA":
                        ProcessGBGSA(message);
                        break;
                    case "GLGSA":
                        ProcessGLGSA(message);
                        break;
                    case "GPGSV":
                        ProcessGPGSV(message);
                        break;
                    case "GBGSV":
                        ProcessGBGSV(message);
                        break;
                    case "GLGSV":
                        ProcessGLGSV(message);
                        break;
                    case "GPRMC":
                        ProcessGPRMC(message);
                        // An RMC sentence closes the cycle. The three display methods read what
                        // this cycle's sentences left in the fields, then ClearAllVariables resets
                        // times to 99, dates to 0 and modes to 'X' so the next cycle starts blank.
                        // parserOK is set and tested in one step, so this branch runs for every
                        // RMC.
                        parserOK = true;
                        if (parserOK == true)
                        {
                            DisplayGeneralInfo();
                            DisplaySatellites();
                            DisplaySNR();
                            parserOK = false;
                            ClearAllVariables();
                        }
                        break;
                    case "GNRMC":
                        ProcessGNRMC(message);
                        // Same cycle end for GNRMC; the GBRMC and GLRMC cases below do the same.
                        parserOK = true;
                        if (parserOK == true)
                        {
                            DisplayGeneralInfo();
                            DisplaySatellites();
                            DisplaySNR();
                            parserOK = false;
                            ClearAllVariables();
                        }
                        break;
                    case "GBRMC":
                        ProcessGBRMC(message);
                        parserOK = true;
                        if (parserOK == true)
                        {
                            DisplayGeneralInfo();
                            DisplaySatellites();
                            DisplaySNR();
                            parserOK = false;
                            ClearAllVariables();
                        }
                        break;
                    case "GLRMC":
                        ProcessGLRMC(message);
                        parserOK = true;
                        if (parserOK == true)
                        {
                            DisplayGeneralInfo();
                            DisplaySatellites();
                            DisplaySNR();
                            parserOK = false;
                            ClearAllVariables();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Debug("ParserCmd:" + ex.Message);
            }
        }

        /// <summary>
        /// Same header and body split as ParserCmd, but only GGA and RMC are parsed, and nothing is
        /// drawn or reset.
        /// </summary>
        public void TParserCmd(string NMEAString)
        {
            if (NMEAString == "")
                return;

            try
            {
                string header = NMEAString.Substring(1, 5);
                string message = NMEAString.Substring(7, NMEAString.IndexOf('*') - 7);

                switch (header)
                {
                    case "GPGGA":
                        ProcessGPGGA(message);
                        break;
                    case "GNGGA":
                        ProcessGNGGA(message);
                        break;
                    case "GLGGA":
                        ProcessGLGGA(message);
                        break;
                    case "GBGGA":
                        ProcessGBGGA(message);
                        break;
                    case "GPRMC":
                        ProcessGPRMC(message);
                        break;
                    case "GNRMC":
                        ProcessGNRMC(message);
                        break;
                    case "GBRMC":
                        ProcessGBRMC(message);
                        break;
                    case "GLRMC":
                        ProcessGLRMC(message);
                        break;
                }
            }
            catch (Exception ex)
            {
                Debug("ParserCmd:" + ex.Message);
            }
        }

        /// <summary>
        /// Feeds each byte in order to ProcessNMEA. Its assembly state carries over between calls,
        /// so a sentence split across two reads is joined.
        /// </summary>
        public void ParseBuffer(byte[] buffer)
        {
            foreach (byte b in buffer)
            {
                ProcessNMEA(b);
            }
        }

        /// <summary>
        /// Returns the XOR of every character between the first '$' and the first '*', as two
        /// uppercase hex digits. For example, "$AB*" gives 0x41 ^ 0x42 = 0x03, so "03". A string
        /// whose index arithmetic fails, such as "$" alone, returns null. The command senders call
        /// it on text ending in '*' and append the result.
        /// </summary>
        public string getChecksum(string sentence)
        {
            try
            {
                // XOR of every character between '$' and '*'
                int checksum = Convert.ToByte(sentence[sentence.IndexOf('$') + 1]);
                for (int i = sentence.IndexOf('$') + 2; i < sentence.IndexOf('*'); i++)
                {
                    checksum ^= Convert.ToByte(sentence[i]);
                }
                return checksum.ToString("X2");
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// True when the text after the first '*' equals the computed checksum. Callers trim the
        /// line ending first, so "*4F\r\n" compares "4F"; a lowercase "4f" does not match the
        /// uppercase result.
        /// </summary>
        public bool IsValid(string sentence)
        {
            return sentence.Substring(sentence.IndexOf("*") + 1) == getChecksum(sentence);
        }

        /// <summary>
        /// Sets a control's text on the UI thread. From any other thread it calls itself through
        /// Invoke, which waits until the UI thread has run it, so the receive thread blocks
        /// meanwhile.
        /// </summary>
        private void myTextUI(string str, Control ctl)
        {
            if (this.InvokeRequired)
            {
                myTextUICallBack callBack = new myTextUICallBack(myTextUI);
                this.Invoke(callBack, new object[] { str, ctl });
            }
            else
            {
                ctl.Text = str;
            }
        }

        /// <summary>
        /// Same marshalling as myTextUI, for the foreground colour.
        /// </summary>
        private void myTextColorUI(Color color, Control ctl)
        {
            if (this.InvokeRequired)
            {
                myTextColorUICallBack callBack = new myTextColorUICallBack(myTextColorUI);
                this.Invoke(callBack, new object[] { color, ctl });
            }
            else
            {
                ctl.ForeColor = color;
            }
        }

        /// <summary>
        /// Enables or disables a Windows Forms timer on the UI thread, marshalled the same way as
        /// myTextUI.
        /// </summary>
        private void myTimerUI(bool flag, System.Windows.Forms.Timer ctl)
        {
            if (this.InvokeRequired)
            {
                myTimerUICallBack callBack = new myTimerUICallBack(myTimerUI);
                this.Invoke(callBack, new object[] { flag, ctl });
            }
            else
            {
                ctl.Enabled = flag;
            }
        }

        /// <summary>
        /// Writes the fourth status-strip item, toolStripStatusLabel4, with the same Invoke
        /// marshalling.
        /// </summary>
        private void myTextUI(string myStr, StatusStrip ctl)
        {
            if (this.InvokeRequired)
            {
                myStatusTextUICallBack callBack = new myStatusTextUICallBack(myTextUI);
                this.Invoke(callBack, new object[] { myStr, ctl });
            }
            else
            {
                ctl.Items[3].Text = myStr;
            }
        }

        /// <summary>
        /// Queues a list line to the UI thread with BeginInvoke, so the receive thread does not
        /// wait. consoleStopFlag is tested when the queued call runs, not when it is queued.
        /// </summary>
        private void myUI(string myStr, ListBox ctl)
        {
            if (this.InvokeRequired)
            {
                myUICallBack callBack = new myUICallBack(myUI);
                this.BeginInvoke(callBack, new object[] { myStr, ctl });
            }
            else
            {
                if (!consoleStopFlag)
                    AddItemToListBox(ctl, myStr);
            }
        }

        /// <summary>
        /// Appends a line, keeps at most 500 lines by dropping the oldest, and scrolls so the
        /// newest is visible. With the 140-pixel box and 12-pixel items, 11 lines fit, so 20 items
        /// give a TopIndex of 9. Updates are batched between BeginUpdate and EndUpdate, and a
        /// failure is logged.
        /// </summary>
        private void AddItemToListBox(ListBox listBox, object newItem)
        {
            try
            {
                listBox.BeginUpdate();
                int visibleItems = listBox.Height / listBox.ItemHeight;

                // Keep at most 500 lines
                if (listBox.Items.Count >= 500)
                    listBox.Items.RemoveAt(0);

                listBox.Items.Add(newItem);

                // Scroll to the newest line
                if (listBox.Items.Count >= visibleItems)
                    listBox.TopIndex = listBox.Items.Count - visibleItems;

                listBox.EndUpdate();
            }
            catch (Exception ex)
            {
                Debug("AddItemToListBox:" + ex.Message);
            }
        }

        /// <summary>
        /// Byte assembler for file replay. It collects bytes from '$' (36) to LF and checks the
        /// checksum. It then turns the GGA sentences of the first talker seen into [lat, lon,
        /// altitude, fix quality] rows in DataArray. It shares testData, tindex and plusF with
        /// ProcessNMEA, so the two must not run on interleaved input.
        /// </summary>
        public void TProcessNMEA(byte btData)
        {
            // Byte 36 is '$'. It sets plusF but does not reset tindex; only an LF or an overflow
            // does that.
            if (btData == 36)
            {
                plusF = true;
            }

            if (plusF == true)
            {
                if (btData > 0)
                {
                    // Overflow: the byte that would go past 100 resets tindex and is dropped, and
                    // collection resumes at slot 0 with the next byte, so the stored text then
                    // starts mid-sentence.
                    if (tindex >= NP_MAX_DATA_LEN)
                    {
                        tindex = 0;
                        return;
                    }
                    testData[tindex++] = btData;
                }

                if (btData == 0x0A)
                {
                    // Encoding.Default decodes the bytes including the line ending; Trim removes
                    // it before the checksum test.
                    dispStr = Encoding.Default.GetString(testData, 0, tindex);
                    if (this.IsValid(dispStr.Trim()))
                    {
                        if (this.getNMEAFlag)
                        {
                            if (dispStr.Contains("$GPGGA") || dispStr.Contains("$GNGGA") || dispStr.Contains("$GLGGA") || dispStr.Contains("$GBGGA"))
                            {
                                // Characters 1..2 of "$GPGGA" are the talker "GP", so the Contains
                                // test below lets only that talker's GGA through.
                                this.mainNMEA = dispStr.Substring(1, 2);
                                this.getNMEAFlag = false;
                            }
                        }
                        // Until a GGA sets mainNMEA it is empty, and Contains("") is true.
                        if (dispStr.Contains("GGA") && dispStr.Contains(mainNMEA))
                        {
                            string[] str = dispStr.Split(',');
                            // Fields are counted from the sentence start: [2] lat, [3] N/S, [4]
                            // lon, [5] E/W, [6] fix quality, [9] altitude.
                            if (str[2] != "" && str[4] != "")
                            {
                                // Example: "2503.1234" becomes 25.031234, with deg 25 and fraction
                                // 0.031234, giving 25 + 0.031234 / 60 * 100 = 25.05206 degrees;
                                // with "S" it becomes -25.05206.
                                double latitude = double.Parse(str[2]) / 100.0;
                                double longitude = double.Parse(str[4]) / 100.0;
                                double fixQuality = double.Parse(str[6]);
                                double altitude = double.Parse(str[9]);
                                double deg = Math.Floor(latitude);
                                double min = latitude - deg;
                                latitude = deg + (min / 60.0) * 100;
                                if (str[3] == "S")
                                {
                                    latitude = -1 * latitude;
                                }
                                deg = Math.Floor(longitude);
                                min = longitude - deg;
                                longitude = deg + (min / 60.0) * 100;
                                if (str[5] == "W")
                                {
                                    longitude = -1 * longitude;
                                }
                                // Each row holds latitude, longitude, altitude and fix quality in
                                // that order, and the map forms receive the rows through
                                // TDisplaySatellites.
                                DataArray.Add(new double[] { latitude, longitude, altitude, fixQuality });

                            }
                        }
                    }
                    // The buffer is zeroed and the state reset whether or not the sentence passed.
                    Array.Clear(testData, 0, NP_MAX_DATA_LEN);
                    plusF = false;
                    tindex = 0;
                }

            }
        }

        /// <summary>
        /// Live-stream byte assembler, called for every received byte. Bytes from '$' to LF form
        /// one sentence, which is checked, flagged for auto-detect, listed, logged and, if valid,
        /// parsed by ParserCmd. During play, GGA or RMC positions also update lastLat and lastLon
        /// and refresh the Form4 map. It shares testData, tindex and plusF with TProcessNMEA.
        /// </summary>
        public void ProcessNMEA(byte btData)
        {
            if (btData == 36)
            {
                plusF = true;
            }

            if (plusF == true)
            {
                // Zero bytes are never stored, so zero padding in a read buffer is skipped.
                if (btData > 0)
                {
                    // Overflow handling matches TProcessNMEA: past 100 bytes the index restarts at
                    // 0 and this byte is dropped.
                    if (tindex >= NP_MAX_DATA_LEN)
                    {
                        tindex = 0;
                        return;
                    }

                    testData[tindex++] = btData;
                }

                if (btData == 0x0A)
                {
                    dispStr = Encoding.Default.GetString(testData, 0, tindex);
                    if (IsValid(dispStr.Trim()))
                    {
                        // Records that a checksum-valid sentence arrived, for the detect loops in
                        // btnOpen_Click.
                        if (this.tmAutoDetect.Enabled)
                        {
                            this.AutoDetectNmeaFlg = true;
                        }
                    }
                    // Receiver replies starting "$OK" or "$ERROR" open a message box on the thread
                    // that parsed them, which waits there until the box is closed.
                    if (dispStr.Contains("$OK") || dispStr.Contains("$ERROR"))
                    {
                        MessageBox.Show(dispStr, "Message");
                    }

                    // Every assembled sentence, valid or not, is queued to listBox1.
                    myUI(dispStr, listBox1);
                    if (writelog)
                    {
                        if (!dispStr.Contains("$OK") && !dispStr.Contains("$ERROR"))
                        {
                            // The raw bytes, line ending included, go to the capture file;
                            // receiver replies are left out.
                            WriteFile.Write(Encoding.Default.GetString(testData, 0, tindex));
                            WriteFile.Flush();
                        }
                    }
                    if (IsValid(dispStr.Trim()))
                    {

                        // Only checksum-valid sentences reach the parsers and the cycle display.
                        ParserCmd(dispStr);

                        //map open&play
                        if (playStatus)
                        {
                            // lastLat and lastLon hold signed decimal degrees: S and W are
                            // negative, as in TProcessNMEA.
                            if (dispStr.Contains("$GPGGA") || dispStr.Contains("$GNGGA"))
                            {
                                string[] str = dispStr.Split(',');
                                if (str[2] != "" && str[4] != "")
                                {
                                    //transfer to decimal
                                    double latitude = double.Parse(str[2]) / 100.0;
                                    double longitude = double.Parse(str[4]) / 100.0;
                                    double deg = Math.Floor(latitude);
                                    double min = latitude - deg;
                                    lastLat = string.Format("{0:N5}", (str[3] == "S" ? -1 : 1) * (deg + (min / 60.0) * 100));
                                    deg = Math.Floor(longitude);
                                    min = longitude - deg;
                                    lastLon = string.Format("{0:N5}", (str[5] == "W" ? -1 : 1) * (deg + (min / 60.0) * 100));
                                }
                                // The first GGA seen during play clears rmcPlay, so RMC sentences
                                // stop refreshing the map; the RMC branch below does the reverse.
                                if (ggaPlay)
                                {
                                    this.rmcPlay = false;
                                    if (obj != null)
                                    {
                                        obj.DisplaySatellites();
                                    }
                                }
                            }
                            else if (dispStr.Contains("$GPRMC") || dispStr.Contains("$GNRMC"))
                            {
                                string[] str = dispStr.Split(',');
                                // In RMC, [3] and [5] are latitude and longitude, with [2] the
                                // status.
                                if (str[3] != "" && str[5] != "")
                                {
                                    //transfer to decimal
                                    double latitude = double.Parse(str[3]) / 100.0;
                                    double longitude = double.Parse(str[5]) / 100.0;
                                    double deg = Math.Floor(latitude);
                                    double min = latitude - deg;
                                    lastLat = string.Format("{0:N5}", (str[4] == "S" ? -1 : 1) * (deg + (min / 60.0) * 100));
                                    deg = Math.Floor(longitude);
                                    min = longitude - deg;
                                    lastLon = string.Format("{0:N5}", (str[6] == "W" ? -1 : 1) * (deg + (min / 60.0) * 100));
                                }
                                if (rmcPlay)
                                {
                                    this.ggaPlay = false;
                                    if (obj != null)
                                    {
                                        obj.DisplaySatellites();

                                    }
                                }
                            }
                        }
                    }
                    // Reset for the next sentence, whatever the outcome.
                    Array.Clear(testData, 0, NP_MAX_DATA_LEN);
                    plusF = false;
                    tindex = 0;
                }


            }
        }

        public void ProcessGPZDA(GPZDAData gpzda)
        {
        }

        /// <summary>
        /// Parses an RMC body whose fields are: 0 time hhmmss, 1 status, 2 latitude, 3 N/S, 4
        /// longitude, 5 E/W, 6 speed in knots, 7 course, 8 date ddmmyy. An empty time gives 99s and
        /// an empty date gives 0s, which DisplayGeneralInfo reads as absent. Fields are set in
        /// order, so a bad field throws, is logged, and leaves the later fields with their previous
        /// values.
        /// </summary>
        public void ProcessGPRMC(string data)
        {
            string[] datacells = Regex.Split(data, ",");
            try
            {

                //UTC time of position (hours)
                if (datacells[0] != "")
                {
                    // Time "123519" gives hour 12, minute 35 and second 19; anything after the
                    // sixth character, such as fractional seconds, is ignored.
                    GPRMC.Hour = Convert.ToInt32(datacells[0].Substring(0, 2));
                    GPRMC.Minute = Convert.ToInt32(datacells[0].Substring(2, 2));
                    GPRMC.Second = Convert.ToInt32(datacells[0].Substring(4, 2));
                }
                else
                {
                    GPRMC.Hour = 99;
                    GPRMC.Minute = 99;
                    GPRMC.Second = 99;
                }

                // UTC date of position fix
                if (datacells[8] != "")
                {
                    // Date ddmmyy is split into day, month and a two-digit year.
                    GPRMC.Day = Convert.ToInt32(datacells[8].Substring(0, 2));
                    GPRMC.Month = Convert.ToInt32(datacells[8].Substring(2, 2));
                    GPRMC.Year = Convert.ToInt32(datacells[8].Substring(4, 2));
                }
                else
                {
                    GPRMC.Day = 0;
                    GPRMC.Month = 0;
                    GPRMC.Year = 0;
                }


                // V = Navigation receiver warning A = Data Valid
                if (datacells[1] != "")
                {
                    // Convert.ToChar accepts only a one-character string, such as "A" or "V".
                    GPRMC.DataValid = Convert.ToChar(datacells[1]);
                }
                else
                {
                    GPRMC.DataValid = 'V';
                }

                // GPRMC. Latitude
                if (datacells[2] != "")
                {
                    // Stores ddmm.mmmm / 100 (2503.1234 becomes 25.031234); displayLat finishes
                    // the conversion to degrees.
                    GPRMC.Latitude = Convert.ToDouble(datacells[2]) / 100;

                    if (datacells[3] == "S")
                    {
                        GPRMC.LatitudeHemisphere = Cardinal.South;
                    }
                    else
                    {
                        GPRMC.LatitudeHemisphere = Cardinal.North;
                    }
                }
                else
                {
                    GPRMC.Latitude = 0;
                }


                // GPRMC. Longitude
                if (datacells[4] != "")
                {
                    // Unlike the GGA parsers, the RMC parsers keep latitude and longitude
                    // positive; the hemisphere letter does not change the sign.
                    GPRMC.Longitude = Convert.ToDouble(datacells[4]) / 100;

                    if (datacells[5] == "E")
                    {
                        GPRMC.LatitudeHemisphere = Cardinal.East;
                    }
                    else
                    {
                        GPRMC.LatitudeHemisphere = Cardinal.West;
                    }
                }
                else
                {
                    GPRMC.Longitude = 0;
                }

                // Speed over the ground in knots
                if (datacells[6] != "")
                {
                    // Speed stays in knots here; DisplayGeneralInfo converts it.
                    GPRMC.GroundSpeed = Convert.ToDouble(datacells[6]);
                }
                else
                {
                    GPRMC.GroundSpeed = 0;
                }

                // GPRMC. Course
                if (datacells[7] != "")
                {
                    GPRMC.Course = Convert.ToDouble(datacells[7]);
                }
                else
                {
                    GPRMC.Course = 0;
                }
            }
            catch (Exception ex)
            {
                Debug("ProcessGPRMC:" + ex.Message);
            }
        }

        /// <summary>
        /// Same field layout and empty-field rules as ProcessGPRMC, filling GNRMC.
        /// </summary>
        public void ProcessGNRMC(string data)
        {
            string[] datacells = Regex.Split(data, ",");
            try
            {

                //UTC time of position (hours)
                if (datacells[0] != "")
                {
                    // Field 0 is split as hhmmss into three two-digit numbers.
                    GNRMC.Hour = Convert.ToInt32(datacells[0].Substring(0, 2));
                    GNRMC.Minute = Convert.ToInt32(datacells[0].Substring(2, 2));
                    GNRMC.Second = Convert.ToInt32(datacells[0].Substring(4, 2));
                }
                else
                {
                    // 99 is the same missing-time marker the GGA parsers use.
                    GNRMC.Hour = 99;
                    GNRMC.Minute = 99;
                    GNRMC.Second = 99;
                }

                // UTC date of position fix
                if (datacells[8] != "")
                {
                    GNRMC.Day = Convert.ToInt32(datacells[8].Substring(0, 2));
                    GNRMC.Month = Convert.ToInt32(datacells[8].Substring(2, 2));
                    GNRMC.Year = Convert.ToInt32(datacells[8].Substring(4, 2));
                }
                else
                {
                    GNRMC.Day = 0;
                    GNRMC.Month = 0;
                    GNRMC.Year = 0;
                }


                // V = Navigation receiver warning A = Data Valid
                if (datacells[1] != "")
                {
                    GNRMC.DataValid = Convert.ToChar(datacells[1]);
                }
                else
                {
                    GNRMC.DataValid = 'V';
                }

                // GNRMC. Latitude
                if (datacells[2] != "")
                {
                    GNRMC.Latitude = Convert.ToDouble(datacells[2]) / 100;

                    if (datacells[3] == "S")
                    {
                        GNRMC.LatitudeHemisphere = Cardinal.South;
                    }
                    else
                    {
                        GNRMC.LatitudeHemisphere = Cardinal.North;
                    }
                }
                else
                {
                    GNRMC.Latitude = 0;
                }


                // GNRMC. Longitude
                if (datacells[4] != "")
                {
                    GNRMC.Longitude = Convert.ToDouble(datacells[4]) / 100;

                    if (datacells[5] == "E")
                    {
                        GNRMC.LatitudeHemisphere = Cardinal.East;
                    }
                    else
                    {
                        GNRMC.LatitudeHemisphere = Cardinal.West;
                    }
                }
                else
                {
                    GNRMC.Longitude = 0;
                }

                // Speed over the ground in knots
                if (datacells[6] != "")
                {
                    GNRMC.GroundSpeed = Convert.ToDouble(datacells[6]);
                }
                else
                {
                    GNRMC.GroundSpeed = 0;
                }

                // GNRMC. Course
                if (datacells[7] != "")
                {
                    GNRMC.Course = Convert.ToDouble(datacells[7]);
                }
                else
                {
                    GNRMC.Course = 0;
                }
            }
            catch (Exception ex)
            {
                Debug("ProcessGNRMC:" + ex.Message);
            }
        }

        /// <summary>
        /// Same field layout and empty-field rules as ProcessGPRMC, filling GBRMC.
        /// </summary>
        public void ProcessGBRMC(string data)
        {
            string[] datacells = Regex.Split(data, ",");
            try
            {

                //UTC time of position (hours)
                if (datacells[0] != "")
                {
                    GBRMC.Hour = Convert.ToInt32(datacells[0].Substring(0, 2));
                    GBRMC.Minute = Convert.ToInt32(datacells[0].Substring(2, 2));
                    GBRMC.Second = Convert.ToInt32(datacells[0].Substring(4, 2));
                }
                else
                {
                    GBRMC.Hour = 99;
                    GBRMC.Minute = 99;
                    GBRMC.Second = 99;
                }

                // UTC date of position fix
                if (datacells[8] != "")
                {
                    GBRMC.Day = Convert.ToInt32(datacells[8].Substring(0, 2));
                    GBRMC.Month = Convert.ToInt32(datacells[8].Substring(2, 2));
                    GBRMC.Year = Convert.ToInt32(datacells[8].Substring(4, 2));
                }
                else
                {
                    GBRMC.Day = 0;
                    GBRMC.Month = 0;
                    GBRMC.Year = 0;
                }


                // V = Navigation receiver warning A = Data Valid
                if (datacells[1] != "")
                {
                    GBRMC.DataValid = Convert.ToChar(datacells[1]);
                }
                else
                {
                    GBRMC.DataValid = 'V';
                }

                // GBRMC. Latitude
                if (datacells[2] != "")
                {
                    GBRMC.Latitude = Convert.ToDouble(datacells[2]) / 100;

                    if (datacells[3] == "S")
                    {
                        GBRMC.LatitudeHemisphere = Cardinal.South;
                    }
                    else
                    {
                        GBRMC.LatitudeHemisphere = Cardinal.North;
                    }
                }
                else
                {
                    GBRMC.Latitude = 0;
                }


                // GBRMC. Longitude
                if (datacells[4] != "")
                {
                    GBRMC.Longitude = Convert.ToDouble(datacells[4]) / 100;

                    if (datacells[5] == "E")
                    {
                        GBRMC.LatitudeHemisphere = Cardinal.East;
                    }
                    else
                    {
                        GBRMC.LatitudeHemisphere = Cardinal.West;
                    }
                }
                else
                {
                    GBRMC.Longitude = 0;
                }

                // Speed over the ground in knots
                if (datacells[6] != "")
                {
                    GBRMC.GroundSpeed = Convert.ToDouble(datacells[6]);
                }
                else
                {
                    GBRMC.GroundSpeed = 0;
                }

                // GBRMC. Course
                if (datacells[7] != "")
                {
                    GBRMC.Course = Convert.ToDouble(datacells[7]);
                }
                else
                {
                    GBRMC.Course = 0;
                }
            }
            catch (Exception ex)
            {
                Debug("ProcessGBRMC:" + ex.Message);
            }
        }

        /// <summary>
        /// Same field layout and empty-field rules as ProcessGPRMC, filling GLRMC.
        /// </summary>
        public void ProcessGLRMC(string data)
        {
            string[] datacells = Regex.Split(data, ",");
            try
            {

                //UTC time of position (hours)
                if (datacells[0] != "")
                {
                    GLRMC.Hour = Convert.ToInt32(datacells[0].Substring(0, 2));
                    GLRMC.Minute = Convert.ToInt32(datacells[0].Substring(2, 2));
                    GLRMC.Second = Convert.ToInt32(datacells[0].Substring(4, 2));
                }
                else
                {
                    GLRMC.Hour = 99;
                    GLRMC.Minute = 99;
                    GLRMC.Second = 99;
                }

                // UTC date of position fix
                if (datacells[8] != "")
                {
                    GLRMC.Day = Convert.ToInt32(datacells[8].Substring(0, 2));
                    GLRMC.Month = Convert.ToInt32(datacells[8].Substring(2, 2));
                    GLRMC.Year = Convert.ToInt32(datacells[8].Substring(4, 2));
                }
                else
                {
                    GLRMC.Day = 0;
                    GLRMC.Month = 0;
                    GLRMC.Year = 0;
                }


                // V = Navigation receiver warning A = Data Valid
                if (datacells[1] != "")
                {
                    GLRMC.DataValid = Convert.ToChar(datacells[1]);
                }
                else
                {
                    GLRMC.DataValid = 'V';
                }

                // GLRMC. Latitude
                if (datacells[2] != "")
                {
                    GLRMC.Latitude = Convert.ToDouble(datacells[2]) / 100;

                    if (datacells[3] == "S")
                    {
                        GLRMC.LatitudeHemisphere = Cardinal.South;
                    }
                    else
                    {
                        GLRMC.LatitudeHemisphere = Cardinal.North;
                    }
                }
                else
                {
                    GLRMC.Latitude = 0;
                }


                // GLRMC. Longitude
                if (datacells[4] != "")
                {
                    GLRMC.Longitude = Convert.ToDouble(datacells[4]) / 100;

                    if (datacells[5] == "E")
                    {
                        GLRMC.LatitudeHemisphere = Cardinal.East;
                    }
                    else
                    {
                        GLRMC.LatitudeHemisphere = Cardinal.West;
                    }
                }
                else
                {
                    GLRMC.Longitude = 0;
                }

                // Speed over the ground in knots
                if (datacells[6] != "")
                {
                    GLRMC.GroundSpeed = Convert.ToDouble(datacells[6]);
                }
                else
                {
                    GLRMC.GroundSpeed = 0;
                }

                // GLRMC. Course
                if (datacells[7] != "")
                {
                    GLRMC.Course = Convert.ToDouble(datacells[7]);
                }
                else
                {
                    GLRMC.Course = 0;
                }
            }
            catch (Exception ex)
            {
                Debug("ProcessGLRMC:" + ex.Message);
            }
        }

        /// <summary>
        /// Parses one GSV message and appends its satellites, up to four, to GPGSV. Fields: 0 total
        /// messages, 1 message number, 2 satellites in view, then groups of id, elevation, azimuth
        /// and SNR from field 3. Totals outside 1 to 8 are dropped before anything is stored. When
        /// the message number equals the total, the group is complete and both display flags are
        /// set; drawing waits for the next RMC.
        /// </summary>
        public void ProcessGPGSV(string data)
        {
            try
            {
                string[] datacells = Regex.Split(data, ",");

                UInt32 sum;
                if (datacells[0] != "")
                {
                    sum = Convert.ToUInt32(datacells[0]);
                }
                else
                {
                    sum = 0;
                }

                // The total is unsigned and so cannot be negative; this accepts 1 to 8.
                if (sum > 8 || sum <= 0)
                    return;

                GPGSV.TotalNumberOfMessages = sum;

                int num;
                if (datacells[1] != "")
                {
                    num = Convert.ToInt32(datacells[1]);
                }
                else
                {
                    num = 0;
                }

                // Example: "3,3,11,..." is the last of three messages and sets both flags, while
                // "3,1" and "3,2" only add satellites.
                if (sum != 0 && num == sum)
                {
                    ToDisplay = true;
                    ToDisplaySNR = true;
                }
                // Message numbers outside 0 to 9 are dropped after the completion check.
                if (num > 9 || num < 0)
                    return;

                if (datacells[2] != "")
                {
                    GPGSV.SatellitesInView = Convert.ToInt32(datacells[2]);
                }
                else
                {
                    GPGSV.SatellitesInView = 0;
                }

                // Group i starts at field 3 + 4i, and a group is read only when its id field
                // exists, so a last message with two satellites (11 fields) yields two.
                for (int i = 0; i < 4; i++)
                {
                    Satellite s = new Satellite();
                    if ((3 + i * 4) < datacells.Count())
                    {
                        if (datacells[3 + i * 4] != "")
                        {
                            s.Id = Convert.ToInt32(datacells[3 + i * 4]);
                        }
                        else
                        {
                            s.Id = 0;
                        }

                        if (datacells[4 + i * 4] != "")
                        {
                            s.Elevation = Convert.ToInt32(datacells[4 + i * 4]);
                        }
                        else
                        {
                            s.Elevation = 0;
                        }

                        if (datacells[5 + i * 4] != "")
                        {
                            s.Azimuth = Convert.ToInt32(datacells[5 + i * 4]);
                        }
                        else
                        {
                            s.Azimuth = 0;
                        }

                        // An empty SNR becomes 0, which DisplaySNR leaves out of the bars.
                        if (datacells[6 + i * 4] != "")
                        {
                            s.SignalQuality = Convert.ToInt32(datacells[6 + i * 4]);
                        }
                        else
                        {
                            s.SignalQuality = 0;
                        }

                        // Used is decided now from the GSA lists already parsed, so it reflects
                        // only GSA sentences that arrived before this GSV.
                        s.Used = IsSatelliteUsed("GPGSV", s.Id);
                        GPGSV.Satellites.Add(s);
                    }
                }
            }
            catch (Exception ex)
            {
                Debug("ProcessGPGSV:" + ex.Message);
            }
        }

        /// <summary>
        /// Same layout and completion rule as ProcessGPGSV, with two differences: a field reading
        /// "0.0" counts as empty, and a satellite whose id ends up 0 is not added.
        /// </summary>
        public void ProcessGLGSV(string data)
        {
            try
            {
                string[] datacells = Regex.Split(data, ",");

                UInt32 sum;
                if (datacells[0] != "")
                {
                    sum = Convert.ToUInt32(datacells[0]);
                }
                else
                {
                    sum = 0;
                }

                if (sum > 8 || sum <= 0)
                    return;

                GLGSV.TotalNumberOfMessages = sum;

                int num;
                if (datacells[1] != "")
                {
                    num = Convert.ToInt32(datacells[1]);
                }
                else
                {
                    num = 0;
                }

                if (sum != 0 && num == sum)
                {
                    ToDisplay = true;
                    ToDisplaySNR = true;
                }
                if (num > 9 || num < 0)
                    return;

                if (datacells[2] != "")
                {
                    GLGSV.SatellitesInView = Convert.ToInt32(datacells[2]);
                }
                else
                {
                    GLGSV.SatellitesInView = 0;
                }

                for (int i = 0; i < 4; i++)
                {
                    Satellite s = new Satellite();
                    if ((3 + i * 4) < datacells.Count())
                    {
                        // Convert.ToInt32 would reject "0.0", so that text is treated like an
                        // empty field and gives 0.
                        if (datacells[3 + i * 4] != "" && datacells[3 + i * 4] != "0.0")
                        {
                            s.Id = Convert.ToInt32(datacells[3 + i * 4]);
                        }
                        else
                        {
                            s.Id = 0;
                        }

                        if (datacells[4 + i * 4] != "" && datacells[4 + i * 4] != "0.0")
                        {
                            s.Elevation = Convert.ToInt32(datacells[4 + i * 4]);
                        }
                        else
                        {
                            s.Elevation = 0;
                        }

                        if (datacells[5 + i * 4] != "" && datacells[5 + i * 4] != "0.0")
                        {
                            s.Azimuth = Convert.ToInt32(datacells[5 + i * 4]);
                        }
                        else
                        {
                            s.Azimuth = 0;
                        }

                        if (datacells[6 + i * 4] != "" && datacells[6 + i * 4] != "0.0")
                        {
                            s.SignalQuality = Convert.ToInt32(datacells[6 + i * 4]);
                        }
                        else
                        {
                            s.SignalQuality = 0;
                        }

                        // Only satellites with a nonzero id are kept here; ProcessGPGSV and
                        // ProcessGBGSV keep id-0 entries.
                        if (s.Id != 0)
                        {
                            s.Used = IsSatelliteUsed("GLGSV", s.Id);
                            GLGSV.Satellites.Add(s);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Debug("ProcessGLGSV:" + ex.Message);
            }
        }

        /// <summary>
        /// Same layout and completion rule as ProcessGPGSV, filling GBGSV.
        /// </summary>
        public void ProcessGBGSV(string data)
        {
            try
            {
                string[] datacells = Regex.Split(data, ",");

                UInt32 sum;
                if (datacells[0] != "")
                {
                    sum = Convert.ToUInt32(datacells[0]);
                }
                else
                {
                    sum = 0;
                }

                if (sum > 8 || sum <= 0)
                    return;

                GBGSV.TotalNumberOfMessages = sum;

                int num;
                if (datacells[1] != "")
                {
                    num = Convert.ToInt32(datacells[1]);
                }
                else
                {
                    num = 0;
                }

                if (sum != 0 && num == sum)
                {
                    ToDisplay = true;
                    ToDisplaySNR = true;
                }
                if (num > 9 || num < 0)
                    return;

                if (datacells[2] != "")
                {
                    GBGSV.SatellitesInView = Convert.ToInt32(datacells[2]);
                }
                else
                {
                    GBGSV.SatellitesInView = 0;
                }

                for (int i = 0; i < 4; i++)
                {
                    Satellite s = new Satellite();
                    if ((3 + i * 4) < datacells.Count())
                    {
                        if (datacells[3 + i * 4] != "")
                        {
                            s.Id = Convert.ToInt32(datacells[3 + i * 4]);
                        }
                        else
                        {
                            s.Id = 0;
                        }

                        if (datacells[4 + i * 4] != "")
                        {
                            s.Elevation = Convert.ToInt32(datacells[4 + i * 4]);
                        }
                        else
                        {
                            s.Elevation = 0;
                        }

                        if (datacells[5 + i * 4] != "")
                        {
                            s.Azimuth = Convert.ToInt32(datacells[5 + i * 4]);
                        }
                        else
                        {
                            s.Azimuth = 0;
                        }

                        if (datacells[6 + i * 4] != "")
                        {
                            s.SignalQuality = Convert.ToInt32(datacells[6 + i * 4]);
                        }
                        else
                        {
                            s.SignalQuality = 0;
                        }

                        // Used is looked up in GBGSA, or in GNGSA when GBGSA has no list.
                        s.Used = IsSatelliteUsed("GBGSV", s.Id);
                        GBGSV.Satellites.Add(s);
                    }
                }
            }
            catch (Exception ex)
            {
                Debug("ProcessGBGSV:" + ex.Message);
            }
        }

        /// <summary>
        /// True when the id appears in a GSA solution list for that constellation. GPS checks GPGSA
        /// then GNGSA, and GLONASS checks GNGSA. BeiDou checks GBGSA and falls back to GNGSA only
        /// when the GBGSA list is null. Null lists, as left by the reset buttons, are skipped.
        /// </summary>
        private bool IsSatelliteUsed(string type, int satelliteId)
        {
            switch (type)
            {
                case "GPGSV":
                    if (GPGSA.SatsInSolution != null)
                    {
                        foreach (int id in GPGSA.SatsInSolution)
                        {
                            if (id == satelliteId)
                                return true;
                        }
                    }
                    if (GNGSA.SatsInSolution != null)
                    {
                        foreach (int id in GNGSA.SatsInSolution)
                        {
                            if (id == satelliteId)
                                return true;
                        }
                    }
                    break;
                case "GLGSV":
                    if (GNGSA.SatsInSolution != null)
                    {
                        foreach (int id in GNGSA.SatsInSolution)
                        {
                            if (id == satelliteId)
                                return true;
                        }
                    }
                    break;
                case "GBGSV":
                    if (GBGSA.SatsInSolution != null)
                    {
                        foreach (int id in GBGSA.SatsInSolution)
                        {
                            if (id == satelliteId)
                                return true;
                        }
                    }
                    else if (GNGSA.SatsInSolution != null)
                    {
                        foreach (int id in GNGSA.SatsInSolution)
                        {
                            if (id == satelliteId)
                                return true;
                        }
                    }
                    break;
            }
            return false;
        }


        /// <summary>
        /// Parses a GSA body: 0 mode, 1 fix mode, 2 to 13 the twelve satellite ids, 14 PDOP, 15
        /// HDOP, 16 VDOP. A fresh 12-slot array replaces the old list each time, with empty slots
        /// left at 0. A nonempty mode also sets GNGSA.Mode to 'M', which makes the
        /// mixed-constellation drawing run.
        /// </summary>
        public void ProcessGPGSA(string data)//GP+GL+GB GPS衛星
        {
            try
            {
                string[] datacells = Regex.Split(data, ",");

                if (datacells[0] != "")
                {
                    GPGSA.Mode = Convert.ToChar(datacells[0]);
                    GNGSA.Mode = 'M';
                }
                else
                {
                    GPGSA.Mode = 'M';
                    //Mode = 'M' means unknown yet. 
                    //The very first number of every sentence that starts with $GPGSA, $GNGSA, or $GLGSA identifies the Navigation Mode; Manual or Automatic;
                    //So we don't know what constellation type (GPS or GLONASS or GPS/GLONASS) to assign now. 
                }

                if (datacells[1] != "")
                {
                    // The first GSA after a reset button stores fix mode 1 instead of the received
                    // value, then clears the flag.
                    if (!ClearGPGSAGarbageFlg)
                    {
                        GPGSA.mFixMode = Convert.ToByte(datacells[1]);
                    }
                    else
                    {
                        GPGSA.mFixMode = 1;
                        ClearGPGSAGarbageFlg = false;
                    }
                }
                else
                {
                    GPGSA.mFixMode = 1;
                }


                GPGSA.SatsInSolution = new int[12]; //Assumming only 12 sats are in solution at one time.

                for (int count = 0; count <= 11; count++)
                {
                    int item = -1;
                    // TryParse fails on an empty id field, leaving the slot at 0; a parsed -1 is
                    // skipped as well.
                    if (int.TryParse(datacells[count + 2], out item) && item != -1)
                        GPGSA.SatsInSolution[count] = item;
                }

                // A body with fewer than 17 fields throws here; the catch logs it, and the DOP
                // values keep what they had.
                if (datacells[14] != "")
                {
                    GPGSA.PDOP = Convert.ToDouble(datacells[14]);
                }
                else
                {
                    GPGSA.PDOP = 0;
                }

                if (datacells[15] != "")
                {
                    GPGSA.HDOP = Convert.ToDouble(datacells[15]);
                }
                else
                {
                    GPGSA.HDOP = 0;
                }

                if (datacells[16] != "")
                {
                    GPGSA.VDOP = Convert.ToDouble(datacells[16]);
                }
                else
                {
                    GPGSA.VDOP = 0;
                }
            }
            catch (Exception ex)
            {
                Debug("ProcessGPGSA:" + ex.Message);
            }
        }

        /// <summary>
        /// Fills the 24-slot GNGSA list that ClearAllVariables creates each cycle. Ids 65 to 88 and
        /// 121 to 157 go to slot index + 12 and count toward Count[1]; other ids go to the same
        /// index and count toward Count[0]. For example, ids 05, 12 and 70 in the first three
        /// fields fill slots 0, 1 and 14 and give Count [2, 1]. Several GNGSA sentences in one
        /// cycle write the same slots and add to the counts.
        /// </summary>
        public void ProcessGNGSA(string data)//GP+GL+GB GNSS Type GPS+Others衛星交集集合
        {
            try
            {
                string[] datacells = Regex.Split(data, ",");

                if (datacells[0] != "")
                {
                    GNGSA.Mode = Convert.ToChar(datacells[0]);
                }
                else
                    GNGSA.Mode = 'M';

                if (datacells[1] != "")
                {
                    if (!ClearGNGSAGarbageFlg)
                    {
                        GNGSA.mFixMode = Convert.ToByte(datacells[1]);
                    }
                    else
                    {
                        GNGSA.mFixMode = 1;
                        ClearGNGSAGarbageFlg = false;
                    }
                }
                else
                {
                    GNGSA.mFixMode = 1;
                }

                // After a reset button sets the list to null, ids are skipped until the next
                // ClearAllVariables makes a new array; mode, fix mode and DOP are still read.
                if (GNGSA.SatsInSolution != null)
                {
                    for (int count = 0; count <= 11; count++)
                    {
                        int item = -1;
                        if (int.TryParse(datacells[count + 2], out item) && item != -1)
                        {
                            if (item >= 65 && item <= 88)
                            {
                                GNGSA.SatsInSolution[count + 12] = item;
                                GNGSA.Count[1] += 1;
                            }
                            else if (item > 120 && item <= 157)
                            {
                                GNGSA.SatsInSolution[count + 12] = item;
                                GNGSA.Count[1] += 1;
                            }
                            else
                            {
                                GNGSA.SatsInSolution[count] = item;
                                GNGSA.Count[0]++;
                            }
                        }
                    }
                }

                if (datacells[14] != "")
                {
                    GNGSA.PDOP = Convert.ToDouble(datacells[14]);
                }
                else
                {
                    GNGSA.PDOP = 0;
                }

                if (datacells[15] != "")
                {
                    GNGSA.HDOP = Convert.ToDouble(datacells[15]);
                }
                else
                {
                    GNGSA.HDOP = 0;
                }

                if (datacells[16] != "")
                {
                    GNGSA.VDOP = Convert.ToDouble(datacells[16]);
                }
                else
                {
                    GNGSA.VDOP = 0;
                }
            }
            catch (Exception ex)
            {
                Debug("ProcessGNGSA:" + ex.Message);
            }
        }

        /// <summary>
        /// Same layout as ProcessGPGSA, filling GBGSA, without touching GNGSA.Mode.
        /// </summary>
        public void ProcessGBGSA(string data)//GP+GL+GB 北斗衛星
        {
            try
            {
                string[] datacells = Regex.Split(data, ",");

                if (datacells[0] != "")
                {
                    GBGSA.Mode = Convert.ToChar(datacells[0]);
                }
                else
                    GBGSA.Mode = 'M';

                if (datacells[1] != "")
                {
                    // Garbage-flag handling as in ProcessGPGSA: one sentence after a reset reports
                    // fix mode 1.
                    if (!ClearGBGSAGarbageFlg)
                    {
                        GBGSA.mFixMode = Convert.ToByte(datacells[1]);
                    }
                    else
                    {
                        GBGSA.mFixMode = 1;
                        ClearGBGSAGarbageFlg = false;
                    }
                }
                else
                {
                    GBGSA.mFixMode = 1;
                }

                GBGSA.SatsInSolution = new int[12]; //Assumming only 12 sats are in solution at one time.
                for (int count = 0; count <= 11; count++)
                {
                    int item = -1;
                    if (int.TryParse(datacells[count + 2], out item) && item != -1)
                    {
                        GBGSA.SatsInSolution[count] = item;
                    }
                }

                if (datacells[14] != "")
                {
                    GBGSA.PDOP = Convert.ToDouble(datacells[14]);
                }
                else
                {
                    GBGSA.PDOP = 0;
                }

                if (datacells[15] != "")
                {
                    GBGSA.HDOP = Convert.ToDouble(datacells[15]);
                }
                else
                {
                    GBGSA.HDOP = 0;
                }

                if (datacells[16] != "")
                {
                    GBGSA.VDOP = Convert.ToDouble(datacells[16]);
                }
                else
                {
                    GBGSA.VDOP = 0;
                }
            }
            catch (Exception ex)
            {
                Debug("ProcessGBGSA:" + ex.Message);
            }
        }

        /// <summary>
        /// Same layout as ProcessGPGSA, filling GLGSA.
        /// </summary>
        public void ProcessGLGSA(string data)//GP+GL+GB GLONASS衛星
        {
            try
            {
                string[] datacells = Regex.Split(data, ",");

                if (datacells[0] != "")
                {
                    GLGSA.Mode = Convert.ToChar(datacells[0]);
                }
                else
                    GLGSA.Mode = 'M';

                if (datacells[1] != "")
                {
                    if (!ClearGLGSAGarbageFlg)
                    {
                        GLGSA.mFixMode = Convert.ToByte(datacells[1]);
                    }
                    else
                    {
                        GLGSA.mFixMode = 1;
                        ClearGLGSAGarbageFlg = false;
                    }
                }
                else
                {
                    GLGSA.mFixMode = 1;
                }

                // Each GLGSA replaces the whole 12-slot list, so only the latest sentence's ids
                // remain.
                GLGSA.SatsInSolution = new int[12]; //Assumming only 12 sats are in solution at one time.


                for (int count = 0; count <= 11; count++)
                {
                    int item = -1;
                    if (int.TryParse(datacells[count + 2], out item) && item != -1)
                    {
                        GLGSA.SatsInSolution[count] = item;
                    }
                }

                if (datacells[14] != "")
                {
                    GLGSA.PDOP = Convert.ToDouble(datacells[14]);
                }
                else
                {
                    GLGSA.PDOP = 0;
                }

                if (datacells[15] != "")
                {
                    GLGSA.HDOP = Convert.ToDouble(datacells[15]);
                }
                else
                {
                    GLGSA.HDOP = 0;
                }

                if (datacells[16] != "")
                {
                    GLGSA.VDOP = Convert.ToDouble(datacells[16]);
                }
                else
                {
                    GLGSA.VDOP = 0;
                }
            }
            catch (Exception ex)
            {
                Debug("ProcessGLGSA:" + ex.Message);
            }
        }

        /// <summary>
        /// Parses a GNS body: 0 time, 1 latitude, 2 N/S, 3 longitude, 4 E/W, 5 mode letters, 6
        /// satellites in use, 7 HDOP, 8 altitude, 9 geoidal separation, 10 AOD, 11 DRS. Latitude
        /// and longitude are stored as ddmm.mmmm / 100 without a sign. DisplaySatellites shows the
        /// satellite count from here ahead of any GGA count.
        /// </summary>
        public void ProcessGNGNS(string data)//GP+GL+GA+GB多通道
        {
            try
            {
                string[] datacells = Regex.Split(data, ",");
                // UTC time of position (hours)
                if (datacells[0] != "")
                {
                    GNGNS.Hour = Convert.ToInt32(datacells[0].Substring(0, 2));
                    GNGNS.Minute = Convert.ToInt32(datacells[0].Substring(2, 2));
                    GNGNS.Second = Convert.ToInt32(datacells[0].Substring(4, 2));
                }
                else
                {
                    GNGNS.Hour = 99;
                    GNGNS.Minute = 99;
                    GNGNS.Second = 99;
                }

                // GNGNS. Latitude
                if (datacells[1] != "")
                {
                    GNGNS.Latitude = Convert.ToDouble(datacells[1]) / 100;

                    if (datacells[2] == "S")
                    {
                        GNGNS.LatitudeHemisphere = Cardinal.South;
                    }
                    else
                    {
                        GNGNS.LatitudeHemisphere = Cardinal.North;
                    }
                }
                else
                {
                    GNGNS.Latitude = 0;
                }

                // GNGNS. Longitude
                if (datacells[3] != "")
                {
                    GNGNS.Longitude = Convert.ToDouble(datacells[3]) / 100;

                    if (datacells[4] == "E")
                    {
                        GNGNS.LatitudeHemisphere = Cardinal.East;
                    }
                    else
                    {
                        GNGNS.LatitudeHemisphere = Cardinal.West;
                    }
                }
                else
                {
                    GNGNS.Longitude = 0;
                }

                
                if (datacells[5] != "")
                {
                    GNGNS.Mode = datacells[5];
                }
                else
                {
                    GNGNS.Mode = "";
                }

                if (datacells[6] != "")
                {
                    // After a reset, the first GNS stores 0 satellites and clears the flag.
                    if (!ClearGNGNSGarbageFlg)
                    {
                        GNGNS.NumberOfSatellitesInUse = Convert.ToInt32(datacells[6]);
                    }
                    else
                    {
                        GNGNS.NumberOfSatellitesInUse = 0;
                        ClearGNGNSGarbageFlg = false;
                    }
                }
                else
                {
                    GNGNS.NumberOfSatellitesInUse = 0;
                }

                if (datacells[7] != "")
                {
                    GNGNS.HDOP = Convert.ToDouble(datacells[7]);
                }
                else
                {
                    GNGNS.HDOP = 0;
                }

                if (datacells[8] != "")
                {
                    GNGNS.Altitude = Convert.ToDouble(datacells[8]);
                }
                else
                {
                    GNGNS.Altitude = 0;
                }

                if (datacells[9] != "")
                {
                    GNGNS.Geoidal = Convert.ToDouble(datacells[9]);
                }
                else
                {
                    GNGNS.Geoidal = 0;
                }

                if (datacells[10] != "")
                {
                    // AOD must be a whole number here. A value with a decimal point throws and is
                    // logged, which leaves DRS unchanged.
                    GNGNS.AOD = Convert.ToInt32(datacells[10]);
                }
                else
                {
                    GNGNS.AOD = 0;
                }

                if (datacells[11] != "")
                {
                    GNGNS.DRS = datacells[11];
                }
                else
                {
                    GNGNS.DRS = "";
                }

            }
            catch (Exception ex)
            {
                Debug("ProcessGNGNS:" + ex.Message);
            }
        }

        /// <summary>
        /// Parses a GGA body: 0 time, 1 latitude, 2 N/S, 3 longitude, 4 E/W, 5 fix quality, 6
        /// satellites in use, 7 HDOP, 8 altitude. Latitude and longitude are stored as ddmm.mmmm /
        /// 100 and made negative for south and west, and displayLat and displayLon read the sign
        /// back as the hemisphere.
        /// </summary>
        public void ProcessGPGGA(string data)//GPS
        {
            try
            {
                string[] datacells = Regex.Split(data, ",");

                // UTC time of position (hours)
                if (datacells[0] != "")
                {
                    GPGGA.Hour = Convert.ToInt32(datacells[0].Substring(0, 2));
                    GPGGA.Minute = Convert.ToInt32(datacells[0].Substring(2, 2));
                    GPGGA.Second = Convert.ToInt32(datacells[0].Substring(4, 2));
                }
                else
                {
                    GPGGA.Hour = 99;
                    GPGGA.Minute = 99;
                    GPGGA.Second = 99;
                }

                // GPGGA. Latitude
                if (datacells[1] != "")
                {
                    GPGGA.Latitude = Convert.ToDouble(datacells[1]) / 100;

                    if (datacells[2] == "S")
                    {
                        GPGGA.LatitudeHemisphere = Cardinal.South;
                        // Negation is what makes displayLat label the value S.
                        GPGGA.Latitude = -GPGGA.Latitude;
                    }
                    else
                    {
                        GPGGA.LatitudeHemisphere = Cardinal.North;
                    }
                }
                else
                {
                    GPGGA.Latitude = 0;
                }

                // GPGGA. Longitude
                if (datacells[3] != "")
                {
                    GPGGA.Longitude = Convert.ToDouble(datacells[3]) / 100;

                    // Any letter other than "E", including an empty field, counts as west and
                    // negates the longitude.
                    if (datacells[4] == "E")
                    {
                        GPGGA.LatitudeHemisphere = Cardinal.East;
                    }
                    else
                    {
                        GPGGA.LatitudeHemisphere = Cardinal.West;
                        GPGGA.Longitude = -GPGGA.Longitude;
                    }
                }
                else
                {
                    GPGGA.Longitude = 0;
                }


                if (datacells[5] != "")
                {
                    // The quality number is cast straight to GPSQuality, so a value with no named
                    // member is kept as a plain number.
                    GPGGA.GPSQuality = (GPSQuality)Convert.ToUInt32(datacells[5]);
                }
                else
                {
                    GPGGA.GPSQuality = GPSQuality.FixNotAvailable;
                }

                if (datacells[6] != "")
                {
                    // The first GGA after a reset stores 0 satellites instead of the received
                    // count, then clears the flag.
                    if (!ClearGPGGAGarbageFlg)
                    {
                        GPGGA.NumberOfSatellitesInUse = Convert.ToInt32(datacells[6]);
                    }
                    else
                    {
                        GPGGA.NumberOfSatellitesInUse = 0;
                        ClearGPGGAGarbageFlg = false;
                    }
                }
                else
                {
                    GPGGA.NumberOfSatellitesInUse = 0;
                }

                if (datacells[7] != "")
                {
                    GPGGA.HDOP = Convert.ToDouble(datacells[7]);
                }
                else
                {
                    GPGGA.HDOP = 0;
                }

                if (datacells[8] != "")
                {
                    // Altitude is stored as received; DisplayGeneralInfo prints it with default
                    // formatting.
                    GPGGA.Altitude = Convert.ToDouble(datacells[8]);
                }
                else
                {
                    GPGGA.Altitude = 0;
                }

            }
            catch (Exception ex)
            {
                Debug("ProcessGPGGA:" + ex.Message);
            }
        }

        /// <summary>
        /// Same layout and sign rules as ProcessGPGGA, filling GNGGA; DisplayGeneralInfo lets it
        /// override GPGGA.
        /// </summary>
        public void ProcessGNGGA(string data)//GLONASS + GPS
        {
            try
            {
                string[] datacells = Regex.Split(data, ",");

                // UTC time of position (hours)
                if (datacells[0] != "")
                {
                    GNGGA.Hour = Convert.ToInt32(datacells[0].Substring(0, 2));
                    GNGGA.Minute = Convert.ToInt32(datacells[0].Substring(2, 2));
                    GNGGA.Second = Convert.ToInt32(datacells[0].Substring(4, 2));
                }
                else
                {
                    GNGGA.Hour = 99;
                    GNGGA.Minute = 99;
                    GNGGA.Second = 99;
                }

                // Local Latitude
                if (datacells[1] != "")
                {
                    GNGGA.Latitude = Convert.ToDouble(datacells[1]) / 100;

                    if (datacells[2] == "S")
                    {
                        GNGGA.LatitudeHemisphere = Cardinal.South;
                        // South makes the value negative, as in ProcessGPGGA.
                        GNGGA.Latitude = -GNGGA.Latitude;
                    }
                    else
                    {
                        GNGGA.LatitudeHemisphere = Cardinal.North;
                    }
                }
                else
                {
                    GNGGA.Latitude = 0;
                }

                // GNGGA. Longitude
                if (datacells[3] != "")
                {
                    GNGGA.Longitude = Convert.ToDouble(datacells[3]) / 100;

                    if (datacells[4] == "E")
                    {
                        GNGGA.LatitudeHemisphere = Cardinal.East;
                    }
                    else
                    {
                        GNGGA.LatitudeHemisphere = Cardinal.West;
                        GNGGA.Longitude = -GNGGA.Longitude;
                    }
                }
                else
                {
                    GNGGA.Longitude = 0;
                }


                if (datacells[5] != "")
                {
                    GNGGA.GPSQuality = (GPSQuality)Convert.ToUInt32(datacells[5]);
                }
                else
                {
                    GNGGA.GPSQuality = GPSQuality.FixNotAvailable;
                }

                if (datacells[6] != "")
                {
                    if (!ClearGNGGAGarbageFlg)
                    {
                        GNGGA.NumberOfSatellitesInUse = Convert.ToInt32(datacells[6]);
                    }
                    else
                    {
                        GNGGA.NumberOfSatellitesInUse = 0;
                        ClearGNGGAGarbageFlg = false;
                    }
                }
                else
                {
                    GNGGA.NumberOfSatellitesInUse = 0;
                }

                if (datacells[7] != "")
                {
                    GNGGA.HDOP = Convert.ToDouble(datacells[7]);
                }
                else
                {
                    GNGGA.HDOP = 0;
                }

                if (datacells[8] != "")
                {
                    GNGGA.Altitude = Convert.ToDouble(datacells[8]);
                }
                else
                {
                    GNGGA.Altitude = 0;
                }
            }
            catch (Exception ex)
            {
                Debug("ProcessGNGGA:" + ex.Message);
            }
        }

        /// <summary>
        /// Same layout and sign rules as ProcessGPGGA, filling GLGGA; a nonzero count here makes
        /// DisplaySatellites show the GNGSA totals.
        /// </summary>
        public void ProcessGLGGA(string data)//Glonass $GLGGA
        {
            try
            {
                string[] datacells = Regex.Split(data, ",");

                // UTC time of position (hours)
                if (datacells[0] != "")
                {
                    GLGGA.Hour = Convert.ToInt32(datacells[0].Substring(0, 2));
                    GLGGA.Minute = Convert.ToInt32(datacells[0].Substring(2, 2));
                    GLGGA.Second = Convert.ToInt32(datacells[0].Substring(4, 2));
                }
                else
                {
                    GLGGA.Hour = 99;
                    GLGGA.Minute = 99;
                    GLGGA.Second = 99;
                }

                // GLGGA. Latitude
                if (datacells[1] != "")
                {
                    GLGGA.Latitude = Convert.ToDouble(datacells[1]) / 100;

                    if (datacells[2] == "S")
                    {
                        GLGGA.LatitudeHemisphere = Cardinal.South;
                        GLGGA.Latitude = -GLGGA.Latitude;
                    }
                    else
                    {
                        GLGGA.LatitudeHemisphere = Cardinal.North;
                    }
                }
                else
                {
                    GLGGA.Latitude = 0;
                }

                // GLGGA. Longitude
                if (datacells[3] != "")
                {
                    GLGGA.Longitude = Convert.ToDouble(datacells[3]) / 100;

                    if (datacells[4] == "E")
                    {
                        GLGGA.LatitudeHemisphere = Cardinal.East;
                    }
                    else
                    {
                        GLGGA.LatitudeHemisphere = Cardinal.West;
                        GLGGA.Longitude = -GLGGA.Longitude;
                    }
                }
                else
                {
                    GLGGA.Longitude = 0;
                }


                if (datacells[5] != "")
                {
                    GLGGA.GPSQuality = (GPSQuality)Convert.ToUInt32(datacells[5]);
                }
                else
                {
                    GLGGA.GPSQuality = GPSQuality.FixNotAvailable;
                }

                if (datacells[6] != "")
                {
                    if (!ClearGLGGAGarbageFlg)
                    {
                        GLGGA.NumberOfSatellitesInUse = Convert.ToInt32(datacells[6]);
                    }
                    else
                    {
                        GLGGA.NumberOfSatellitesInUse = 0;
                        ClearGLGGAGarbageFlg = false;
                    }
                }
                else
                {
                    GLGGA.NumberOfSatellitesInUse = 0;
                }

                if (datacells[7] != "")
                {
                    GLGGA.HDOP = Convert.ToDouble(datacells[7]);
                }
                else
                {
                    GLGGA.HDOP = 0;
                }

                if (datacells[8] != "")
                {
                    GLGGA.Altitude = Convert.ToDouble(datacells[8]);
                }
                else
                {
                    GLGGA.Altitude = 0;
                }

            }
            catch (Exception ex)
            {
                Debug("ProcessGLGGA:" + ex.Message);
            }
        }

        /// <summary>
        /// Same layout and sign rules as ProcessGPGGA, filling GBGGA; DisplaySatellites adds its
        /// count to GPGGA's.
        /// </summary>
        public void ProcessGBGGA(string data)//Beidou
        {
            try
            {
                string[] datacells = Regex.Split(data, ",");

                // UTC time of position (hours)
                if (datacells[0] != "")
                {
                    GBGGA.Hour = Convert.ToInt32(datacells[0].Substring(0, 2));
                    GBGGA.Minute = Convert.ToInt32(datacells[0].Substring(2, 2));
                    GBGGA.Second = Convert.ToInt32(datacells[0].Substring(4, 2));
                }
                else
                {
                    GBGGA.Hour = 99;
                    GBGGA.Minute = 99;
                    GBGGA.Second = 99;
                }

                // GBGGA. Latitude
                if (datacells[1] != "")
                {
                    GBGGA.Latitude = Convert.ToDouble(datacells[1]) / 100;

                    if (datacells[2] == "S")
                    {
                        GBGGA.LatitudeHemisphere = Cardinal.South;
                        GBGGA.Latitude = -GBGGA.Latitude;
                    }
                    else
                    {
                        GBGGA.LatitudeHemisphere = Cardinal.North;
                    }
                }
                else
                {
                    GBGGA.Latitude = 0;
                }

                // GBGGA. Longitude
                if (datacells[3] != "")
                {
                    GBGGA.Longitude = Convert.ToDouble(datacells[3]) / 100;

                    if (datacells[4] == "E")
                    {
                        GBGGA.LatitudeHemisphere = Cardinal.East;
                    }
                    else
                    {
                        GBGGA.LatitudeHemisphere = Cardinal.West;
                        GBGGA.Longitude = -GBGGA.Longitude;
                    }
                }
                else
                {
                    GBGGA.Longitude = 0;
                }


                if (datacells[5] != "")
                {
                    GBGGA.GPSQuality = (GPSQuality)Convert.ToUInt32(datacells[5]);
                }
                else
                {
                    GBGGA.GPSQuality = GPSQuality.FixNotAvailable;
                }

                if (datacells[6] != "")
                {
                    if (!ClearGBGGAGarbageFlg)
                    {
                        GBGGA.NumberOfSatellitesInUse = Convert.ToInt32(datacells[6]);
                    }
                    else
                    {
                        GBGGA.NumberOfSatellitesInUse = 0;
                        ClearGBGGAGarbageFlg = false;
                    }
                }
                else
                {
                    GBGGA.NumberOfSatellitesInUse = 0;
                }

                if (datacells[7] != "")
                {
                    GBGGA.HDOP = Convert.ToDouble(datacells[7]);
                }
                else
                {
                    GBGGA.HDOP = 0;
                }

                if (datacells[8] != "")
                {
                    GBGGA.Altitude = Convert.ToDouble(datacells[8]);
                }
                else
                {
                    GBGGA.Altitude = 0;
                }

            }
            catch (Exception ex)
            {
                Debug("ProcessGBGGA:" + ex.Message);
            }
        }

        public void Reset()
        {

        }

        /// <summary>
        /// Resets per-cycle state after each RMC and when the port is opened or closed. GGA and GNS
        /// times go to 99 with zero satellites, RMC dates to 0, GSA DOPs to 0 with fix mode 1 and
        /// mode 'X', and the GSV lists are emptied. GNGSA gets a new 24-slot list and zeroed
        /// counts. Positions, the other GSA lists and the garbage flags are left as they are.
        /// </summary>
        public void ClearAllVariables()
        {
            // Reset all global variables...

            // GPGGA
            GPGGA.Hour = 99;
            GPGGA.Minute = 99;
            GPGGA.Second = 99;
            GPGGA.NumberOfSatellitesInUse = 0;

            //GPRMC
            GPRMC.Year = 0;
            GPRMC.Month = 0;
            GPRMC.Day = 0;

            //GPGSA
            GPGSA.HDOP = 0;
            GPGSA.PDOP = 0;
            GPGSA.VDOP = 0;
            GPGSA.mFixMode = 1;
            // 'X' matches none of the 'A' or 'M' tests in the display methods, so a constellation
            // is drawn only after its GSA arrives again.
            GPGSA.Mode = 'X';

            //GPGSV
            GPGSV.SatellitesInView = 0;
            GPGSV.TotalNumberOfMessages = 0;
            // Emptying the satellite lists here as well as in DisplaySNR means a cycle whose GSV
            // group never completed does not carry its satellites over.
            GPGSV.Satellites.Clear();

            //GLGGA
            GLGGA.Hour = 99;
            GLGGA.Minute = 99;
            GLGGA.Second = 99;
            GLGGA.NumberOfSatellitesInUse = 0;

            //GNRMC
            GNRMC.Year = 0;
            GNRMC.Month = 0;
            GNRMC.Day = 0;

            //GNGSA
            GNGSA.HDOP = 0;
            GNGSA.PDOP = 0;
            GNGSA.VDOP = 0;
            GNGSA.mFixMode = 1;
            GNGSA.Mode = 'X';

            //GLGSV
            GLGSV.SatellitesInView = 0;
            GLGSV.TotalNumberOfMessages = 0;
            GLGSV.Satellites.Clear();
            // This is the one place the GNGSA list is created, so ProcessGNGSA stores ids only
            // after a call here.
            GNGSA.SatsInSolution = new int[24]; //Assumming only 24 sats are in solution at one time.
            GNGSA.Count = new int[2];
            GNGSA.Count[0] = 0;
            GNGSA.Count[1] = 0;

            //GBGGA
            GBGGA.Hour = 99;
            GBGGA.Minute = 99;
            GBGGA.Second = 99;
            GBGGA.NumberOfSatellitesInUse = 0;

            //GBRMC
            GBRMC.Year = 0;
            GBRMC.Month = 0;
            GBRMC.Day = 0;

            //GBGSA
            GBGSA.HDOP = 0;
            GBGSA.PDOP = 0;
            GBGSA.VDOP = 0;
            GBGSA.mFixMode = 1;
            GBGSA.Mode = 'X';

            //GBGSV
            GBGSV.SatellitesInView = 0;
            GBGSV.TotalNumberOfMessages = 0;
            GBGSV.Satellites.Clear();


            //GLGGA
            GLGGA.Hour = 99;
            GLGGA.Minute = 99;
            GLGGA.Second = 99;
            GLGGA.NumberOfSatellitesInUse = 0;

            //GLRMC
            GLRMC.Year = 0;
            GLRMC.Month = 0;
            GLRMC.Day = 0;

            //GLGSA
            GLGSA.HDOP = 0;
            GLGSA.PDOP = 0;
            GLGSA.VDOP = 0;
            GLGSA.mFixMode = 1;
            GLGSA.Mode = 'X';

            //GLGSV
            GLGSV.SatellitesInView = 0;
            GLGSV.TotalNumberOfMessages = 0;
            GLGSV.Satellites.Clear();

            //GNGGA
            GNGGA.Hour = 99;
            GNGGA.Minute = 99;
            GNGGA.Second = 99;
            GNGGA.NumberOfSatellitesInUse = 0;            

            //GNGNS
            GNGNS.Hour = 99;
            GNGNS.Minute = 99;
            GNGNS.Second = 99;
            GNGNS.NumberOfSatellitesInUse = 0;
        }

        /// <summary>
        /// Decodes bytes as code page 1252 and returns the text before the first NUL; bytes for
        /// "GPS\0abc" give "GPS".
        /// </summary>
        private string EncodeToString(byte[] buffer)
        {
            string str = Encoding.GetEncoding(1252).GetString(buffer);
            return str.Split(new char[] { '\0' })[0];
        }

        /// <summary>
        /// Counts seconds since a reset command into the time-to-fix labels, as timer1 ticks every
        /// 1000 ms, and lblFixed decides which counters move. While it reads "Non Fix", both labels
        /// advance. At "2D", only the 3D label advances, so the 2D label freezes at its fix time.
        /// At "3D", the first tick writes 1 sec to both labels, and any later tick stops the timer
        /// with the labels as they are.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            startCount++;
            if (lblFixed.Text == "Non Fix")
            {
                lbl2D.Text = "2D:" + startCount.ToString() + " sec";
                lbl3D.Text = "3D:" + startCount.ToString() + " sec";
            }
            else if (lblFixed.Text == "2D")
            {
                lbl3D.Text = "3D:" + startCount.ToString() + " sec";
            }
            else if (lblFixed.Text == "3D")
            {
                if (startCount == 1)
                {
                    lbl2D.Text = "2D:" + startCount.ToString() + " sec";
                    lbl3D.Text = "3D:" + startCount.ToString() + " sec";
                }
                if (startCount != 1)
                {
                    timer1.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Seconds counted by timer1_Tick; each reset button sets it back to 0.
        /// </summary>
        private int startCount = 0;
        /// <summary>
        /// Guard the Map menu items so that only one Form4 and one Form5 are opened.
        /// </summary>
        public bool opened = false;
        public bool opened5 = false;
        /// <summary>
        /// Cold reset, done only while the port is open. It clears the satellite lists, sets every
        /// garbage flag, nulls the GSA id lists, zeroes the counts and the fix display, then sends
        /// $PSRF104 with coldResetCfg and starts timer1 from 0.
        /// </summary>
        private void btnColdStart_Click(object sender, EventArgs e)
        {
            if (comport.IsOpen)
            {
                GPGSV.Satellites.Clear();
                GLGSV.Satellites.Clear();
                GBGSV.Satellites.Clear();

                // Each flag makes the next sentence of its type report fix mode 1 or 0 satellites
                // once, so a value from before the reset is not shown.
                ClearGPGSAGarbageFlg = true;
                ClearGNGSAGarbageFlg = true;
                ClearGBGSAGarbageFlg = true;
                ClearGLGSAGarbageFlg = true;
                ClearGPGGAGarbageFlg = true;
                ClearGNGGAGarbageFlg = true;
                ClearGBGGAGarbageFlg = true;
                ClearGLGGAGarbageFlg = true;
                ClearGNGNSGarbageFlg = true;//增加垃圾清除

                GPGSA.mFixMode = 1;
                GNGSA.mFixMode = 1;//1 = No Fix.
                GBGSA.mFixMode = 1;
                GLGSA.mFixMode = 1;

                // Null lists hide the in-solution strip and make ProcessGNGSA skip ids until
                // ClearAllVariables recreates its list at the next RMC.
                GPGSA.SatsInSolution = null;
                GNGSA.SatsInSolution = null;
                GBGSA.SatsInSolution = null;
                GLGSA.SatsInSolution = null;

                GPGGA.NumberOfSatellitesInUse = 0;
                GNGGA.NumberOfSatellitesInUse = 0;
                GBGGA.NumberOfSatellitesInUse = 0;
                GLGGA.NumberOfSatellitesInUse = 0;

                startCount = 0;

                picSats.Image = null;
                picSNR.Image = null;
                picSatView.Image = null;

                lblFixed.ForeColor = Color.Red;
                lblFixed.Text = "Non Fix";
                labelSatellitesInView.Text = "0";

                lbl2D.Text = "2D:0 sec";
                lbl3D.Text = "3D:0 sec";

                // The fields are joined as text and closed with '*', so getChecksum can XOR
                // everything between '$' and '*'; the checksum and CR LF are appended next.
                string AutoCommand = "$PSRF104,0,0,0," + clkOffset + "," + timeOfWeek + "," + weekNo + "," + channelCount + "," + coldResetCfg + "*";
                AutoCommand = AutoCommand + getChecksum(AutoCommand) + "\r\n";

                // SerialPort.Write sends the string in the port's encoding, ASCII by default.
                comport.Write(AutoCommand);

                // This already runs on the UI thread, so myTimerUI enables timer1 directly.
                myTimerUI(true, timer1);
            }
        }

        /// <summary>
        /// Warm reset: the same state clearing and display reset as btnColdStart_Click, sending
        /// $PSRF104 with warmResetCfg.
        /// </summary>
        private void btnWarmStart_Click(object sender, EventArgs e)
        {
            if (comport.IsOpen)
            {
                GPGSV.Satellites.Clear();
                GLGSV.Satellites.Clear();
                GBGSV.Satellites.Clear();

                ClearGPGSAGarbageFlg = true;
                ClearGNGSAGarbageFlg = true;
                ClearGBGSAGarbageFlg = true;
                ClearGLGSAGarbageFlg = true;
                ClearGPGGAGarbageFlg = true;
                ClearGNGGAGarbageFlg = true;
                ClearGBGGAGarbageFlg = true;
                ClearGLGGAGarbageFlg = true;
                ClearGNGNSGarbageFlg = true;//增加垃圾清除

                GPGSA.mFixMode = 1;
                GNGSA.mFixMode = 1;//1 = No Fix.
                GBGSA.mFixMode = 1;
                GLGSA.mFixMode = 1;

                GPGSA.SatsInSolution = null;
                GNGSA.SatsInSolution = null;
                GBGSA.SatsInSolution = null;
                GLGSA.SatsInSolution = null;

                GPGGA.NumberOfSatellitesInUse = 0;
                GNGGA.NumberOfSatellitesInUse = 0;
                GBGGA.NumberOfSatellitesInUse = 0;
                GLGGA.NumberOfSatellitesInUse = 0;

                startCount = 0;

                picSats.Image = null;
                picSNR.Image = null;
                picSatView.Image = null;

                lblFixed.ForeColor = Color.Red;
                lblFixed.Text = "Non Fix";
                labelSatellitesInView.Text = "0";

                lbl2D.Text = "2D:0 sec";
                lbl3D.Text = "3D:0 sec";

                string AutoCommand = "$PSRF104,0,0,0," + clkOffset + "," + timeOfWeek + "," + weekNo + "," + channelCount + "," + warmResetCfg + "*";
                AutoCommand = AutoCommand + getChecksum(AutoCommand) + "\r\n";

                comport.Write(AutoCommand);

                myTimerUI(true, timer1);
            }
        }

        /// <summary>
        /// Hot reset: the same state clearing and display reset as btnColdStart_Click, sending
        /// $PSRF104 with hotResetCfg.
        /// </summary>
        private void btnHotStart_Click(object sender, EventArgs e)
        {
            if (comport.IsOpen)
            {
                GPGSV.Satellites.Clear();
                GLGSV.Satellites.Clear();
                GBGSV.Satellites.Clear();

                ClearGPGSAGarbageFlg = true;
                ClearGNGSAGarbageFlg = true;
                ClearGBGSAGarbageFlg = true;
                ClearGLGSAGarbageFlg = true;
                ClearGPGGAGarbageFlg = true;
                ClearGNGGAGarbageFlg = true;
                ClearGBGGAGarbageFlg = true;
                ClearGLGGAGarbageFlg = true;
                ClearGNGNSGarbageFlg = true;//增加垃圾清除

                GPGSA.mFixMode = 1;
                GNGSA.mFixMode = 1;//1 = No Fix.
                GBGSA.mFixMode = 1;
                GLGSA.mFixMode = 1;

                GPGSA.SatsInSolution = null;
                GNGSA.SatsInSolution = null;
                GBGSA.SatsInSolution = null;
                GLGSA.SatsInSolution = null;

                GPGGA.NumberOfSatellitesInUse = 0;
                GNGGA.NumberOfSatellitesInUse = 0;
                GBGGA.NumberOfSatellitesInUse = 0;
                GLGGA.NumberOfSatellitesInUse = 0;

                startCount = 0;

                picSats.Image = null;
                picSNR.Image = null;
                picSatView.Image = null;

                lblFixed.ForeColor = Color.Red;
                lblFixed.Text = "Non Fix";
                labelSatellitesInView.Text = "0";

                lbl2D.Text = "2D:0 sec";
                lbl3D.Text = "3D:0 sec";

                string AutoCommand = "$PSRF104,0,0,0," + clkOffset + "," + timeOfWeek + "," + weekNo + "," + channelCount + "," + hotResetCfg + "*";
                AutoCommand = AutoCommand + getChecksum(AutoCommand) + "\r\n";

                comport.Write(AutoCommand);

                myTimerUI(true, timer1);
            }
        }

        /// <summary>
        /// Factory reset: the same state clearing and display reset as the other reset buttons, but
        /// it sends a $PSRF101 command.
        /// </summary>
        private void btnFactoryReset_Click(object sender, EventArgs e)
        {
            if (comport.IsOpen)
            {
                GPGSV.Satellites.Clear();
                GLGSV.Satellites.Clear();
                GBGSV.Satellites.Clear();

                ClearGPGSAGarbageFlg = true;
                ClearGNGSAGarbageFlg = true;
                ClearGBGSAGarbageFlg = true;
                ClearGLGSAGarbageFlg = true;
                ClearGPGGAGarbageFlg = true;
                ClearGNGGAGarbageFlg = true;
                ClearGBGGAGarbageFlg = true;
                ClearGLGGAGarbageFlg = true;
                ClearGNGNSGarbageFlg = true;//增加垃圾清除

                GPGSA.mFixMode = 1;
                GNGSA.mFixMode = 1;//1 = No Fix.
                GBGSA.mFixMode = 1;
                GLGSA.mFixMode = 1;

                GPGSA.SatsInSolution = null;
                GNGSA.SatsInSolution = null;
                GBGSA.SatsInSolution = null;
                GLGSA.SatsInSolution = null;

                GPGGA.NumberOfSatellitesInUse = 0;
                GNGGA.NumberOfSatellitesInUse = 0;
                GBGGA.NumberOfSatellitesInUse = 0;
                GLGGA.NumberOfSatellitesInUse = 0;

                startCount = 0;

                picSats.Image = null;
                picSNR.Image = null;
                picSatView.Image = null;

                lblFixed.ForeColor = Color.Red;
                lblFixed.Text = "Non Fix";
                labelSatellitesInView.Text = "0";

                lbl2D.Text = "2D:0 sec";
                lbl3D.Text = "3D:0 sec";

                // The literal fields are sent as written, followed by channelCount and
                // factoryResetCfg, then '*' for the checksum.
                string AutoCommand = "$PSRF101,-2686727,-4304282,3851642,75000,231038,1794," + channelCount + "," + factoryResetCfg + "*";
                AutoCommand = AutoCommand + getChecksum(AutoCommand) + "\r\n";

                comport.Write(AutoCommand);

                myTimerUI(true, timer1);
            }
        }
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {

        }
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Opens Form2 modally with a reference to this form.
        /// </summary>
        private void tmiNMEASetting_Click(object sender, EventArgs e)
        {
            Form2 frm2 = new Form2(this);
            frm2.ShowDialog();
        }
        /// <summary>
        /// Refreshes the list each time the box is clicked, so ports plugged in since the last
        /// check appear.
        /// </summary>
        private void cmbPortName_Click(object sender, EventArgs e)
        {
            RefreshComPortList();
        }
        private void tmAutoDetect_Tick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Shows Form3 modally.
        /// </summary>
        private void tmiAbout_Click(object sender, EventArgs e)
        {
            Form3 frm3 = new Form3();
            frm3.ShowDialog();
        }
        /// <summary>
        /// Saves the recorded port and rate to the registry for the next start: the PortInfo entry
        /// when one exists (with several, the last key written wins), otherwise the "NULL" and "0"
        /// sentinels that stop the constructor from reopening. Errors are logged.
        /// </summary>
        private void frmTerminal_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                RegistryKey portInfo = Registry.CurrentUser.OpenSubKey(@"Software\NaviViewerSf\PortInfo", true);

                if (portInfo != null)
                {
                    if (PortInfo.Count != 0)
                    {
                        foreach (string port in PortInfo.Keys)
                        {
                            portInfo.SetValue("Port", port);
                            portInfo.SetValue("BaudRate", PortInfo[port].ToString());
                        }
                    }
                    else
                    {
                        portInfo.SetValue("Port", "NULL");
                        portInfo.SetValue("BaudRate", "0");
                    }
                }

                portInfo.Close();

                Debug("FClose:");
            }
            catch (Exception ex)
            {
                Debug("frmTerminal_FormClosed:" + ex.Message);
            }
        }
        /// <summary>
        /// Each click pauses or resumes the listing; sentences are still parsed and logged while it
        /// is paused.
        /// </summary>
        private void listBox1_Click(object sender, EventArgs e)
        {
            consoleStopFlag = !consoleStopFlag;

            dispStr = "";//使用者點選後立刻停止顯示
        }

        /// <summary>
        /// Shows the command box over the list.
        /// </summary>
        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
            richTextBox1.Visible = true;
        }

        private void listBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Enters command mode and starts the text with "$PSRF", so the user types only the rest of
        /// the command.
        /// </summary>
        private void richTextBox1_DoubleClick(object sender, EventArgs e)
        {
            CmdMode = true;
            richTextBox1.Clear();
            richTextBox1.SelectedText = "$PSRF";
        }

        /// <summary>
        /// On Enter in command mode, joins all lines with no separator, adds '*', the checksum and
        /// CR LF, and sends the result. It then leaves command mode, clears consoleStopFlag so the
        /// listing resumes, and hides the box. For example, typing "100,1" after the prefix sends
        /// "$PSRF100,1*" followed by its checksum.
        /// </summary>
        private void richTextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' && CmdMode)
            {
                string Command = "";
                for (int i = 0; i < richTextBox1.Lines.Count(); i++)
                {
                    Command = Command + richTextBox1.Lines[i];
                }
                Command = Command + "*";
                Command = Command + getChecksum(Command) + "\r\n";
                comport.Write(Command);
                richTextBox1.Clear();
                CmdMode = false;
                consoleStopFlag = false;
                richTextBox1.Visible = false;
            }
        }
        private void richTextBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Makes panel1 a child of picSats, so its transparent labels and compass letters draw over
        /// the sky plot instead of the form.
        /// </summary>
        private void frmTerminal_Load(object sender, EventArgs e)
        {
            panel1.Parent = picSats;
        }
        /// <summary>
        /// Toggles the compass letters N, E, S, W and the cross. Hiding draws the cross in black,
        /// which hides it against the black picture box, then redraws the rings in white where the
        /// black lines crossed them. Showing reparents the letters to panel1 with transparent backs
        /// and draws the cross in white.
        /// </summary>
        private void panel1_Click(object sender, EventArgs e)
        {
            if (lblE.Visible)
            {
                lblE.Visible = false;
                lblS.Visible = false;
                lblW.Visible = false;
                lblN.Visible = false;

                Pen mypen = new Pen(Color.Black, 1);
                DrawCross(mypen);
                mypen = new Pen(Color.White, 1);
                DrawCircle(mypen);
                picSats.Image = bmSat;
            }
            else
            {
                lblE.Visible = true;
                lblS.Visible = true;
                lblW.Visible = true;
                lblN.Visible = true;


                lblE.Parent = panel1;
                lblE.BackColor = Color.Transparent;
                lblS.Parent = panel1;
                lblS.BackColor = Color.Transparent;
                lblW.Parent = panel1;
                lblW.BackColor = Color.Transparent;
                lblN.Parent = panel1;
                lblN.BackColor = Color.Transparent;

                Pen mypen = new Pen(Color.White, 1);
                DrawCross(mypen);
                DrawCircle(mypen);
                picSats.Image = bmSat;
            }
        }

        /// <summary>
        /// Switches between a compact 222 by 405 window holding only the sky plot and signal bars,
        /// and the full 424 by 572 layout with the menu and list. Form.ActiveForm is the form being
        /// clicked.
        /// </summary>
        private void panel1_DoubleClick(object sender, EventArgs e)
        {
            if (flag_zoomin)
            {
                Form.ActiveForm.Width = 222;
                Form.ActiveForm.Height = 405;
                picSats.Location = new Point(0, 0);
                panel6.Location = new Point(0, 221);
                menuStrip1.Hide();
                listBox1.Hide();
            }
            else
            {
                Form.ActiveForm.Width = 424;
                Form.ActiveForm.Height = 572;
                picSats.Location = new Point(0, 27);
                panel6.Location = new Point(0, 246);
                menuStrip1.Show();
                listBox1.Show();
            }
            flag_zoomin = !flag_zoomin;
        }

        /// <summary>
        /// Joins the selected lines in index order and copies them. Each line keeps the line ending
        /// it arrived with, so the clipboard gets one sentence per line. Nothing is copied when the
        /// selection is blank.
        /// </summary>
        private void Copy_Click(object sender, EventArgs e)
        {
            string CopyText = "";
            foreach (int item in listBox1.SelectedIndices)
            {
                CopyText = CopyText + (listBox1.Items[item]) as string;
            }

            if (CopyText.Trim() != "")
                Clipboard.SetText(CopyText.Trim());
        }

        /// <summary>
        /// Sends "$LOGPORT," with the chosen rate and CR LF, without a checksum.
        /// </summary>
        private void btnLogPortBaudrate_Click(object sender, EventArgs e)
        {
            if (comport.IsOpen)
            {
                string LogPortCommand = "$LOGPORT," + cmbLogPortBaudRate.Text + "\r\n";
                comport.Write(LogPortCommand);
            }
        }

        /// <summary>
        /// Sends "$DUMPLOG" with CR LF, without a checksum.
        /// </summary>
        private void btnDump_Click(object sender, EventArgs e)
        {
            if (comport.IsOpen)
            {
                string DumpCommand = "$DUMPLOG\r\n";
                comport.Write(DumpCommand);
            }
        }

        /// <summary>
        /// Replays a capture file into the open map forms. It clears satellite and fix state much
        /// as the reset buttons do, without sending a command. It marks the stored positions with
        /// 999, clears each map's accumulators, reads the whole file into memory, and passes each
        /// byte to TProcessNMEA while play is on, calling Application.DoEvents per byte so that
        /// Stop can act. DataArray then goes to the map. With both maps open, the file is processed
        /// twice, once per map.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                GPGSV.Satellites.Clear();
                GLGSV.Satellites.Clear();
                GBGSV.Satellites.Clear();

                ClearGPGSAGarbageFlg = true;
                ClearGNGSAGarbageFlg = true;
                ClearGBGSAGarbageFlg = true;
                ClearGPGGAGarbageFlg = true;
                ClearGNGGAGarbageFlg = true;
                ClearGBGGAGarbageFlg = true;
                ClearGLGGAGarbageFlg = true;
                ClearGNGNSGarbageFlg = true;//增加垃圾清除

                GPGSA.mFixMode = 1;
                GNGSA.mFixMode = 1;//1 = No Fix.
                GBGSA.mFixMode = 1;

                GPGSA.SatsInSolution = null;
                GNGSA.SatsInSolution = null;
                GBGSA.SatsInSolution = null;

                GPGGA.NumberOfSatellitesInUse = 0;
                GLGGA.NumberOfSatellitesInUse = 0;
                GBGGA.NumberOfSatellitesInUse = 0;

                startCount = 0;

                picSats.Image = null;
                picSNR.Image = null;
                picSatView.Image = null;

                lblFixed.ForeColor = Color.Red;
                lblFixed.Text = "Non Fix";
                labelSatellitesInView.Text = "0";

                lbl2D.Text = "2D:0 sec";
                lbl3D.Text = "3D:0 sec";

                GPGGA.Latitude = 999;
                GPGGA.Longitude = 999;

                GPRMC.Latitude = 999;
                GPRMC.Longitude = 999;

                GNGGA.Latitude = 999;
                GNGGA.Longitude = 999;

                GNRMC.Latitude = 999;
                GNRMC.Longitude = 999;

                GLGGA.Latitude = 999;
                GLGGA.Longitude = 999;

                GLRMC.Latitude = 999;
                GLRMC.Longitude = 999;

                GBGGA.Latitude = 999;
                GBGGA.Longitude = 999;

                GBRMC.Latitude = 999;
                GBRMC.Longitude = 999;

                // Both play flags are reopened so the first sentence type seen during play can
                // lock again.
                ggaPlay = true;
                rmcPlay = true;
                if (obj != null)
                {
                    obj.Acculat = 0;
                    obj.Acculon = 0;

                    obj.ClearImage();
                }
                if (obj5 != null)
                {
                    obj5.Acculat = 0;
                    obj5.Acculon = 0;

                    obj5.ClearImage();
                }
                // Play must be on for the byte loops below to process anything.
                playStatus = true;


                FileStream fs = new FileStream(openFileDialog1.FileName, FileMode.Open);
                try
                {
                    byte[] temp = new byte[fs.Length];
                    fs.Read(temp, 0, temp.Length);
                    // Resetting the lock lets the file's first GGA choose the talker.
                    this.getNMEAFlag = true;
                    this.mainNMEA = "";
                    // The Play button stays disabled during replay, so the DoEvents calls in the
                    // loop cannot start a second replay.
                    button1.Enabled = false;
                    if (obj != null)
                    {
                        DataArray.Clear();
                        obj.TClear();
                        for (int i = 0; i < temp.Length; i++)
                        {
                            // Once Stop clears playStatus, the loop keeps running but skips every
                            // remaining byte.
                            if (playStatus)
                            {
                                Application.DoEvents();
                                TProcessNMEA(temp[i]);
                            }
                        }
                        // The map receives the rows collected so far, even after Stop.
                        obj.TDisplaySatellites(DataArray);
                    }
                    if (obj5 != null)
                    {
                        // The second pass starts from an empty DataArray, and mainNMEA keeps the
                        // talker chosen in the first pass.
                        DataArray.Clear();
                        obj5.TClear();
                        for (int i = 0; i < temp.Length; i++)
                        {
                            if (playStatus)
                            {
                                Application.DoEvents();
                                TProcessNMEA(temp[i]);
                            }
                        }
                        obj5.TDisplaySatellites(DataArray);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error");
                    Debug("button1_Click:" + ex.Message);
                }
                finally
                {
                    // The file is closed and Play re-enabled even when replay failed.
                    fs.Close();
                    button1.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Opens the Form4 map while none is open; the map sets opened back to false when it closes.
        /// </summary>
        private void tmiDeviation_Click(object sender, EventArgs e)
        {
            if (!opened)
            {
                this.obj = new Form4(this);
                obj.Show();
                opened = true;
                playStatus = true;
            }
        }

        /// <summary>
        /// Stops replay at its next byte and stops live position updates to the map.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            playStatus = false;
        }

        /// <summary>
        /// Opens Form5 once, as tmiDeviation_Click does for Form4, and turns play on.
        /// </summary>
        private void tmiENU_Click(object sender, EventArgs e)
        {
            if (!opened5)
            {
                this.obj5 = new Form5(this);
                obj5.Show();
                opened5 = true;
                playStatus = true;
            }
        }


        /// <summary>
        /// Signatures for the marshalling helpers; each helper wraps itself in one of these to pass
        /// to Invoke or BeginInvoke.
        /// </summary>
        private delegate void myStatusTextUICallBack(string myStr, StatusStrip ctl);
        private delegate void myTextColorUICallBack(Color color, Control ctl);
        private delegate void myTextUICallBack(string str, Control ctl);
        private delegate void myTimerUICallBack(bool flag, System.Windows.Forms.Timer ctl);
        private delegate void myUICallBack(string myStr, ListBox ctl);
    }
}
