/*
 * Response models that the CGI server serializes to JSON. Each model overrides TypeName and marks
 * it with MessageType.GetTypeName. Fields that belong in the full JSON carry
 * MessageType.GetFullJson and a Newtonsoft JsonProperty name. DataConverter fills ResSearchTime
 * and ResVideoProfileInfo, while ResUnitStatus wraps a unit id, a channel type and a status.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using CommonLib;
using CommonLib.Json;
using CommonLib.Control;

namespace CGIServer
{
    #region "Response Model Class"

    #region "ResSearchTime"
    ////////////////////////////////////
    // ResSearchTime
    //
    // -> JSON [{DataType:"SearchTime",Field}]
    //
    [Serializable]
    public class ResSearchTime : BaseCommand
    {

        /// <summary>
        /// One recording segment of one camera, within the time span of the search.
        /// </summary>
        [Serializable]
        public class Record
        {
            [MessageDistributorAttribute(MessageType.GetFullJson)]
            [Newtonsoft.Json.JsonProperty("CamUuid")]
            public Guid m_CamUuid = new Guid();
            
            [Newtonsoft.Json.JsonProperty("RecType")]
            [MessageDistributorAttribute(MessageType.GetFullJson)]
            public RECORD_TYPE m_nRecType = new RECORD_TYPE();
            
            [Newtonsoft.Json.JsonProperty("IVEventType")]
            [MessageDistributorAttribute(MessageType.GetFullJson)]
            public IV_EVENT_TYPE m_nIVEvtType = new IV_EVENT_TYPE();
            
            [MessageDistributorAttribute(MessageType.GetFullJson)]
            [Newtonsoft.Json.JsonProperty("StartTime")]
            public SYSTEM_TIME m_tStart = new SYSTEM_TIME();
            
            [Newtonsoft.Json.JsonProperty("EndTime")]
            [MessageDistributorAttribute(MessageType.GetFullJson)]
            public SYSTEM_TIME m_tEnd = new SYSTEM_TIME();
            
            [Newtonsoft.Json.JsonProperty("TrackID")]
            [MessageDistributorAttribute(MessageType.GetFullJson)]
            public int m_nTrackID = -1;
        }
        

        /// <summary>
        /// TypeName is read-only and fixed per class, so each model always reports the same name.
        /// </summary>
        [MessageDistributorAttribute(MessageType.GetTypeName)]
        public override String TypeName { get { return "SearchTime"; } }        
        [Newtonsoft.Json.JsonProperty("StreamType")]
        [MessageDistributorAttribute(MessageType.GetFullJson)]
        public STREAM_TYPE m_nStreamType = new STREAM_TYPE();
        [Newtonsoft.Json.JsonProperty("RecType")]
        [MessageDistributorAttribute(MessageType.GetFullJson)]
        public RECORD_TYPE m_nRecType = new RECORD_TYPE();
        [Newtonsoft.Json.JsonProperty("IVEventType")]
        [MessageDistributorAttribute(MessageType.GetFullJson)]
        public IV_EVENT_TYPE m_nIVEvtType = new IV_EVENT_TYPE();
        [MessageDistributorAttribute(MessageType.GetFullJson)]
        [Newtonsoft.Json.JsonProperty("StartTime")]
        public SYSTEM_TIME m_tStart = new SYSTEM_TIME();
        [MessageDistributorAttribute(MessageType.GetFullJson)]
        [Newtonsoft.Json.JsonProperty("EndTime")]        
        public SYSTEM_TIME m_tEnd = new SYSTEM_TIME();
        [MessageDistributorAttribute(MessageType.GetFullJson)]
        [Newtonsoft.Json.JsonProperty("CamUuidList")]
        public List<Guid> m_lstCamUuid = new List<Guid>();
        [MessageDistributorAttribute(MessageType.GetFullJson)]
        [Newtonsoft.Json.JsonProperty("TrackID")]
        public int m_nTrackID = -1;
        /// <summary>
        /// One '0' or '1' per calendar byte, built by DataConverter.ConvertSearchTime.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Calendar")]
        [MessageDistributorAttribute(MessageType.GetFullJson)]
        public String m_strCalendar = "";
        /// <summary>
        /// Starts as an empty list, so serializing a fresh object writes [] rather than null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("RecDataList")]
        [MessageDistributorAttribute(MessageType.GetFullJson)]
        public List<Record> m_lstRecData = new List<Record>();
    }

    #endregion

    #region "ResVideoProfileInfo"

    ////////////////////////////////////
    // ResVideoProfileInfo
    //
    // -> JSON [{DataType:"VideoProfileInfo",Field}]
    //
    [Serializable]
    public class ResVideoProfileInfo : BaseObj
    {
        [MessageDistributorAttribute(MessageType.GetTypeName)]
        public override String TypeName { get { return "VideoProfileInfo"; } }
        /// <summary>
        /// The backing fields are private; callers set them through the properties below, which
        /// store and return the values unchanged.
        /// </summary>
        private UInt32 m_nProfile = 0;
        private Guid m_CamUuid = new Guid();
        private CODEC_TYPE m_nVideoCodec = new CODEC_TYPE();
        private UInt32 m_nFrameRate = 0;
        private UInt32 m_nWidth = 0;
        private UInt32 m_nHeight = 0;
        /// <summary>
        /// ViewMode is filled by ConvertVideoProfileInfoList; ConvertVideoProfileInfo leaves it at
        /// this initial value.
        /// </summary>
        private CAMERA_VIEW_MODE m_nViewMode = new CAMERA_VIEW_MODE();
        public Guid CamUuid
        {
            set { m_CamUuid = value; }
            get { return m_CamUuid; }
        }
        public UInt32 Profile
        {
            set { m_nProfile = value; }
            get { return m_nProfile; }
        }

        public CODEC_TYPE VideoCodec
        {
            set { m_nVideoCodec = value; }
            get { return m_nVideoCodec; }
        }
      
       
        public UInt32 FrameRate
        {
            set { m_nFrameRate = value; }
            get { return m_nFrameRate; }
        }
      
        public UInt32 Width
        {
            set { m_nWidth = value; }
            get { return m_nWidth; }
        }
        
        public UInt32 Height
        {
            set { m_nHeight = value; }
            get { return m_nHeight; }
        }
        
        public CAMERA_VIEW_MODE ViewMode
        {
            set { m_nViewMode = value; }
            get { return m_nViewMode; }
        }
    
    
    }
    #endregion

    #region "ResUnitStatus"

    ////////////////////////////////////
    // ResUnitStatus
    //
    // -> JSON [{DataType:"UnitStatus",Field}]
    //
    [Serializable]
    public class ResUnitStatus : BaseObj
    {
        [MessageDistributorAttribute(MessageType.GetTypeName)]
        public override String TypeName { get { return "UnitStatus"; } }
 
        private Guid m_Uuid = new Guid();
        /// <summary>
        /// Has no initializer, so it holds the enum's zero value until Type is set.
        /// </summary>
        private CHANNEL_TYPE m_nChannelType;
        private ENTITY_STATUS m_nStatus = new ENTITY_STATUS();
        public Guid Uuid
        {
            get
            {
                return m_Uuid;
            }
            set
            {
                m_Uuid = value;
            }
        }
        public CHANNEL_TYPE Type
        {
            get
            {
                return m_nChannelType;
            }
            set
            {
                m_nChannelType = value;
            }
        }
        public ENTITY_STATUS Status
        {
            get
            {
                return m_nStatus;
            }
            set
            {
                m_nStatus = value;
            }
        }
        
    }
    #endregion
    
    #endregion
    
}
