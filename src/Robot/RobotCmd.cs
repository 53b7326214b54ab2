/*
 * Holds the command prefixes sent to the robot controller as public static strings that callers
 * concatenate with arguments before passing them to RobotClient.Send. Most entries end in a space
 * so an argument can follow directly, for example INPUTAAddr + "6" gives "INPUT A 6". The fields
 * are not readonly, so reassigning one changes the command for every caller.
 */
namespace Brivono.Dalvarix.Model.Robot
{
    public static class RobotCmd
    {
        //命令集用到的字符串都要加空格分割
        public static string StationAddr;
        /// <summary>
        /// These eight have no initializer and stay null until assigned; concatenating a null
        /// string in C# yields just the other operand, so a command built from one of them would
        /// lose that part.
        /// </summary>
        public static string StationScanAddr;
        public static string AxleAddr;
        public static string GetGrooveAddr;
        public static string PutGrooveAddr;
        public static string PutStationAddr;
        public static string WorkingTeamAddr;
        public static string ForkAddr;

        //**************地址对应字符串********************
        public static string RESPAddr = "RESP ";
        public static string STATAddr = "STAT ";
        public static string ERRAddr = "ERR ";
        public static string SAVAddr = "SAV ";
        public static string RESAddr = "RES ";
        public static string INPUTAAddr = "INPUT A ";
        public static string INPUTBAddr = "INPUT B ";
        public static string OUTPAddr = "OUTP ";
        public static string UNITAddr = "UNIT ";
        public static string REMSAddr = "REMS ";
        public static string SGRPAddr = "SGRP ";
        public static string RGRPddr = "RGRP ";
        public static string RSTORAddr = "RSTOR ";
        public static string SPRTZddr = "SPRT ";
        public static string RPRTAddr = "RPRT ";
        public static string SSENAddr = "SSEN ";
        public static string RSENddr = "RSEN ";

        /// <summary>
        /// Each of these carries a fixed "A" argument before the trailing space; RobotOperations
        /// uses SSPAddr, SADAddr and SDLAddr, each followed by four space-separated numbers.
        /// </summary>
        public static string SSPAddr = "SSP A ";
        public static string RSPAddr = "RSP A ";
        public static string SADAddr = "SAD A ";
        public static string RADAddr = "RAD A ";
        public static string SDLAddr = "SDL A ";
        public static string RDLAddr = "RDL A ";
        public static string SKDLAddr = "SKDL A ";
        public static string RKDLAddr = "RKDL A ";
        public static string SHOFAddr = "SHOF A ";
        public static string RHOFAddr = "RHOF A ";
        public static string SSFAddr = "SSF A ";
        public static string RSFAddr = "RSF A ";
        /// <summary>
        /// MOVAAddr and MOVRAddr are used by RobotOperations.MoveABS and Move as prefix, axis,
        /// space and value, so MOVRAddr + "Z" + " 100" gives "MOVR Z 100".
        /// </summary>
        public static string SSPZAddr = "SSPZ ";
        public static string RSPZAddr = "RSPZ ";
        public static string RCPAddr = "RCP A ";
        public static string SPSLAddr = "SPSL A ";
        public static string RPSLZAddr = "RPSL A ";
        public static string SNSLAddr = "SNSL A ";
        public static string RNSLAddr = "RNSL A ";
        public static string SEXT1Addr = "SEXT 1 ";
        public static string REXT1Addr = "REXT 1 ";
        public static string SEXT2Addr = "SEXT 2 ";
        public static string REXT2Addr = "REXT 2 ";
        public static string SVACAddr = "SVAC ";
        public static string RVACAddr = "RVAC ";
        public static string SMOVSAddr = "SMOVS ";
        public static string RMOVSAddr = "RMOVS ";
        public static string SVONAddr = "SVON ";
        public static string SVOFAddr = "SVOF ";
        public static string MOVAAddr = "MOVA ";
        public static string MOVRAddr = "MOVR ";
        /// <summary>
        /// The STOP and HOME entries already include their axis letter and have no trailing space,
        /// so they are complete commands as they stand.
        /// </summary>
        public static string STOPTAddr = "STOP T";
        public static string STOPRAddr = "STOP R";
        public static string STOPWAddr = "STOP W";
        public static string STOPZAddr = "STOP Z";
        public static string ABMAddr = "ABM ";

        public static string HOMETAddr = "HOME T";
        public static string HOMERAddr = "HOME R";
        public static string HOMEWAddr = "HOME W";
        public static string HOMEZAddr = "HOME Z";
        public static string HOMAddr = "HOM ";
        public static string STROKAddr = "STROK ";
        public static string RETHAddr = "RETH ";
        public static string MATSAddr = "MATS ";
        public static string MTCSAddr = "MTCS ";
        public static string MTSCSAddr = "MTSCS ";
        public static string EXTDAddr = "EXTD ";
        /// <summary>
        /// GETCAddr, PUTCAddr and MTCSAddr are followed by an upper-cased station and one more
        /// argument in RobotOperations, so GETCAddr + "AB" + " " + "3" gives "GETC AB 3".
        /// </summary>
        public static string GETCAddr = "GETC ";
        public static string PUTCAddr = "PUTC ";
        public static string GETSTAddr = "GETST ";
        public static string PUTSTAddr = "PUTST ";
        public static string GETSAddr = "GETS ";
        public static string PUTSAddr = "PUTS ";
        public static string HCGPAddr = "HCGP ";

        /// <summary>
        /// These serve the per-station settings in RobotOperations: SetPara writes an arm's values
        /// with SPCAddr, SSNAddr, PITCHAddr, SOFAddr and SSTAddr, GetPara reads them with RCSAddr,
        /// RSNAddr, RPIAddr and ROFAddr, and SPSCAddr and RSCSAddr carry the three positions for
        /// the mapping overloads.
        /// </summary>
        public static string SPCAddr = "SPC ";
        public static string SPSCAddr = "SPSC ";
        public static string SOFAddr = "SOF ";
        public static string SSTAddr = "SST ";
        public static string SRETAddr = "SRET ";
        public static string PITCHAddr = "PITCH ";
        public static string SSEEAddr = "SSEE ";
        public static string SWSAddr = "SWS ";
        public static string SSNAddr = "SSN ";
        public static string RCSAddr = "RCS ";
        public static string RSCSAddr = "RSCS ";
        public static string ROFAddr = "ROF ";
        public static string RSTAddr = "RST ";
        public static string RRETAddr = "RRET ";
        public static string RPIAddr = "RPI ";
        public static string RSEEAddr = "RSEE ";
        public static string RWSAddr = "RWS ";
        public static string RSNAddr = "RSN ";
        public static string SSFTAddr = "SSFT ";
        public static string RSFTAddr = "RSFT ";
        public static string MAPAddr = "MAP ";
        public static string RSRAddr = "RSR ";
        public static string SRSRAddr = "SRSR ";
        public static string RRSRAddr = "RRSR ";
        /// <summary>
        /// SetPara sends SMAXMAddr, SMINMAddr, SHORMAddr and SGAPMAddr with MappingPara.ProSize and
        /// one number, and GetPara sends the matching R entries with ProSize alone.
        /// </summary>
        public static string SSPMAddr = "SSPM ";
        public static string SADMAddr = "SADM ";
        public static string SDGMAddr = "SDGM ";
        public static string SMAXMAddr = "SMAXM ";
        public static string SMINMAddr = "SMINM ";
        public static string SHORMAddr = "SHORM ";
        public static string SGAPMAddr = "SGAPM ";
        public static string RSPMAddr = "RSPM ";
        public static string RADMAddr = "RADM ";
        public static string RDGMAddr = "RDGM ";
        public static string RMAXMAddr = "RMAXM ";
        public static string RMINMAddr = "RMINM ";
        public static string RHORMAddr = "RHORM ";
        public static string RGAPMAddr = "RGAPM ";
        public static string RSTHAddr = "RSTH ";
        public static string RSSKAddr = "RSSK ";
        /// <summary>
        /// CMAPAddr starts with a space as well as ending with one, unlike every other entry here.
        /// </summary>
        public static string CMAPAddr = " CMAP ";
    }
}
