using System.IO;

namespace Cyrivik.Zalmerio350.Communication.Transport
{
    /// <summary>
    /// Interface for Transport
    /// </summary>
    public interface ITransport
    {
        /// <summary>
        /// This function is used for opening the connection
        /// </summary>
        bool Open();

        /// <summary>
        /// This function is used for closing the connection
        /// </summary>
        void Close();


        /// <summary>
        /// This blocks until a connection exists or fails, and the bool reports which of the two
        /// happened. Callers should not rely on TransportStream before Open or this method returns
        /// true.
        /// </summary>
        bool WaitForConnection();

        /// <summary>
        /// This function is used for returning the transport stream
        /// </summary>
        Stream TransportStream { get; }

        /// <summary>
        /// This function use for checking whether open connection state
        /// </summary>
        bool IsOpen();

        /// <summary>
        /// This function use for checking the Datastream length
        /// </summary>
        long Length { get; }
    }
}
