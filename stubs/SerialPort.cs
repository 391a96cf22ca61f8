// Stand-in for the members of System.IO.Ports.SerialPort that Mono does not implement as the
// program needs: setting ReceivedBytesThreshold throws NotImplementedException there,
// DataReceived is never raised, and ReadLine waits inside a native poll that Environment.Exit
// cannot stop, so the process could not end while a port is being read. AcquisitionDevice (namespace SeismicLog) names SerialPort without a namespace, so it gets
// this subclass. On the .NET Framework both members go straight to the real SerialPort; on Mono
// the threshold is kept here and a watcher thread raises DataReceived when that many bytes wait.
namespace SeismicLog
{
    using System;
    using System.IO.Ports;
    using System.Threading;

    internal class SerialPort : System.IO.Ports.SerialPort
    {
        private static readonly bool onMono = Type.GetType("Mono.Runtime") != null;
        private int receivedBytesThreshold = 1;
        private SerialDataReceivedEventHandler dataReceived;
        private Thread watcher;
        private bool disposed;

        public new int ReceivedBytesThreshold
        {
            get { return onMono ? this.receivedBytesThreshold : base.ReceivedBytesThreshold; }
            set
            {
                if (onMono)
                {
                    this.receivedBytesThreshold = value;
                }
                else
                {
                    base.ReceivedBytesThreshold = value;
                }
            }
        }

        public new event SerialDataReceivedEventHandler DataReceived
        {
            add
            {
                if (!onMono)
                {
                    base.DataReceived += value;
                    return;
                }
                lock (this)
                {
                    this.dataReceived += value;
                    if (this.watcher == null)
                    {
                        this.watcher = new Thread(new ThreadStart(this.Watch)) { IsBackground = true };
                        this.watcher.Start();
                    }
                }
            }
            remove
            {
                if (!onMono)
                {
                    base.DataReceived -= value;
                    return;
                }
                lock (this)
                {
                    this.dataReceived -= value;
                }
            }
        }

        public new string ReadLine()
        {
            if (!onMono)
            {
                return base.ReadLine();
            }
            // The wait is spent here, in managed code, and bytes are read only once they are there.
            var line = new System.Text.StringBuilder();
            DateTime deadline = DateTime.Now.AddMilliseconds(this.ReadTimeout);
            while (true)
            {
                if (this.BytesToRead > 0)
                {
                    line.Append((char)this.ReadByte());
                    if (line.Length >= this.NewLine.Length && line.ToString(line.Length - this.NewLine.Length, this.NewLine.Length) == this.NewLine)
                    {
                        return line.ToString(0, line.Length - this.NewLine.Length);
                    }
                }
                else if (this.ReadTimeout >= 0 && DateTime.Now >= deadline)
                {
                    throw new TimeoutException();
                }
                else
                {
                    Thread.Sleep(5);
                }
            }
        }

        private void Watch()
        {
            while (!this.disposed)
            {
                Thread.Sleep(10);
                SerialDataReceivedEventHandler handler = this.dataReceived;
                try
                {
                    if ((handler != null) && this.IsOpen && (this.BytesToRead >= this.receivedBytesThreshold))
                    {
                        handler(this, null);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            this.disposed = true;
            base.Dispose(disposing);
        }
    }
}
