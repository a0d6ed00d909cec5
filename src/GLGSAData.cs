namespace NaviViewer {
    /// <summary>
    /// Same layout as GBGSAData, kept as a separate type per constellation.
    /// </summary>
    public struct GLGSAData {
        public char Mode;
        public byte mFixMode;
        public int[] SatsInSolution; //variable number of mSatsInSolution, zero padded
        public double PDOP;
        public double HDOP;
        public double VDOP;
    }
}
