using System;
using System.Collections.Generic;

namespace CommonLib.Control
{
    /// <summary>
    /// A recording search: the cameras and span asked for, a calendar of the days with recordings
    /// (1 where a day has one) and the records found.
    /// </summary>
    [Serializable]
    public class SearchTime : BaseCommand
    {
        [Serializable]
        public class Record
        {
            public Guid m_CamUuid = new Guid();
            public RECORD_TYPE m_nRecType = new RECORD_TYPE();
            public IV_EVENT_TYPE m_nIVEvtType = new IV_EVENT_TYPE();
            public SYSTEM_TIME m_tStart = new SYSTEM_TIME();
            public SYSTEM_TIME m_tEnd = new SYSTEM_TIME();
            public int m_nTrackID = -1;
        }

        public List<Guid> m_lstCamUuid = new List<Guid>();
        public STREAM_TYPE m_nStreamType = new STREAM_TYPE();
        public RECORD_TYPE m_nRecType = new RECORD_TYPE();
        public IV_EVENT_TYPE m_nIVEvtType = new IV_EVENT_TYPE();
        public SYSTEM_TIME m_tStart = new SYSTEM_TIME();
        public SYSTEM_TIME m_tEnd = new SYSTEM_TIME();
        public int m_nTrackID = -1;
        public byte[] m_aCalendar = new byte[0];
        public List<Record> m_lstRecData = new List<Record>();
    }

    /// <summary>
    /// One video profile of a camera, with what the camera reports of its codecs.
    /// </summary>
    [Serializable]
    public class VideoProfileInfo
    {
        public UInt32 m_nProfile = 0;
        public Guid m_nCamUuid = new Guid();
        public CODEC_TYPE m_nVideoCodec = new CODEC_TYPE();
        public CAMERA_VIEW_MODE m_nCameraViewMode = new CAMERA_VIEW_MODE();
        public VideoInfo m_VideoGetInfo = null;
    }

    /// <summary>
    /// A camera's video settings for one profile; Uuid is the camera's.
    /// </summary>
    [Serializable]
    public class VideoInfo
    {
        public Guid Uuid = new Guid();
        public UInt32 m_nProfile = 0;
        public List<CodecInfo> m_lstCodecInfo = new List<CodecInfo>();
    }

    /// <summary>
    /// A codec with its resolutions; m_nResolutionValue picks one of them, counting from 1.
    /// </summary>
    [Serializable]
    public class CodecInfo
    {
        public CODEC_TYPE m_CodecType = new CODEC_TYPE();
        public List<ResolutionInfo> m_lstResolutionInfo = new List<ResolutionInfo>();
        public int m_nResolutionValue = 0;
        public UInt32 m_nFrameRateValue = 0;
    }

    [Serializable]
    public class ResolutionInfo
    {
        public UInt32 m_nWidth = 0;
        public UInt32 m_nHeight = 0;
    }
}
