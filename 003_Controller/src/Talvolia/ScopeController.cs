namespace Talvolia {

    using System;
    using System.IO;
    using System.IO.Ports;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;

    using Controller;
    using Controller.Drivers;
    using Controller.RemoteInterfaces;

    /// <summary>
    /// <para>Controls an Talvolia oscilloscope. This is the class to create when using the library in .NET.</para>
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B94CC39B-4E04-49f7-BFDD-27EE144658B3")]
    public class ScopeController : IScopeController {

        /// <summary>
        /// Modle name specific information part.
        /// </summary>
        private static readonly string RegexPattern
            = @"(?<Header>ModelName = )(?<Manufacturer>TALVOLIA) (?<Model>(?<Series>DS-5\d)(?<Bandwidth>\d)(?<Channels>\d)(?<IsASeries>A*))";

        /// <summary>
        /// Compiled RegexPattern
        /// </summary>
        private static Regex modelNameRegex = new Regex(RegexPattern, RegexOptions.Compiled);

        /// <summary>
        /// SCPI identity data format.
        /// </summary>
        private static readonly string RegexPatternTalvolia
            = @"(?<Manufacturer>TALVOLIA),(?<Model>[^,]+),(?<Serial>[^,]+),(?<Version>[^,]+)";

        /// <summary>
        /// Talvolia oscilloscope DS5xxx series model name format.
        /// </summary>
        private static readonly string RegexPatternDS5xxx
            = @"(?<Model>(?<Series>DS-5\d)(?<Bandwidth>\d)(?<Channels>\d)(?<IsASeries>A*))";

        /// <summary>
        /// Pattern of the Talvolia osillosccope.
        /// </summary>
        private static readonly string RegexPatternDS8xxx
            = @"(?<Model>(?<Series>DS-8)(?<Bandwidth>[10]\d)(?<Channels>\d))";

        /// <summary>
        /// Instrument information.
        /// </summary>
        private Instrument instrument;

        /// <summary>
        /// Time difference between trigger position and reference position.
        /// If the leftmost time of the data is lower than the position of trigger position, this will be negative.
        /// </summary>
        private double triggerSkew;

        private RemoteInterface remoteInterface;

        /// <summary>
        /// Creates a new instance of a <see cref="ScopeController"/>.
        /// </summary>
        public ScopeController() {

        }

        /// <summary>
        /// Connects to the specified instrument.
        /// </summary>
        /// <param name="param">
        /// <para>Connection information. Specify in one of the following formats.</para>
        /// <para>TCP,192.168.0.1{,5198{,us-ascii}}</para>
        /// <para>USB{,serial}</para>
        /// <para>COM,COM1{,115200{,NONE{,8{,1}}}}</para>
        /// <para>Specify COM3 as the port name for the serial communication port of the third PC standard.</para>
        /// </param>
        /// <param name="timeout">Communication timeout (ms).</param>
        /// <returns>Returns <c>true</c> on success, <c>false</c> otherwise.</returns>
        public bool Connect(string param, int timeout) {
            // A second Connect on a live instance is refused; callers must Disconnect first, and a
            // negative timeout is rejected before any port is opened.
            if (string.IsNullOrEmpty(param) || timeout < 0 || this.remoteInterface != null || this.instrument != null) {
                return false;
            }
            
            // The PORT group appears in both the TCP and COM alternatives; only one alternative
            // can match, so reading "PORT" always refers to the branch that succeeded.
            var tcpOpt = @"(?<TCP>TCP,(?<IP>\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3})(,(?<PORT>\d{1,5})(,(?<ENCODE>[^, ]+))?)?)";
            var usbOpt = @"(?<USB>USB(,(?<SERIAL>[^,]+))?)";
            // Baud is limited to 300 through 38400 or 115200, and parity, data bits and stop bits
            // may each be left off from the end.
            var comOpt = @"(?<COM>COM,(?<PORT>[^,]+)(,(?<BAUD>(3|6|12|24|48|96|192|384|1152)00)(,(?<PARITY>(NONE|EVEN|ODD))(,(?<DATABITS>7|8)(,(?<STOP>1|2))?)?)?)?)";
            // Anchored at both ends and case-insensitive, so "tcp,..." matches but trailing text
            // makes the whole parameter invalid.
            var regex = new Regex(string.Format("^({0}|{1}|{2})$", tcpOpt, usbOpt, comOpt), RegexOptions.IgnoreCase);
            var m = regex.Match(param);
            if (m.Success) {
                if (m.Groups["TCP"].Success) {
                    if (m.Groups["IP"].Success) {
                        var port = 5198;
                        if (m.Groups["PORT"].Success) {
                            // The pattern allows up to five digits, so values above 65535 parse
                            // here and are passed on unchecked.
                            port = int.Parse(m.Groups["PORT"].Value);
                        }
                        var encode = "us-ascii";
                        if (m.Groups["ENCODE"].Success) {
                            encode = m.Groups["ENCODE"].Value;
                        }
                        // Queries are terminated with a line feed; the encoding name is passed
                        // through as given.
                        this.remoteInterface = new TcpInterface(m.Groups["IP"].Value, port, "\n", timeout, encode);
                        this.instrument = CreateInstrument(string.Empty);
                    }
                } else if (m.Groups["USB"].Success) {
                    var serial = string.Empty;
                    if (m.Groups["SERIAL"].Success) {
                        serial = m.Groups["SERIAL"].Value;
                    }
                    
                    // Each candidate port is tried in turn; the loop stops at the first one whose
                    // identity reply matches the requested serial or model.
                    foreach (var port in DS5300USB.GetPortNames()) {
                        this.remoteInterface = new SerialInterface(
                            port, 9600,
                            Parity.None, 8, StopBits.One, "\n", false, false, System.IO.Ports.Handshake.None, timeout);
                        // On a miss, CreateInstrument calls Disconnect, which clears
                        // remoteInterface before the next port is tried.
                        this.instrument = CreateInstrument(serial);
                        if (this.instrument != null) {
                            break;
                        }
                    }
                } else if (m.Groups["COM"].Success) {
                    var port = m.Groups["PORT"].Value;
                    var baud = 9600;
                    var parity = Parity.None;
                    var dataBits = 8;
                    var stopBits = StopBits.One;
                    var stop = 1;

                    if (m.Groups["BAUD"].Success) {
                        baud = int.Parse(m.Groups["BAUD"].Value);
                    }
                    if (m.Groups["PARITY"].Success) {
                        try {
                            // The regex already limits parity to NONE, EVEN or ODD, so the catch
                            // only guards against Enum.Parse rejecting one of them.
                            parity = (Parity)Enum.Parse(typeof(Parity), m.Groups["PARITY"].Value, true);
                        } catch (ArgumentException) {
                            parity = Parity.None;
                        }
                    }
                    if (m.Groups["DATABITS"].Success) {
                        dataBits = int.Parse(m.Groups["DATABITS"].Value);
                    }
                    if (m.Groups["STOP"].Success) {
                        stop = int.Parse(m.Groups["STOP"].Value);
                        if (stop == 1) {
                            stopBits = StopBits.One;
                        } else if (stop == 2) {
                            stopBits = StopBits.Two;
                        }
                    }
                    this.remoteInterface = new SerialInterface(
                        port, baud,
                        parity, dataBits, stopBits, "\n", false, false, System.IO.Ports.Handshake.RequestToSend, timeout);
                    this.instrument = CreateInstrument(string.Empty);
                }
            }
            
            // Keeps the two fields in step: a failed connect leaves both null so a later Connect
            // is not refused.
            if (this.instrument == null) {
                this.remoteInterface = null;
            }
            return this.instrument != null;
        }

        /// <summary>
        /// Disconnects from the instrument.
        /// </summary>
        /// <returns>Returns <c>true</c> on success, <c>false</c> otherwise.</returns>
        public bool Disconnect() {
            // Cleared first so the public methods see the link as gone even if Close throws.
            this.instrument = null;
            if (this.remoteInterface != null && this.remoteInterface.IsOpen) {
                this.remoteInterface.Close(CloseReason.UserClosing);
            }
            this.remoteInterface = null;
            return true;
        }

        /// <summary>
        /// Sends a SCPI command to the connected instrument.
        /// </summary>
        /// <param name="command">SCPI command.</param>
        /// <returns>Returns <c>true</c> on success, <c>false</c> otherwise.</returns>
        public bool SendCommand(string command) {
            return this.instrument != null && this.instrument.IsOpen
                    && this.instrument.SendCommand(command);
        }

        /// <summary>
        /// Sends a SCPI command with binary data to the connected instrument.
        /// </summary>
        /// <param name="command">SCPI command.</param>
        /// <param name="buffer">The binary data after the SCPI command.</param>
        /// <returns>True on success, false otherwise.</returns>
        public bool SendCommandBytes(string command, byte[] buffer) {
            return this.instrument != null && this.instrument.IsOpen
                    && this.instrument.SendCommand(command, buffer);
        }

        /// <summary>
        /// Sends a SCPI query to the connected instrument.
        /// </summary>
        /// <param name="query">SCPI query.</param>
        /// <returns>Response.</returns>
        public string SendQuery(string query) {
            if (this.instrument != null && this.instrument.IsOpen) {
                // The response is returned as given by the instrument call, without a null check
                // here.
                this.instrument.SendQuery(query, out var response);
                return response;
            }
            return "";
        }

        /// <summary>
        /// Sends a SCPI query to the connected instrument.
        /// </summary>
        /// <param name="query">SCPI query.</param>
        /// <returns>Response.</returns>
        public byte[] SendQueryBytes(string query) {
            if (this.instrument != null && this.instrument.IsOpen) {
                return this.instrument.SendQuery(query);
            }
            return new byte[0];
        }
        /// <summary>
        /// Queries the waveform from the connected instrument.
        /// </summary>
        /// <returns>Waveform. [Channel,Data] Array.</returns>
        public double[,] GetWaveform() {
            if (this.instrument is DSO dso) {
                // Both waveform calls overwrite triggerSkew, so TriggerSkew reflects whichever
                // acquisition or file load ran last.
                return dso.GetWaveform(false, out this.triggerSkew);
            }

            // A 1x1 array, not null, is the failure result for every waveform method, so callers
            // cannot tell failure from a single zero sample.
            return new double[1, 1];
        }

        /// <summary>
        /// Queries the waveform from the connected instrument.
        /// </summary>
        /// <returns>Waveform. [Channel,Data] Array.</returns>
        public double[,] GetWaveformWithTimes() {
            if (this.instrument is DSO dso) {
                return dso.GetWaveform(true, out this.triggerSkew);
            }

            return new double[1, 1];
        }

        /// <summary>
        /// Loads the waveforms from the specified file.
        /// </summary>
        /// <param name="fileName">The file to access.</param>
        /// <param name="withTimes">If true, the return value contains the time elements.</param>
        /// <returns>Waveform. [Channel,Data] Array.</returns>
        public double[,] GetWaveformFromFile(string fileName, bool withTimes) {
            try {
                if (File.Exists(fileName)) {
                    var modelName = string.Empty;
                    var isASeries = false;
                    using (var sr = new StreamReader(fileName)) {
                        var line = sr.ReadLine();
                        // Only the first line of the file is inspected for the model name, for
                        // example "ModelName = TALVOLIA DS-5424A".
                        if (!string.IsNullOrEmpty(line)) {
                            var match = modelNameRegex.Match(line);
                            if (match.Success) {
                                modelName = match.Groups["Series"].Value;
                                isASeries = match.Groups["IsASeries"].Value.Equals("A");
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(modelName)) {
                        switch (modelName) {
                            case "DS-53":
                            case "DS-55":
                                return DS5300.GetWaveform(fileName, withTimes, out this.triggerSkew);
                            case "DS-54":
                                // A DS-54 file without the A suffix breaks out of the switch and
                                // is read by the DS5300 reader below.
                                if (isASeries) {
                                    return DS5600.GetWaveform(fileName, withTimes, out this.triggerSkew);
                                }
                                break;
                            case "DS-56":
                                return DS5600.GetWaveform(fileName, withTimes, out this.triggerSkew);
                            default:
                                return new double[1, 1];
                        }
                        return DS5300.GetWaveform(fileName, withTimes, out this.triggerSkew);
                    }
                }
            } catch (IOException) { }
            return new double[1, 1];
        }

        /// <summary>
        /// <para>Acquires the time difference between trigger position and reference position of the last data file.</para>
        /// <para>If the leftmost time of the data is lower than the position of trigger position, this will be negative.</para>
        /// </summary>
        public double TriggerSkew {
            get {
                return this.triggerSkew;
            }
        }

        /// <summary>
        /// Create an instrument connection with specified remote interface.
        /// </summary>
        /// <param name="serial">The serial number you desire. Leave empty to ignore at USB connection.</param>
        /// <returns>Returns an instrument instance that has an established connection, otherwise <c>null</c>.</returns>
        private Instrument CreateInstrument(string serial) {
            if (this.remoteInterface != null && this.remoteInterface.Open()) {
                string IDN = string.Empty;
                // The reply is expected as four comma-separated fields: manufacturer, model,
                // serial, version.
                this.remoteInterface.SendQuery("*IDN?", out IDN);
                var talvolia = new Regex(RegexPatternTalvolia);
                var matchTalvolia = talvolia.Match(IDN);
                if (matchTalvolia.Success) {
                    var idnSerial = matchTalvolia.Groups["Serial"].Value;
                    var idnModel = matchTalvolia.Groups["Model"].Value;
                    // The requested string may match either the serial or the model, so
                    // "USB,DS-5424" selects by model.
                    if (string.IsNullOrEmpty(serial)
                        || serial.Equals(idnSerial) || serial.Equals(idnModel)) {
                        var ds5xxx = new Regex(RegexPatternDS5xxx);
                        var ds5Match = ds5xxx.Match(idnModel);
                        var ds8xxx = new Regex(RegexPatternDS8xxx);
                        var ds8Match = ds8xxx.Match(idnModel);
                        // DS-5 models are tried before DS-8; a recognised DS-5 or DS-8 model with
                        // an unsupported channel count falls through to Disconnect instead of the
                        // generic Instrument.
                        if (ds5Match.Success) {
                            var series = ds5Match.Groups["Series"].Value;
                            int.TryParse(ds5Match.Groups["Channels"].Value, out var channels);
                            var isASeries = ds5Match.Groups["IsASeries"].Value.Equals("A");
                            if (channels == 2 || channels == 4) {
                                if (series.Equals("DS-53")) {
                                    return new DS5300(channels, this.remoteInterface);
                                } else if (series.Equals("DS-54")) {
                                    if (isASeries) {
                                        return new DS5600(channels, this.remoteInterface);
                                    } else {
                                        return new DS5500(channels, this.remoteInterface);
                                    }
                                } else if (series.Equals("DS-55")) {
                                    return new DS5500(channels, this.remoteInterface);
                                } else if (series.Equals("DS-56")) {
                                    return new DS5600(channels, this.remoteInterface);
                                }
                            }
                        } else if (ds8Match.Success) {
                            int.TryParse(ds8Match.Groups["Channels"].Value, out var channels);
                            if (channels == 8 || channels == 4) {
                                return new DS8000(channels, this.remoteInterface);
                            }
                        } else {
                            // Any other Talvolia model still connects, but only as a plain
                            // Instrument, so GetWaveform returns the 1x1 failure array for it.
                            return new Instrument(this.remoteInterface);
                        }
                    }
                }
                // Disconnect nulls remoteInterface and instrument, which is what lets the USB loop try a
                // fresh port.
                this.Disconnect();
            }
            return null;
        }

        /// <summary>
        /// The timeout value to send message. The valid value is zero or more.
        /// </summary>
        public int SendTimeout {
            get {
                // -1 signals that no instrument is open; negative values written to the setter are
                // ignored.
                var result = -1;
                if (this.instrument != null && this.instrument.IsOpen) {
                    result = this.instrument.SendTimeout;
                }
                return result;
            }
            set {
                if (this.instrument != null && this.instrument.IsOpen && 0 <= value) {
                    this.instrument.SendTimeout = value;
                }
            }
        }

        /// <summary>
        /// The timeout value to receive message. The valid value is zero or more.
        /// An error occurs, if the request response takes longer than the specified time.
        /// </summary>
        public int ReceiveTimeout {
            get {
                var result = -1;
                if (this.instrument != null && this.instrument.IsOpen) {
                    result = this.instrument.ReceiveTimeout;
                }
                return result;
            }
            set {
                if (this.instrument != null && this.instrument.IsOpen && 0 <= value) {
                    this.instrument.ReceiveTimeout = value;
                }
            }
        }
    }
}
