namespace NaviViewer {
    /// <summary>
    /// Parser states in the order a sentence is read, from start of record through command and data
    /// to two checksum characters.
    /// </summary>
    public enum NMEAState {
        /// <summary>
        /// start of record
        /// </summary>
        NP_STATE_SOM = 0,

        /// <summary>
        /// command
        /// </summary>
        NP_STATE_CMD = 1,

        /// <summary>
        /// data
        /// </summary>
        NP_STATE_DATA = 2,

        /// <summary>
        /// checksum word 1
        /// </summary>
        NP_STATE_CHECKSUM_1 = 3,

        // checksum word 2
        NP_STATE_CHECKSUM_2 = 4,
    }
}
