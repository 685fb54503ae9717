/*
 * Integer codes used by the CGI server for commands, codecs, camera status, PTZ moves and user
 * permissions. Several of these enums are bit sets meant to be combined with OR and tested with
 * AND.
 */
namespace CGIServer.Enumerations
{
    /// <summary>
    /// Values count up from 0 in declaration order, so UNDEFINE is 14 and PRESET_GOTO is 17.
    /// Inserting an entry anywhere but the end renumbers every entry after it.
    /// </summary>
    public enum CGIE_CMD_TYPE
    {
        MOBILESESSION_ADD = 0,
        PTZ_CONTROL,
        MOBILESESSION_DEL,
        CAMERA_VIEW,
        PROFILE_VIEW,
        CALENDAR_SEARCH,
        OVERLAP_COUNT,
        TIMELINE_SEARCH1,
        TIMELINE_SEARCH2,
        SYSTEM_INFO_VIEW,
        ADMIN_INFO_VIEW,
        USER_INFO_VIEW,
        GROUP_INFO_VIEW,
        ACCESS_INFO_VIEW,
        UNDEFINE,
        SDS_VIEW,
        PRESET_LIST_VIEW,
        PRESET_GOTO,
    }
    
    public enum CGIE_PROFILE_CODEC_TYPE
    {
        /// <summary>
        /// UNDEFINE is -1, so the codecs that follow take 0, 1 and 2.
        /// </summary>
        UNDEFINE = -1,
        CODEC_MJPEG,
        CODEC_MPEG4,
        CODEC_H264,
    }

    public enum CGIE_CAMERA_VIDEO_STATUS
    {
        VIDEO_OFF =     0,
        VIDEO_ON =      1,
        COVERT =        2
    }

    public enum CGIE_CAMERA_AUDIO_STATUS
    {
        AUDIO_OFF       = 0,
        AUDIO_ON        = 1
    }
   
    public enum CGIE_PTZ_TYPE
    {

        UNDEFINE        = 0,               

        /// <summary>
        /// Each direction owns one bit, so two moves such as PTZ_UP | PTZ_LEFT (0x09) can be held
        /// in one value.
        /// </summary>
        PTZ_UP          = 1 << 0,    //0x00000001,  
        PTZ_DOWN        = 1 << 1,    //0x00000002,  
        PTZ_RIGHT       = 1 << 2,    //0x00000004,  
        PTZ_LEFT        = 1 << 3,    //0x00000008,  
        PTZ_IN          = 1 << 4,    //0x00000010,  
        PTZ_OUT         = 1 << 5,    //0x00000020,  
        PTZ_NEAR        = 1 << 6,    //0x00000040,  
        PTZ_FAR         = 1 << 7,    //0x00000080,  

        PTZ_START       = PTZ_UP | PTZ_DOWN | PTZ_RIGHT | PTZ_LEFT | PTZ_IN | PTZ_OUT | PTZ_NEAR | PTZ_FAR,    //0x000000ff,

        /// <summary>
        /// A stop code is this bit plus the direction bit, so (value &amp; PTZ_STOP) != 0 marks a
        /// stop and the low byte names the direction being stopped.
        /// </summary>
        PTZ_STOP        = 1 << 8,    //0x00000100,

        PTZ_UP_STOP     = PTZ_STOP | 0x00000001,    //0x00000101,  
        PTZ_DOWN_STOP   = PTZ_STOP | 0x00000002,    //0x00000102,  
        PTZ_RIGHT_STOP  = PTZ_STOP | 0x00000004,    //0x00000104,  
        PTZ_LEFT_STOP   = PTZ_STOP | 0x00000008,    //0x00000108,  
        PTZ_IN_STOP     = PTZ_STOP | 0x00000010,    //0x00000110,  
        PTZ_OUT_STOP    = PTZ_STOP | 0x00000020,    //0x00000120,  
        PTZ_NEAR_STOP   = PTZ_STOP | 0x00000040,    //0x00000140,  
        PTZ_FAR_STOP    = PTZ_STOP | 0x00000080,    //0x00000180,
    }

    public enum CGIE_PROFILE_PTZ_CAP 
    {
        PTZ_DISABLE     = 0,
        PTZ_ENABLE      = 1
    }

    public enum CGIE_USER_PERMISSION 
    {
        /// <summary>
        /// Each permission owns one bit; a user's rights are the OR of their flags, and an AND with
        /// a flag tests it.
        /// </summary>
        USER_PERMISSION_NONE = 0,
        LIVE_LOGIN			= 1 << 0,	//0x00000001
        //================= "Live"  Permission
        LIVE_MONITORING		= 1 << 1,	//0x00000002
        LIVE_PTZ			= 1 << 2,	//0x00000004
        LIVE_COVERT			= 1 << 3,	//0x00000008

        SEARCH_LOGIN		= 1 << 4,	//0x00000010
        //================= "Search"Permission
        SEARCH_BACKUP		= 1 << 5,	//0x00000020
        SEARCH_COVERT		= 1 << 6,	//0x00000040

        BACKUP_MANUAL		= 1 << 7,	//0x00000080

        SETUP_LOGIN			= 1 << 8,	//0x00000100
        //================= "Setup" Permission
        SETUP_HARDWARE		= 1 << 9,	//0x00000200
        SETUP_RECORDING		= 1 << 10,	//0x00000400
        SETUP_EVENT			= 1 << 11,	//0x00000800
        SETUP_BACKUP		= 1 << 12,	//0x00001000
        SETUP_NETWORK		= 1 << 13,	//0x00002000
        SETUP_SYSTEM		= 1 << 14	//0x00004000
    }
}
