namespace BTAccess {
    /// <summary>
    /// PAN access types.
    /// </summary>
    public enum ePAN_NODETYPE {
        
        /// <summary>
        /// PAN host.
        /// </summary>
        BT_PAN_NODETYPE_HOST,
        
        /// <summary>
        /// PAN user.
        /// </summary>
        BT_PAN_NODETYPE_USER,
    }
}
