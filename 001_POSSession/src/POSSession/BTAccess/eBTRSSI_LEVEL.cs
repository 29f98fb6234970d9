namespace BTAccess {
    /// <summary>
    /// BT link strength descriptions.
    /// </summary>
    public enum eBTRSSI_LEVEL {
        
        /// <summary>
        /// Link is weak.
        /// </summary>
        BTRSSI_LOW,
        
        /// <summary>
        /// Link is good.
        /// </summary>
        BTRSSI_GOOD,
        
        /// <summary>
        /// Link is strong.
        /// </summary>
        BTRSSI_HIGH,
    }
}
