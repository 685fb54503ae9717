using System;
using System.Configuration;

namespace CommonLib
{
    /// <summary>
    /// Base of every object sent in a reply; TypeName is the DataType the reply carries.
    /// </summary>
    [Serializable]
    public class BaseObj
    {
        public virtual String TypeName { get { return GetType().Name; } }
    }

    /// <summary>
    /// Base of the command objects, which name themselves and the object they belong to.
    /// </summary>
    [Serializable]
    public class BaseCommand : BaseObj
    {
        public Guid Uuid { get; set; }
        public Guid ParentUuid { get; set; }
    }

    [Serializable]
    public class RequestObj
    {
    }

    public static class SystemConfig
    {
        /// <summary>
        /// The value of key in the application's appSettings, or defaultValue when there is none.
        /// </summary>
        public static int GetValue(String key, int defaultValue)
        {
            String value = ConfigurationManager.AppSettings[key];
            if (String.IsNullOrEmpty(value))
            {
                return defaultValue;
            }
            return Convert.ToInt32(value);
        }
    }

    // Only the members this project names; other values travel as numbers.
    public enum CODEC_TYPE
    {
        CODEC_MJPEG = 0,
    }

    public enum RECORD_TYPE { }

    public enum IV_EVENT_TYPE { }

    public enum STREAM_TYPE { }

    public enum CAMERA_VIEW_MODE { }

    public enum CHANNEL_TYPE { }

    public enum ENTITY_STATUS { }

    /// <summary>
    /// A calendar date and time of day, laid out as the Windows SYSTEMTIME.
    /// </summary>
    [Serializable]
    public struct SYSTEM_TIME
    {
        public UInt16 wYear;
        public UInt16 wMonth;
        public UInt16 wDayOfWeek;
        public UInt16 wDay;
        public UInt16 wHour;
        public UInt16 wMinute;
        public UInt16 wSecond;
        public UInt16 wMilliseconds;
    }
}
