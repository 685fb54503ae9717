/*
 * Checks how DataConverter maps command objects into reply objects. Each test builds inputs with
 * the two helpers below, converts them and compares the results field by field. The tests cover
 * how a chosen resolution index becomes a width and height, and what null or empty input gives.
 */
using System;
using System.Collections.Generic;
using CommonLib;
using CommonLib.Control;
using Xunit;

namespace CGIServer.Tests
{
    public class DataConverterTests
    {
        /// <summary>
        /// Sets only the year, month, day and hour and leaves the other fields at zero, so two
        /// values are equal only when these four are.
        /// </summary>
        static SYSTEM_TIME Time(UInt16 day, UInt16 hour)
        {
            return new SYSTEM_TIME { wYear = 2026, wMonth = 12, wDay = day, wHour = hour };
        }

        /// <summary>
        /// Every codec built here has the same two resolutions in this order, so a resolution value
        /// of 1 means 640x480, 2 means 1920x1080 and 3 points past the end of the list.
        /// </summary>
        static CodecInfo Codec(CODEC_TYPE type, int resolution, UInt32 frameRate)
        {
            var codec = new CodecInfo { m_CodecType = type, m_nResolutionValue = resolution, m_nFrameRateValue = frameRate };
            codec.m_lstResolutionInfo.Add(new ResolutionInfo { m_nWidth = 640, m_nHeight = 480 });
            codec.m_lstResolutionInfo.Add(new ResolutionInfo { m_nWidth = 1920, m_nHeight = 1080 });
            return codec;
        }

        [Fact]
        public void ConvertSearchTimeCopiesTheSearchAndItsRecords()
        {
            Guid cam1 = Guid.NewGuid(), cam2 = Guid.NewGuid();
            var search = new SearchTime
            {
                Uuid = Guid.NewGuid(), ParentUuid = Guid.NewGuid(),
                m_lstCamUuid = new List<Guid> { cam1, cam2 },
                m_nStreamType = (STREAM_TYPE)1, m_nRecType = (RECORD_TYPE)2, m_nIVEvtType = (IV_EVENT_TYPE)3,
                m_tStart = Time(1, 0), m_tEnd = Time(31, 23), m_nTrackID = 4,
                m_aCalendar = new byte[] { 1, 0, 0, 1, 2 },
            };
            search.m_lstRecData.Add(new SearchTime.Record { m_CamUuid = cam1, m_nRecType = (RECORD_TYPE)1, m_nIVEvtType = (IV_EVENT_TYPE)5, m_tStart = Time(1, 2), m_tEnd = Time(1, 3), m_nTrackID = 6 });
            // Leaves the record and event types at zero and the track at -1, so the copy must also
            // keep these defaults.
            search.m_lstRecData.Add(new SearchTime.Record { m_CamUuid = cam2, m_tStart = Time(4, 5), m_tEnd = Time(4, 6) });

            ResSearchTime res = DataConverter.ConvertSearchTime(search);

            Assert.Equal("SearchTime", res.TypeName);
            Assert.Equal(new object[] { search.Uuid, search.ParentUuid, search.m_nStreamType, search.m_nRecType, search.m_nIVEvtType, search.m_tStart, search.m_tEnd, 4 },
                         new object[] { res.Uuid, res.ParentUuid, res.m_nStreamType, res.m_nRecType, res.m_nIVEvtType, res.m_tStart, res.m_tEnd, res.m_nTrackID });
            Assert.Equal(search.m_lstCamUuid, res.m_lstCamUuid);
            // The contents are equal but the instance differs, so the converter must copy the
            // camera list, and changing the reply leaves the search untouched.
            Assert.NotSame(search.m_lstCamUuid, res.m_lstCamUuid);
            // Each calendar byte becomes one character, and the byte 2 comes out as 0, so only a 1
            // marks a day with recordings.
            Assert.Equal("10010", res.m_strCalendar);
            Assert.Equal(search.m_lstRecData.ConvertAll(r => new object[] { r.m_CamUuid, r.m_nRecType, r.m_nIVEvtType, r.m_tStart, r.m_tEnd, r.m_nTrackID }),
                         res.m_lstRecData.ConvertAll(r => new object[] { r.m_CamUuid, r.m_nRecType, r.m_nIVEvtType, r.m_tStart, r.m_tEnd, r.m_nTrackID }));

            Assert.Null(DataConverter.ConvertSearchTime(null));
        }

        [Fact]
        public void ConvertVideoProfileInfoListTakesSizeFromThePickedResolution()
        {
            Guid cam = Guid.NewGuid();
            // The profile, camera, codec and view mode are taken from the profile itself: its
            // codec list is typed 1, yet the result must report 2.
            var inRange = new VideoProfileInfo { m_nProfile = 2, m_nCamUuid = cam, m_nVideoCodec = (CODEC_TYPE)2, m_nCameraViewMode = (CAMERA_VIEW_MODE)1 };
            inRange.m_VideoGetInfo = new VideoInfo();
            // Only the first codec counts: its resolution 2 picks 1920x1080 at 30 frames, and the
            // second codec's 5 frames never appear.
            inRange.m_VideoGetInfo.m_lstCodecInfo.Add(Codec((CODEC_TYPE)1, 2, 30));
            inRange.m_VideoGetInfo.m_lstCodecInfo.Add(Codec((CODEC_TYPE)1, 1, 5));
            var outOfRange = new VideoProfileInfo { m_VideoGetInfo = new VideoInfo() };
            // Resolution 3 points past the two entries, so the width and height fall to 0 while
            // the frame rate of 15 is still copied.
            outOfRange.m_VideoGetInfo.m_lstCodecInfo.Add(Codec((CODEC_TYPE)1, 3, 15));

            List<ResVideoProfileInfo> res = DataConverter.ConvertVideoProfileInfoList(
                new List<VideoProfileInfo> { inRange, outOfRange, new VideoProfileInfo() });

            // There is one result per input, even for a profile with no video info, which gives
            // all zeros.
            Assert.Equal(3, res.Count);
            Assert.Equal(2u, res[0].Profile);
            Assert.Equal(cam, res[0].CamUuid);
            Assert.Equal((CODEC_TYPE)2, res[0].VideoCodec);
            Assert.Equal((CAMERA_VIEW_MODE)1, res[0].ViewMode);
            Assert.Equal(new[] { 1920u, 1080u, 30u }, new[] { res[0].Width, res[0].Height, res[0].FrameRate });
            Assert.Equal(new[] { 0u, 0u, 15u }, new[] { res[1].Width, res[1].Height, res[1].FrameRate });
            Assert.Equal(new[] { 0u, 0u, 0u }, new[] { res[2].Width, res[2].Height, res[2].FrameRate });
            Assert.Null(DataConverter.ConvertVideoProfileInfoList(null));
        }

        [Fact]
        public void ConvertVideoProfileInfoTakesTheFirstCodecOrMjpeg()
        {
            // Here the source is a VideoInfo: the camera comes from Uuid and the profile from
            // m_nProfile.
            var videoInfo = new VideoInfo { Uuid = Guid.NewGuid(), m_nProfile = 3 };
            videoInfo.m_lstCodecInfo.Add(Codec((CODEC_TYPE)2, 1, 25));
            videoInfo.m_lstCodecInfo.Add(Codec((CODEC_TYPE)1, 2, 10));

            ResVideoProfileInfo res = DataConverter.ConvertVideoProfileInfo(videoInfo);

            // The reply's DataType name drops the Res prefix of its class name.
            Assert.Equal("VideoProfileInfo", res.TypeName);
            Assert.Equal(videoInfo.Uuid, res.CamUuid);
            Assert.Equal(3u, res.Profile);
            Assert.Equal((CODEC_TYPE)2, res.VideoCodec);
            // The first codec wins again: type 2 with resolution 1 gives 640x480, and its 25
            // frames are kept.
            Assert.Equal(new[] { 640u, 480u, 25u }, new[] { res.Width, res.Height, res.FrameRate });

            // A null codec list is accepted and falls back to MJPEG with zero size and rate.
            res = DataConverter.ConvertVideoProfileInfo(new VideoInfo { m_lstCodecInfo = null });
            Assert.Equal(CODEC_TYPE.CODEC_MJPEG, res.VideoCodec);
            Assert.Equal(new[] { 0u, 0u, 0u }, new[] { res.Width, res.Height, res.FrameRate });
            Assert.Null(DataConverter.ConvertVideoProfileInfo(null));
        }

        [Fact]
        public void ConvertUnitStatusGivesAnEmptyListOnlyForUnits()
        {
            // Only a list holding a unit status gives a list, and that list is empty; an empty or
            // null input gives null.
            Assert.Empty(DataConverter.ConvertUnitStatus(new List<BaseObj> { new ResUnitStatus() }));
            Assert.Null(DataConverter.ConvertUnitStatus(new List<BaseObj>()));
            Assert.Null(DataConverter.ConvertUnitStatus(null));
        }
    }
}
