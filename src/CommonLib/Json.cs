using System;

namespace CommonLib.Json
{
    /// <summary>
    /// What a reply takes from a member: its name as the DataType, or its value for the full JSON.
    /// </summary>
    public enum MessageType
    {
        GetTypeName,
        GetFullJson,
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class MessageDistributorAttribute : Attribute
    {
        public MessageDistributorAttribute(MessageType type)
        {
            Type = type;
        }

        public MessageType Type { get; private set; }
    }
}
