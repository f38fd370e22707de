/*
 * Wraps a model-specific TestInstrument driver in a Controller that callers can connect over USB,
 * serial or TCP. Each factory picks the driver class from the Models value, attaches a transport,
 * and probes the device with CheckDevice. A Controller is built only when that probe succeeds, and
 * building it opens the remote interface. Static helpers report which transports and function
 * flags each model supports and which models can be offered. Dispose closes the interface if it is
 * still open, ending the lifetime that began in the constructor.
 */
using global::Controller.Drivers;
using global::Controller.RemoteInterfaces;
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace Controller
{
    public class Controller: PropertyContainerBase, IDisposable
    {
        /// <summary>
        /// The constructor is internal, so outside code gets a Controller only from the factory
        /// methods. In each factory, Open runs after CheckDevice has returned true. The connection
        /// opened here stays with the Controller until Dispose.
        /// </summary>
        internal Controller(TestInstrument device)
        {
            DSO = device;
            DSO.RemoteInterface.Open();
        }

        /// <summary>
        /// Connects over USB. DS5100A uses UsbInterface directly. Every other model is reached
        /// through a serial port found from its USB device, at a fixed 9600 baud, 8 data bits, no
        /// parity, one stop bit and "\n" line endings.
        /// </summary>
        public static Controller CreateInstance(Models model, int timeout)
        {
            // The driver stays null for a model with no case, or when the port lookup finds
            // nothing. The method then returns null instead of throwing.
            TestInstrument driver = null;

            switch (model)
            {
                case Models.DS5100A:
                    {
                        // This path does no port lookup, and UsbInterface gets no timeout
                        // argument, so the timeout parameter has no effect for DS5100A.
                        driver = new global::Controller.DS5100A.DS5100A(new UsbInterface());
                        break;
                    }
                case Models.DS5300:
                    {
                        // DS5300 has its own lookup that takes no model argument. DS5400 through
                        // DS5600 share DS5500USB and pass their model so that it can tell them
                        // apart.
                        string portName = DS5300USB.GetPortName();

                        // A null or empty port name skips the driver, so CreateInstance returns
                        // null for a DS5300 that was not found.
                        if (!String.IsNullOrEmpty(portName))
                        {
                            driver = new global::Controller.DS5300.DS5300(new SerialInterface(portName, 9600, Parity.None, 8, StopBits.One, "\n", "\n", false, false, timeout));
                        }
                        break;
                    }
                case Models.DS5400:
                    {
                        string portName = DS5500USB.GetPortName(Models.DS5400);

                        if (!String.IsNullOrEmpty(portName))
                        {
                            driver = new global::Controller.DS5400.DS5400(new SerialInterface(portName, 9600, Parity.None, 8, StopBits.One, "\n", "\n", false, false, timeout));
                        }
                        break;
                    }
                case Models.DS5400A:
                    {
                        string portName = DS5500USB.GetPortName(Models.DS5400A);

                        if (!String.IsNullOrEmpty(portName))
                        {
                            driver = new global::Controller.DS5400A.DS5400A(new SerialInterface(portName, 9600, Parity.None, 8, StopBits.One, "\n", "\n", false, false, timeout));
                        }
                        break;
                    }
                case Models.DS5500:
                    {
                        string portName = DS5500USB.GetPortName(Models.DS5500);

                        if (!String.IsNullOrEmpty(portName))
                        {
                            driver = new global::Controller.DS5500.DS5500(new SerialInterface(portName, 9600, Parity.None, 8, StopBits.One, "\n", "\n", false, false, timeout));
                        }
                        break;
                    }
                case Models.DS5600:
                    {
                        string portName = DS5500USB.GetPortName(Models.DS5600);

                        if (!String.IsNullOrEmpty(portName))
                        {
                            driver = new global::Controller.DS5600.DS5600(new SerialInterface(portName, 9600, Parity.None, 8, StopBits.One, "\n", "\n", false, false, timeout));
                        }
                        break;
                    }
            }

            // The && short-circuits, so CheckDevice runs only on a driver that was actually built.
            // If the probe fails, the result is null and the constructor's Open is never reached.
            return driver != null && driver.CheckDevice() ? new Controller(driver) : null;
        }
        /// <summary>
        /// Connects through a port the caller names, at the caller's baud rate. DS5100A is also
        /// driven over serial here, unlike the USB overload.
        /// </summary>
        public static Controller CreateInstance(Models model, string portName, int baudRate, int timeout)
        {
            // Unlike the USB overload, this path does no port lookup. The caller's portName and
            // baudRate go straight to SerialInterface, with the same 8-N-1 framing and "\n"
            // terminators.
            TestInstrument driver = null;

            switch (model)
            {
                case Models.DS5100A:
                    {
                        driver = new global::Controller.DS5100A.DS5100A(new SerialInterface(portName, baudRate, Parity.None, 8, StopBits.One, "\n", "\n", false, false, timeout));
                        break;
                    }
                case Models.DS5300:
                    {
                        driver = new global::Controller.DS5300.DS5300(new SerialInterface(portName, baudRate, Parity.None, 8, StopBits.One, "\n", "\n", false, false, timeout));
                        break;
                    }
                case Models.DS5400:
                    {
                        driver = new global::Controller.DS5400.DS5400(new SerialInterface(portName, baudRate, Parity.None, 8, StopBits.One, "\n", "\n", false, false, timeout));
                        break;
                    }
                case Models.DS5400A:
                    {
                        driver = new global::Controller.DS5400A.DS5400A(new SerialInterface(portName, baudRate, Parity.None, 8, StopBits.One, "\n", "\n", false, false, timeout));
                        break;
                    }
                case Models.DS5500:
                    {
                        driver = new global::Controller.DS5500.DS5500(new SerialInterface(portName, baudRate, Parity.None, 8, StopBits.One, "\n", "\n", false, false, timeout));
                        break;
                    }
                case Models.DS5600:
                    {
                        driver = new global::Controller.DS5600.DS5600(new SerialInterface(portName, baudRate, Parity.None, 8, StopBits.One, "\n", "\n", false, false, timeout));
                        break;
                    }
            }

            return driver != null && driver.CheckDevice() ? new Controller(driver) : null;
        }
        /// <summary>
        /// Only DS5300, DS5500 and DS5600 have TCP cases, which matches the models whose
        /// GetRemoteCompatibility includes TCP. Any other model leaves the driver null and returns
        /// null.
        /// </summary>
        public static Controller CreateInstanceTcp(Models model, string host, int port, int timeout)
        {
            TestInstrument driver = null;

            switch (model)
            {
                case Models.DS5300:
                    {
                        // TCP uses the same "\n" terminators as the serial paths but has no
                        // framing settings, only host, port and timeout.
                        driver = new global::Controller.DS5300.DS5300(new TcpInterface(host, port, "\n", "\n", timeout));
                        break;
                    }
                case Models.DS5500:
                    {
                        driver = new global::Controller.DS5500.DS5500(new TcpInterface(host, port, "\n", "\n", timeout));
                        break;
                    }
                case Models.DS5600:
                    {
                        driver = new global::Controller.DS5600.DS5600(new TcpInterface(host, port, "\n", "\n", timeout));
                        break;
                    }
            }

            return driver != null && driver.CheckDevice() ? new Controller(driver) : null;
        }

        /// <summary>
        /// The result is a set of OR-ed flags, to be tested with a bitwise AND. For example, DS5400
        /// returns USB | RS232, so (result &amp; RemoteCompatibility.TCP) is zero and a caller
        /// should not offer TCP for it. A model with no case returns None.
        /// </summary>
        public static RemoteCompatibility GetRemoteCompatibility(Models model)
        {
            switch (model)
            {
                case Models.DS5100A:
                    {
                        return RemoteCompatibility.USB | RemoteCompatibility.RS232;
                    }
                case Models.DS5300:
                    {
                        return RemoteCompatibility.USB | RemoteCompatibility.TCP | RemoteCompatibility.RS232;
                    }
                case Models.DS5400:
                case Models.DS5400A:
                    {
                        return RemoteCompatibility.USB | RemoteCompatibility.RS232;
                    }
                case Models.DS5500:
                    {
                        return RemoteCompatibility.USB | RemoteCompatibility.TCP | RemoteCompatibility.RS232;
                    }
                case Models.DS5600:
                    {
                        return RemoteCompatibility.USB | RemoteCompatibility.TCP | RemoteCompatibility.RS232;
                    }
            }

            return RemoteCompatibility.None;
        }
        /// <summary>
        /// This is a subset test that is true only if every bit set in compatibility is also set in
        /// the model's static Functions. Suppose Functions holds bits A and B. Asking for A | B
        /// gives A | B back, which is true. Asking for A | C gives only A, which is false. A
        /// compatibility of zero is true for every listed model, and a model with no case returns
        /// false.
        /// </summary>
        public static bool ConfirmCompatibility(Models model, Functions compatibility)
        {
            switch (model)
            {
                case Models.DS5100A:
                    {
                        return (global::Controller.DS5100A.DS5100A.Functions & compatibility) == compatibility;
                    }
                case Models.DS5300:
                    {
                        return (global::Controller.DS5300.DS5300.Functions & compatibility) == compatibility;
                    }
                case Models.DS5400:
                    {
                        return (global::Controller.DS5400.DS5400.Functions & compatibility) == compatibility;
                    }
                case Models.DS5400A:
                    {
                        return (global::Controller.DS5400A.DS5400A.Functions & compatibility) == compatibility;
                    }
                case Models.DS5500:
                    {
                        return (global::Controller.DS5500.DS5500.Functions & compatibility) == compatibility;
                    }
                case Models.DS5600:
                    {
                        return (global::Controller.DS5600.DS5600.Functions & compatibility) == compatibility;
                    }
            }

            return false;
        }

        /// <summary>
        /// DS5100A is listed only when DS5100AUSB.FindDll succeeds, and then always first. The
        /// other models are always listed.
        /// </summary>
        public static Models[] GetModels()
        {
            // A List is used because DS5100A is added conditionally, so the final length is either
            // five or six.
            var models = new List<Models>();

            if (DS5100AUSB.FindDll())
            {
                models.Add(Models.DS5100A);
            }

            // The order of this list is the order returned to callers, after the optional DS5100A
            // entry.
            models.AddRange(new[]
                {
                    Models.DS5300,
                    Models.DS5400,
                    Models.DS5400A,
                    Models.DS5500,
                    Models.DS5600
                });

            return models.ToArray();
        }

        /// <summary>
        /// Only the disposing path does any work. Close is called only when the driver has a remote
        /// interface and that interface reports itself open, and UserClosing is passed as the
        /// reason.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                // DSO is read without a null check, which relies on the constructor having stored
                // the driver.
                if (DSO.RemoteInterface != null && DSO.RemoteInterface.IsOpen)
                {
                    DSO.RemoteInterface.Close(CloseReason.UserClosing);
                }
            }
        }

        public void Dispose()
        {
            // Public disposal routes through Dispose(true), so the remote interface is closed
            // here.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The setter is private and assigned only in the constructor, so the driver cannot be
        /// swapped after creation. Callers reach the model-specific driver through this property,
        /// and Dispose reaches its remote interface the same way.
        /// </summary>
        public TestInstrument DSO { get; private set; }
    }
}
