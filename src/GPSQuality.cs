using System;

namespace NaviViewer {
    /// <summary>
    /// Explicit uint values 0 to 3 let a numeric fix quality field be cast directly; other numbers
    /// give unnamed values.
    /// </summary>
    public enum GPSQuality : uint {
        //		 invalid position fix or no data available
        FixNotAvailable = 0,

        //		 fix valid, Single Point Positioning mode
        GPS_SPSMode = 1,

        //		 fix valid, differential GPS, SPS mode
        Differential_GPS_SPSMode_FixValid = 2,

        //		 fix valid, GPS PPS mode
        GPS_PPSMode_FixValid = 3,
    }
}
