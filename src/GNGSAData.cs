namespace NaviViewer {
    /// <summary>
    /// Same fields as the per-constellation GSA records plus Count, which is null until assigned.
    /// </summary>
    public struct GNGSAData {
        public char Mode;
        public byte mFixMode;
        /// <summary>
        /// 24 slots: 0–11 for GPS and other ids, 12–23 for GLONASS (65–88) and 121–157.
        /// </summary>
        public int[] SatsInSolution; //variable number of mSatsInSolution, zero padded
        public double PDOP;
        public double HDOP;
        public double VDOP;
        /// <summary>
        /// [0] is the count of ids in slots 0–11, [1] the count in slots 12–23, summed over all
        /// GNGSA sentences since the last clear.
        /// </summary>
        public int[] Count;
    }
}
