// The start checks, the system parameters (TM0601) and the card issuer settings (TM0602), as a user runs them.
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using U8EastRiver.Commshare;
using U8EastRiver.Forms;
using UFIDA.U8.HR.BeldeVia.Biz;
using UFIDA.U8.HR.BeldeVia.Win;
using UFIDA.U8.HR.Win.Common;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test seeds a fresh database, registers a handler for the form a menu opens, then starts
    /// the menu. The asserts check what the handler recorded and Ui.Messages.
    /// </summary>
    public class ParaAndIssuerTests
    {
        private static string Card(string psn)
        {
            // The person code is pasted into the SQL, so it must not contain a quote. Any value
            // that is not a string, including a database null, comes back as null.
            object value = Ui.Db.GetScalar("select vCardNo from hr_hi_person where cPsn_Num='" + psn + "'");
            return value is string ? (string)value : null;
        }

        /// <summary>
        /// Sets the card numbers of persons 0001, 0002 and so on, in order. A null entry stores SQL
        /// null. The code is built as "000" plus the index, so only up to nine numbers map to real
        /// persons.
        /// </summary>
        private static void Cards(params string[] numbers)
        {
            for (int i = 0; i < numbers.Length; i++)
                Ui.Db.Exec("update hr_hi_person set vCardNo=" + (numbers[i] == null ? "null" : "'" + numbers[i] + "'")
                    + " where cPsn_Num='000" + (i + 1) + "'");
        }

        [Fact]
        public void StartPutsPasswordsAndSealDateIntoTheKit()
        {
            Ui.Fresh(7, true);
            Ui.Db.Exec("update hr_tm_EastRiverBasicSet set vPassword='A1B2C3D4E5F6', vOldPassword='0123456789AB', iClientCode=5, iClientKuai=2");
            // The shared statics are blanked first, so the asserts prove that the start filled
            // them in.
            PubShareInfo.UsePwd = PubShareInfo.OldPwd = PubShareInfo.MaxTMSealDate = "";
            PubShareInfo.IsIC = true;
            // The start opens the issuer form. Closing it at once lets Ui.Start return.
            Ui.When<EastRiverCardConfigFrm>(form => form.Close());
            Assert.Null(Ui.Start("TM0602"));
            Assert.Equal("A1B2C3D4E5F6", PubShareInfo.UsePwd);
            Assert.Equal("0123456789AB", PubShareInfo.OldPwd);
            Assert.False(PubShareInfo.IsIC);
            Assert.Equal(10, PubShareInfo.UseSector);                 // sector of block 2
            // Only the date part of the seal date is compared.
            Assert.StartsWith("2026-10-31", PubShareInfo.MaxTMSealDate);

            // nothing set yet: the kit's defaults, and no menu but TM0601 opens
            Ui.Fresh();
            // These are set opposite to the expected defaults, so the asserts see the start
            // overwrite them.
            PubShareInfo.UsePwd = "";
            PubShareInfo.IsIC = false;
            Assert.Null(Ui.Start("TM0602"));
            Assert.Equal("FFFFFFFFFFFF", PubShareInfo.UsePwd);
            Assert.True(PubShareInfo.IsIC);
            Assert.Contains("卡号长度尚未设置", Ui.Messages.Single());
        }

        [Fact]
        public void SystemParametersShowWhatIsStoredLockedUntilEdit()
        {
            Ui.Fresh(5);
            Ui.Db.Exec("update hr_tm_EastRiverBasicSet set UseOneCard=1");
            List<object> seen = new List<object>();
            bool closed = false;
            Ui.When<BeldeViaParaSetFrm>(form =>
            {
                seen.Add(Ui.Find<RadioButton>(form, "isIC").Checked);
                seen.Add(Ui.Find<ComboBox>(form, "cmbCardNoLen").Text);
                seen.Add(Ui.Find<CheckBox>(form, "chkUseOneCard").Checked);
                // Before Modify every editing control must be off, so the OR must be false. After
                // Modify all must be on, so the AND must be true.
                seen.Add(Ui.Find<Button>(form, "btnOK").Enabled || Ui.Find<ComboBox>(form, "cmbCardNoLen").Enabled || Ui.Find<RadioButton>(form, "isID").Enabled);
                Ui.Click(form, "btnModify");
                seen.Add(Ui.Find<Button>(form, "btnOK").Enabled && Ui.Find<ComboBox>(form, "cmbCardNoLen").Enabled && Ui.Find<RadioButton>(form, "isID").Enabled);
                Ui.Click(form, "btnCancel");
                // Cancel hides the form. Visibility is read before the Close, which only makes
                // sure the start returns.
                closed = !form.Visible;
                form.Close();
            });
            Assert.Null(Ui.Start("TM0601"));
            Assert.Equal(new object[] { true, "5", true, false, true }, seen);
            Assert.True(closed);
            Assert.Empty(Ui.Messages);
        }

        [Fact]
        public void CheckCardsListsThoseThatDoNotFitOrSaysAllFit()
        {
            Ui.Fresh(7);
            Ui.When<BeldeViaParaSetFrm>(form =>
            {
                Ui.Click(form, "btnModify");
                // With length 1, a longer number fits only if the extra digits are leading zeros.
                // So the seeded 0000001 passes, while 12 and A12 are listed. The check uses the
                // combo's value, so nothing has to be stored first.
                Ui.Find<ComboBox>(form, "cmbCardNoLen").SelectedItem = "1";
                Ui.Click(form, "btnCheckCard");
                // Every number now fits length 1, so the second check reports that all fit.
                Cards("1", "2", null, "4", "5");
                Ui.Click(form, "btnCheckCard");
                form.Close();
            });
            Ui.Start("TM0601");
            Assert.Equal(2, Ui.Messages.Count);
            Assert.StartsWith("以下人员的卡号与卡号长度不符", Ui.Messages[0]);
            Assert.EndsWith("\n0002\t----\t12\n0005\t----\tA12\n", Ui.Messages[0]);
            Assert.Equal("所有人员的卡号均符合卡号长度要求！", Ui.Messages[1]);
        }

        [Fact]
        public void CheckCardsWithoutALengthSaysSo()
        {
            // With no argument, no card length is stored.
            Ui.Fresh();
            Ui.When<BeldeViaParaSetFrm>(form =>
            {
                Ui.Click(form, "btnModify");
                Ui.Click(form, "btnCheckCard");
                // OK is refused with the same message as the check, and the stored length stays 0.
                Ui.Click(form, "btnOK");
                form.Close();
            });
            Ui.Start("TM0601");
            Assert.Equal(new[] { "请选择卡号长度！", "请选择卡号长度！" }, Ui.Messages);
            Assert.Equal(0, new EastRiverBaseQuery(WinContext.Instance().UserSession).GetCardNoLen());
        }

        [Fact]
        public void OkStoresTheParametersAndPadsTheCardNumbers()
        {
            Ui.Fresh(7);
            // Choosing ID below sets the length to 10. 0000001 and 12 are then padded to ten
            // digits, 000 is cleared to empty, null stays null, and A12 is left as it is.
            Cards("0000001", "12", "000", null, "A12");
            Ui.When<BeldeViaParaSetFrm>(form =>
            {
                Ui.Click(form, "btnModify");
                Ui.Find<RadioButton>(form, "isID").Checked = true;
                Ui.Find<CheckBox>(form, "chkUseOneCard").Checked = true;
                Ui.Click(form, "btnOK");
            });
            Assert.Null(Ui.Start("TM0601"));
            // A12 does not fit, so the save first asks whether to go on, then asks to confirm.
            Assert.Equal(new[] { "存在卡号与所选卡号长度不符的人员，是否继续？", "确定要保存系统参数设置吗？", "保存成功！" }, Ui.Messages);
            Assert.Equal(new[] { "0000000001", "0000000012", "", null, "A12" },
                new[] { Card("0001"), Card("0002"), Card("0003"), Card("0004"), Card("0005") });

            List<object> seen = new List<object>();
            Ui.When<BeldeViaParaSetFrm>(form =>
            {
                seen.Add(Ui.Find<RadioButton>(form, "isID").Checked);
                seen.Add(Ui.Find<ComboBox>(form, "cmbCardNoLen").Text);
                seen.Add(Ui.Find<CheckBox>(form, "chkUseOneCard").Checked);
                form.Close();
            });
            Ui.Start("TM0601");
            Assert.Equal(new object[] { true, "10", true }, seen);
        }

        [Fact]
        public void OkAnsweredNoStoresNothing()
        {
            Ui.Fresh(7);
            // Answering No to the first question stops the save, so neither the length nor any
            // card number changes.
            Ui.Agree = false;
            Ui.When<BeldeViaParaSetFrm>(form =>
            {
                Ui.Click(form, "btnModify");
                Ui.Find<ComboBox>(form, "cmbCardNoLen").SelectedItem = "3";
                Ui.Click(form, "btnOK");
            });
            Ui.Start("TM0601");
            Assert.Single(Ui.Messages);
            Assert.Equal(7, new EastRiverBaseQuery(WinContext.Instance().UserSession).GetCardNoLen());
            Assert.Equal("12", Card("0002"));
        }

        [Fact]
        public void CardNumbersThatDoNotFit()
        {
            // too long with more than zeros in front, or not all digits; shorter ones and empty ones fit
            Ui.Fresh(3);
            // With length 3: 123 fits, 12 is shorter, and 0001 is longer only by a zero. 1234 is
            // too long and 12A is not all digits, so only those two are listed.
            Cards("123", "12", "0001", "1234", "12A", null);
            // The spaced number is not listed.
            Ui.Db.Exec("update hr_hi_person set vCardNo=' 7 ' where cPsn_Num='0006'");
            DataTable dt = new EastRiverBaseQuery(WinContext.Instance().UserSession).GetErrCardAndPerson(3);
            Assert.Equal(new[] { "0004", "0005" }, dt.Rows.Cast<DataRow>().Select(r => r["cpsn_num"].ToString()).OrderBy(s => s));
        }

        [Fact]
        public void CardNumbersArePaddedOrCleared()
        {
            Ui.Fresh(3);
            Cards("7", "0012", "00000", "1234", "1A", null);
            // With length 3: 7 becomes 007, 0012 drops a zero to 012, and 00000 is cleared. 1234,
            // 1A and null are left as they are.
            new EastRiverBaseQuery(WinContext.Instance().UserSession).UpdateCardWith0(3);
            Assert.Equal(new[] { "007", "012", "", "1234", "1A", null },
                new[] { "0001", "0002", "0003", "0004", "0005", "0006" }.Select(Card));
        }

        [Fact]
        public void IssuerShowsTheKitsSettingsLockedUntilModify()
        {
            Ui.Fresh(7, true);
            // The address is stored in decimal and shown in hexadecimal: 26 appears as 1A.
            // IsCom=False selects TCP.
            File.WriteAllLines(Path.Combine(Stubs.Settings.Path("DeviceFolder"), "issuer.txt"),
                new[] { "address=26", "IsCom=False", "comNo=3", "IP=10.0.0.5", "port=4370" });
            List<object> seen = new List<object>();
            bool closed = false;
            Ui.When<EastRiverCardConfigFrm>(form =>
            {
                seen.Add(Ui.Find<TextBox>(form, "tbNO").Text);
                seen.Add(Ui.Find<TextBox>(form, "tbModel").Text);
                seen.Add(Ui.Find<RadioButton>(form, "rdTCP").Checked);
                seen.Add(Ui.Find<TextBox>(form, "tbIP").Text + ":" + Ui.Find<TextBox>(form, "tbPort").Text);
                seen.Add(Ui.Find<TextBox>(form, "tbNO").Enabled || Ui.Find<Button>(form, "btSave").Enabled || Ui.Find<Button>(form, "btSearch").Enabled);
                Ui.Click(form, "btCancel");
                closed = !form.Visible;
                form.Close();
            });
            Assert.Null(Ui.Start("TM0602"));
            Assert.Equal(new object[] { "1A", "901", true, "10.0.0.5:4370", false }, seen);
            Assert.True(closed);
        }

        [Fact]
        public void IssuerSearchListsTerminalsOfTheModelAndSelectsCom()
        {
            Ui.Fresh(7);
            string root = Stubs.Settings.Path("DeviceFolder");
            // Only the terminals of model 900 are listed, in folder order: 01 and 0B.
            foreach (string[] t in new[] { new[] { "01", "900", "2" }, new[] { "02", "901", "3" }, new[] { "0B", "900", "5" } })
            {
                Directory.CreateDirectory(Path.Combine(root, t[0]));
                File.WriteAllText(Path.Combine(root, t[0], "model.txt"), t[1]);
                File.WriteAllText(Path.Combine(root, t[0], "com.txt"), t[2]);
            }
            List<string> listed = new List<string>();
            List<object> seen = new List<object>();
            Ui.When<EastRiverCardConfigFrm>(form =>
            {
                Ui.Click(form, "btModify");
                seen.Add(Ui.Find<TextBox>(form, "tbNO").Enabled && Ui.Find<Button>(form, "btSave").Enabled);
                // TCP is chosen first, so the switch to COM after picking a terminal is visible.
                Ui.Find<RadioButton>(form, "rdTCP").Checked = true;
                // The select dialog's handler must be registered before the click that opens it.
                Ui.When<FrmSelectDevice>(select =>
                {
                    ListView lv = Ui.Find<ListView>(select, "lvDevices");
                    listed.AddRange(lv.Items.Cast<ListViewItem>().Select(i => i.Text));
                    // The second listed item is 0B. Its number, model and port from com.txt fill
                    // the form.
                    lv.Items[1].Selected = true;
                    Ui.Click(select, "btnOK");
                });
                Ui.Click(form, "btSearch");
                seen.Add(Ui.Find<TextBox>(form, "tbNO").Text);
                seen.Add(Ui.Find<ComboBox>(form, "cmbcomNO").Text);
                seen.Add(Ui.Find<TextBox>(form, "tbModel").Text);
                seen.Add(Ui.Find<RadioButton>(form, "rdCom").Checked);
                form.Close();
            });
            Ui.Start("TM0602");
            Assert.Equal(new[] { "01", "0B" }, listed);
            Assert.Equal(new object[] { true, "0B", "5", "900", true }, seen);
        }

        [Fact]
        public void IssuerSaveKeepsTheSettings()
        {
            Ui.Fresh(7);
            Ui.When<EastRiverCardConfigFrm>(form =>
            {
                Ui.Click(form, "btModify");
                Ui.Find<TextBox>(form, "tbNO").Text = "1F";
                Ui.Find<ComboBox>(form, "cmbcomNO").Text = "200";
                Ui.Click(form, "btSave");
            });
            Assert.Null(Ui.Start("TM0602"));
            Assert.Equal(new[] { "保存成功！" }, Ui.Messages);

            List<string> seen = new List<string>();
            Ui.When<EastRiverCardConfigFrm>(form =>
            {
                seen.Add(Ui.Find<TextBox>(form, "tbNO").Text);
                seen.Add(Ui.Find<ComboBox>(form, "cmbcomNO").Text);
                form.Close();
            });
            Ui.Start("TM0602");
            Assert.Equal(new[] { "1F", "200" }, seen);
        }

        [Fact]
        public void IssuerSaveRefusesABadAddressOrPort()
        {
            Ui.Fresh(7);
            bool open = false;
            Ui.When<EastRiverCardConfigFrm>(form =>
            {
                Ui.Click(form, "btModify");
                // G1 is not hexadecimal and is refused. Address 0 is accepted, so the next
                // messages are all about the port.
                Ui.Find<TextBox>(form, "tbNO").Text = "G1";
                Ui.Click(form, "btSave");
                Ui.Find<TextBox>(form, "tbNO").Text = "0";
                // 0 and 257 lie outside 1 to 256, and x is not a number. Each is refused, the form
                // stays open and no issuer.txt is written.
                foreach (string port in new[] { "0", "257", "x" })
                {
                    Ui.Find<ComboBox>(form, "cmbcomNO").Text = port;
                    Ui.Click(form, "btSave");
                }
                open = form.Visible;
                form.Close();
            });
            Ui.Start("TM0602");
            Assert.True(open);
            Assert.Equal(4, Ui.Messages.Count);
            Assert.StartsWith("设备机号不合法", Ui.Messages[0]);
            Assert.Equal("通讯端口超出合法范围[1-256]，请重新输入！", Ui.Messages[1]);
            Assert.Equal(Ui.Messages[1], Ui.Messages[2]);
            Assert.StartsWith("通讯端口不合法", Ui.Messages[3]);
            Assert.False(File.Exists(Path.Combine(Stubs.Settings.Path("DeviceFolder"), "issuer.txt")));
        }
    }
}
