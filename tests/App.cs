using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace AutoNumLock.Tests
{
    /// <summary>
    /// Starts AutoNumLock as Program does, with a keyboards file and a keybd_event log of its own,
    /// and leaves no registry key or file behind.
    /// </summary>
    internal sealed class App : IDisposable
    {
        internal const string RegMainKey = @"Software\GalriTec\AutoNumLock";
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        internal global::AutoNumLock.AutoNumLock Form;

        internal App(params string[] deviceIds)
        {
            Directory.CreateDirectory(m_Dir);
            Environment.SetEnvironmentVariable("WMI_KEYBOARDS", KeyboardsFile);
            Environment.SetEnvironmentVariable("KEYBD_EVENT_LOG", LogFile);
            DeleteRegistry();
            Connect(deviceIds);
        }

        internal string KeyboardsFile { get { return Path.Combine(m_Dir, "keyboards.tsv"); } }
        internal string LogFile { get { return Path.Combine(m_Dir, "keybd_event.log"); } }
        internal string[] KeyEvents { get { return File.Exists(LogFile) ? File.ReadAllLines(LogFile) : new string[0]; } }
        internal ListView List { get { return Get<ListView>("listViewKeyBoard"); } }

        /// <summary>
        /// Connects keyboards by the device ID the program keeps: WMI's adds an instance part.
        /// </summary>
        internal void Connect(params string[] deviceIds)
        {
            File.WriteAllLines(KeyboardsFile, deviceIds.Select(id => id + "\\7&0&0000\tKeyboard " + id));
        }

        internal static void StoreKeyboard(int index, string deviceId, string comment, KeyboardInfo.STATUS_10KEY status)
        {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(RegMainKey + @"\KeyboardInfo"))
            {
                rk.SetValue("KeyboardInfoNum", index + 1);
            }
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(RegMainKey + @"\KeyboardInfo\" + index))
            {
                rk.SetValue("Description", "Keyboard " + deviceId);
                rk.SetValue("DevID", deviceId);
                rk.SetValue("Status10Key", (int)status);
                rk.SetValue("Comment", comment);
            }
        }

        internal static void StoreNumLockCondition(int condition)
        {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(RegMainKey + @"\SetupInfo"))
            {
                rk.SetValue("NumLockCondition", condition);
            }
        }

        internal void Start(int rows)
        {
            Form = new global::AutoNumLock.AutoNumLock();
            Form.Show();
            WaitFor(() => List.Items.Count == rows);
        }

        internal T Get<T>(string field)
        {
            return (T)typeof(global::AutoNumLock.AutoNumLock).GetField(field, Private).GetValue(Form);
        }

        internal object Call(string method, params object[] args)
        {
            return typeof(global::AutoNumLock.AutoNumLock).GetMethod(method, Private).Invoke(Form, args);
        }

        internal KeyboardInfo Row(int index)
        {
            return (KeyboardInfo)List.Items[index].Tag;
        }

        internal static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Gives a queued refresh the time to run, where the test expects none.
        /// </summary>
        internal static void Pump()
        {
            DateTime end = DateTime.Now.AddSeconds(1);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Acts on the first form of type T to open, from inside its modal loop.
        /// </summary>
        internal static void WhenOpen<T>(Action<T> act, string typeName = null) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (typeName == null || f.GetType().Name == typeName));
                if (form != null)
                {
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Answers a MessageBox as its button for the given result does.
        /// </summary>
        internal static void Answer(DialogResult result)
        {
            WhenOpen<Form>(box => box.DialogResult = result, "MessageBoxForm");
        }

        public void Dispose()
        {
            if (Form != null)
            {
                File.Delete((string)Call("CreateStartupLinkPath"));
                Form.Dispose();
            }
            DeleteRegistry();
            Directory.Delete(m_Dir, true);
        }

        private static void DeleteRegistry()
        {
            Registry.CurrentUser.DeleteSubKeyTree(RegMainKey, false);
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"Software\GalriTec"))
            {
                if (rk == null || rk.SubKeyCount != 0 || rk.ValueCount != 0)
                {
                    return;
                }
            }
            Registry.CurrentUser.DeleteSubKey(@"Software\GalriTec");
        }
    }
}
