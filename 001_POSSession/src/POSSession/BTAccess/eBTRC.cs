namespace BTAccess {
    /// <summary>
    /// Enumerates possible return codes.
    /// </summary>
    public enum eBTRC {
        
        /// <summary>
        /// Function completed succesfully.
        /// </summary>
        BT_OK,
        
        /// <summary>
        /// Function did not complete succesfully.
        /// </summary>
        BT_FAIL,
        
        /// <summary>
        /// Requested device is not available.
        /// </summary>
        BT_DEVICE_NOTAVAIL,
        
        /// <summary>
        /// Service is not supported.
        /// </summary>
        BT_SVC_NOT_SUPPORTED,
        
        /// <summary>
        /// Values come from position, so this code is 4 and BT_OK is 0, the default for an unset
        /// eBTRC. Inserting or reordering members above here renumbers this and every later code,
        /// which changes any stored or compared numeric value.
        /// </summary>
        BT_SVC_NOT_UNIQUE,
        
        /// <summary>
        /// Failed to open a file channel (OBEX).
        /// </summary>
        BT_FTP_OPEN_FAILED,
        
        /// <summary>
        /// Failed to close a file channel (OBEX).
        /// </summary>
        BT_FTP_CLOSE_FAILED,
        
        /// <summary>
        /// Error seding file (OBEX).
        /// </summary>
        BT_FTP_SEND_ERROR,
        
        /// <summary>
        /// The function or service is not supported.
        /// </summary>
        BT_UNSUPPORTED,
    }
}
