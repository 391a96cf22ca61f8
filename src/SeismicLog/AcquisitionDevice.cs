/*
 * Finds a serial-port acquisition device and exchanges text lines with it, turning replies into
 * events. ConfigurePort starts a background thread that tries each port name in turn. On each port
 * it opens the port, reads up to two lines and passes them to ProcessLine, which recognises the
 * device either by a fixed identification line or by a "G" handshake. Once the device is
 * recognised, MarkDeviceFound subscribes OnDataReceived, so later lines go through ProcessLine and
 * raise LineReceived and per-channel value events. The public command methods send a short command
 * that ends with a carriage return and raise no error if the write fails.
 */
namespace SeismicLog
{
    using ZenneNo;
    using System;
    using System.ComponentModel;
    using System.IO.Ports;
    using System.Text.RegularExpressions;
    using System.Threading;

    internal class AcquisitionDevice : Component
    {
        /// <summary>
        /// The one port is reused for every probe and for all later traffic; ScanForPort changes
        /// its PortName, so it must be closed before it moves on.
        /// </summary>
        private SerialPort serialPort;
        /// <summary>
        /// Reset by ScanForPort before probing and set only by MarkDeviceFound; ScanForPort reads
        /// it to decide whether the current port is kept.
        /// </summary>
        private bool deviceFound;
        private bool disposed;
        private EventHandler<string> statusMessage;
        private EventHandler<string> lineReceived;
        private EventHandler connectionFailed;
        private EventHandler connected;
        private EventHandler<string> channel1ValueReceived;
        private EventHandler<string> channel2ValueReceived;
        /// <summary>
        /// Guarded by readLock so that only one OnDataReceived call drains the port at a time; an
        /// overlapping call returns at once.
        /// </summary>
        private bool isReading;
        private object readLock;
        private Regex channel1Regex;
        private Regex channel2Regex;

        public AcquisitionDevice() : this(null)
        {
        }

        public AcquisitionDevice(IContainer container)
        {
            this.readLock = new object();
            // Not anchored, and (?s) lets '.'-free text span line breaks; the group takes
            // everything up to the next '>' or the end, so "<I ADC=1 VALUE= 512>" yields " 512"
            // with its leading space.
            this.channel1Regex = new Regex("(?s)<I ADC=1 VALUE=([^>]*)");
            this.channel2Regex = new Regex("(?s)<I ADC=2 VALUE=([^>]*)");
            if (container != null)
            {
                // Registering with the container makes the container dispose this component along
                // with its other members.
                container.Add(this);
            }
            // ReadLine stops at "\r", and SendCommand ends every command with the same NewLine.
            // 0x9600 is 38400 baud, and DataReceived is raised once at least two bytes are
            // waiting.
            this.serialPort = new SerialPort { 
                NewLine = "\r", 
                ReadTimeout = 500, 
                WriteTimeout = 500, 
                BaudRate = 0x9600, 
                ReceivedBytesThreshold = 2
            };
        }

        ~AcquisitionDevice()
        {
            if (!this.disposed)
            {
                base.Dispose();
            }
        }

        /// <summary>
        /// The handler is unsubscribed first so that no line is processed while the port shuts
        /// down. An open port receives "0", the same command Stop sends, before it is closed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.serialPort != null))
            {
                this.serialPort.DataReceived -= new SerialDataReceivedEventHandler(this.OnDataReceived);
                if (this.serialPort.IsOpen)
                {
                    this.SendCommand("0");
                    this.serialPort.Close();
                }
                this.serialPort.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each accessor uses a lock-free loop: it builds the new delegate list from a snapshot and
        /// retries the CompareExchange until no other thread has swapped the field in between.
        /// Raised with progress text while ports are probed.
        /// </summary>
        public event EventHandler<string> StatusMessage
        {
            add
            {
                EventHandler<string> handler;
                EventHandler<string> sourceEventHandler = this.statusMessage;
                do
                {
                    handler = sourceEventHandler;
                    EventHandler<string> handler3 = (EventHandler<string>) Delegate.Combine(handler, value);
                    sourceEventHandler = Interlocked.CompareExchange<EventHandler<string>>(ref this.statusMessage, handler3, handler);
                }
                while (sourceEventHandler != handler);
            }
            remove
            {
                EventHandler<string> handler;
                EventHandler<string> sourceEventHandler = this.statusMessage;
                do
                {
                    handler = sourceEventHandler;
                    EventHandler<string> handler3 = (EventHandler<string>) Delegate.Remove(handler, value);
                    sourceEventHandler = Interlocked.CompareExchange<EventHandler<string>>(ref this.statusMessage, handler3, handler);
                }
                while (sourceEventHandler != handler);
            }
        }

        /// <summary>
        /// Uses the same lock-free accessors as StatusMessage. Raised for every line ProcessLine
        /// sees, including the handshake replies it reads itself.
        /// </summary>
        public event EventHandler<string> LineReceived
        {
            add
            {
                EventHandler<string> handler;
                EventHandler<string> sourceEventHandler = this.lineReceived;
                do
                {
                    handler = sourceEventHandler;
                    EventHandler<string> handler3 = (EventHandler<string>) Delegate.Combine(handler, value);
                    sourceEventHandler = Interlocked.CompareExchange<EventHandler<string>>(ref this.lineReceived, handler3, handler);
                }
                while (sourceEventHandler != handler);
            }
            remove
            {
                EventHandler<string> handler;
                EventHandler<string> sourceEventHandler = this.lineReceived;
                do
                {
                    handler = sourceEventHandler;
                    EventHandler<string> handler3 = (EventHandler<string>) Delegate.Remove(handler, value);
                    sourceEventHandler = Interlocked.CompareExchange<EventHandler<string>>(ref this.lineReceived, handler3, handler);
                }
                while (sourceEventHandler != handler);
            }
        }

        /// <summary>
        /// Raised once after every port name has been tried without the device being recognised,
        /// and also when the system reports no ports at all.
        /// </summary>
        public event EventHandler ConnectionFailed
        {
            add
            {
                EventHandler handler;
                EventHandler sourceEventHandler = this.connectionFailed;
                do
                {
                    handler = sourceEventHandler;
                    EventHandler handler3 = (EventHandler) Delegate.Combine(handler, value);
                    sourceEventHandler = Interlocked.CompareExchange<EventHandler>(ref this.connectionFailed, handler3, handler);
                }
                while (sourceEventHandler != handler);
            }
            remove
            {
                EventHandler handler;
                EventHandler sourceEventHandler = this.connectionFailed;
                do
                {
                    handler = sourceEventHandler;
                    EventHandler handler3 = (EventHandler) Delegate.Remove(handler, value);
                    sourceEventHandler = Interlocked.CompareExchange<EventHandler>(ref this.connectionFailed, handler3, handler);
                }
                while (sourceEventHandler != handler);
            }
        }

        /// <summary>
        /// Raised on the scanning thread, with the port left open and OnDataReceived subscribed.
        /// </summary>
        public event EventHandler Connected
        {
            add
            {
                EventHandler handler;
                EventHandler sourceEventHandler = this.connected;
                do
                {
                    handler = sourceEventHandler;
                    EventHandler handler3 = (EventHandler) Delegate.Combine(handler, value);
                    sourceEventHandler = Interlocked.CompareExchange<EventHandler>(ref this.connected, handler3, handler);
                }
                while (sourceEventHandler != handler);
            }
            remove
            {
                EventHandler handler;
                EventHandler sourceEventHandler = this.connected;
                do
                {
                    handler = sourceEventHandler;
                    EventHandler handler3 = (EventHandler) Delegate.Remove(handler, value);
                    sourceEventHandler = Interlocked.CompareExchange<EventHandler>(ref this.connected, handler3, handler);
                }
                while (sourceEventHandler != handler);
            }
        }

        /// <summary>
        /// Carries the raw captured text of a channel 1 reading; it is not parsed into a number
        /// here.
        /// </summary>
        public event EventHandler<string> Channel1ValueReceived
        {
            add
            {
                EventHandler<string> handler;
                EventHandler<string> sourceEventHandler = this.channel1ValueReceived;
                do
                {
                    handler = sourceEventHandler;
                    EventHandler<string> handler3 = (EventHandler<string>) Delegate.Combine(handler, value);
                    sourceEventHandler = Interlocked.CompareExchange<EventHandler<string>>(ref this.channel1ValueReceived, handler3, handler);
                }
                while (sourceEventHandler != handler);
            }
            remove
            {
                EventHandler<string> handler;
                EventHandler<string> sourceEventHandler = this.channel1ValueReceived;
                do
                {
                    handler = sourceEventHandler;
                    EventHandler<string> handler3 = (EventHandler<string>) Delegate.Remove(handler, value);
                    sourceEventHandler = Interlocked.CompareExchange<EventHandler<string>>(ref this.channel1ValueReceived, handler3, handler);
                }
                while (sourceEventHandler != handler);
            }
        }

        public event EventHandler<string> Channel2ValueReceived
        {
            add
            {
                EventHandler<string> handler;
                EventHandler<string> sourceEventHandler = this.channel2ValueReceived;
                do
                {
                    handler = sourceEventHandler;
                    EventHandler<string> handler3 = (EventHandler<string>) Delegate.Combine(handler, value);
                    sourceEventHandler = Interlocked.CompareExchange<EventHandler<string>>(ref this.channel2ValueReceived, handler3, handler);
                }
                while (sourceEventHandler != handler);
            }
            remove
            {
                EventHandler<string> handler;
                EventHandler<string> sourceEventHandler = this.channel2ValueReceived;
                do
                {
                    handler = sourceEventHandler;
                    EventHandler<string> handler3 = (EventHandler<string>) Delegate.Remove(handler, value);
                    sourceEventHandler = Interlocked.CompareExchange<EventHandler<string>>(ref this.channel2ValueReceived, handler3, handler);
                }
                while (sourceEventHandler != handler);
            }
        }

        /// <summary>
        /// Each call starts a new thread, so Connected, ConnectionFailed and StatusMessage arrive
        /// off the caller's thread. A call made while the port is already open does nothing.
        /// </summary>
        public void ConfigurePort()
        {
            new Thread(new ThreadStart(this.RunScan)).Start();
        }

        private void ScanForPort()
        {
            // An open port means a device is already connected, so no scan runs and no event is
            // raised.
            if (!this.serialPort.IsOpen)
            {
                this.deviceFound = false;
                foreach (string str in SerialPort.GetPortNames())
                {
                    try
                    {
                        this.statusMessage?.Invoke(this, "Connecting: " + str);
                        // Probing uses a 3000 ms read timeout so a slow device has time to answer;
                        // MarkDeviceFound sets it back to 500 ms.
                        this.serialPort.ReadTimeout = 0xbb8;
                        this.serialPort.PortName = str;
                        this.serialPort.Open();
                        // Dropping stale bytes makes the next ReadLine see only what the device
                        // sends after opening.
                        this.serialPort.DiscardInBuffer();
                        string response = this.serialPort.ReadLine();
                        this.statusMessage?.Invoke(this, "Response: " + response);
                        this.ProcessLine(response);
                        // The first line may be partial or unrelated, so one more line gets a
                        // chance to identify the device.
                        if (!this.deviceFound)
                        {
                            this.ProcessLine(this.serialPort.ReadLine());
                        }
                    }
                    catch (Exception)
                    {
                        // Covers a busy or missing port, a read timeout, and any exception from
                        // the handshake reads in ProcessLine.
                        this.statusMessage?.Invoke(this, "No data");
                    }
                    if (this.deviceFound)
                    {
                        this.connected?.Invoke(this, EventArgs.Empty);
                        // Returning here keeps the recognised port open and leaves the remaining
                        // names untried.
                        return;
                    }
                    try
                    {
                        // ReadExisting throws if the port never opened; that exception is
                        // swallowed so the loop can go on.
                        this.statusMessage?.Invoke(this, "Invalid response from " + this.serialPort.ReadExisting());
                    }
                    catch
                    {
                    }
                    // Removing the handler is harmless when it was never added. Closing is needed
                    // because PortName cannot be changed on an open port.
                    this.serialPort.DataReceived -= new SerialDataReceivedEventHandler(this.OnDataReceived);
                    if (this.serialPort.IsOpen)
                    {
                        this.serialPort.Close();
                    }
                }
                this.connectionFailed?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Unsubscribes itself while it drains the buffer so that no more events are queued. Any
        /// exception, such as a 500 ms timeout on an incomplete line, ends the loop silently.
        /// </summary>
        private void OnDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            lock (this.readLock)
            {
                if (this.isReading)
                {
                    return;
                }
                this.isReading = true;
            }
            this.serialPort.DataReceived -= new SerialDataReceivedEventHandler(this.OnDataReceived);
            try
            {
                while (this.serialPort.BytesToRead > 0)
                {
                    this.ProcessLine(this.serialPort.ReadLine());
                }
            }
            catch
            {
            }
            this.serialPort.DataReceived += new SerialDataReceivedEventHandler(this.OnDataReceived);
            this.isReading = false;
            // Bytes that arrived while the handler was unsubscribed raised no event, so this
            // re-check drains them by calling again directly.
            if (this.serialPort.BytesToRead > 0)
            {
                this.OnDataReceived(this, null);
            }
        }

        private void ProcessLine(string line)
        {
            this.lineReceived?.Invoke(this, line);
            // Leading carriage returns are stripped, so "\rG" also starts the handshake. This
            // branch never runs the channel regexes on the line.
            if (line.TrimStart(new char[] { '\r' }) == "G")
            {
                // Sends "1" with a 50 ms pause before the terminating carriage return. It then
                // expects exactly "<ADC>" followed by "<I ADC=1 VALUE= 0>"; any other reply leaves
                // the device unrecognised. These ReadLine calls consume lines directly and can
                // throw to the caller.
                this.SendCommand("1", 50);
                string str = this.serialPort.ReadLine();
                this.lineReceived?.Invoke(this, str);
                if (str == "<ADC>")
                {
                    str = this.serialPort.ReadLine();
                    this.lineReceived?.Invoke(this, str);
                    if (str == "<I ADC=1 VALUE= 0>")
                    {
                        this.MarkDeviceFound();
                    }
                }
            }
            else
            {
                // An exact match of the identification line marks the device found without any
                // reply being sent.
                if (line == "2.15 Quatech")
                {
                    this.MarkDeviceFound();
                    return;
                }
                // Both patterns are tried on the same line, so a line that holds both tags raises
                // both channel events.
                Match match1 = this.channel1Regex.Match(line);
                if (match1.Success)
                {
                    string str2 = match1.Groups[1].Value;
                    this.channel1ValueReceived?.Invoke(this, str2);
                }
                Match match2 = this.channel2Regex.Match(line);
                if (match2.Success)
                {
                    string str3 = match2.Groups[1].Value;
                    this.channel2ValueReceived?.Invoke(this, str3);
                }
            }
        }

        /// <summary>
        /// Called from ProcessLine during a scan. Subscribing here is what switches the port from
        /// polled probing to event-driven reading.
        /// </summary>
        private void MarkDeviceFound()
        {
            this.deviceFound = true;
            this.serialPort.ReadTimeout = 500;
            this.serialPort.DataReceived += new SerialDataReceivedEventHandler(this.OnDataReceived);
        }

        public void Stop()
        {
            this.SendCommand("0");
        }

        public void SetInterval(int value)
        {
            // Clamped to 200..2300 (0x8fc) and padded to four digits: 150 becomes "10200~", 5000
            // becomes "12300~", 750 becomes "10750~".
            value = Math.Max(value, 200);
            value = Math.Min(value, 0x8fc);
            this.SendCommand("1" + value.ToString().PadLeft(4, '0') + "~");
        }

        public void SetSampleCount(int value)
        {
            // Clamped to 0..999999 (0xf423f) and padded to six digits: 42 becomes "3000042~" and
            // -5 becomes "3000000~".
            value = Math.Max(value, 0);
            value = Math.Min(value, 0xf423f);
            this.SendCommand("3" + value.ToString().PadLeft(6, '0') + "~");
        }

        public void SetChannels(int channels)
        {
            // Any value other than 4 is sent as 2, so 3 channels produces "^2~".
            this.SendCommand(string.Format("^{0}~", (channels == 4) ? 4 : 2));
        }

        public void SetGain(Gain gain)
        {
            // Sends the enum's integer value, so the enum's underlying numbers must match what the
            // device expects.
            this.SendCommand(string.Format(";{0}~", (int) gain));
        }

        public void StartAcquisition()
        {
            this.SendCommand("G");
        }

        public void Pause()
        {
            this.SendCommand("P");
        }

        public void Trigger()
        {
            this.SendCommand("T");
        }

        public void RequestInfo()
        {
            // The 250 ms pause after each character, before the carriage return, spaces out the
            // device's input.
            this.SendCommand("I", 250);
        }

        public void RequestData()
        {
            this.SendCommand("D", 250);
        }

        private void SendCommand(string command)
        {
            this.SendCommand(command, 0);
        }

        /// <summary>
        /// Writes one character at a time and sleeps delay ms after each, then writes the "\r"
        /// NewLine; "I" with 250 takes about 250 ms. Any exception, for example on a closed port,
        /// is swallowed, so callers get no sign of failure.
        /// </summary>
        private void SendCommand(string command, int delay)
        {
            try
            {
                foreach (char ch in command)
                {
                    this.serialPort.Write(ch.ToString());
                    Thread.Sleep(delay);
                }
                this.serialPort.Write(this.serialPort.NewLine);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Thread entry point for ConfigurePort; it runs one full scan and then lets the thread
        /// end.
        /// </summary>
        private void RunScan()
        {
            this.ScanForPort();
        }
    }
}
