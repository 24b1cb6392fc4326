using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using U8EastRiver.Forms;
using UFIDA.U8.HR.BeldeVia.Win;
using Xunit;

namespace Tests
{
    public class DeviceOperateTests
    {
        public DeviceOperateTests()
        {
            // The true turns on the white list tool; the last test starts again with false and
            // finds it disabled.
            Ui.Fresh(10, true);
        }

        // A terminal in the device list; given records, it answers (has its folder)
        static string Terminal(string no, string name, int connectType, string records = null, string computer = null)
        {
            // The terminal's folder decides whether it answers: without records none is made here,
            // and every operation on that terminal fails.
            Ui.Db.Exec("insert into hr_tm_device(deviceno,devicename,devicemodel,usemode,connectType,comport,comspeed,ipaddress,ipport,ComputerID) values('"
                + no + "','" + name + "','890',1," + connectType + ",1,9600,'192.168.0.9',4000," + (computer == null ? "null" : "'" + computer + "'") + ")");
            string dir = Path.Combine(Stubs.Settings.Path("DeviceFolder"), no);
            if (records != null)
            {
                Directory.CreateDirectory(dir);
                File.WriteAllText(Path.Combine(dir, "records.txt"), records);
            }
            // The folder path is given back even when it was not made.
            return dir;
        }

        static string Read(string dir, string file) => File.ReadAllText(Path.Combine(dir, file)).Trim();

        static Exception error;

        // Acts on a form when it opens, then closes it (and the progress windows); what failed is kept
        static void On<T>(Action<T> act) where T : Form
        {
            Ui.When<T>(form =>
            {
                // Catching lets the form close even when act fails; only the first failure is
                // kept, and Operate rethrows it.
                try { act(form); }
                catch (Exception ex) { error = error ?? ex; }
                // Progress windows are closed first so none outlive the test.
                foreach (Form f in Application.OpenForms.OfType<FrmProcess>().ToList())
                    f.Close();
                form.Close();
            });
        }

        // Starts TM0604 as the program does and acts on its (modal) form
        static void Operate(Action<BeldeViaDeviceOpearateFrm, DataGridView> act)
        {
            // error is static, so each run starts it afresh.
            error = null;
            On<BeldeViaDeviceOpearateFrm>(form => act(form, Ui.Find<DataGridView>(form, "dGview")));
            // TM0604 runs as a modal form, so Start gives back no control and returns only once On
            // has closed the form.
            Assert.Null(Ui.Start("TM0604"));
            if (error != null)
                throw new Exception("in a dialog", error);
        }

        // Selects the rows and clicks the tool
        static void Tool(Form form, string name, params int[] rows)
        {
            DataGridView grid = Ui.Find<DataGridView>(form, "dGview");
            // No rows given leaves nothing selected, for the tools' refusals.
            grid.ClearSelection();
            foreach (int row in rows)
                grid.Rows[row].Selected = true;
            Ui.Find<ToolStrip>(form, "tstripList").Items[name].PerformClick();
            // Lets what the click queued run before the caller reads the grid.
            Application.DoEvents();
        }

        static string Result(DataGridView grid, int row) => (string)grid.Rows[row].Cells["operateResult"].Value;

        // Runs a tool on the first terminal; what its row shows then
        static string Run(string tool)
        {
            string shown = null;
            Operate((form, grid) => { Tool(form, tool, 0); shown = Result(grid, 0); });
            return shown;
        }

        // Opens the white list from TM0604 and acts on it
        static void WhiteList(Action<EastRiverRegWhiteCard, ListView, ListView, TextBox> act)
        {
            Operate((form, grid) =>
            {
                On<EastRiverRegWhiteCard>(w => act(w, Ui.Find<ListView>(w, "lvClocks"), Ui.Find<ListView>(w, "lvEmps"), Ui.Find<TextBox>(w, "tbLog")));
                Tool(form, "tbRegWhiteCard");
            });
        }

        // Chooses people by card number in EastRiverEmpSelect when Add opens it
        static void Choose(params string[] cards)
        {
            Ui.When<EastRiverEmpSelect>(dialog =>
            {
                foreach (ListViewItem item in Ui.Find<ListView>(dialog, "lvSelectEmps").Items)
                    item.Checked = cards.Contains(item.Text);
                Ui.Click(dialog, "btnOK");
            });
        }

        static int Count(string sql) => Convert.ToInt32(Ui.Db.GetScalar("select count(*) from " + sql));

        [Fact]
        public void ListShowsTheTerminalsAndEachButtonWantsASelection()
        {
            Terminal("01", "前门", 1, "");
            Terminal("02", "后门", 0);
            Terminal("03", "别处", 0, null, "AA-BB");
            string[] rows = null;
            Operate((form, grid) =>
            {
                // The first five cells: number, name, use, model, connection.
                rows = grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", Enumerable.Range(0, 5).Select(i => r.Cells[i].Value))).ToArray();
                foreach (string tool in new[] { "tbtReadData", "tbtGetTime", "tbtSetTime", "tbtMark", "tbtdeleteData" })
                    Tool(form, tool);
            });
            // the serial terminal bound to another computer is not listed
            Assert.Equal(new[] { "01|前门|考勤|890|网络", "02|后门|考勤|890|串口" }, rows);
            Assert.Equal(Enumerable.Repeat("请选择要操作的设备！", 5), Ui.Messages);
        }

        [Fact]
        public void CollectMovesThePunchesAfterTheSealedDateIntoTheDatabase()
        {
            // The 10-31 punch falls in the sealed period and is skipped; only card 12's punch of
            // 11-02 is saved.
            string dir = Terminal("01", "前门", 1, "0000001,2026-10-31 18:00:00\n12,2026-11-02 08:01:00\n");
            string log = null;
            Operate((form, grid) =>
            {
                Tool(form, "tbtReadData", 0);
                FrmProcess progress = Application.OpenForms.OfType<FrmProcess>().Single();
                log = Ui.Find<TextBox>(progress, "tbLog").Text;
                ProgressBar bar = Ui.Find<ProgressBar>(progress, "pbProgress");
                // The progress bar is full once collecting is done.
                Assert.Equal(bar.Maximum, bar.Value);
            });
            Assert.Contains("保存 1 条，封存期内跳过 1 条", log);
            Assert.Equal(1, Count("hr_tm_OriginalCardRecord where vCardNo='12' and cCardTime='08:01:00' and deviceno='01'"));
            Assert.Equal(1, Count("hr_tm_OriginalCardRecord"));
            // Collected punches are removed from the terminal, so collecting again adds nothing
            // twice.
            Assert.Equal("", Read(dir, "records.txt"));
        }

        [Fact]
        public void ReadTimeShowsEachTerminalsClock()
        {
            // clock.txt gives the terminal's offset from now in seconds: 3600 puts its clock an
            // hour ahead.
            File.WriteAllText(Path.Combine(Terminal("01", "前门", 1, ""), "clock.txt"), "3600");
            DateTime time = DateTime.ParseExact(Run("tbtGetTime"), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            // Five seconds either way covers the time the run takes.
            Assert.InRange((time - DateTime.Now.AddHours(1)).TotalSeconds, -5, 5);
        }

        [Fact]
        public void SetTimeSetsTheClockToNow()
        {
            string dir = Terminal("01", "前门", 1, "");
            // Set time brings the offset back to 0 from five minutes behind.
            File.WriteAllText(Path.Combine(dir, "clock.txt"), "-300");
            Assert.Equal("修正时间成功", Run("tbtSetTime"));
            Assert.Equal("0", Read(dir, "clock.txt"));
        }

        [Fact]
        public void SetMarkAsksForTheMarkAndWritesIt()
        {
            string dir = Terminal("01", "前门", 1, "");
            Ui.When<BeldeViaDeviceMarkFrm>(dialog => { dialog.tbMark.Text = "B"; Ui.Click(dialog, "btnOK"); });
            Assert.Equal("设置机器标识成功", Run("tbtMark"));
            Assert.Equal("B", Read(dir, "mark.txt"));
        }

        [Fact]
        public void DeleteRecordsAsksThenEmptiesTheTerminal()
        {
            string dir = Terminal("01", "前门", 1, "12,2026-11-02 08:01:00\n");
            Assert.Equal("清除数据成功", Run("tbtdeleteData"));
            // The confirmation is answered yes, so the records are emptied.
            Assert.Equal(new[] { "确定要清除设备01中的考勤数据吗？" }, Ui.Messages);
            Assert.Equal("", Read(dir, "records.txt"));
        }

        [Fact]
        public void ImportTxtReadsThePunchFilesOrSaysThereAreNone()
        {
            Operate((form, grid) =>
            {
                // The import tool is shown even with no terminal listed.
                Assert.True(Ui.Find<ToolStrip>(form, "tstripList").Items["tbImporTxt"].Available);
                // The first click finds no punch file yet.
                Tool(form, "tbImporTxt");
                // Only the 11-03 punch is saved, under terminal 01; the 10-03 one is not.
                File.WriteAllText(Path.Combine(Stubs.Settings.Path("DeviceFolder"), "Attend01.TXT"), "1,12,2026-11-03 09:00:00\n1,12,2026-10-03 09:00:00\n");
                Tool(form, "tbImporTxt");
            });
            Assert.Equal(new[] { "考勤数据目录中没有可导入的记录文件！" }, Ui.Messages);
            Assert.Equal(1, Count("hr_tm_OriginalCardRecord where vCardNo='12' and dCardDate like '2026-11-03%' and deviceno='01'"));
            Assert.Equal(1, Count("hr_tm_OriginalCardRecord"));
        }

        [Fact]
        public void RefreshReloadsAndTheCloseButtonCloses()
        {
            Terminal("01", "前门", 1);
            int before = 0, after = 0;
            bool closed = false;
            Operate((form, grid) =>
            {
                before = grid.Rows.Count;
                Terminal("02", "后门", 1);
                Tool(form, "tbtrefresh");
                after = grid.Rows.Count;
                bool closing = false;
                form.FormClosing += (s, e) => closing = true;
                // btCancle closes the form through FormClosing.
                Ui.Click(form, "btCancle");
                closed = closing;
            });
            Assert.Equal(new[] { 1, 2 }, new[] { before, after });
            Assert.True(closed);
        }

        [Fact]
        public void WhiteListAddsPeopleAndRegistersThemOnTheTickedTerminals()
        {
            string dir = Terminal("01", "前门", 1, "");
            Terminal("02", "后门", 1, "");
            string[] listed = null;
            string log = null, model = null;
            WhiteList((w, clocks, emps, tbLog) =>
            {
                // Column 2 of the clock list is the model.
                model = clocks.Items[0].SubItems[2].Text;
                clocks.Items[0].Checked = true;
                Choose("0000001", "12");
                Ui.Click(w, "btnAdd");
                Ui.Click(w, "btnRegister");
                // The people list read after ticking 01 again shows each registered person with
                // the terminal.
                clocks.Items[0].Checked = false;
                clocks.Items[0].Checked = true;
                listed = emps.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
                log = tbLog.Text;
            });
            Assert.Equal("890", model);
            Assert.Equal(new[] { "0000001|0001|张三|01", "12|0002|李四|01" }, listed);
            Assert.Equal(2, Count("hr_tm_AssignEmp where Kind=1 and deviceno='01'"));
            // allowed.txt holds one card,code line per registered person, in the order added.
            Assert.Equal("0000001,0001\n12,0002", Read(dir, "allowed.txt").Replace("\r", ""));
            Assert.Contains("卡号12（李四）已下载到设备01", log);
            // 02 was not ticked, so it got no file.
            Assert.False(File.Exists(Path.Combine(Stubs.Settings.Path("DeviceFolder"), "02", "allowed.txt")));
        }

        [Fact]
        public void WhiteListDeleteRemovesTheSelectedAndClearRemovesAllListed()
        {
            string dir = Terminal("01", "前门", 1, "");
            string dir2 = Terminal("02", "后门", 1, "");
            int afterDelete = 0;
            string allowedAfterDelete = null;
            WhiteList((w, clocks, emps, tbLog) =>
            {
                clocks.Items[0].Checked = true;
                clocks.Items[1].Checked = true;
                // Two people on two ticked terminals make four assignments.
                Choose("0000001", "12");
                Ui.Click(w, "btnAdd");
                Ui.Click(w, "btnRegister");
                emps.Items[0].Selected = true;                       // 0000001 on 01 only
                Ui.Click(w, "btnDelete");
                afterDelete = Count("hr_tm_AssignEmp");
                allowedAfterDelete = Read(dir, "allowed.txt");
                Ui.Click(w, "btnClear");
                Assert.Empty(emps.Items);
            });
            // Deleting the one selected row leaves three.
            Assert.Equal(3, afterDelete);
            Assert.Equal("12,0002", allowedAfterDelete);
            Assert.Equal(0, Count("hr_tm_AssignEmp"));
            // Clear empties the white list on both terminals.
            Assert.Equal("", Read(dir, "allowed.txt"));
            Assert.Equal("", Read(dir2, "allowed.txt"));
        }

        [Fact]
        public void WhiteListDeleteAllEmptiesTheTerminalsAndTheLogIsSavedAndCleared()
        {
            string dir = Terminal("01", "前门", 1, "");
            File.WriteAllText(Path.Combine(dir, "allowed.txt"), "0000001,0001\n");
            Terminal("02", "后门", 1);
            string file = Path.Combine(Stubs.Settings.Path("DeviceFolder"), "log.txt");
            string log = null, cleared = null;
            WhiteList((w, clocks, emps, tbLog) =>
            {
                // Every terminal ticked: 01 answers and is emptied, while 02 has no folder and
                // fails with code 1.
                Ui.Find<CheckBox>(w, "cbSelectAll").Checked = true;
                Ui.Click(w, "button2");
                log = tbLog.Text;
                // the save dialog (Mono's own): type the file name, then Save
                Timer timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Controls.OfType<ComboBox>().Any());
                    if (dialog == null)
                        return;
                    timer.Stop();
                    dialog.Controls.OfType<ComboBox>().Single(c => c.Text == "").Text = file;
                    dialog.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                };
                timer.Start();
                Ui.Click(w, "btnSaveLog");
                Ui.Click(w, "btnClearLog");
                cleared = tbLog.Text;
            });
            // Newlines are normalised so the check holds whatever Environment.NewLine is.
            Assert.Equal("设备01白名单初始化成功\r\n设备02连接失败（错误代码1）\r\n", log.Replace(Environment.NewLine, "\r\n"));
            Assert.Equal("", Read(dir, "allowed.txt"));
            Assert.Equal(log.Trim(), File.ReadAllText(file).Trim());
            Assert.Equal("", cleared);
            Assert.Equal(new[] { "确定要初始化所选设备的白名单吗？设备中原有的白名单将全部清除！" }, Ui.Messages);
        }

        [Fact]
        public void TerminalThatDoesNotAnswerShowsTheFailureInItsRowAndDeclinedQuestionsChangeNothing()
        {
            string dir = Terminal("01", "前门", 1, "12,2026-11-02 08:01:00\n");
            Terminal("02", "后门", 1);
            var shown = new System.Collections.Generic.List<string>();
            string log = null;
            Operate((form, grid) =>
            {
                // Row 1 is 02, which has no folder; each tool reports its failure in that row.
                Ui.When<BeldeViaDeviceMarkFrm>(dialog => { dialog.tbMark.Text = "C"; Ui.Click(dialog, "btnOK"); });
                foreach (string tool in new[] { "tbtGetTime", "tbtSetTime", "tbtMark", "tbtdeleteData" })
                {
                    Tool(form, tool, 1);
                    shown.Add(Result(grid, 1));
                }
                Tool(form, "tbtReadData", 1);
                log = Ui.Find<TextBox>(Application.OpenForms.OfType<FrmProcess>().Single(), "tbLog").Text;
                // Cancelling the mark dialog writes no mark and says so in the row.
                Ui.When<BeldeViaDeviceMarkFrm>(dialog => Ui.Click(dialog, "btnCancel"));
                Tool(form, "tbtMark", 0);
                shown.Add(Result(grid, 0));
                // Declining the delete leaves the punches in place.
                Ui.Agree = false;
                Tool(form, "tbtdeleteData", 0);
            });
            Assert.Equal(new[] { "取回时间失败", "修正时间失败", "设置机器标识失败", "清除数据失败", "已取消设置机器标识" }, shown);
            Assert.Contains("设备 02：连接失败", log);
            Assert.False(File.Exists(Path.Combine(dir, "mark.txt")));
            Assert.Equal("12,2026-11-02 08:01:00", Read(dir, "records.txt"));
        }

        [Fact]
        public void WhiteListIsOnlyForAnIDSystemAndWantsTickedTerminalsAndSelectedPeople()
        {
            // With false the white list tool is disabled.
            Ui.Fresh(10, false);
            bool enabled = true;
            Operate((form, grid) => enabled = Ui.Find<ToolStrip>(form, "tstripList").Items["tbRegWhiteCard"].Enabled);
            Assert.False(enabled);

            Ui.Fresh(10, true);
            Terminal("01", "前门", 1, "");
            Terminal("02", "后门", 1);
            string log = null;
            WhiteList((w, clocks, emps, tbLog) =>
            {
                // No terminal ticked: Add and Register refuse, and Delete refuses with no person
                // selected.
                Ui.Click(w, "btnAdd");
                Ui.Click(w, "btnRegister");
                Ui.Click(w, "btnDelete");
                clocks.Items[1].Checked = true;
                Choose("12");
                Ui.Click(w, "btnAdd");
                // Adding the same person twice still gives one assignment.
                Choose("12");
                Ui.Click(w, "btnAdd");
                Ui.Click(w, "btnRegister");
                log = tbLog.Text;
            });
            Assert.Equal(new[] { "请先选择设备！", "请先选择设备！", "请选择要删除的人员！" }, Ui.Messages);
            Assert.Equal(1, Count("hr_tm_AssignEmp where deviceno='02' and cPsn_Num='0002'"));
            // Registering on 02, which has no folder, fails with code 1.
            Assert.Contains("设备02连接失败（错误代码1）", log);
        }
    }
}
