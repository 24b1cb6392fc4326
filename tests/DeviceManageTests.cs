using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using UFIDA.U8.HR.BeldeVia.Win;
using UFIDA.U8.HR.Win.Common;
using Xunit;

namespace Tests
{
    public class DeviceManageTests
    {
        // A terminal in the database: number, name, use, connection (0 COM, 1 TCP), bound computer (null for none)
        private static void Device(string no, string name, int use, int type, string computer)
        {
            Ui.Db.Exec("insert into hr_tm_device(deviceno,devicename,devicemodel,usemode,connectType,comport,comspeed,ipaddress,ipport,TCPmode,TCPType,version,Outtype,ComputerID,Remark) values('"
                + no + "','" + name + "','890'," + use + "," + type + ",3,9600,'192.168.0.9',4000," + type + ",0,1,0," + (computer == null ? "null" : "'" + computer + "'") + ",'')");
        }

        // TM0603 on a COM terminal of this computer (01), a TCP one (0A) and a COM one of another computer (0B)
        private static BaseControl Screen()
        {
            Ui.Fresh(7);
            // An empty ComputerID counts as this computer's, so 01 is listed while 0B, a COM
            // terminal bound to OTHERPC, is not.
            Device("01", "大门", 1, 0, "");
            Device("0A", "网络机", 2, 1, "");
            Device("0B", "他机", 1, 0, "OTHERPC");
            return Ui.Start("TM0603");
        }

        private static DataGridView Grid(Control screen)
        {
            return Ui.Find<DataGridView>(screen, "dGview");
        }

        private static string[] Numbers(Control screen)
        {
            return Grid(screen).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["deviceno"].Value.ToString()).ToArray();
        }

        private static void Select(Control screen, params int[] rows)
        {
            Grid(screen).ClearSelection();
            foreach (int i in rows)
                Grid(screen).Rows[i].Selected = true;
        }

        private static object Stored(string no, string field)
        {
            return Ui.Db.GetScalar("select " + field + " from hr_tm_device where deviceno = '" + no + "'");
        }

        [Fact]
        public void ListShowsThisComputersTerminalsAndAllOnShowAll()
        {
            Ui.Fresh(7);
            Device("01", "大门", 0, 0, "");
            Device("02", "未绑定", 1, 0, null);
            Device("0A", "网络机", 2, 1, "OTHERPC");
            Device("0B", "他机", 3, 0, "OTHERPC");
            BaseControl screen = Ui.Start("TM0603");
            DataGridView grid = Grid(screen);
            // 02, bound to no computer, is listed, and so is 0A though OTHERPC holds it, being
            // TCP; only the COM terminal 0B of OTHERPC waits for Show all.
            Assert.Equal(new[] { "01", "02", "0A" }, Numbers(screen));
            // A COM row shows its port and no address, a TCP row the reverse; use 0 reads 发卡器 and
            // use 2 reads 门禁.
            Assert.Equal(new object[] { "串口", "发卡器", "3", "" }, new[] { "connectType", "usemode", "comport", "ipaddress" }.Select(c => grid.Rows[0].Cells[c].Value));
            Assert.Equal(new object[] { "网络", "门禁", "", "192.168.0.9" }, new[] { "connectType", "usemode", "comport", "ipaddress" }.Select(c => grid.Rows[2].Cells[c].Value));
            Ui.Find<CheckBox>(screen, "chkShowAll").Checked = true;
            Assert.Equal(new[] { "01", "02", "0A", "0B" }, Numbers(screen));
            // Use 3 reads 消费.
            Assert.Equal("消费", grid.Rows[3].Cells["usemode"].Value);
        }

        [Fact]
        public void AddSavesTwoHexDigitsAsksForAnotherAndRefreshes()
        {
            BaseControl screen = Screen();
            bool stayed = false;
            Ui.When<EastRiverDeviceDialog>(dlg =>
            {
                // The number is padded to two digits and upper-cased: c is stored as 0C, 1f as 1F.
                Ui.Find<TextBox>(dlg, "tbNo").Text = "c";
                Ui.Find<TextBox>(dlg, "tbName").Text = "侧门";
                Ui.Click(dlg, "btSave");
                // The first answer to carrying on is yes, so the dialog stays open with the number
                // cleared for the next device.
                stayed = dlg.Visible && Ui.Find<TextBox>(dlg, "tbNo").Text == "";
                Ui.Find<TextBox>(dlg, "tbNo").Text = "1f";
                // No to the same question closes the dialog.
                Ui.Agree = false;
                Ui.Click(dlg, "btSave");
            });
            Ui.Tool(screen, "Add");
            Assert.True(stayed);
            Assert.Equal(new[] { "保存成功，是否继续增加设备？", "保存成功，是否继续增加设备？" }, Ui.Messages);
            Assert.Equal("侧门", Stored("0C", "devicename"));
            // A new device is stored with an empty ComputerID, not null.
            Assert.Equal("", Stored("0C", "ComputerID"));
            // The list is reloaded in number order with both new devices; 0B stays hidden.
            Assert.Equal(new[] { "01", "0A", "0C", "1F" }, Numbers(screen));
        }

        [Fact]
        public void DialogRefusesEmptyOrBadNumberBadPortAndUsedNumber()
        {
            BaseControl screen = Screen();
            Ui.When<EastRiverDeviceDialog>(dlg =>
            {
                // Each pair is a number and a port: empty, not hex, a port that is no number,
                // ports 0 and 257 outside 1-256, then a, 1 and 0b, which pad to numbers already
                // taken; 0B counts though the list hides it.
                foreach (string input in new[] { ",1", "zz,1", "2,x", "2,0", "2,257", "a,1", "1,1", "0b,1" })
                {
                    Ui.Find<TextBox>(dlg, "tbNo").Text = input.Split(',')[0];
                    Ui.Find<ComboBox>(dlg, "tbCom").Text = input.Split(',')[1];
                    Ui.Click(dlg, "btSave");
                }
                dlg.Close();
            });
            Ui.Tool(screen, "Add");
            // Only the text before the first ， or ： is compared.
            Assert.Equal(new[] { "设备机号不能为空！", "设备机号不合法", "通讯端口不合法", "通讯端口超出合法范围[1-256]", "通讯端口超出合法范围[1-256]",
                "设备机号已存在", "设备机号已存在", "设备机号已存在" }, Ui.Messages.Select(m => m.Split('，', '：')[0]));
            // No refused input reached the table.
            Assert.Equal(3, Ui.Db.GetScalar("select count(0) from hr_tm_device"));
        }

        [Fact]
        public void UpdateSavesTheChangesOfTheSelectedDevice()
        {
            BaseControl screen = Screen();
            Select(screen, 1);
            bool numberLocked = false;
            Ui.When<EastRiverDeviceDialog>(dlg =>
            {
                // The number of the device being changed cannot be edited.
                numberLocked = !Ui.Find<TextBox>(dlg, "tbNo").Enabled && Ui.Find<TextBox>(dlg, "tbNo").Text == "0A";
                Ui.Find<TextBox>(dlg, "tbName").Text = "新名字";
                Ui.Find<TextBox>(dlg, "tbIp").Text = "10.0.0.5";
                Ui.Click(dlg, "btSave");
            });
            Ui.Tool(screen, "Update");
            Assert.True(numberLocked);
            // A successful update shows no message.
            Assert.Empty(Ui.Messages);
            Assert.Equal("10.0.0.5", Stored("0A", "ipaddress"));
            // Fields the dialog did not touch keep their stored values.
            Assert.Equal(new object[] { 2, 1 }, new[] { "usemode", "TCPmode" }.Select(f => Stored("0A", f)));
            // The grid is reloaded with the new name.
            Assert.Equal("新名字", Grid(screen).Rows[1].Cells["devicename"].Value);
        }

        [Fact]
        public void UpdateSetAndDeleteNeedTheirSelectionAndAnOwnComDevice()
        {
            BaseControl screen = Screen();
            // No rows given clears the selection.
            Select(screen);
            Ui.Tool(screen, "Update");
            Ui.Tool(screen, "Set");
            Ui.Tool(screen, "Delete");
            // With two rows Update and Set refuse; Delete is not tried, as it accepts several
            // rows.
            Select(screen, 0, 1);
            Ui.Tool(screen, "Update");
            Ui.Tool(screen, "Set");
            Ui.Find<CheckBox>(screen, "chkShowAll").Checked = true;
            // Under Show all, row 2 is 0B, a COM terminal of OTHERPC, which both Update and Set
            // refuse.
            Select(screen, 2);
            Ui.Tool(screen, "Update");
            Ui.Tool(screen, "Set");
            Assert.Equal(new[] { "请选择要修改的设备！", "请选择要设置的设备！", "请选择要删除的设备！", "一次只能修改一台设备！", "一次只能设置一台设备！",
                "该串口设备不是本机登记的设备，不能在本机修改！", "该串口设备绑定在其他计算机上，不能在本机设置！" }, Ui.Messages);
            // None of the refusals opened a dialog.
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is EastRiverDeviceDialog || f is EastRiverDeviceConfigFrm);
        }

        [Fact]
        public void BrowseOnDoubleClickShowsTheDeviceReadOnly()
        {
            BaseControl screen = Screen();
            Select(screen, 1);
            string shown = null;
            Ui.When<EastRiverDeviceDialog>(dlg =>
            {
                shown = Ui.Find<TextBox>(dlg, "tbName").Text + "|" + Ui.Find<TextBox>(dlg, "tbIp").Text + "|" + Ui.Find<ComboBox>(dlg, "tbUse").Text
                    + "|" + Ui.Find<Button>(dlg, "btSave").Visible + "|" + Ui.Find<TextBox>(dlg, "tbName").Enabled;
                dlg.Close();
            });
            // OnCellDoubleClick is protected, so reflection raises the double-click on column 1 of
            // row 1, which is 0A.
            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Grid(screen), new object[] { new DataGridViewCellEventArgs(1, 1) });
            // Browsing hides Save and disables the fields.
            Assert.Equal("网络机|192.168.0.9|门禁|False|False", shown);
        }

        [Fact]
        public void DeleteRemovesTheSelectedDevicesWhenConfirmed()
        {
            BaseControl screen = Screen();
            Select(screen, 0, 1);
            // Declining the confirmation leaves the rows as they were.
            Ui.Agree = false;
            Ui.Tool(screen, "Delete");
            Assert.Equal(new[] { "01", "0A" }, Numbers(screen));
            Select(screen, 0, 1);
            Ui.Agree = true;
            Ui.Tool(screen, "Delete");
            Assert.Equal(new[] { "确定要删除所选设备吗？", "确定要删除所选设备吗？" }, Ui.Messages);
            Assert.Empty(Numbers(screen));
            // 0B was not listed, so it was not among the selected rows and stays.
            Assert.Equal("0B", Ui.Db.GetScalar("select deviceno from hr_tm_device"));
        }

        private static EastRiverDeviceConfigFrm OpenSettings(BaseControl screen)
        {
            // Row 0 is 01, the COM terminal of this computer that Set accepts.
            Select(screen, 0);
            Ui.Tool(screen, "Set");
            // The settings form is still open when Set returns, so it is taken from the open forms
            // and each test closes it.
            return Application.OpenForms.OfType<EastRiverDeviceConfigFrm>().Last();
        }

        [Fact]
        public void SetReadsAndWritesTheWorkModeAndInitialisesTheTerminal()
        {
            BaseControl screen = Screen();
            // The folder DeviceFolder/01 plays terminal 01: workmode.txt holds repeat and
            // interval, records.txt its punches.
            string dir = Path.Combine(Stubs.Settings.Path("DeviceFolder"), "01");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "workmode.txt"), "True,15");
            File.WriteAllText(Path.Combine(dir, "records.txt"), "0000001,2024-01-02 08:00:00");
            EastRiverDeviceConfigFrm form = OpenSettings(screen);
            Ui.Click(form, "btRead");
            Assert.True(Ui.Find<CheckBox>(form, "chbRepeat").Checked);
            Assert.Equal("15", Ui.Find<TextBox>(form, "tbInterval").Text);
            Ui.Find<TextBox>(form, "tbInterval").Text = "30";
            Ui.Find<CheckBox>(form, "chbIniDevice").Checked = true;
            // With chbIniDevice ticked, Set first empties the records, then writes the mode.
            Ui.Click(form, "btSetconfig");
            form.Close();
            Assert.Equal(new[] { "读取设备运行模式成功！", "初始化设备成功,设置运行模式成功" }, Ui.Messages);
            Assert.Equal("True,30", File.ReadAllText(Path.Combine(dir, "workmode.txt")));
            Assert.Equal("", File.ReadAllText(Path.Combine(dir, "records.txt")));
        }

        [Fact]
        public void SetRefusesABadIntervalAndReportsATerminalThatDoesNotAnswer()
        {
            BaseControl screen = Screen();
            EastRiverDeviceConfigFrm form = OpenSettings(screen);
            // 256 is over 255, -1 under 0, ab no whole number; 5 passes, but this test writes no
            // folder for 01, so the terminal does not answer and setting fails.
            foreach (string text in new[] { "256", "-1", "ab", "5" })
            {
                Ui.Find<TextBox>(form, "tbInterval").Text = text;
                Ui.Click(form, "btSetconfig");
            }
            Ui.Find<CheckBox>(form, "chbIniDevice").Checked = true;
            Ui.Click(form, "btSetconfig");
            Ui.Click(form, "btRead");
            form.Close();
            Assert.Equal(new[] { "刷卡时间间隔不能大于255分钟！", "刷卡时间间隔不能小于0！", "刷卡时间间隔必须为整数，请重新输入！",
                "设置运行模式失败", "初始化设备失败,设置运行模式失败", "读取设备运行模式失败！" }, Ui.Messages);
        }

        [Fact]
        public void OutputWritesTheGridToTheFileTheUserPicks()
        {
            BaseControl screen = Screen();
            string file = Path.Combine(Path.GetTempPath(), "TM0603-output.txt");
            File.Delete(file);
            // The save dialog's file-name box is found by its text ending in .txt and given the
            // path.
            Ui.Fill<ComboBox>(c => c.Text.EndsWith(".txt"), c => c.Text = file);
            Ui.Tool(screen, "Output");
            string[] lines = File.ReadAllLines(file);
            // A header line plus the two listed rows.
            Assert.Equal(3, lines.Length);
            Assert.StartsWith("设备地址\t设备名称\t设备用途", lines[0]);
            // Fields are tab separated, and a field the row leaves empty still takes its tab.
            Assert.StartsWith("0A\t网络机\t门禁\t890\t\t\t网络\t192.168.0.9\t4000", lines[2]);
        }

        [Fact]
        public void ColumnHidesAndShowsTheColumnsTheUserPicks()
        {
            BaseControl screen = Screen();
            // Item 1 of the column picker is devicename.
            Ui.Fill<CheckedListBox>(c => true, c => c.SetItemChecked(1, false));
            Ui.Tool(screen, "Column");
            Assert.False(Grid(screen).Columns["devicename"].Visible);
            Ui.Fill<CheckedListBox>(c => true, c => c.SetItemChecked(1, true));
            Ui.Tool(screen, "Column");
            Assert.True(Grid(screen).Columns["devicename"].Visible);
            // The column shown again still holds its values.
            Assert.Equal("网络机", Grid(screen).Rows[1].Cells["devicename"].Value);
            // With the number column hidden, Delete must still find the device it removes.
            Ui.Fill<CheckedListBox>(c => true, c => c.SetItemChecked(c.Items.IndexOf(Grid(screen).Columns["deviceno"].HeaderText), false));
            Ui.Tool(screen, "Column");
            Select(screen, 1);
            Ui.Agree = true;
            Ui.Tool(screen, "Delete");
            Assert.Null(Stored("0A", "deviceno"));
        }

        [Fact]
        public void LocateSelectsTheRowWithTheText()
        {
            BaseControl screen = Screen();
            Ui.Fill<TextBox>(c => c.Name == "tbFind", c => c.Text = "网络机");
            Ui.Tool(screen, "LocaTion");
            // Locate moves both the current row and the selection to the match.
            Assert.Equal(1, Grid(screen).CurrentRow.Index);
            Assert.Equal(1, Grid(screen).SelectedRows.Cast<DataGridViewRow>().Single().Index);
        }

        [Fact]
        public void CheckAllAndCheckNoneSelectEveryRowOrNone()
        {
            BaseControl screen = Screen();
            Ui.Tool(screen, "CheckAll");
            // Every listed row: 01 and 0A.
            Assert.Equal(2, Grid(screen).SelectedRows.Count);
            Ui.Tool(screen, "CheckNone");
            Assert.Empty(Grid(screen).SelectedRows);
        }

        [Fact]
        public void RefreshShowsWhatTheDatabaseHoldsNow()
        {
            BaseControl screen = Screen();
            // Added behind the screen's back; only rebrush shows it, in number order between 01
            // and 0A.
            Device("05", "新机", 1, 1, "");
            Ui.Tool(screen, "rebrush");
            Assert.Equal(new[] { "01", "05", "0A" }, Numbers(screen));
        }
    }
}
