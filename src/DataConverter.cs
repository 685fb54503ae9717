/*
 * Turns recording-search and video-profile data from CommonLib into the response models in
 * ResModels.cs. Each method builds a fresh response object, or list of them, and copies fields
 * across one by one. Null input gives null output rather than an empty object. Width, height and
 * frame rate come from the first codec entry only, and the resolution list is indexed by a 1-based
 * selector. Both profile converters share that selection rule, so a change to it has to be made in
 * both places.
 */
using System;
using System.Collections.Generic;
using CommonLib;
using CommonLib.Control;

namespace CGIServer
{
    public class DataConverter
    {
        /// <summary>
        /// Returns null when searchTime is null. It expects searchTime.m_lstCamUuid and
        /// searchTime.m_aCalendar to be non-null, since copying or iterating either one throws on
        /// null.
        /// </summary>
        public static ResSearchTime ConvertSearchTime(SearchTime searchTime)
        {
            ResSearchTime resSearchTime = null;
            
            if (searchTime != null)
            {
                resSearchTime = new ResSearchTime();
                resSearchTime.Uuid       = searchTime.Uuid;
                resSearchTime.ParentUuid = searchTime.ParentUuid;
                // Copies the camera list into a new list, so later changes to the source list do
                // not show up in the response.
                resSearchTime.m_lstCamUuid = new List<Guid>(searchTime.m_lstCamUuid);
                resSearchTime.m_nStreamType = searchTime.m_nStreamType;
                resSearchTime.m_nRecType = searchTime.m_nRecType;
                resSearchTime.m_nIVEvtType = searchTime.m_nIVEvtType;
                resSearchTime.m_tStart = searchTime.m_tStart;
                resSearchTime.m_tEnd = searchTime.m_tEnd;
                resSearchTime.m_nTrackID = searchTime.m_nTrackID;

                // Builds one character per calendar byte, in the same order: a byte equal to 1
                // gives '1' and any other value gives '0'. For example, the bytes {0, 1, 2} become
                // "010".
                resSearchTime.m_strCalendar = "";
                foreach (byte by in searchTime.m_aCalendar)
                {
                    if(by == 1)
                    {
                        resSearchTime.m_strCalendar += "1";
                    }
                    else
                    {
                        resSearchTime.m_strCalendar += "0";
                    }
                }

                // When the source has no record list, the result keeps the empty list from the
                // ResSearchTime field initializer, so the result's record list is never null.
                if (searchTime.m_lstRecData != null )
                {
                    resSearchTime.m_lstRecData = new List<ResSearchTime.Record>();
                    foreach (SearchTime.Record recInfo in searchTime.m_lstRecData)
                    {
                        var rec = new ResSearchTime.Record();
                        rec.m_CamUuid = recInfo.m_CamUuid;
                        rec.m_nRecType = recInfo.m_nRecType;
                        rec.m_nIVEvtType = recInfo.m_nIVEvtType;
                        rec.m_tStart = recInfo.m_tStart;
                        rec.m_tEnd = recInfo.m_tEnd;
                        rec.m_nTrackID = recInfo.m_nTrackID;
                        
                        resSearchTime.m_lstRecData.Add(rec);
                    }
                }
            }
            
            return resSearchTime;
        }

        /// <summary>
        /// Returns null for a null list and an empty list for an empty one; each element must be
        /// non-null.
        /// </summary>
        public static List<ResVideoProfileInfo> ConvertVideoProfileInfoList (List<VideoProfileInfo> lstVideoProfileInfo)
        {
            List<ResVideoProfileInfo> lstResVideoProfileInfo = null;
            
            if (lstVideoProfileInfo != null)
            {
                lstResVideoProfileInfo = new List<ResVideoProfileInfo>();
                foreach(VideoProfileInfo videoProfileInfo in lstVideoProfileInfo)
                {
                    ResVideoProfileInfo resVideoProfileInfo = new ResVideoProfileInfo();
                    resVideoProfileInfo.Profile = videoProfileInfo.m_nProfile;
                    resVideoProfileInfo.CamUuid = videoProfileInfo.m_nCamUuid;
                    resVideoProfileInfo.VideoCodec = videoProfileInfo.m_nVideoCodec;
                    resVideoProfileInfo.ViewMode = videoProfileInfo.m_nCameraViewMode;
                    
                    // Starts at zero so that a profile without usable codec or resolution data
                    // reports 0 instead of stale values.
                    resVideoProfileInfo.FrameRate = 0;
                    resVideoProfileInfo.Width = 0;
                    resVideoProfileInfo.Height = 0;
                    
                    if (videoProfileInfo.m_VideoGetInfo != null &&
                        videoProfileInfo.m_VideoGetInfo.m_lstCodecInfo != null &&
                        videoProfileInfo.m_VideoGetInfo.m_lstCodecInfo.Count > 0 )
                    {
                        // Only the first codec entry is used; any further entries are ignored.
                        var codecInfo = videoProfileInfo.m_VideoGetInfo.m_lstCodecInfo[0];
                        // m_nResolutionValue is a 1-based index into the resolution list. With 3
                        // entries, a value of 2 reads index 1; a value of 0, or of 4 or more,
                        // leaves width and height at 0.
                        if (codecInfo.m_lstResolutionInfo != null &&
                            codecInfo.m_lstResolutionInfo.Count > 0 &&
                            codecInfo.m_nResolutionValue > 0 &&
                            codecInfo.m_lstResolutionInfo.Count > codecInfo.m_nResolutionValue - 1)
                        {
                            resVideoProfileInfo.Width = codecInfo.m_lstResolutionInfo[codecInfo.m_nResolutionValue - 1].m_nWidth; 
                            resVideoProfileInfo.Height = codecInfo.m_lstResolutionInfo[codecInfo.m_nResolutionValue - 1].m_nHeight; 
                        }

                        // Frame rate is copied whenever a codec entry exists, even when the
                        // resolution lookup fails.
                        resVideoProfileInfo.FrameRate = codecInfo.m_nFrameRateValue;   
                    }

                    lstResVideoProfileInfo.Add(resVideoProfileInfo);
                }
            }
            
            return lstResVideoProfileInfo;

        }

        /// <summary>
        /// Same selection rule as ConvertVideoProfileInfoList, but the camera id comes from
        /// videoInfo.Uuid and the codec comes from the first codec entry.
        /// </summary>
        public static ResVideoProfileInfo ConvertVideoProfileInfo(VideoInfo videoInfo)
        {
            ResVideoProfileInfo resVideoProfileInfo = null;

            if (videoInfo != null)
            {
                resVideoProfileInfo = new ResVideoProfileInfo();
                
                resVideoProfileInfo.Profile = videoInfo.m_nProfile;
                resVideoProfileInfo.CamUuid = videoInfo.Uuid;
                // CODEC_MJPEG is what the result reports when videoInfo carries no codec entries.
                resVideoProfileInfo.VideoCodec = CODEC_TYPE.CODEC_MJPEG;

                resVideoProfileInfo.FrameRate = 0;
                resVideoProfileInfo.Width = 0;
                resVideoProfileInfo.Height = 0;

                if (videoInfo.m_lstCodecInfo != null &&
                    videoInfo.m_lstCodecInfo.Count > 0)
                {
                    CodecInfo codecInfo = videoInfo.m_lstCodecInfo[0];
                    
                    resVideoProfileInfo.VideoCodec = codecInfo.m_CodecType; 
                    if (codecInfo.m_lstResolutionInfo != null &&
                        codecInfo.m_lstResolutionInfo.Count > 0 &&
                        codecInfo.m_nResolutionValue > 0 &&
                        codecInfo.m_lstResolutionInfo.Count > codecInfo.m_nResolutionValue - 1)
                    {
                        resVideoProfileInfo.Width = codecInfo.m_lstResolutionInfo[codecInfo.m_nResolutionValue - 1].m_nWidth; 
                        resVideoProfileInfo.Height = codecInfo.m_lstResolutionInfo[codecInfo.m_nResolutionValue - 1].m_nHeight;  
                    }

                    resVideoProfileInfo.FrameRate = codecInfo.m_nFrameRateValue;   
                }
            }
            
            return resVideoProfileInfo;
        }

        /// <summary>
        /// Returns null when lstUnit is null or has no items.
        /// </summary>
        public static List<ResUnitStatus> ConvertUnitStatus(List<BaseObj> lstUnit)
        {
            List<ResUnitStatus> lstResUnitStatus = null;

            if (lstUnit != null && lstUnit.Count > 0)
            {
                lstResUnitStatus = new List<ResUnitStatus>();
            }
            
            return lstResUnitStatus;
        }

    }
}
