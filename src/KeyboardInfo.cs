using System;

namespace AutoNumLock
{
    public class KeyboardInfo : ICloneable
    {
        /// <summary>
        /// The registry keeps this number; GetRegKeyboardInfo reads 3 as "not stored".
        /// </summary>
        public enum STATUS_10KEY : uint
        {
            UNSET = 0,          /* 未設定 */
            WITH_10KEY,         /* あり */
            WITHOUT_10KEY,      /* なし */
        };
        public enum PORT : uint
        {
            UNKNOWN = 0,        /* 不明 */
            USB,                /* USB */
            PS2,                /* PS/2 */
        };
        /// <summary>
        /// Indexed by (int)PORT and (int)STATUS_10KEY for the list's columns.
        /// </summary>
        public static readonly string[] PORT_NAME = { "不明", "USB", "PS/2" };
        public static readonly string[] TEN_KEY_EXIST_NAME = { "未設定", "あり", "なし" };

        private string m_DeviceID = "";
        private string m_Description = "";
        private string m_Comment = "";
        private STATUS_10KEY m_Status10Key = STATUS_10KEY.UNSET;
        private PORT m_Port = PORT.UNKNOWN;

        public string DeviceID { get { return m_DeviceID; } }
        public string Description { get { return m_Description; } }
        public string Comment { get { return m_Comment; } }
        public STATUS_10KEY Status10Key { get { return m_Status10Key; } }
        public PORT Port { get { return m_Port; } }

        /// <summary>
        /// The first segment of the device ID names the bus: HID for USB, ACPI for PS/2.
        /// </summary>
        public void SetKeyboardDeviceInfo(string deviceId, string description)
        {
            m_DeviceID = deviceId;
            m_Description = description;
            switch (deviceId.Split('\\')[0].ToUpperInvariant())
            {
                case "HID":
                    m_Port = PORT.USB;
                    break;
                case "ACPI":
                    m_Port = PORT.PS2;
                    break;
                default:
                    m_Port = PORT.UNKNOWN;
                    break;
            }
        }

        public void SetKeyboardComment(string comment)
        {
            m_Comment = comment;
        }

        public void SetKeyboardStatus10Key(STATUS_10KEY status)
        {
            m_Status10Key = status;
        }

        /// <summary>
        /// Every field is a string or an enum, so a shallow copy shares no state.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
