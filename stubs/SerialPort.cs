// Stands in for System.IO.Ports.SerialPort (System.dll) in the builds made off Windows: Mono's port
// never raises DataReceived and cannot open a pseudo-terminal. Declared in the same namespace, so
// this source type takes the place of System.dll's (warning CS0436, silenced in CPS.csproj). It has
// only the members RadioSerialPort and FrmConnectionCOM use. The one port it opens,
// RadioStandIn.PortName, is wired to the stand-in radio of RadioStandIn.cs; any other name fails
// on Open as a missing port does.
using System.Collections.Generic;
using System.Threading;
using Microsoft.Win32;

namespace System.IO.Ports
{
    public delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);

    public class SerialDataReceivedEventArgs : EventArgs
    {
    }

    public class SerialPort
    {
        private readonly object sync = new object();
        private readonly List<byte> received = new List<byte>();
        private readonly AutoResetEvent dataReady = new AutoResetEvent(false);
        private RadioStandIn radio;
        private Thread eventThread;
        private volatile bool isOpen;

        /// <summary>
        /// Enters the stand-in's port under HKLM\Hardware\DeviceMap\SerialComm, where Windows lists
        /// the present ports and FrmConnectionCOM reads them. Mono keeps that key in
        /// /etc/mono/registry, which only root can write; without it the list stays empty and the
        /// name can still be typed.
        /// </summary>
        static SerialPort()
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Hardware\DeviceMap\SerialComm"))
                {
                    key.SetValue(@"\Device\RadioStandIn", RadioStandIn.PortName);
                }
            }
            catch (Exception)
            {
            }
        }

        public SerialPort()
        {
            BaudRate = 9600;
            PortName = "COM1";
        }

        public int BaudRate { get; set; }

        public string PortName { get; set; }

        public bool IsOpen
        {
            get { return isOpen; }
        }

        public int BytesToRead
        {
            get
            {
                lock (sync)
                {
                    return received.Count;
                }
            }
        }

        /// <summary>
        /// Raised on the port's own thread when reply bytes are waiting, as the real port does.
        /// </summary>
        public event SerialDataReceivedEventHandler DataReceived;

        public void Open()
        {
            if (isOpen)
            {
                throw new InvalidOperationException("The port is already open.");
            }
            if (!string.Equals(PortName, RadioStandIn.PortName, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("The port '" + PortName + "' does not exist.");
            }
            radio = new RadioStandIn();
            lock (sync)
            {
                received.Clear();
            }
            isOpen = true;
            eventThread = new Thread(RaiseDataReceived);
            eventThread.IsBackground = true;
            eventThread.Start();
        }

        public void Close()
        {
            if (!isOpen)
            {
                return;
            }
            isOpen = false;
            dataReady.Set();
            if (Thread.CurrentThread != eventThread)
            {
                eventThread.Join();
            }
            eventThread = null;
            radio = null;
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            lock (sync)
            {
                int n = Math.Min(count, received.Count);
                received.CopyTo(0, buffer, offset, n);
                received.RemoveRange(0, n);
                return n;
            }
        }

        /// <summary>
        /// Hands the bytes to the radio; its reply, if any, is raised by the port's thread.
        /// </summary>
        public void Write(byte[] buffer, int offset, int count)
        {
            if (!isOpen)
            {
                throw new InvalidOperationException("The port is closed.");
            }
            byte[] bytes = new byte[count];
            Array.Copy(buffer, offset, bytes, 0, count);
            byte[] reply = radio.Receive(bytes);
            if (reply.Length > 0)
            {
                lock (sync)
                {
                    received.AddRange(reply);
                }
                dataReady.Set();
            }
        }

        private void RaiseDataReceived()
        {
            while (true)
            {
                dataReady.WaitOne();
                if (!isOpen)
                {
                    return;
                }
                SerialDataReceivedEventHandler handler = DataReceived;
                if (handler != null && BytesToRead > 0)
                {
                    handler(this, new SerialDataReceivedEventArgs());
                }
            }
        }
    }
}
