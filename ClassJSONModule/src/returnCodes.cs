namespace ClassJSONModule
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Return code enumerations
    /// </summary>
    [ComVisible(true)]
    public enum returnCodes
    {
        /// <summary>
        /// No error conditions detected
        /// </summary>
        eSuccess,

        /// <summary>
        /// Attempted to initialize with unsupported protocol
        /// </summary>
        eInvalidProtocol,

        /// <summary>
        /// Look for errorLog entries, typically caused by submitting an actualValue of an invalid type
        /// </summary>
        eAppError,

        /// <summary>
        /// Attempted to inialize a parameter or an operation missing required parameters
        /// </summary>
        eInvalidTelegramParameters,

        /// <summary>
        /// The workOrder provided does not match the defined type
        /// </summary>
        eInvalidWorkOrder,

        /// <summary>
        /// No response received from the CPMS
        /// </summary>
        eNoResponseFromDevice,
        
        /// <summary>
        /// Telegrams required for operation weren't initialized, inialize again
        /// </summary>
        eDeviceNotInitialised,

        /// <summary>
        /// Already Initialized stop communicating and close
        /// </summary>
        eAlreadyInitialised,

        /// <summary>
        /// Failed opening COMPort, chekc other applications on the same device
        /// </summary>
        eFailedCreatingComPort,

        /// <summary>
        /// No ini file found to get the com port setting, fix and try again
        /// </summary>
        eConfigFileNotFound,

        /// <summary>
        /// Invalid response received on the anlayze functions, Restart the device
        /// </summary>
        eInvalidResponse,

        /// <summary>
        /// Invalid telegram received when trying to process the response, restart the device
        /// </summary>
        eInvalidTelegram,

        /// <summary>
        /// Parameters provided in the telegram are emoty or not entered, check and pass properly
        /// </summary>
        eEmptyParameters,

        /// <summary>
        /// Invalid temperature steps bytes found while reading from device, option supplied is 1/2/4
        /// </summary>
        eInvalidTemperatureSteps,

        /// <summary>
        /// Endpoint established using aardLink.dll is not communicable. 
        /// </summary>
        eNoCommWithDevice, 
 
        /// <summary>
        /// Returns when attempting to use a function that was yet to be implemeneted in the DLL, please check the interface API on the product deployed. 
        /// </summary>
        eYetToBeImplemeneted,

        /// <summary>
        /// Returns when the open functin failed, maybe the port is not availabel or no device awaiting in other stop mode.
        /// </summary>
        eOpenFailed,

        /// <summary>
        /// Returns when Device is not responding.. Try Again.
        /// </summary>
        eExceptionOnOpen        
    }
}
