namespace ClassJSONModule
{
    /// <summary>
    /// Event to receive all the data bytes exchanged through read/write 
    /// </summary>
    /// <param name="communicationType">Indicates whether it is a read write or completion event</param>
    /// <param name="hexData">Sends the read response , write response, com completion data in Hex string format</param>
    public delegate void TrackBusData(CommunicationType communicationType, string hexData);
}
