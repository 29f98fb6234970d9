namespace BTAccess {
    /// <summary>
    /// Possible BT services enumeration.
    /// </summary>
    public enum eBTSVC {
        
        /// <summary>
        /// Any unknown service.
        /// </summary>
        BTSVC_UNKNOWN,
        
        /// <summary>
        /// Send file OBEX service.
        /// </summary>
        BTSVC_SENDFILE,
        
        /// <summary>
        /// Send business card OBEX service.
        /// </summary>
        BTSVC_SENDBUSINESSCARD,
        
        /// <summary>
        /// Exchangr business card OBEX service.
        /// </summary>
        BTSVC_EXCHANGECARDS,
        
        /// <summary>
        /// Retreive business card OBEX service.
        /// </summary>
        BTSVC_GETBUSINESSCARD,
        
        /// <summary>
        /// Serial port profile.
        /// </summary>
        BTSVC_SERIAL,
        
        /// <summary>
        /// Dial-up networking profile.
        /// </summary>
        BTSVC_DIALUP,
        
        /// <summary>
        /// LAN access profile.
        /// </summary>
        BTSVC_LAP,
        
        /// <summary>
        /// Personal area network host profile.
        /// </summary>
        BTSVC_PANHOST,
        
        /// <summary>
        /// Implicit value 9, one past BTSVC_PANHOST at 8. This matches the host-then-user order of
        /// ePAN_NODETYPE, but the two enums are numbered separately.
        /// </summary>
        BTSVC_PANUSER,
        
        /// <summary>
        /// PIM object exhange service.
        /// </summary>
        BTSVC_SENDPIM_OBJECT,
        
        /// <summary>
        /// Implicit value 11, directly before BTSVC_ALL_SERVICES at 12. Adding a member above
        /// shifts both numbers.
        /// </summary>
        BTSVC_CONNECTION_SERVICES,
        
        /// <summary>
        /// All services.
        /// </summary>
        BTSVC_ALL_SERVICES,
    }
}
