namespace NaviViewer {
    /// <summary>
    /// Same fields as the per-constellation GSA records plus Count, which is null until assigned.
    /// </summary>
    public struct GNGSAData {
        public char Mode;
        public byte mFixMode;
        public int[] SatsInSolution; //variable number of mSatsInSolution, zero padded
        public double PDOP;
        public double HDOP;
        public double VDOP;
        public int[] Count;
    }
}
