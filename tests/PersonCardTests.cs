using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using UFIDA.U8.HR.BeldeVia.Biz;
using UFIDA.U8.HR.BeldeVia.Win;
using UFIDA.U8.HR.Framework.WinControls;
using UFIDA.U8.HR.Win.Common;
using Xunit;

namespace Tests
{
    /// <summary>
    /// TM0701 is the card list with its card actions, and TM0702 reads cards. reader.txt in the
    /// device folder stands for the card on the reader, written as number,name,
    /// </summary>
    public class PersonCardTests
    {
        private static string ReaderFile => Path.Combine(Stubs.Settings.Path("DeviceFolder"), "reader.txt");

        private static string Reader
        {
            // A missing file reads as an empty reader, that is, no card.
            get { return File.Exists(ReaderFile) ? File.ReadAllText(ReaderFile).Trim() : ""; }
            set { File.WriteAllText(ReaderFile, value); }
        }

        /// <summary>card number and card state of a person, as stored</summary>
        private static string Person(string code) =>
            (string)Ui.Db.GetScalar("select ifnull(vCardNo,'null') || ',' || ifnull(CardState,'null') from hr_hi_person where cPsn_Num = '" + code + "'");

        private static DataGridView Grid(BaseControl screen) => Ui.Find<DataGridView>(screen, "dGview");

        /// <summary>
        /// Rows come in grid order, so the indexes and code lists below depend on the grid's
        /// sorting.
        /// </summary>
        private static DataGridViewRow[] Rows(BaseControl screen) => Grid(screen).Rows.Cast<DataGridViewRow>().ToArray();

        private static string[] Codes(BaseControl screen) => Rows(screen).Select(row => (string)row.Cells["cPsn_Num"].Value).ToArray();

        private static void Select(BaseControl screen, string code)
        {
            // Exactly the row with the given code ends up selected. All others are cleared.
            foreach (DataGridViewRow row in Rows(screen))
                row.Selected = (string)row.Cells["cPsn_Num"].Value == code;
        }

        /// <summary>Selects a person and clicks an action; the card-number dialog is answered with OK, after typing the number given</summary>
        private static string Act(BaseControl screen, string code, string action, string typed = null)
        {
            // "-" means the action is expected to be refused before any dialog opens, so no
            // handler is registered. Only Faka and BuKa open the number dialog. The result is the
            // proposed number, or null when no dialog opened.
            string proposed = null;
            // Messages are cleared so each call's asserts see only their own messages.
            Ui.Messages.Clear();
            Select(screen, code);
            if (typed != "-" && (action == "Faka" || action == "BuKa"))
                Ui.When<BeldeViaCardNoFrm>(form =>
                {
                    proposed = Ui.Find<TextBox>(form, "tbCard").Text;
                    if (typed != null)
                        Ui.Find<TextBox>(form, "tbCard").Text = typed;
                    Ui.Click(form, "btSure");
                    // A refused number leaves the dialog open. Closing it lets the tool call
                    // return.
                    if (form.Visible)
                        Ui.Click(form, "btClose");
                });
            Ui.Tool(screen, action);
            return proposed;
        }

        /// <summary>TM0702: reads each card laid on the reader; gives for each what the screen shows</summary>
        private static string[] ReadCards(params string[] cards)
        {
            // All cards are read within one opening of TM0702. A failed read shows seven empty
            // fields, joined as "||||||".
            string[] shown = new string[cards.Length];
            Ui.When<BeldeViaReadCardInfoFrm>(form =>
            {
                for (int i = 0; i < cards.Length; i++)
                {
                    Reader = cards[i];
                    Ui.Click(form, "btReadCard");
                    shown[i] = string.Join("|", new[] { "tbCard", "tbName", "tbGonghao", "tbSysName", "tbDepartment", "tbJobNumber", "lbResult" }.Select(name => form.Controls.Find(name, true)[0].Text));
                }
                form.Close();
            });
            Ui.Start("TM0702");
            return shown;
        }

        [Fact]
        public void ListIsNarrowedByTreeStateSearchAndQueryPageByPage()
        {
            Ui.Fresh(7);
            // The fresh data holds 6 persons, so adding 20 gives 26. At 20 rows a page, that makes
            // one page of 20 and a second page of 6.
            for (int i = 10; i < 30; i++)
                Ui.Db.Exec("insert into hr_hi_person(cPsn_Num,cPsn_Name,cDept_num,CardState,rcheckinflag) values('01" + i + "','员工" + i + "','0101','0',1)");
            BaseControl screen = Ui.Start("TM0701");
            Assert.Equal(20, Codes(screen).Length);
            Ui.Click(screen, "btnNext");
            Assert.Equal(6, Codes(screen).Length);
            Assert.Equal("第 2/2 页 共 26 条", Ui.Find<Label>(screen, "lbInfo").Text);

            MyTreeView tree = Ui.Find<MyTreeView>(screen, "DptTrees");
            tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(node => (string)node.Tag == "02");
            Assert.Equal(new[] { "0003", "0004", "0006" }, Codes(screen));
            ComboBox states = Ui.Find<ComboBox>(screen, "cmbCardState");
            Assert.Equal("全部", states.Text);
            states.SelectedValue = "0";
            Assert.Equal(new[] { "0003", "0006" }, Codes(screen));
            Assert.Equal("未发卡", Grid(screen).Rows[0].Cells["CardState"].Value);

            Ui.Find<TextBoxRef>(screen, "txtRefSearch").Text = "J006";
            Ui.Click(screen, "btnSearch");
            Assert.Equal(new[] { "0006" }, Codes(screen));
            Ui.Fill<TextBox>(c => c.Name == "tbWhere", box => box.Text = "hr_hi_person.cPsn_Name = '王五'");
            Ui.Tool(screen, "Select");
            Assert.Equal(new[] { "0003" }, Codes(screen));
            Ui.Fill<CheckedListBox>(c => c.Name == "clbColumns", list => { });
            Ui.Tool(screen, "Column");                               // the query still holds
            Assert.Equal(new[] { "0003" }, Codes(screen));
            // Clearing the state filter drops both the search and the query. Only the department
            // chosen in the tree still applies.
            states.SelectedValue = "";
            Assert.Equal(new[] { "0003", "0004", "0006" }, Codes(screen));
        }

        [Fact]
        public void OutputTheList()
        {
            Ui.Fresh(7);
            BaseControl screen = Ui.Start("TM0701");
            string file = Path.Combine(Stubs.Settings.Path("DeviceFolder"), "cards.txt");
            Ui.Fill<ComboBox>(box => box.Text.EndsWith(".txt"), box => box.Text = file);
            Ui.Tool(screen, "Output");
            string[] lines = File.ReadAllLines(file);
            // One header line plus the six persons.
            Assert.Equal(7, lines.Length);
            Assert.StartsWith("人员编码\t工号\t人员姓名\t部门", lines[0]);
            Assert.StartsWith("0001\tJ001\t张三\t行政部", lines[1]);
        }

        [Fact]
        public void ColumnLocateChecksAndRefresh()
        {
            Ui.Fresh(7);
            BaseControl screen = Ui.Start("TM0701");
            DataGridView grid = Grid(screen);
            // Item 1 of the column list is the jobnumber column.
            Ui.Fill<CheckedListBox>(c => c.Name == "clbColumns", list => list.SetItemChecked(1, false));
            Ui.Tool(screen, "Column");
            Assert.False(grid.Columns["jobnumber"].Visible);
            Ui.Fill<CheckedListBox>(c => c.Name == "clbColumns", list => list.SetItemChecked(1, true));
            Ui.Tool(screen, "Column");
            Assert.True(grid.Columns["jobnumber"].Visible);

            Ui.Fill<TextBox>(c => c.Name == "tbFind", box => box.Text = "赵六");
            Ui.Tool(screen, "LocaTion");
            Assert.Equal("0004", grid.CurrentRow.Cells["cPsn_Num"].Value);

            Ui.Tool(screen, "CheckAll");
            Assert.Equal(6, grid.SelectedRows.Count);
            Ui.Tool(screen, "CheckNone");
            Assert.Empty(grid.SelectedRows);

            Ui.Find<TextBoxRef>(screen, "txtRefSearch").Text = "张三";
            Ui.Click(screen, "btnSearch");
            Ui.Db.Exec("update hr_hi_person set CardState = '2' where cPsn_Num = '0001'");
            // The refresh drops the name search and reloads, so it shows all six rows with the
            // state changed in the database.
            Ui.Tool(screen, "rebrush");
            Assert.Equal(6, grid.Rows.Count);
            Assert.Equal("挂失", grid.Rows[0].Cells["CardState"].Value);
            Assert.Empty(Ui.Messages);
        }

        [Fact]
        public void IssueCardProposesTheNextNumberAndWritesTheCard()
        {
            Ui.Fresh(7);
            BaseControl screen = Ui.Start("TM0701");
            // The proposal is the highest numeric card in use plus one: 1, 12 and 5 give 13. The
            // number is stored at the card length of 7 but written to the card at ten digits,
            // followed by the name.
            Assert.Equal("0000013", Act(screen, "0003", "Faka"));
            Assert.Equal(new[] { "请将IC卡放在读卡器上，确定要为王五发卡吗？", "王五发卡成功！" }, Ui.Messages);
            Assert.Equal("0000013,1", Person("0003"));
            Assert.Equal("0000000013,王五,", Reader);
            Assert.Equal("正式卡", Rows(screen)[3].Cells["CardState"].Value);   // 王五
        }

        [Fact]
        public void ReportLossMakesTheCardLost()
        {
            Ui.Fresh(7);
            Act(Ui.Start("TM0701"), "0001", "Guashi");
            Assert.Equal("张三挂失成功！", Ui.Messages.Single());
            Assert.Equal("0000001,2", Person("0001"));
        }

        [Fact]
        public void UnlockMakesALostCardValidAgain()
        {
            Ui.Fresh(7);
            Act(Ui.Start("TM0701"), "0004", "JieGua");
            Assert.Equal("赵六解挂成功！", Ui.Messages.Single());
            Assert.Equal("0000005,1", Person("0004"));
        }

        [Fact]
        public void ReplaceCardGivesANewNumberAndRecordsTheChange()
        {
            Ui.Fresh(7);
            Assert.Equal("0000013", Act(Ui.Start("TM0701"), "0004", "BuKa"));
            Assert.Equal(new[] { "请将IC卡放在读卡器上，确定要为赵六补卡吗？", "赵六补卡成功！" }, Ui.Messages);
            Assert.Equal("0000013,1", Person("0004"));
            Assert.Equal("0000000013,赵六,", Reader);
            // The old number is recorded at ten digits and the new one as stored. The operator is
            // the session user.
            Assert.Equal("0004,0000000005,0000013,demo", Ui.Db.GetScalar("select cPsn_Num || ',' || vOldCard || ',' || vNewCard || ',' || cOperatorNum from HR_TM_MChangeCard"));
        }

        [Fact]
        public void ReturnCardTakesTheCardFromTheReader()
        {
            Ui.Fresh(7);
            Reader = "0000000001,张三,";
            // The card must be on the reader. Returning it empties the reader and sets state 3,
            // but the number is kept.
            Act(Ui.Start("TM0701"), "0001", "TuiKa");
            Assert.Equal(new[] { "请将IC卡放在读卡器上，确定要为张三退卡吗？", "张三退卡成功！" }, Ui.Messages);
            Assert.Equal("0000001,3", Person("0001"));
            Assert.Equal("", Reader);
        }

        [Fact]
        public void EveryCardActionAsksForAPerson()
        {
            Ui.Fresh(7);
            BaseControl screen = Ui.Start("TM0701");
            Grid(screen).ClearSelection();
            foreach (string action in new[] { "Faka", "Guashi", "JieGua", "BuKa", "TuiKa" })
                Ui.Tool(screen, action);
            Assert.Equal(Enumerable.Repeat("请选择人员！", 5), Ui.Messages);
        }

        [Fact]
        public void ReadCardShowsTheCardAndItsPerson()
        {
            Ui.Fresh(7);
            Assert.Equal("0000005|赵六|0004|赵六|生产部|J004|验证通过！", ReadCards("0000000005,赵六,").Single());
        }

        [Fact]
        public void ReadCardFailsOnAnotherNameOnAnIcCardAndNeedsACard()
        {
            Ui.Fresh(7);
            // A different name on an IC card fails the check even though the person is found. An
            // empty reader gives one connection message and blank fields.
            Assert.Equal(new[] { "0000005|张三|0004|赵六|生产部|J004|验证失败！", "||||||" }, ReadCards("0000000005,张三,", ""));
            Assert.Equal("读卡器连接错误，请重新读卡或连接读卡器！", Ui.Messages.Single());
        }

        [Fact]
        public void NextCardNumberCountsOnlyNumericCardsInUse()
        {
            Ui.Fresh(7);
            EastRiverPerson person = new EastRiverPerson(WinContext.Instance().UserSession);
            // A lost card, 0004 in state 2, still counts.
            Assert.Equal("13", person.GetNextCardNO());            // 1, 12 and 5 in use; A12 returned
            Ui.Db.Exec("update hr_hi_person set CardState = '3' where cPsn_Num = '0002'");
            Assert.Equal("6", person.GetNextCardNO());             // a returned card does not count
            Ui.Db.Exec("update hr_hi_person set vCardNo = '9 9', CardState = '1' where cPsn_Num = '0005'");
            Assert.Equal("6", person.GetNextCardNO());             // nor does a number that is not all digits
            Ui.Db.Exec("update hr_hi_person set CardState = '0'");
            Assert.Equal("1", person.GetNextCardNO());
        }

        [Fact]
        public void CardNumberDialogRefusesTakenAndInvalidNumbersAndReusesReturnedOnes()
        {
            Ui.Fresh(7);
            Ui.Db.Exec("update hr_hi_person set vCardNo = '0000012', CardState = '3' where cPsn_Num = '0002'");
            BaseControl screen = Ui.Start("TM0701");
            // Numbers are compared by value, so 5 matches the stored 0000005.
            Act(screen, "0003", "Faka", "5");
            Assert.Equal("卡号5已被人员0004使用，请更换卡号！", Ui.Messages.Single());
            Act(screen, "0003", "Faka", "12a");
            Assert.Equal("卡号无效，请输入正确的卡号！", Ui.Messages.Single());
            Assert.Equal("null,0", Person("0003"));
            Act(screen, "0003", "Faka", "12");                       // 李四 returned card 12
            Assert.Equal("0000012,1", Person("0003"));
            Assert.Equal("null,3", Person("0002"));                  // the returned holder loses the number
            // 0005 returned A12. The next number is 13, because 0003 now holds 12.
            Act(screen, "0005", "Faka");                              // a returned card with a number that is no number
            Assert.Equal("0000013,1", Person("0005"));
        }

        [Fact]
        public void CardActionsRefusePeopleInOtherStates()
        {
            Ui.Fresh(7);
            Ui.Db.Exec("insert into hr_hi_person(cPsn_Num,cPsn_Name,cDept_num,vCardNo,CardState,rcheckinflag) values('0007','吴九','02','A7','2',1)");
            BaseControl screen = Ui.Start("TM0701");
            string[][] cases =
            {
                new[] { "0004", "Faka", "赵六已发卡，不能重复发卡！" },
                new[] { "0003", "Guashi", "王五的卡不是正式卡，不能挂失！" },
                new[] { "0001", "JieGua", "张三的卡未挂失，不能解挂！" },
                new[] { "0001", "BuKa", "张三的卡未挂失，不能补卡！" },
                new[] { "0007", "BuKa", "吴九的原卡号无效，不能补卡！" },
                new[] { "0005", "TuiKa", "孙七的卡不是正式卡，不能退卡！" },
            };
            foreach (string[] c in cases)
            {
                // Each refusal happens before the number dialog, and the card states stay as they
                // were.
                Act(screen, c[0], c[1], "-");
                Assert.Equal(c[2], Ui.Messages.Single());
            }
            Assert.Equal("0000001,1", Person("0001"));
            Assert.Equal("0000005,2", Person("0004"));
            Assert.Equal("A7,2", Person("0007"));
        }

        [Fact]
        public void InAnIdSystemTheNumberIsReadFromTheCard()
        {
            // The true argument makes an ID system. The number is read from the card instead of
            // being proposed.
            Ui.Fresh(10, true);
            BaseControl screen = Ui.Start("TM0701");
            string[] read = new string[2];
            Ui.When<BeldeViaCardNoFrm>(form =>
            {
                read[0] = Ui.Find<TextBox>(form, "tbCard").Text;       // nothing proposed
                Ui.Click(form, "btReadCard");                          // the reader is empty
                Reader = "12345678,,";
                Ui.Click(form, "btReadCard");
                read[1] = Ui.Find<TextBox>(form, "tbCard").Text;
                Ui.Click(form, "btSure");
            });
            Select(screen, "0003");
            Ui.Tool(screen, "Faka");
            // The ID number is padded to the card length of 10.
            Assert.Equal(new[] { "", "0012345678" }, read);
            Assert.Equal(new[] { "读卡失败，请检查读卡器连接后重新读卡！", "王五发卡成功！" }, Ui.Messages);
            Assert.Equal("0012345678,1", Person("0003"));
            Assert.Equal("12345678,,", Reader);                      // an ID card is not written
            // An ID card carries no name, and it still passes.
            Assert.Equal("12345678||0003|王五|生产部|J003|验证通过！", ReadCards("12345678,,").Single());
        }
    }
}
