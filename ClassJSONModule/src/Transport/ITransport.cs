namespace ClassJSONModule.Transport
{
    using System.IO;

    /// <summary>
    /// Interface for different transport mechanisms such as serial port, tcp port, Http, etc
    /// </summary>
    public interface ITransport
    {
        /// <summary>
        /// Opens the transport connection
        /// </summary>
        /// <returns>bool type to indicate the status of the open</returns>
        bool Open();

        /// <summary>
        /// Closes the transport connection
        /// </summary>
        void Close();

        /// <summary>
        /// Waits for a connection on the transport layer
        /// </summary>
        /// <returns>bool type to indicate the status of the open</returns>
        bool WaitForConnection();

        /// <summary>
        /// Gets the transport stream for writing to the transport
        /// </summary>
        Stream TransportStream
        {
            // The stream is only meaningful after Open or WaitForConnection has succeeded; callers
            // write telegrams directly to it.
            get;
        }

        /// <summary>
        /// Returns the current open status of the transport
        /// </summary>
        /// <returns>Bool type to indicate current open status</returns>
        bool IsOpen();

        /// <summary>
        /// Returns the current number of bytes in the readbuffer
        /// </summary>
        /// <returns> Byte count </returns>
        long Length
        {
            // A byte count that can exceed int range, so callers polling for a full response
            // compare against long values.
            get;
        }
    }
}
