/*
 * Declares the data holders the main form fills while parsing NMEA. These are enums naming message
 * and packet kinds, a Satellite record with a list wrapper, one struct per talker for RMC, GGA,
 * GSA, VTG, GLL, ZDA, GNS and RMB, and classes for GSV. The structs are value types, so the form
 * changes them in place as fields and any local copy is independent. The GSV classes create their
 * satellite collection when constructed. StatusParse adds packet-parser state enums and a
 * resettable parse-state object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Windows.Forms;

namespace NaviViewer
{
    #region Enum and Structure
    /// <summary>
    /// One member per talker and sentence pair, numbered from 0 in declaration order, with
    /// NMEA_UNKNOWN last for anything else.
    /// </summary>
    public enum NavNMEAMessageType
    {
        NMEA_GPZDA,
        NMEA_GPRMC,
        NMEA_GPGGA,
        NMEA_GPGSA,
        NMEA_GPGSV,
        NMEA_GLRMC,
        NMEA_GLGGA,
        NMEA_GLGSA,
        NMEA_GLGSV,
        NMEA_GNRMC,//RMC Recommended minimum data (R for XGPS150A)
        NMEA_GNVTG,//VTG Course over Ground and Ground Speed
        NMEA_GNGGA,//GGA GPS fix data
        NMEA_GNGLL,//GLL Geographic position latitude/longitude
        NMEA_GNGSA,//GSA GPS DOP and active satellites
        NMEA_GNGSV,//GSV GPS satellites in view
        NMEA_GNGNS,//GNS Fixed data
        NMEA_GBRMC,
        NMEA_GBGGA,
        NMEA_GBGSA,
        NMEA_GBGSV,
        NMEA_UNKNOWN
    }

    /// <summary>
    /// NP_NMEA is the only packet kind and the value NAV_PARSE_STATE.Init assigns.
    /// </summary>
    public enum NavPacketType
    {
        NP_NMEA    // NMEA packet
    }

    public enum PortOpenBaudCheckMethod
    {
        PortAutoChecked,
        BaudAutoChecked,
        AutoChecked,
        Unchecked
    }

    // GSV
    public class Satellite
    {
        /// <summary>
        /// Azimuth and elevation are whole degrees and SNR is as given by GSV; the parsers store 0
        /// for empty fields.
        /// </summary>
        public int Azimuth;
        public int Elevation;
        public int Id;
        public int SignalQuality;
        public bool Used;

        /// <summary>
        /// Every number starts at -1 and Used at false until a GSV parser fills the satellite,
        /// which sets all four numbers.
        /// </summary>
        public Satellite()
        {
            Azimuth = -1;
            Elevation = -1;
            Id = -1;
            SignalQuality = -1;
            Used = false;
        }
    }

    // Satellites reported by the GSV sentences of one constellation
    public class SatelliteCollection
    {
        /// <summary>
        /// Backing list in arrival order; Add does not check ids, so duplicates are kept.
        /// </summary>
        private List<Satellite> values = new List<Satellite>();

        /// <summary>
        /// Returns the live list itself, not a copy. DisplaySNR iterates ToArray snapshots, while
        /// DisplaySatellites iterates the list directly.
        /// </summary>
        public List<Satellite> Values
        {
            get { return values; }
        }

        public void Add(Satellite satellite)
        {
            values.Add(satellite);
        }

        /// <summary>
        /// Emptied once a cycle's bars are drawn, and by ClearAllVariables.
        /// </summary>
        public void Clear()
        {
            values.Clear();
        }
    }

    public struct VECTOR3
    {
        public double x;
        public double y;
        public double z;
    }

    #endregion

    #region User Defined Structures
    // RMB
    public struct GPRMBData
    {
        public char Validity;
        public double CrosstrackError;
        public char DirectionToSteer;
        public string Origin;
        public string Destination;
        public double DestinationLatitude;
        public double DestinationLongitude;
        public double RangeToDestination;
        public double BearingToDestination;
        public double DestinationClosingVelocity;
        public char ArrivalStatus;
    };

    // RMC
    public struct GPRMCData
    {
        /// <summary>
        /// Filled by the RMC parsers. Year holds two digits, time fields get 99 and date fields 0
        /// when their fields are empty, and Latitude and Longitude hold ddmm.mmmm divided by 100
        /// with no sign. GNRMCData, GBRMCData and GLRMCData below share this layout.
        /// </summary>
        public int Year;
        public int Month;
        public int Day;
        public int Hour;
        public int Minute;
        public int Second;
        public int Millisecond;
        public int DGpsAge;
        public int DGpsStationId;
        public char DataValid;
        public double Latitude;
        public Cardinal LatitudeHemisphere;
        public double Longitude;
        public Cardinal LongitudeHemisphere;
        public double GroundSpeed;
        public double Course;
    };

    public struct GNRMCData
    {
        public int Year;
        public int Month;
        public int Day;
        public int Hour;
        public int Minute;
        public int Second;
        public int Millisecond;
        public int DGpsAge;
        public int DGpsStationId;
        public char DataValid;
        public double Latitude;
        public Cardinal LatitudeHemisphere;
        public double Longitude;
        public Cardinal LongitudeHemisphere;
        public double GroundSpeed;
        public double Course;
    };

    public struct GBRMCData
    {
        public int Year;
        public int Month;
        public int Day;
        public int Hour;
        public int Minute;
        public int Second;
        public int Millisecond;
        public int DGpsAge;
        public int DGpsStationId;
        public char DataValid;
        public double Latitude;
        public Cardinal LatitudeHemisphere;
        public double Longitude;
        public Cardinal LongitudeHemisphere;
        public double GroundSpeed;
        public double Course;
    };

    public struct GLRMCData
    {
        public int Year;
        public int Month;
        public int Day;
        public int Hour;
        public int Minute;
        public int Second;
        public int Millisecond;
        public int DGpsAge;
        public int DGpsStationId;
        public char DataValid;
        public double Latitude;
        public Cardinal LatitudeHemisphere;
        public double Longitude;
        public Cardinal LongitudeHemisphere;
        public double GroundSpeed;
        public double Course;
    };

    // GGA
    public struct GPGGAData
    {
        /// <summary>
        /// Filled by the GGA parsers. Hour 99 means no GGA time since the last cycle reset, and
        /// Latitude and Longitude hold ddmm.mmmm divided by 100, negative for south and west. The
        /// other GGA structs share this layout.
        /// </summary>
        public int Hour;
        public int Minute;
        public int Second;
        public int Millisecond;
        public int DGpsAge;
        public int DGpsStationId;
        public double Latitude;
        public Cardinal LatitudeHemisphere;
        public double Longitude;
        public Cardinal LongitudeHemisphere;
        public GPSQuality GPSQuality;
        /// <summary>
        /// Reset to 0 each cycle and once after a reset command.
        /// </summary>
        public int NumberOfSatellitesInUse;
        public double HDOP;
        public double Altitude;
        public double UndulationOfGeoid;
    };

    public struct GNGGAData
    {
        public int Hour;
        public int Minute;
        public int Second;
        public int Millisecond;
        public int DGpsAge;
        public int DGpsStationId;
        public double Latitude;
        public Cardinal LatitudeHemisphere;
        public double Longitude;
        public Cardinal LongitudeHemisphere;
        public GPSQuality GPSQuality;
        public int NumberOfSatellitesInUse;
        public double HDOP;
        public double Altitude;
        public double UndulationOfGeoid;
    };

    public struct GLGGAData
    {
        public int Hour;
        public int Minute;
        public int Second;
        public int Millisecond;
        public int DGpsAge;
        public int DGpsStationId;
        public double Latitude;
        public Cardinal LatitudeHemisphere;
        public double Longitude;
        public Cardinal LongitudeHemisphere;
        public GPSQuality GPSQuality;
        public int NumberOfSatellitesInUse;
        public double HDOP;
        public double Altitude;
        public double UndulationOfGeoid;
    };

    public struct GBGGAData
    {
        public int Hour;
        public int Minute;
        public int Second;
        public int Millisecond;
        public int DGpsAge;
        public int DGpsStationId;
        public double Latitude;
        public Cardinal LatitudeHemisphere;
        public double Longitude;
        public Cardinal LongitudeHemisphere;
        public GPSQuality GPSQuality;
        public int NumberOfSatellitesInUse;
        public double HDOP;
        public double Altitude;
        public double UndulationOfGeoid;
    };

    // GSA
    public struct GPGSAData
    {
        /// <summary>
        /// The GSA mode letter: 'M' when the field is empty and 'X' after a cycle reset. The
        /// display methods draw a constellation only for 'A' or 'M'.
        /// </summary>
        public char Mode;
        /// <summary>
        /// Holds 1, 2 or 3; 2 and 3 make lblFixed show "2D" and "3D", and the reset buttons force
        /// 1.
        /// </summary>
        public byte mFixMode;//mode could be confused by class's mode, so change it
        /// <summary>
        /// Twelve satellite ids with 0 for an empty slot; null after a reset button until the next
        /// GSA.
        /// </summary>
        public int[] SatsInSolution;
        public double PDOP;
        public double HDOP;
        public double VDOP;
    };

    // GSV
    public class GPGSVData
    {
        /// <summary>
        /// Total and count of GSV messages in the current group; the parsers reject totals outside
        /// 1 to 8 before storing them.
        /// </summary>
        public uint TotalNumberOfMessages;
        public int SatellitesInView;
        /// <summary>
        /// Created with each holder and reused; the parsers add to it and the display code clears
        /// it.
        /// </summary>
        public SatelliteCollection Satellites = new SatelliteCollection();
    };

    public class GLGSVData
    {
        public uint TotalNumberOfMessages;
        public int SatellitesInView;
        public SatelliteCollection Satellites = new SatelliteCollection();
    };

    public class GBGSVData
    {
        public uint TotalNumberOfMessages;
        public int SatellitesInView;
        public SatelliteCollection Satellites = new SatelliteCollection();
    };

    // VTG
    public struct GPVTGData
    {
        public char DirectionMode;
        public double GroundSpeed;
    };

    // GLL
    public struct GPGLLData
    {
        public int Hour;
        public int Minute;
        public int Second;
        public int Millisecond;
        public double Latitude;
        public Cardinal LatitudeHemisphere;
        public double Longitude;
        public Cardinal LongitudeHemisphere;
        public char DataValid;
    };

    // ZDA
    public struct GPZDAData
    {
        public int Hour;
        public int Minute;
        public int Second;
        public int Millisecond;
        public int Day;
        public int Month;
        public int Year;
        public int OffsetHours;
        public int OffsetMinutes;
    };

    /// <summary>
    /// GNGNS-Fixed data – Antena position in WGS84 ellipsoid coordinates + 多通道優先衛星資訊(Mode)+有效衛星數(In view)+DOP+相對於WGS84橢球的天線高度
    /// Antennaposition in WGS84 ellipsoid coordinates + Priority satellite channel mode (Mode) + number of available satellite (In view) + DOP + relative to the WGS84 ellipsoid antenna height.
    /// </summary>
    public struct GNGNSData
    {
        public int Hour;
        public int Minute;
        public int Second;
        public int Millisecond;
        /// <summary>
        /// Stored as ddmm.mmmm divided by 100, without a sign.
        /// </summary>
        public double Latitude;
        public Cardinal LatitudeHemisphere;
        public double Longitude;
        public Cardinal LongitudeHemisphere;
        public string Mode;//GPS(N)/GLONASS(N)(4107/Mode instead of qual,Source: GSV)-多通道混模資訊,資料來源取自GSA,GPGSA+GNGSA
        //1st char - GPS mode, 2nd - GLONASS mode
        //A – Autonomous, D – Differential, E – Estimated, N – Not valid, S – Simulator.
        public int NumberOfSatellitesInUse;//TOTAL衛星數為GP+GL+GA+GB, GPGGA之數之和
        public double HDOP;
        public double Altitude;
        public double Geoidal;
        /// <summary>
        /// AOD is parsed as a whole number and DRS kept as text; empty fields give 0 and the empty
        /// string.
        /// </summary>
        public int AOD;
        public string DRS;
    };

    public struct GBGSVAngle
    {
        public int viewAngle;
        public int clipAngle;
    };
    #endregion

    #region StatusParse
    /// <summary>
    /// Groups the checksum and packet parser state enums with a parse-state object.
    /// </summary>
    public class StatusParse
    {
        /// <summary>
        /// States of a checksum reader: waiting for a header, verifying, and reading the hex value.
        /// </summary>
        public enum XGPS_CHECKSUM_STATUS
        {
            WAITING_HEADER,
            VERIFY,
            GET_HEXVALUE
        };

        /// <summary>
        /// Ordered from the first header byte through length, payload, acknowledgement and reply,
        /// and ending with the NMEA header and payload states.
        /// </summary>
        public enum NP_PACKET_STATUS
        {
            GSP_GET_C1,     // Header C1
            GSP_GET_C2,     // Header C2
            GSP_GET_TYPE,   // Command Type
            GSP_GET_LEN1,   // Data Length L1
            GSP_GET_LEN2,   // Data Length L2
            GSP_GET_DATA,   // Data payload
            GSP_WAITING_ACK,// Waiting for ACK/NACK response
            GSP_GET_IODATA, // Get IO Data
            GSP_GET_REPLY,   // Reply from UI
            GSP_NMEA_GET_C1, // Nmea Header C1
            GSP_NMEA_GET_DATA// Nmea Data payload
        };

        public class NAV_PARSE_STATE
        {
            public NP_PACKET_STATUS status;
            public NavPacketType type;
            public byte pType;
            public short index;
            public byte[] data;
            public byte check_sum;
            public string ack_command;

            /// <summary>
            /// The constructor calls Init, so a new object and a reset one start out identical.
            /// </summary>
            public NAV_PARSE_STATE()
            {
                Init();
            }

            /// <summary>
            /// Returns to the first header state with the NMEA packet type, a new 100-byte buffer,
            /// zero index and checksum, and no pending acknowledgement command; the old buffer is
            /// replaced rather than cleared.
            /// </summary>
            public void Init()
            {
                status = NP_PACKET_STATUS.GSP_GET_C1;
                type = NavPacketType.NP_NMEA;
                pType = 0;
                index = 0;
                data = new byte[NP_MAX_DATA_LEN];
                check_sum = 0;
                ack_command = "";
            }

            /// <summary>
            /// The same 100-byte limit as the form's NP_MAX_DATA_LEN.
            /// </summary>
            private const int NP_MAX_DATA_LEN = 100;
        };
    }
    #endregion
}
