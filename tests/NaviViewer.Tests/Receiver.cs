using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using NaviViewer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NaviViewer.Tests
{
    /// <summary>
    /// Runs the receiver stand-in (stubs/receiver.py) on its own port for the whole test run, so
    /// a serial port is listed and the terminal has a receiver to talk to. The test host needs
    /// stubs/ptyfix.so in LD_PRELOAD, as the README's test command sets.
    /// </summary>
    public class Receiver : IDisposable
    {
        public const string Port = "/dev/ttyUSB9";
        private readonly Process process;
        private readonly List<string> lines = new List<string>();

        public Receiver()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs", "receiver.py")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            process = Process.Start(new ProcessStartInfo("python3", "stubs/receiver.py --port " + Port)
            {
                WorkingDirectory = root,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            process.OutputDataReceived += (sender, e) => { lock (lines) lines.Add(e.Data); };
            process.BeginOutputReadLine();
            if (!Ui.WaitFor(() => Lines().Any(l => l.StartsWith("receiver on")), 10000))
                throw new InvalidOperationException("the receiver stand-in did not start (it needs root)");
        }

        public string[] Lines()
        {
            lock (lines) return lines.Where(l => l != null).ToArray();
        }

        public void Dispose()
        {
            Process.Start("kill", process.Id.ToString()).WaitForExit();
            process.WaitForExit();
        }
    }

    [CollectionDefinition("receiver")]
    public class ReceiverCollection : ICollectionFixture<Receiver> { }

    /// <summary>
    /// Drives frmTerminal as a user would: its private controls by name, messages pumped while
    /// waiting, since the receive thread hands its work to the window through Invoke.
    /// </summary>
    public static class Ui
    {
        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        /// <summary>
        /// Raises a control's event as a user's click, double-click or key does: OnClick,
        /// OnDoubleClick or OnKeyPress with its arguments.
        /// </summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        public static string Text(Form form, string control)
        {
            return Get<Control>(form, control).Text;
        }

        public static bool WaitFor(Func<bool> condition, int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// A shown terminal with no remembered port, so nothing opens on its own.
        /// </summary>
        public static frmTerminal NewTerminal()
        {
            RegistryKey portInfo = Registry.CurrentUser.CreateSubKey(@"Software\NaviViewerSf\PortInfo");
            portInfo.SetValue("Port", "NULL");
            portInfo.SetValue("BaudRate", "0");
            portInfo.Close();
            frmTerminal.PortInfo.Clear();

            frmTerminal terminal = new frmTerminal();
            terminal.Show();
            Application.DoEvents();
            return terminal;
        }

        /// <summary>
        /// Opens the receiver's port in General mode at 4800 bps with the Open button.
        /// </summary>
        public static void Open(frmTerminal terminal)
        {
            Get<ComboBox>(terminal, "cmbPortName").Text = Receiver.Port;
            Get<ComboBox>(terminal, "cmbBaudRate").Text = "4800";
            Get<ComboBox>(terminal, "cmbDetect").Text = "General";
            Get<Button>(terminal, "btnOpenPort").PerformClick();
        }

        /// <summary>
        /// Closes the port with its button, as a user would, then the window.
        /// </summary>
        public static void Close(frmTerminal terminal)
        {
            if (terminal.comport.IsOpen)
                Get<Button>(terminal, "btnOpenPort").PerformClick();
            terminal.Close();
            terminal.Dispose();
        }
    }
}
