using System.IO;
using System.IO.Ports;

namespace ClassJSONModule.Transport
{
    /// <summary>
    /// Carries the byte stream over a serial port, 8 data bits, no parity, one stop bit.
    /// </summary>
    internal class SerialTransport : ITransport
    {
        private readonly SerialPort m_Port;

        public SerialTransport(string portName, int baudRate)
        {
            m_Port = new SerialPort(portName, baudRate, Parity.None, 8, StopBits.One);
        }

        public bool Open()
        {
            try
            {
                m_Port.Open();
            }
            catch (IOException)
            {
                return false;
            }
            catch (System.UnauthorizedAccessException)
            {
                return false;
            }
            return true;
        }

        public void Close()
        {
            if (m_Port.IsOpen)
                m_Port.Close();
        }

        /// <summary>
        /// A serial line has no connection to wait for: it is there as soon as the port is open.
        /// </summary>
        public bool WaitForConnection()
        {
            return m_Port.IsOpen;
        }

        public Stream TransportStream
        {
            get { return m_Port.BaseStream; }
        }

        public bool IsOpen()
        {
            return m_Port.IsOpen;
        }

        public long Length
        {
            get { return m_Port.BytesToRead; }
        }

        public override string ToString()
        {
            return "COM connection. \r\nPort: " + m_Port.PortName + "\r\nBaud rate: " + m_Port.BaudRate;
        }
    }

    /// <summary>
    /// The serial transport of every platform but Windows CE.
    /// </summary>
    internal class SerialNativeTransport : SerialTransport
    {
        public SerialNativeTransport(string portName, int baudRate)
            : base(portName, baudRate)
        {
        }
    }
}
