using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using STATUS = AutoNumLock.KeyboardInfo.STATUS_10KEY;

namespace AutoNumLock.Tests
{
    public class AutoNumLockTests
    {
        private const string Usb = "HID\\VID_0001&PID_0001";
        private const string Ps2 = "ACPI\\PNP0303";
        private static readonly string[] NumLockPress = { "keybd_event vk=0x90 flags=0x0", "keybd_event vk=0x90 flags=0x2" };

        private static void WhenEditOpens(string comment, STATUS status, bool ok)
        {
            App.WhenOpen<KeyboardInfoEdit>(dialog =>
            {
                dialog.Controls["textBoxComment"].Text = comment;
                ((ComboBox)dialog.Controls["comboBox10Key"]).SelectedIndex = (int)status;
                (ok ? dialog.AcceptButton : dialog.CancelButton).PerformClick();
            });
        }

        [Fact]
        public void Start_WithNoStoredSettings_AppliesDefaultsAndListsKeyboards()
        {
            using (App app = new App(Usb))
            {
                app.Start(1);
                Assert.True(app.Get<CheckBox>("checkBoxRefleshProgStart").Checked);
                Assert.True(app.Get<CheckBox>("checkBoxRefleshKeyboardConnect").Checked);
                Assert.Equal(0, app.Get<ComboBox>("comboBoxRefleshInterval").SelectedIndex);
                Assert.True(app.Get<CheckBox>("checkBoxResidentOnStartup").Checked);
                Assert.Equal(3, app.Get<ComboBox>("comboBoxNumLockOnCondition").SelectedIndex);
                Assert.False(app.Get<CheckBox>("checkBoxStartUp").Checked);
                Assert.False(app.Get<CheckBox>("checkBoxResidentOnStartup").Enabled);
                Assert.Equal(Usb, app.Row(0).DeviceID);
            }
        }

        [Fact]
        public void Refresh_ByButton_ListsExactlyTheConnectedKeyboards()
        {
            using (App app = new App(Usb, "HID\\VID_0002&PID_0002"))
            {
                app.Start(2);
                app.Connect(Ps2);
                app.Get<Button>("buttonReflesh").PerformClick();
                App.WaitFor(() => app.List.Items.Count == 1);
                Assert.Equal(Ps2, app.Row(0).DeviceID);
            }
        }

        [Fact]
        public void Refresh_MergesStoredEntriesByDeviceId()
        {
            using (App app = new App(Usb, Ps2))
            {
                App.StoreKeyboard(0, Ps2, "Main", STATUS.WITH_10KEY);
                app.Start(2);
                Assert.Equal(new object[] { KeyboardInfo.PORT.USB, "", STATUS.UNSET },
                    new object[] { app.Row(0).Port, app.Row(0).Comment, app.Row(0).Status10Key });
                Assert.Equal(new object[] { KeyboardInfo.PORT.PS2, "Main", STATUS.WITH_10KEY },
                    new object[] { app.Row(1).Port, app.Row(1).Comment, app.Row(1).Status10Key });
            }
        }

        [Fact]
        public void Refresh_WhenWmiFails_ShowsTheError()
        {
            using (App app = new App())
            {
                File.Delete(app.KeyboardsFile);
                bool shown = false;
                App.WhenOpen<Form>(box => { shown = true; box.Close(); }, "MessageBoxForm");
                app.Start(0);
                App.WaitFor(() => shown);
                Assert.Empty(app.List.Items);
            }
        }

        /// <summary>
        /// keyboards: W with a 10-key, O without, U not set. Num Lock reads as off here, so a rule
        /// that wants it on presses it and one that wants it off sends nothing.
        /// </summary>
        [Theory]
        [InlineData(5, "U", false)]
        [InlineData(5, "O", true)]
        [InlineData(0, "W", false)]
        [InlineData(1, "WO", false)]
        [InlineData(1, "WU", true)]
        [InlineData(2, "OU", false)]
        [InlineData(2, "WO", true)]
        [InlineData(3, "WO", true)]
        [InlineData(3, "OU", false)]
        [InlineData(4, "WU", true)]
        [InlineData(4, "WO", false)]
        public void NumLockRule_PressesNumLockOnlyWhenTheRuleWantsItOn(int condition, string keyboards, bool pressed)
        {
            string[] ids = keyboards.Select((k, i) => "HID\\VID_000" + i).ToArray();
            using (App app = new App(ids))
            {
                App.StoreNumLockCondition(condition);
                int stored = 0;
                for (int i = 0; i < ids.Length; i++)
                {
                    if (keyboards[i] != 'U')
                    {
                        App.StoreKeyboard(stored++, ids[i], "", keyboards[i] == 'W' ? STATUS.WITH_10KEY : STATUS.WITHOUT_10KEY);
                    }
                }
                app.Start(ids.Length);
                Assert.Equal(pressed ? NumLockPress : new string[0], app.KeyEvents);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Edit_OK_StoresTheKeyboardAndAppliesTheRule(bool alreadyStored)
        {
            using (App app = new App(Usb))
            {
                if (alreadyStored)
                {
                    App.StoreKeyboard(0, Usb, "Old", STATUS.WITHOUT_10KEY);
                }
                app.Start(1);
                app.List.Items[0].Selected = true;
                WhenEditOpens("Main", STATUS.WITH_10KEY, true);
                app.Get<Button>("buttonEdit").PerformClick();

                Assert.Equal("Main", app.Row(0).Comment);
                KeyboardInfo entry = Assert.Single(app.Get<List<KeyboardInfo>>("m_RegKeyboardInfo"));
                Assert.NotSame(app.Row(0), entry);
                Assert.Equal(new object[] { Usb, "Main", STATUS.WITH_10KEY }, new object[] { entry.DeviceID, entry.Comment, entry.Status10Key });
                Assert.Equal(NumLockPress, app.KeyEvents);
            }
        }

        [Fact]
        public void Edit_Cancel_LeavesTheRowAsItWas()
        {
            using (App app = new App(Usb))
            {
                app.Start(1);
                app.List.Items[0].Selected = true;
                WhenEditOpens("Main", STATUS.WITH_10KEY, false);
                app.Call("listViewKeyBoard_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));

                Assert.Equal(new object[] { "", STATUS.UNSET }, new object[] { app.Row(0).Comment, app.Row(0).Status10Key });
                Assert.Empty(app.Get<List<KeyboardInfo>>("m_RegKeyboardInfo"));
                Assert.Empty(app.KeyEvents);
            }
        }

        [Fact]
        public void Quit_AfterYes_SavesSettingsAndKeyboardsForTheNextStart()
        {
            using (App app = new App(Usb))
            {
                app.Start(1);
                app.Get<CheckBox>("checkBoxRefleshKeyboardConnect").Checked = false;
                app.Get<ComboBox>("comboBoxRefleshInterval").SelectedIndex = 2;
                app.Get<CheckBox>("checkBoxResidentOnStartup").Checked = false;
                app.Get<ComboBox>("comboBoxNumLockOnCondition").SelectedIndex = 5;
                app.List.Items[0].Selected = true;
                WhenEditOpens("Main", STATUS.WITHOUT_10KEY, true);
                app.Get<Button>("buttonEdit").PerformClick();

                App.Answer(DialogResult.No);
                app.Get<Button>("buttonQuit").PerformClick();
                Assert.False(app.Form.IsDisposed);
                Assert.Null(Registry.CurrentUser.OpenSubKey(App.RegMainKey));

                App.Answer(DialogResult.Yes);
                app.Get<ToolStripMenuItem>("CloseToolStripMenuItem").PerformClick();
                Assert.True(app.Form.IsDisposed);

                app.Start(1);
                Assert.False(app.Get<CheckBox>("checkBoxRefleshKeyboardConnect").Checked);
                Assert.Equal(2, app.Get<ComboBox>("comboBoxRefleshInterval").SelectedIndex);
                Assert.False(app.Get<CheckBox>("checkBoxResidentOnStartup").Checked);
                Assert.Equal(5, app.Get<ComboBox>("comboBoxNumLockOnCondition").SelectedIndex);
                Assert.Equal(new object[] { "Main", STATUS.WITHOUT_10KEY }, new object[] { app.Row(0).Comment, app.Row(0).Status10Key });

                // A close the user asks for is cancelled; one the system asks for saves first.
                app.Get<ComboBox>("comboBoxNumLockOnCondition").SelectedIndex = 3;
                app.Form.Close();
                Assert.False(app.Form.IsDisposed);
                FormClosingEventArgs shutdown = new FormClosingEventArgs(CloseReason.WindowsShutDown, false);
                app.Call("AutoNumLock_FormClosing", app.Form, shutdown);
                Assert.False(shutdown.Cancel);
                Assert.Equal(3, Registry.CurrentUser.OpenSubKey(App.RegMainKey + @"\SetupInfo").GetValue("NumLockCondition"));
            }
        }

        [Fact]
        public void IntervalCombo_ArmsAndStopsTheTimer()
        {
            using (App app = new App())
            {
                app.Start(0);
                ComboBox combo = app.Get<ComboBox>("comboBoxRefleshInterval");
                Timer timer = app.Get<Timer>("timerRefleshInterval");
                combo.SelectedIndex = 2;
                Assert.True(timer.Enabled);
                Assert.Equal(1000 * 60 * 5, timer.Interval);
                combo.SelectedIndex = 0;
                Assert.False(timer.Enabled);
            }
        }

        [Fact]
        public void StartupCheckbox_CreatesAndDeletesTheShortcut()
        {
            using (App app = new App())
            {
                app.Start(0);
                string link = (string)app.Call("CreateStartupLinkPath");
                CheckBox resident = app.Get<CheckBox>("checkBoxResidentOnStartup");
                app.Get<CheckBox>("checkBoxStartUp").Checked = true;
                Assert.Equal(new[] { Application.ExecutablePath, "-S" }, File.ReadAllLines(link));
                Assert.True(resident.Enabled);

                app.Get<CheckBox>("checkBoxStartUp").Checked = false;
                Assert.False(File.Exists(link));
                Assert.False(resident.Enabled);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void StartedFromStartup_HidesWhenResidentElseSavesAndQuits(bool resident)
        {
            using (App app = new App())
            {
                app.Start(0);
                app.Get<CheckBox>("checkBoxResidentOnStartup").Checked = resident;
                app.Call("timerStartUp_Tick", null, EventArgs.Empty);
                Assert.False(app.Form.Visible);
                Assert.Equal(!resident, app.Form.IsDisposed);
                Assert.Equal(!resident, null != Registry.CurrentUser.OpenSubKey(App.RegMainKey));
            }
        }

        [Fact]
        public void HideAndTray_RestoreTheWindowAndOpenVersionInfo()
        {
            using (App app = new App())
            {
                app.Start(0);
                app.Get<Button>("buttonHide").PerformClick();
                Assert.False(app.Form.Visible);
                app.Call("notifyTaskTrayIcon_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                Assert.True(app.Form.Visible);

                bool shown = false;
                App.WhenOpen<VerInfo>(dialog => { shown = true; dialog.AcceptButton.PerformClick(); });
                app.Get<ToolStripMenuItem>("VerInfoToolStripMenuItem").PerformClick();
                Assert.True(shown);
            }
        }

        [Theory]
        [InlineData(0x8000, true, true)]
        [InlineData(0x8004, true, true)]
        [InlineData(0x8000, false, false)]
        [InlineData(0x0007, true, false)]
        public void DeviceChange_RefreshesOnArrivalOrRemovalWhenChecked(int wParam, bool check, bool refreshed)
        {
            using (App app = new App(Usb))
            {
                app.Start(1);
                app.Get<CheckBox>("checkBoxRefleshKeyboardConnect").Checked = check;
                app.Connect(Usb, Ps2);
                app.Call("WndProc", Message.Create(app.Form.Handle, 0x0219, (IntPtr)wParam, IntPtr.Zero));
                App.Pump();
                Assert.Equal(refreshed ? 2 : 1, app.List.Items.Count);
            }
        }
    }
}
