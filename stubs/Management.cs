// Stand-in for WMI's System.Management, which only Windows provides. Win32_Keyboard stands for the
// machine's keyboards: they are read at each Get() from the UTF-8 file that the environment
// variable WMI_KEYBOARDS names, one a line, "DeviceID<TAB>Description".
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        public ManagementObjectSearcher(string scope, string queryString)
        {
        }

        /// <summary>
        /// Throws a COMException, as WMI does when it fails, when the file is unset or unreadable.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            string path = Environment.GetEnvironmentVariable("WMI_KEYBOARDS");
            string[] lines;
            try
            {
                lines = File.ReadAllLines(path, System.Text.Encoding.UTF8);
            }
            catch (Exception e)
            {
                throw new COMException("Win32_Keyboard: " + e.Message, unchecked((int)0x80041001));
            }
            List<ManagementObject> objects = new List<ManagementObject>();
            foreach (string line in lines)
            {
                string[] fields = line.Split('\t');
                if (fields.Length == 2)
                {
                    objects.Add(new ManagementObject(fields[0], fields[1]));
                }
            }
            return new ManagementObjectCollection(objects);
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> m_Objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            m_Objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return m_Objects.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>();

        internal ManagementObject(string deviceId, string description)
        {
            m_Properties["DeviceID"] = deviceId;
            m_Properties["Description"] = description;
        }

        public object this[string propertyName]
        {
            get { return m_Properties[propertyName]; }
        }
    }
}
