namespace NaviViewer {
    /// <summary>
    /// Holds one GSA sentence's fix, satellite list and dilution values; SatsInSolution stays null
    /// until assigned.
    /// </summary>
    public struct GBGSAData {
        public char Mode;
        public byte mFixMode;
        public int[] SatsInSolution; //variable number of mSatsInSolution, zero padded
        public double PDOP;
        public double HDOP;
        public double VDOP;
    }
}
