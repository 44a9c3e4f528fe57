/*
 * Keeps Num Lock on or off according to which keyboards are connected, using a stored record per
 * keyboard of whether it has a ten-key pad. Settings and keyboard records live under
 * HKEY_CURRENT_USER: they are read on Load and written back on quit or on a close the system
 * starts. A refresh runs at startup, on keyboard arrival or removal messages, on a timer or on the
 * button. It asks WMI for the connected keyboards, copies each stored comment and ten-key status
 * onto them by device ID, fills the list, and then SetNumLockState decides the key state. A lock
 * serializes refreshes while a helper thread animates the tray icon, and user closes are cancelled
 * unless QuitAutoNumLock has set m_bClose first.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using IWshRuntimeLibrary;
using AutoNumLock.Properties;

namespace AutoNumLock
{
    public partial class AutoNumLock : Form
    {
        /// <summary>
        /// Combo box texts, indexed by NUMLOCK_CONDITION. Both the combo index and the registry
        /// value are positions in this array, so the order must match the enum.
        /// </summary>
        private static readonly string[] NUMLOCK_CONDITION_STRING =
        {
            "常にOff",
            "一つでも10キーのないキーボードが接続されている場合はOff",
            "すべてのキーボードに10キーがない場合はOff",
            "一つでも10キーのあるキーボードが接続されている場合はOn",
            "すべてのキーボードに10キーがある場合はOn",
            "常にOn"
        };
        /// <summary>
        /// Combo box texts for the refresh interval, indexed by KEYBORARD_CHECK_INTERVAL and kept
        /// in step with KEYBORARD_CHECK_INTERVAL_TIME.
        /// </summary>
        private static readonly string[] KEYBORARD_CHECK_INTERVAL_STRING =
        {
            "使用しない",
            "1分",
            "5分",
            "10分",
            "30分",
            "1時間"
        };
        /// <summary>
        /// Timer periods in milliseconds, indexed by the interval combo index. For example, index 2
        /// gives 1000 * 60 * 5 = 300000. Entry 0 is never used as a timer period because
        /// intervalTimerSet disables the timer for NOT_USE.
        /// </summary>
        private static readonly int[] KEYBORARD_CHECK_INTERVAL_TIME =
        {
            0,
            1000 * 60,
            1000 * 60 * 5,
            1000 * 60 * 10,
            1000 * 60 * 30,
            1000 * 60 * 60
        };

        /// <summary>
        /// Values match the combo box indices, so a SelectedIndex can be cast to this enum and
        /// back.
        /// </summary>
        private enum KEYBORARD_CHECK_INTERVAL : uint
        {
            NOT_USE = 0,        /* 使用しない */
            M1,                 /* 1分 */
            M5,                 /* 5分 */
            M10,                /* 10分 */
            M30,                /* 30分 */
            M60,                /* 1時間 */

            /// <summary>
            /// Counts the real entries (6). Load fills the combo box with this many items, and the
            /// registry methods check that count before they touch the combo box.
            /// </summary>
            KEYBORARD_CHECK_INTERVAL_NUM,
        };
        private const bool REFLESH_PROG_START_DEFAULT = true;       //プログラム起動時にキーボードを読み込む
        private const bool REFLESH_KEYBOARD_CONNECT_DEFAULT = true; //キーボード接続時にキーボードを読み込む
        private const KEYBORARD_CHECK_INTERVAL REFLESH_INTERVAL_DEFAULT = KEYBORARD_CHECK_INTERVAL.NOT_USE; //プログラム起動中定期的に読み込む
        private const bool START_UP_RESIDENT_DEFAULT = true;        //スタートアップの指定があり、スタートアップでプログラムが起動した場合は、常駐する
        /// <summary>
        /// Values are the indices of comboBoxNumLockOnCondition, and SetNumLockState casts
        /// SelectedIndex straight to this enum.
        /// </summary>
        private enum NUMLOCK_CONDITION : uint
        {
            ALLTIME_OFF = 0,            /* 常にOff */
            ANY_10KEY_LESS,             /* 一つでも10キーのないキーボードが接続されている場合はOff */
            ALL_10KEY_LESS,             /* すべてのキーボードに10キーがない場合はOff */
            ANY_10KEY,                  /* 一つでも10キーのあるキーボードが接続されている場合はOn */
            ALL_10KEY,                  /* すべてのキーボードに10キーがある場合はOn */
            ALLTIME_ON,                 /* 常にOn */

            /// <summary>
            /// Entry count (6), used by Load to fill the condition combo box.
            /// </summary>
            NUMLOCK_CONDITION_NUM,
        };
        private const NUMLOCK_CONDITION NUMLOCK_CONDITION_DEFAULT = NUMLOCK_CONDITION.ANY_10KEY;    //NumLockをonにする条件

        private const string REG_MAIN_KEY = @"Software\GalriTec\AutoNumLock";
        private const string REG_SETUP_INFO = @"\SetupInfo";
        private const string REG_REFLESH_PROG_START = @"RefleshProgStart"; //プログラム起動時にキーボードを読み込む
        private const string REG_REFLESH_KEYBOARD_CONNECT = @"RefleshKeyboardConnect";  //キーボード接続時にキーボードを読み込む
        private const string REG_REFLESH_INTERVAL = @"RefleshInterval"; //プログラム起動中定期的に読み込む
        private const string REG_STARTUP_RESIDENT = @"StartupResident"; //スタートアップの指定があり、スタートアップでプログラムが起動した場合は、常駐する
        private const string REG_NUMLOCK_CONDITION = @"NumLockCondition";   //NumLockをonにする条件

        private const string REG_KEYBOARD_INFO = @"\KeyboardInfo";
        private const string REG_KEYBOARD_INFO_NUM = @"KeyboardInfoNum";
        private const string REG_KEYBOARD_DESCRIPTION = @"Description";
        private const string REG_KEY_COMMENT = @"Comment";
        private const string REG_KEY_DEV_ID = @"DevID";
        private const string REG_KEY_STATUS_10KEY = @"Status10Key";

        /// <summary>
        /// Starts unset. refleshKeyboardInfo resets it before a scan and sets it afterwards, and
        /// that ends the icon animation loop in KeyboardSearching.
        /// </summary>
        private static ManualResetEvent keySearchFinishEvent = new ManualResetEvent(false);
        /// <summary>
        /// Lock held for the whole of one refresh, so two refreshes never overlap.
        /// </summary>
        private static readonly object refleshKeyboardSyncObject = new object();
        /// <summary>
        /// Remembered keyboards, keyed by DeviceID. Entries are loaded from and saved to the
        /// registry, and copied onto freshly detected keyboards during a refresh.
        /// </summary>
        private List<KeyboardInfo> m_RegKeyboardInfo;
        /// <summary>
        /// Set by QuitAutoNumLock just before Close, so the next FormClosing lets the close
        /// through. FormClosing then clears it again.
        /// </summary>
        private bool m_bClose;
        private delegate void DelegaterefleshKeyboardInfo();

        /// <summary>
        /// Loads the settings into the controls and returns true only if the settings key existed.
        /// A missing value inside an existing key falls back to its default. Setting SelectedIndex
        /// fires the combo handlers, so the timer and Num Lock logic run as a side effect.
        /// </summary>
        private bool GetRegSetupInfo()
        {
            bool bRegFlag = false;

            // The combo boxes must already be filled by Load, or the SelectedIndex assignments
            // below would be out of range.
            if (comboBoxRefleshInterval.Items.Count != (int)KEYBORARD_CHECK_INTERVAL.KEYBORARD_CHECK_INTERVAL_NUM)
            {
                throw new SystemException("Not Initialize in GetRegSetupInfo");
            }
            // Opened read-only. A missing key means the settings were never saved, so the defaults
            // are applied instead.
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(REG_MAIN_KEY + REG_SETUP_INFO, false);
            if (null == rk)
            {
                /* no Registry */
                checkBoxRefleshProgStart.Checked = REFLESH_PROG_START_DEFAULT;
                checkBoxRefleshKeyboardConnect.Checked = REFLESH_KEYBOARD_CONNECT_DEFAULT;
                comboBoxRefleshInterval.SelectedIndex = (int)REFLESH_INTERVAL_DEFAULT;
                checkBoxResidentOnStartup.Checked = START_UP_RESIDENT_DEFAULT;
                comboBoxNumLockOnCondition.SelectedIndex = (int)NUMLOCK_CONDITION_DEFAULT;
                bRegFlag = false;
            }
            else
            {
                // SetValue stores a bool as its string form, so the stored text is compared with
                // true.ToString() rather than cast.
                checkBoxRefleshProgStart.Checked = (rk.GetValue(REG_REFLESH_PROG_START, REFLESH_PROG_START_DEFAULT).ToString() == true.ToString());
                checkBoxRefleshKeyboardConnect.Checked = (rk.GetValue(REG_REFLESH_KEYBOARD_CONNECT, REFLESH_KEYBOARD_CONNECT_DEFAULT).ToString() == true.ToString());

                // Indices are stored as integers (DWORD), so the value is cast back directly. The
                // default is passed as an int so that the cast also works for it.
                comboBoxRefleshInterval.SelectedIndex = (int)rk.GetValue(REG_REFLESH_INTERVAL, (int)REFLESH_INTERVAL_DEFAULT);

                checkBoxResidentOnStartup.Checked = (rk.GetValue(REG_STARTUP_RESIDENT, START_UP_RESIDENT_DEFAULT).ToString() == true.ToString());

                comboBoxNumLockOnCondition.SelectedIndex = (int)rk.GetValue(REG_NUMLOCK_CONDITION, (int)NUMLOCK_CONDITION_DEFAULT);

                rk.Close();
                bRegFlag = true;
            }
            return bRegFlag;
        }
        /// <summary>
        /// Writes the current control state under the settings key, creating the key if needed.
        /// Booleans are written in string form and combo indices as integers, matching what
        /// GetRegSetupInfo expects.
        /// </summary>
        private void SetRegSetupInfo()
        {
            if (comboBoxRefleshInterval.Items.Count != (int)KEYBORARD_CHECK_INTERVAL.KEYBORARD_CHECK_INTERVAL_NUM)
            {
                throw new SystemException("Not Initialize in GetRegSetupInfo");
            }
            // CreateSubKey opens the key for writing, or creates it along with any missing parent
            // keys.
            RegistryKey rk = Registry.CurrentUser.CreateSubKey(REG_MAIN_KEY + REG_SETUP_INFO);
            rk.SetValue(REG_REFLESH_PROG_START, checkBoxRefleshProgStart.Checked);
            rk.SetValue(REG_REFLESH_KEYBOARD_CONNECT, checkBoxRefleshKeyboardConnect.Checked);
            rk.SetValue(REG_REFLESH_INTERVAL, comboBoxRefleshInterval.SelectedIndex);
            rk.SetValue(REG_STARTUP_RESIDENT, checkBoxResidentOnStartup.Checked);
            rk.SetValue(REG_NUMLOCK_CONDITION, comboBoxNumLockOnCondition.SelectedIndex);

            rk.Close();
        }
        /// <summary>
        /// Rebuilds m_RegKeyboardInfo from numbered subkeys "0", "1", … up to the stored count.
        /// Subkeys that are missing, or that lack a description or DevID, are skipped. Returns true
        /// if at least one keyboard was loaded. If the parent key is absent, the list is left
        /// untouched.
        /// </summary>
        private bool GetRegKeyboardInfo()
        {
            bool bRegFlag = false;

            RegistryKey rk = Registry.CurrentUser.OpenSubKey(REG_MAIN_KEY + REG_KEYBOARD_INFO, false);
            if (null != rk)
            {
                // Number of keyboard subkeys written by SetRegKeyboardInfo. With 0, or with no
                // value, the loop does nothing.
                int iKeyboardNum = (int)rk.GetValue(REG_KEYBOARD_INFO_NUM, 0);
                m_RegKeyboardInfo.Clear();
                for (int count = 0; count < iKeyboardNum; count++)
                {
                    // Subkey path, e.g. for count 2: the keyboard info key followed by "\2".
                    using (RegistryKey rkeyboard = Registry.CurrentUser.OpenSubKey(REG_MAIN_KEY + REG_KEYBOARD_INFO + "\\" + count.ToString(), false))
                    {
                        if (null != rkeyboard)
                        {
                            string strComment;

                            string strDescription = (string)(rkeyboard.GetValue(REG_KEYBOARD_DESCRIPTION));
                            string strDevID = (string)(rkeyboard.GetValue(REG_KEY_DEV_ID));
                            if ((null != strDescription) && (null != strDevID))
                            {

                                KeyboardInfo kbInfo = new KeyboardInfo();
                                kbInfo.SetKeyboardDeviceInfo(strDevID, strDescription);

                                // A missing value reads as 3, and then SetKeyboardStatus10Key is
                                // not called, so the KeyboardInfo keeps its own initial status.
                                int value = (int)(rkeyboard.GetValue(REG_KEY_STATUS_10KEY, 3));
                                if (3 != value)
                                {
                                    kbInfo.SetKeyboardStatus10Key((KeyboardInfo.STATUS_10KEY)value);
                                }

                                strComment = (string)(rkeyboard.GetValue(REG_KEY_COMMENT));
                                if (null != strComment)
                                {
                                    kbInfo.SetKeyboardComment(strComment);
                                }
                                m_RegKeyboardInfo.Add(kbInfo);
                                bRegFlag = true;
                            }
                            rkeyboard.Close();
                        }
                    }
                }
                rk.Close();
            }
            return bRegFlag;
        }
        /// <summary>
        /// Writes the count and then one numbered subkey per entry in list order, which is the
        /// layout GetRegKeyboardInfo reads back. Subkeys beyond the new count are not removed, but
        /// the reader stops at the count.
        /// </summary>
        private void SetRegKeyboardInfo()
        {

            RegistryKey rk = Registry.CurrentUser.CreateSubKey(REG_MAIN_KEY + REG_KEYBOARD_INFO);
            // Written first, so the reader knows how many numbered subkeys to visit.
            rk.SetValue(REG_KEYBOARD_INFO_NUM, m_RegKeyboardInfo.Count);

            int count = 0;
            foreach (KeyboardInfo kbInfo in m_RegKeyboardInfo)
            {
                // Subkey name is the entry's list position, e.g. the third keyboard goes to
                // "…\KeyboardInfo\2".
                RegistryKey rkeyboard = Registry.CurrentUser.CreateSubKey(REG_MAIN_KEY + REG_KEYBOARD_INFO + "\\" + count.ToString());
                rkeyboard.SetValue(REG_KEYBOARD_DESCRIPTION, kbInfo.Description);
                rkeyboard.SetValue(REG_KEY_DEV_ID, kbInfo.DeviceID);
                // Written as a DWORD; GetRegKeyboardInfo casts it back to the enum.
                rkeyboard.SetValue(REG_KEY_STATUS_10KEY, (int)kbInfo.Status10Key);
                rkeyboard.SetValue(REG_KEY_COMMENT, kbInfo.Comment);
                rkeyboard.Close();
                count++;
            }
            rk.Close();
        }

        /// <summary>
        /// Watches device-change messages. The notification filter set in RegisterHidNotification
        /// limits them to keyboard interfaces, and a keyboard being added or removed triggers a
        /// refresh when that option is checked.
        /// </summary>
        protected override void WndProc(ref Message m)
        {

            switch ((Win32.WM)m.Msg)
            {
                case Win32.WM.WM_DEVICECHANGE:
                    // WParam carries the device event type. Other event types fall through and do
                    // nothing here.
                    switch ((Win32.DBT)m.WParam.ToInt32())
                    {
                        case Win32.DBT.DBT_DEVICEARRIVAL:
                        case Win32.DBT.DBT_DEVICEREMOVECOMPLETE:
                            if (true == checkBoxRefleshKeyboardConnect.Checked)
                            {
                                this.refleshKeyboardInfoInvoke();
                            }
                            break;
                    }
                    break;
            }
            // Every message, handled or not, still goes to the base form processing.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Builds the controls, strips one entry from the window's system menu, registers for
        /// keyboard device notifications and checks the command line. Reading this.Handle here
        /// forces the window handle to be created before Load.
        /// </summary>
        public AutoNumLock()
        {
            InitializeComponent();
            
            // RemoveMenu is called with command id 0xF060 and flag 0. Closing through other paths
            // is still cancelled in AutoNumLock_FormClosing.
            IntPtr menuHandle = Win32.GetSystemMenu(this.Handle, 0);
            Win32.RemoveMenu(menuHandle, 0xF060, 0);

            m_bClose = false;

            RegisterHidNotification();

            // "-S" is the argument the startup shortcut passes (see
            // checkBoxStartUp_CheckedChanged). It enables the one-shot timerStartUp, which fires
            // 1000 ms later and then hides the window or quits.
            foreach (string arg in System.Environment.GetCommandLineArgs())
            {
                if (arg == "-S")
                {
                    timerStartUp.Enabled = true;
                    break;
                }
            }
    
        }

        /// <summary>
        /// Registers this window to receive device-change messages filtered to the keyboard
        /// interface class GUID. The structure is copied into unmanaged memory because
        /// RegisterDeviceNotification takes a pointer.
        /// </summary>
        private void RegisterHidNotification()
        {
            Win32.DEV_BROADCAST_DEVICEINTERFACE devBroadcastDeviceInterface = new Win32.DEV_BROADCAST_DEVICEINTERFACE();
            int size;
            
            size = Marshal.SizeOf(devBroadcastDeviceInterface);
            devBroadcastDeviceInterface.dbcc_size = size;
            // Device type 5 is paired with the class GUID below to select interface-class
            // filtering.
            devBroadcastDeviceInterface.dbcc_devicetype = 5;
            devBroadcastDeviceInterface.dbcc_reserved = 0;
            devBroadcastDeviceInterface.dbcc_classguid = Win32.GUID_DEVINTERFACE_KEYBOARD;
            devBroadcastDeviceInterface.dbcc_name = 0;

            IntPtr devBroadcastDeviceInterfaceBuffer = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(devBroadcastDeviceInterface, devBroadcastDeviceInterfaceBuffer, true);
            // The return value is not kept, so the registration is never undone explicitly.
            Win32.RegisterDeviceNotification(this.Handle, devBroadcastDeviceInterfaceBuffer, 0);
        }

        /// <summary>
        /// Queries WMI Win32_Keyboard and returns one KeyboardInfo per keyboard. A COMException
        /// from WMI is rethrown to the caller, where refleshKeyboardInfo catches it and retries.
        /// </summary>
        private List<KeyboardInfo> DetectConnectedKeyboard()
        {

            List<KeyboardInfo> KBList = new List<KeyboardInfo>();
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_Keyboard");
                KBList.Clear();
                foreach (ManagementObject mo in searcher.Get())
                {
                    KeyboardInfo kb_info;
                    string strDevID;

                    kb_info = new KeyboardInfo();
                    strDevID = mo["DeviceID"].ToString();
                    // Drops the last backslash segment of the WMI DeviceID. For example,
                    // "HID\VID_1&PID_2\7&abc&0&0000" becomes "HID\VID_1&PID_2", and that trimmed
                    // ID is what gets matched and stored. The WMI property "Description" is read
                    // through the registry name constant of the same spelling.
                    kb_info.SetKeyboardDeviceInfo(strDevID.Substring(0, strDevID.LastIndexOf('\\')), mo[REG_KEYBOARD_DESCRIPTION].ToString());
                    KBList.Add(kb_info);
                }
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                throw e;
            }
            return KBList;
        }

        /// <summary>
        /// Setup order matters: the combo boxes must be filled before GetRegSetupInfo, because it
        /// checks their item counts. While the registry values are applied, the list view is still
        /// empty, so SetNumLockState sees no keyboards and does nothing. The startup checkbox
        /// mirrors whether the shortcut file exists.
        /// </summary>
        private void AutoNumLock_Load(object sender, EventArgs e)
        {
            buttonEdit.Enabled = false;

            // Indices follow the NUMLOCK_CONDITION enum, because the strings are added in array
            // order.
            comboBoxNumLockOnCondition.Items.Clear();
            for (int count = 0; count < (int)NUMLOCK_CONDITION.NUMLOCK_CONDITION_NUM; count++)
            {
                comboBoxNumLockOnCondition.Items.Add(NUMLOCK_CONDITION_STRING[count]);
            }
            comboBoxNumLockOnCondition.SelectedIndex = (int)NUMLOCK_CONDITION.ALLTIME_OFF;

            comboBoxRefleshInterval.Items.Clear();
            for (int count = 0; count < (int)KEYBORARD_CHECK_INTERVAL.KEYBORARD_CHECK_INTERVAL_NUM; count++)
            {
                comboBoxRefleshInterval.Items.Add(KEYBORARD_CHECK_INTERVAL_STRING[count]);
            }
            comboBoxRefleshInterval.SelectedIndex = (int)KEYBORARD_CHECK_INTERVAL.NOT_USE;

            m_RegKeyboardInfo = new List<KeyboardInfo>();
            m_RegKeyboardInfo.Clear();

            /* loading Keyboard Info */
            this.GetRegKeyboardInfo();

            /* loading Setup Info */
            this.GetRegSetupInfo();

            this.GetRegKeyboardInfo();

            this.listViewKeyBoard.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(this.listViewKeyBoard_DrawColumnHeader);
            this.listViewKeyBoard.DrawSubItem += new DrawListViewSubItemEventHandler(this.listViewKeyBoard_DrawSubItem);
            this.listViewKeyBoard.View = View.Details;
            this.listViewKeyBoard.AllowColumnReorder = false;
            this.listViewKeyBoard.GridLines = true;
            this.listViewKeyBoard.FullRowSelect = true;
            this.listViewKeyBoard.MultiSelect = true;

            this.listViewKeyBoard.Height = 100;

            // Setting Checked raises CheckedChanged only when the value changes. Because it is set
            // to match whether the file exists, that handler finds nothing to create or delete.
            System.IO.FileInfo fi = new System.IO.FileInfo(CreateStartupLinkPath());
            if (true == fi.Exists)
            {
                checkBoxStartUp.Checked = true;
                checkBoxResidentOnStartup.Enabled = true;
            }
            else
            {
                checkBoxStartUp.Checked = false;
                checkBoxResidentOnStartup.Enabled = false;
            }

            // The first refresh is queued asynchronously, so Load returns before the scan runs.
            // intervalTimerSet then arms the periodic timer from the loaded interval index.
            if (this.checkBoxRefleshProgStart.Checked == true)
            {
                refleshKeyboardInfoInvoke();
            }
            intervalTimerSet();
        }

        /// <summary>
        /// Disables the periodic timer for NOT_USE (index 0). Otherwise it sets the period from
        /// KEYBORARD_CHECK_INTERVAL_TIME, e.g. index 3 gives 600000 ms. It runs from Load and on
        /// every interval combo change.
        /// </summary>
        private void intervalTimerSet()
        {
            if ((int)KEYBORARD_CHECK_INTERVAL.NOT_USE == this.comboBoxRefleshInterval.SelectedIndex)
            {
                timerRefleshInterval.Enabled = false;
            }
            else
            {
                // SelectedIndex is used directly as the array index, so it must stay within the 6
                // entries.
                timerRefleshInterval.Interval = KEYBORARD_CHECK_INTERVAL_TIME[this.comboBoxRefleshInterval.SelectedIndex];
                timerRefleshInterval.Enabled = true;
            }
        }

        /// <summary>
        /// Headers use the default rendering, with centred text added on top.
        /// </summary>
        private void listViewKeyBoard_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            e.DrawText(TextFormatFlags.HorizontalCenter);
        }

        /// <summary>
        /// The list is owner-drawn. Items carry empty text, and every cell is drawn from the
        /// KeyboardInfo held in the item's Tag, so the Tag must always hold one.
        /// </summary>
        private void listViewKeyBoard_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            
            KeyboardInfo kb_info = (KeyboardInfo)(listViewKeyBoard.Items[e.ItemIndex].Tag);
            string strText;
            
            /* Initialize first */
            StringFormat drawFormat = new StringFormat();
            Brush drawBrush;
            drawBrush = SystemBrushes.WindowText;

            switch (e.ColumnIndex)
            {
                case 0:
                    {
                        // Port and Status10Key are enum values used as indices into the matching
                        // KeyboardInfo name arrays.
                        strText = KeyboardInfo.PORT_NAME[(int)kb_info.Port];
                        break;
                    }
                case 1:
                    // An empty comment is shown as a grey prompt in place of a name.
                    if (kb_info.Comment.Length == 0)
                    {
                        strText = "キーボード名称を設定してください";
                        drawBrush = SystemBrushes.GrayText;
                    }
                    else
                    {
                        strText = kb_info.Comment;
                    }
                    break;
                case 2:
                    strText = KeyboardInfo.TEN_KEY_EXIST_NAME[(int)kb_info.Status10Key];
                    break;
                default:
                    strText = "";
                    break;
            }
            // Selected rows are painted with the highlight brush, and the text brush switches to
            // the highlight text colour. This replaces the grey prompt colour as well.
            if ((e.ItemState & ListViewItemStates.Selected) == (ListViewItemStates.Selected))
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                drawBrush = SystemBrushes.HighlightText;
            }
            e.Graphics.DrawString(strText, e.Item.Font, drawBrush, e.Bounds, drawFormat);

            drawFormat.Dispose();
        }

        private void listViewKeyBoard_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            editKeyboardInfo();
        }

        /// <summary>
        /// Opens the edit dialog on the first selected keyboard. The dialog gets the same object
        /// the list item holds, so an OK edit is already visible in the list. The comment and
        /// ten-key status are then copied into the matching m_RegKeyboardInfo entry by DeviceID,
        /// and Num Lock is re-evaluated.
        /// </summary>
        private void editKeyboardInfo()
        {
            KeyboardInfo kb_info = ((KeyboardInfo)(listViewKeyBoard.SelectedItems[0].Tag));
            KeyboardInfoEdit editForm = new KeyboardInfoEdit();
            // A reference is passed rather than a copy, so edits land on the list item's object.
            editForm.m_Kedit = kb_info;
            if (DialogResult.OK == editForm.ShowDialog())
            {
                /* find RegKeyboardInfo */
                int count = 0;
                // After this loop, count equals m_RegKeyboardInfo.Count only if no DeviceID
                // matched.
                for (count = 0; count < m_RegKeyboardInfo.Count; count++)
                {
                    if (kb_info.DeviceID.CompareTo(m_RegKeyboardInfo[count].DeviceID) == 0)
                    {
                        m_RegKeyboardInfo[count].SetKeyboardComment(kb_info.Comment);
                        m_RegKeyboardInfo[count].SetKeyboardStatus10Key(kb_info.Status10Key);
                        break;
                    }
                }

                // A keyboard that is not yet remembered is added as a clone, so later refreshes
                // cannot alter the remembered copy through the list item.
                if (count == m_RegKeyboardInfo.Count)
                {
                    m_RegKeyboardInfo.Add((KeyboardInfo)kb_info.Clone());
                }

                // The edited ten-key status can change the counts, so the Num Lock state is
                // recomputed.
                SetNumLockState();
            }
        }

        /// <summary>
        /// m_bClose is set before Close so AutoNumLock_FormClosing treats this as a real quit. Other
        /// closes are cancelled when the user asks and save the settings when the system asks.
        /// </summary>
        private void QuitAutoNumLock(bool bConfirm)
        {

            if (true == bConfirm)
            {
                if (DialogResult.Yes != MessageBox.Show("終了してもよいですか?", "確認", MessageBoxButtons.YesNo))
                {
                    m_bClose = false;
                    return;
                }
            }

            this.SetRegSetupInfo();
            this.SetRegKeyboardInfo();
            m_bClose = true;
            this.Close();
        }

        private void buttonHide_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void buttonQuit_Click(object sender, EventArgs e)
        {
            QuitAutoNumLock(true);
        }

        private void buttonReflesh_Click(object sender, EventArgs e)
        {
            refleshKeyboardInfoInvoke();
        }

        /// <summary>
        /// Runs on its own thread and swaps the tray icon between two resources every 500 ms until
        /// keySearchFinishEvent is set. It then restores the icon it saw at start.
        /// </summary>
        public void KeyboardSearching()
        {
            int counter = 0;
            Icon iconTemp = notifyTaskTrayIcon.Icon;

            // WaitOne returns false on each 500 ms timeout, which toggles the icon, and returns
            // true once the event is set.
            while (keySearchFinishEvent.WaitOne(500, true) == false)
            {
                if ((counter % 2) == 0)
                {
                    notifyTaskTrayIcon.Icon = Resources.key_search;
                }
                else
                {
                    notifyTaskTrayIcon.Icon = Resources.key_search2;
                }
                counter++;
            }

            notifyTaskTrayIcon.Icon = iconTemp;

        }

        /// <summary>
        /// Starts refleshKeyboardInfo without blocking the caller. This lets the window procedure
        /// and Load return while the refresh is marshalled to the UI thread.
        /// </summary>
        private void refleshKeyboardInfoInvoke()
        {

            DelegaterefleshKeyboardInfo Delegate = new DelegaterefleshKeyboardInfo(refleshKeyboardInfo);
            Delegate.BeginInvoke(null, "");
        }

        private delegate void refleshKeyboardInfoCallback();

        /// <summary>
        /// On a non-UI thread it re-invokes itself on the UI thread. On the UI thread it takes the
        /// lock, starts the icon animation, and tries up to 10 times to scan keyboards and rebuild
        /// the list. A failure message is shown only if all 10 attempts fail, and the animation is
        /// stopped and joined before the lock is released.
        /// </summary>
        private void refleshKeyboardInfo()
        {
            // Called from the BeginInvoke worker, this is true. Invoke blocks that worker until
            // the UI-thread pass completes.
            if (this.listViewKeyBoard.InvokeRequired)
            {
                refleshKeyboardInfoCallback d = new refleshKeyboardInfoCallback(refleshKeyboardInfo);
                this.Invoke(d);
            }
            else
            {
                // Held until the end of this branch, so a second refresh waits here until the
                // first finishes.
                Monitor.Enter(refleshKeyboardSyncObject);
                keySearchFinishEvent.Reset();
                Thread kbSearchThread = new Thread(new ThreadStart(this.KeyboardSearching));
                kbSearchThread.Start();

                bool bChangeInfo = false;
                string strMessageBox = "";
                // Loops while the last attempt failed, at most 10 times. For example, 3 failures
                // followed by a success stop after the 4th attempt.
                for (int i = 0; false == bChangeInfo && 10 > i; i++)
                {
                    try
                    {
                        // Assumed to succeed. The catch resets it so that the loop tries again.
                        bChangeInfo = true;
                        List<KeyboardInfo> ConnectedKeyboards = this.DetectConnectedKeyboard();
                        // The list is cleared only after detection succeeds, so a failed query
                        // leaves the previous items on screen.
                        listViewKeyBoard.Items.Clear();
                        foreach (KeyboardInfo kb_info in ConnectedKeyboards)
                        {
                            /* find RegKeyboardInfo */
                            foreach (KeyboardInfo kbinfo_reg in m_RegKeyboardInfo)
                            {
                                // DeviceIDs are compared exactly. Only the first match is copied,
                                // and unmatched keyboards keep their default comment and status.
                                if (kb_info.DeviceID.CompareTo(kbinfo_reg.DeviceID) == 0)
                                {
                                    kb_info.SetKeyboardComment(kbinfo_reg.Comment);
                                    kb_info.SetKeyboardStatus10Key(kbinfo_reg.Status10Key);
                                    break;
                                }
                            }
                            ListViewItem item = new ListViewItem();
                            item.Tag = kb_info;
                            item.SubItems[0].Text = "";
                            item.SubItems.Add("");
                            item.SubItems.Add("");
                            listViewKeyBoard.Items.Add(item);
                        }
                        SetNumLockState();
                    }
                    catch (COMException e)
                    {
                        bChangeInfo = false;
                        strMessageBox = e.Message;
                    }
                }

                // strMessageBox holds the message of the last failure.
                if (false == bChangeInfo)
                {
                    MessageBox.Show(strMessageBox);
                }

                // Stops the animation loop. Join waits until the thread has restored the original
                // icon.
                keySearchFinishEvent.Set();
                kbSearchThread.Join();
                Monitor.Exit(refleshKeyboardSyncObject);
            }
        }

        /// <summary>
        /// Counts listed keyboards whose ten-key status is WITH_10KEY or WITHOUT_10KEY. Any other
        /// status counts toward neither. It then applies the selected condition. Example with 2
        /// with and 1 without: ANY_10KEY_LESS gives off, ALL_10KEY_LESS gives on, ANY_10KEY gives
        /// on, and ALL_10KEY gives off.
        /// </summary>
        private void SetNumLockState()
        {
            int With10KeyCount = 0;
            int Without10KeyCount = 0;
            // Reads the list items, not m_RegKeyboardInfo, so only currently connected keyboards
            // count.
            for (int i = 0; i < (listViewKeyBoard.Items.Count); i++)
            {
                KeyboardInfo kb_info = ((KeyboardInfo)(listViewKeyBoard.Items[i].Tag));
                switch (kb_info.Status10Key)
                {
                    case KeyboardInfo.STATUS_10KEY.WITH_10KEY:
                        With10KeyCount++;
                        break;
                    case KeyboardInfo.STATUS_10KEY.WITHOUT_10KEY:
                        Without10KeyCount++;
                        break;
                }
            }

            // With no keyboard of known status the key is left as it is, even for the ALLTIME
            // conditions.
            if ((With10KeyCount == 0) && (Without10KeyCount == 0))
            {
                /* no Keyboard */
            }
            else
            {
                // SelectedIndex is cast to the enum, which is why the combo order must match
                // NUMLOCK_CONDITION.
                switch ((NUMLOCK_CONDITION)comboBoxNumLockOnCondition.SelectedIndex)
                {
                    case NUMLOCK_CONDITION.ALLTIME_OFF:       /* 常にOff */
                        ChangeNumLockState(false);
                        break;

                    case NUMLOCK_CONDITION.ANY_10KEY_LESS:    /* 一つでも10キーのないキーボードが接続されている場合はOff */
                        if (Without10KeyCount > 0)
                        {
                            ChangeNumLockState(false);
                        }
                        else
                        {
                            ChangeNumLockState(true);
                        }
                        break;

                    case NUMLOCK_CONDITION.ALL_10KEY_LESS:    /* すべてのキーボードに10キーがない場合はOff */
                        if (With10KeyCount == 0)
                        {
                            ChangeNumLockState(false);
                        }
                        else
                        {
                            ChangeNumLockState(true);
                        }
                        break;

                    case NUMLOCK_CONDITION.ANY_10KEY:         /* 一つでも10キーのあるキーボードが接続されている場合はOn */
                        if (With10KeyCount > 0)
                        {
                            ChangeNumLockState(true);
                        }
                        else
                        {
                            ChangeNumLockState(false);
                        }
                        break;

                    case NUMLOCK_CONDITION.ALL_10KEY:         /* すべてのキーボードに10キーがある場合はOn */
                        if (Without10KeyCount == 0)
                        {
                            ChangeNumLockState(true);
                        }
                        else
                        {
                            ChangeNumLockState(false);
                        }
                        break;

                    case NUMLOCK_CONDITION.ALLTIME_ON:        /* 常にOn */
                        ChangeNumLockState(true);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Acts only when the current Num Lock state differs from the one wanted, because a
        /// synthesized key event toggles the state rather than setting it.
        /// </summary>
        private void ChangeNumLockState(bool IsOn)
        {
            // Reads the current lock state, so calling this repeatedly with the same value is
            // harmless.
            if (System.Windows.Forms.Control.IsKeyLocked(System.Windows.Forms.Keys.NumLock) != IsOn)
            {
                // Two events for the same key, the second with flag 0x0002. Together they flip Num
                // Lock once.
                Win32.keybd_event((byte)Keys.NumLock, 0, 0, UIntPtr.Zero);
                Win32.keybd_event((byte)Keys.NumLock, 0, 0x0002, UIntPtr.Zero);
            }
        }

        /// <summary>
        /// Three cases. A close requested by QuitAutoNumLock goes through, and the flag is cleared.
        /// A user close (title bar, Alt+F4) is cancelled, so the window stays open. Any other close
        /// reason proceeds after the settings and keyboards are saved.
        /// </summary>
        private void AutoNumLock_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_bClose == true)
            {
                e.Cancel = false;
                m_bClose = false;
            }
            else if (e.CloseReason == CloseReason.UserClosing)
            {
                // The only user-driven ways to end the program are the Quit button and the tray
                // menu, both of which go through QuitAutoNumLock.
                e.Cancel = true;
            }
            else
            {
                this.SetRegSetupInfo();
                this.SetRegKeyboardInfo();
            }
        }

        private void timerRefleshInterval_Tick(object sender, EventArgs e)
        {
            refleshKeyboardInfoInvoke();
        }

        private void comboBoxRefleshInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            intervalTimerSet();
        }

        private void comboBoxNumLockOnCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetNumLockState();
        }

        /// <summary>
        /// Creates or deletes the Startup-folder shortcut to match the checkbox, and enables the
        /// resident option only while startup is on. Creation and deletion are skipped when the
        /// file is already in the wanted state, and failures are reported in a message box.
        /// </summary>
        private void checkBoxStartUp_CheckedChanged(object sender, EventArgs e)
        {
            // The path comes from CreateStartupLinkPath, the same path Load checks.
            System.IO.FileInfo fi = new System.IO.FileInfo(CreateStartupLinkPath());
            if (checkBoxStartUp.Checked == false)
            {
                checkBoxResidentOnStartup.Enabled = false;
                if (fi.Exists == true)
                {
                    try
                    {
                        fi.Delete();
                    }
                    catch
                    {
                        MessageBox.Show("スタートアップにショートカットを削除できませんでした。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                checkBoxResidentOnStartup.Enabled = true;
                if (fi.Exists == false)
                {
                    try
                    {
                        //ショートカットのパスを指定する
                        WshShell shell = new WshShellClass();
                        IWshShortcut shortcut =
                            (IWshShortcut)shell.CreateShortcut(fi.FullName);
                        //ショートカットのリンク先
                        shortcut.TargetPath = Application.ExecutablePath;
                        // This argument makes the constructor enable timerStartUp when the program
                        // is launched from the shortcut.
                        shortcut.Arguments = "-S";
                        //ショートカットファイルを作成する
                        shortcut.Save();
                    }
                    catch
                    {
                        MessageBox.Show("スタートアップにショートカットを作成できませんでした。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the Startup-folder path from the product name, e.g.
        /// "&lt;Startup&gt;\AutoNumLock.lnk" when ProductName is "AutoNumLock".
        /// </summary>
        private string CreateStartupLinkPath()
        {
            string strStartupFolder = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
            return strStartupFolder + "\\" + Application.ProductName + ".lnk";
        }

        /// <summary>
        /// Brings a hidden window back and gives it focus.
        /// </summary>
        private void notifyTaskTrayIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.Show();
            Win32.SetForegroundWindow(this.Handle);
        }

        private void CloseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            QuitAutoNumLock(true);
        }

        private void VerInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            VerInfo VInfoForm = new VerInfo();
            VInfoForm.ShowDialog();
        }

        /// <summary>
        /// Fires once after a "-S" launch. It either hides the window and stays in the tray, or
        /// quits without asking.
        /// </summary>
        private void timerStartUp_Tick(object sender, EventArgs e)
        {
            // Disabled first so the tick cannot repeat while the window hides or closes.
            timerStartUp.Enabled = false;
            if (checkBoxResidentOnStartup.Checked == true)
            {
                this.Hide();
            }
            else
            {
                // No confirmation is shown, but QuitAutoNumLock still saves the settings and
                // keyboards before closing.
                QuitAutoNumLock(false);
            }
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            editKeyboardInfo();
        }

        /// <summary>
        /// Editing needs exactly one selected row, because editKeyboardInfo reads SelectedItems[0].
        /// </summary>
        private void listViewKeyBoard_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewKeyBoard.SelectedItems.Count == 1)
            {
                buttonEdit.Enabled = true;
            }
            else
            {
                buttonEdit.Enabled = false;
            }
        }
    }
}
