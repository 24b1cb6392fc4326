/*
 * Dialog that has the user confirm or enter one person's card number. The constructor keeps the
 * person objects and reads the configured card-number length. Load localizes the captions, shows
 * the person's name, code and job number, proposes a zero-padded card number and lays the form out
 * for IC or ID mode. Confirm parses the number, rejects it if another person code already holds
 * it, and otherwise writes it into the given hr_hi_person before closing with OK. The read-card
 * button fills the number from a reader, and F1 opens help.
 */
using System;
using System.Windows.Forms;
using U8EastRiver.RfidSystem.CardClass;
using UFIDA.U8.HR.BeldeVia.Biz;
using UFIDA.U8.HR.Framework.Entity;
using UFIDA.U8.HR.Framework.EM;
using UFIDA.U8.HR.Win.Common;
using U8EastRiver.DLLinterface;
using U8.HR.PR.MultiLan;
using U8EastRiver.Commshare;


namespace UFIDA.U8.HR.BeldeVia.Win
{
    public partial class BeldeViaCardNoFrm : BaseForm
    {
        //注：本窗口确认IC卡发卡界面


        private EastRiverPerson _person;
        private hr_hi_person _currentPerson;
        private string _title;
        private string m_strTemp;

        /// <summary>
        /// Width used to left-pad and cut every displayed card number; it also caps what can be
        /// typed into tbCard.
        /// </summary>
        int CardNoLen = 0;//卡号长度

        public BeldeViaCardNoFrm(WinContext wtx, ref EastRiverPerson _per, ref hr_hi_person _son, string _Title)
            : base(wtx)
        {
            InitializeComponent();
            _person = _per;
            _currentPerson = _son;
            _title = _Title;

            //卡号长度
            EastRiverBaseQuery CardM = new EastRiverBaseQuery(WinContext.UserSession);
            // Read once per dialog; overrides the designer's MaxLength of 10 on tbCard.
            CardNoLen = CardM.GetCardNoLen();
            tbCard.MaxLength = CardNoLen;

        }
        /// <summary>
        /// 初始化资源
        /// </summary>
        private void iniRes()
        {
            //提示
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaCardNoFrm.lbMark.Text");
            // Each caption is also set as that control's tooltip text.
            this.lbMark.Text = m_strTemp;
            toolTip1.SetToolTip(this.lbMark, m_strTemp);

            //取消
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaCardNoFrm.btClose.Text");
            this.btClose.Text = m_strTemp;
            toolTip1.SetToolTip(this.btClose, m_strTemp);
            //确定
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaCardNoFrm.btSure.Text");
            this.btSure.Text = m_strTemp;
            toolTip1.SetToolTip(this.btSure, m_strTemp);
            //人员姓名
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaCardNoFrm.label1.Text");
            this.label1.Text = m_strTemp;
            toolTip1.SetToolTip(this.label1, m_strTemp);
            //人员编码
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaCardNoFrm.label2.Text");
            this.label2.Text = m_strTemp;
            toolTip1.SetToolTip(this.label2, m_strTemp);
            //卡号
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaCardNoFrm.label3.Text");
            this.label3.Text = m_strTemp;
            toolTip1.SetToolTip(this.label3, m_strTemp);
            //工号
            m_strTemp = "工号";
            this.label4.Text = m_strTemp;
            toolTip1.SetToolTip(this.label4, m_strTemp);

            //读卡器
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaCardNoFrm.btReadCard.Text");
            this.btReadCard.Text = m_strTemp;
            toolTip1.SetToolTip(this.btReadCard, m_strTemp);
            //窗口标题
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaCardNoFrm.Text.Text");
            this.Text = m_strTemp;

        }


        private void BeldeViaCardNoFrm_Load(object sender, EventArgs e)
        {
            // Order matters: iniRes sets the window title from resources, then ShowPersonInfo
            // replaces it with the title passed to the constructor.
            iniRes();
            //显示基本的个人信息
            ShowPersonInfo();


            // In IC mode the reader button is hidden and the suggested number stays. In ID mode
            // that number is cleared, so the user must type one or read a card.
            if (PubShareInfo.IsIC)
            {
                btReadCard.Visible = false;
                tbCard.Enabled = true;
                tbName.Width = 91;
                tbNo.Width = 91;
                btSure.Left = 29;
                btClose.Left = 110;
                this.Width = 198;
            }
            else
            {
                btReadCard.Visible = true;
                tbCard.Enabled = true;
                tbName.Width = 140;
                tbNo.Width = 140;
                btSure.Left = 73;
                btClose.Left = 154;
                this.Width = 256;
                tbCard.Text = "";
            }





        }




        /// <summary>
        /// 显示人员的基本信息
        /// </summary>
        private void ShowPersonInfo()
        {


            try
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaCardNoFrm.158");
                // A missing name shows a localized placeholder, and a missing person code shows
                // "0".
                tbName.Text = _currentPerson.cPsn_Name.Value == null ? m_strTemp : _currentPerson.cPsn_Name.Value.ToString();
                tbNo.Text = _currentPerson.cPsn_Num.Value == null ? "0" : _currentPerson.cPsn_Num.Value.ToString();

                tbjobnumber.Text = _currentPerson["jobnumber"].Value == null ? "" : _currentPerson["jobnumber"].Value.ToString();

                this.Text = _title;
                tbCard.Text = "";
                // A stored number is parsed as uint and printed again, which drops its leading
                // zeros. With no stored number, the next free number comes from _person. If
                // parsing throws, tbCard stays "" and the finally block takes the next number
                // instead.
                tbCard.Text = _currentPerson.vCardNo.Value == null ? _person.GetNextCardNO() : uint.Parse(_currentPerson.vCardNo.Value.ToString()).ToString();
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Runs even when the try block failed, so the box always ends up holding some
                // padded number.
                if (tbCard.Text.Equals("")) tbCard.Text = _person.GetNextCardNO();

                // Ten zeros are prefixed and the rightmost CardNoLen characters kept. With
                // CardNoLen 8, "123" becomes "00000123", and "123456789" becomes "23456789".
                string CardNo = "0000000000" + tbCard.Text.ToString().Trim();
                CardNo = CardNo.Substring(CardNo.Length - CardNoLen, CardNoLen);
                tbCard.Text = CardNo;

                tbCard.Text = tbCard.Text.Substring(tbCard.Text.Length - CardNoLen, CardNoLen);

            }
        }



        /// <summary>
        /// 检查卡号有效性，及重复性
        /// </summary>
        private bool CheckCardNo()
        {
            try
            {
                // uint.Parse throws on empty text, non-digits or values above 4294967295. The
                // catch shows message 160 and returns false.
                uint _cardno = uint.Parse(tbCard.Text);
                // A number rejected by Card.CheckCardNO returns false without any message from
                // this method.
                if (!Card.CheckCardNO(tbCard.Text))
                {
                    return false;
                }
                //判断卡号是否已被其他人员使用
                string _cNum = "";
                _cNum = _person.GetCNumByCardNO(_cardno);
                // null means no person holds the number, and a match with tbNo means this person
                // already holds it. Both cases are accepted, and the number is stored using
                // PubShareInfo.CardFormat.
                if (_cNum == null || _cNum == tbNo.Text)
                {
                    _currentPerson.vCardNo.Value = String.Format(PubShareInfo.CardFormat, _cardno);
                    return true;
                }

                // The message names the card number and the code of the person who holds it.
                m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaCardNoFrm.159", _cardno.ToString(), _cNum);
                MessageBoxEx.Show(m_strTemp);
                return false;
            }
            catch (Exception ex)
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaCardNoFrm.160");
                MessageBoxEx.Show(m_strTemp);
                return false;
            }
        }

        private void btSure_Click(object sender, EventArgs e)
        {
            // The dialog closes with OK only after CheckCardNo has written vCardNo. A failed check
            // leaves the form open for another try.
            if (CheckCardNo())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            // Cancel never runs CheckCardNo, so it writes no card number itself.
            this.DialogResult = DialogResult.Cancel;
            this.Close();

        }

        private void btReadCard_Click(object sender, EventArgs e)
        {
            //读卡 

            CardOperateInterFace CardClass = GetDeviceClass.GetCardClassByParam();

            Card card = new Card();
            // A return value of 0 counts as a successful read. The number is padded and cut the
            // same way as in ShowPersonInfo, and any other value shows message 161.
            if (CardClass.ReadCard(ref card) == 0)
            {
                string CardNo = "0000000000" + card.Cardno.ToString();
                tbCard.Text = CardNo = CardNo.Substring(CardNo.Length - CardNoLen, CardNoLen);
            }
            else
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaCardNoFrm.161");
                MessageBoxEx.Show(m_strTemp);
            }
        }



        private void BeldeViaCardNoFrm_KeyDown(object sender, KeyEventArgs e)
        {

            // The form's KeyPreview is set, so F1 is caught here even while a child control has
            // focus.
            if (e.KeyCode.ToString().ToLower() == "f1")
            {
                HelpContext.ShowHelp(this, TMFunction.EastRiverPersonCardDeal);
            }
        }

    }
}
