/*
 * Runs a card-management screen for personnel: a department tree and a card-state combo box narrow
 * a paged grid of people, and toolbar actions issue, report lost, restore, replace or return
 * attendance cards for the selected rows. Every reload goes through LoadData, which joins the tree
 * node, the state combo, the query filter or search text and the operator's department authority,
 * then asks EastRiverPerson for a row count and one page of rows. Each card action walks the
 * selected rows, checks per-person permission and the stored card state, and saves the new state.
 * When PubShareInfo.IsIC is set, issuing and returning also drive the card device, and the device
 * step is undone if the save fails; Rebrush then reloads the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using U8EastRiver.DLLinterface;
using UFIDA.U8.HR.Framework;
using UFIDA.U8.HR.Framework.Biz;
using UFIDA.U8.HR.Framework.Entity;
using UFIDA.U8.HR.Framework.EM;
using UFIDA.U8.HR.Win.Common;
using U8.HR.PR.MultiLan;
using UFIDA.U8.HR.BeldeVia.Biz;
using UFIDA.U8.HR.Framework.WinControls;

namespace UFIDA.U8.HR.BeldeVia.Win
{
    /// <summary>
    /// Hosted as a BaseControl, so the toolbar, button clicks and closing reach this class through
    /// the CreateToolbar, ToolBarClick and CloseEvent overrides; the tree, grid, pager, combo and
    /// search box themselves are built in InitializeComponent.
    /// </summary>
    public class BeldeViaPersonCardDealFrm : UFIDA.U8.HR.Win.Common.BaseControl
    {
        /// <summary>
        /// Designer container for components such as toolTip1; Dispose releases it together with
        /// the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// SQL WHERE fragment taken from the general filter dialog in Query. LoadData appends the
        /// department-authority clause to it only for the duration of one load and then puts the
        /// saved value back, so this field never keeps that clause between loads. Tree selection,
        /// the state combo and Rebrush all reset it to empty.
        /// </summary>
        private string filter = "";
        /// <summary>
        /// Free text from the search box, handed to GetDatas on every load. Only
        /// txtRefSearch_ButtonClick sets it; tree selection, the state combo, Query and Rebrush
        /// reset it to empty.
        /// </summary>
        private string sConditions = "";
        /// <summary>
        /// Tag of the selected department node, or empty when the root node is selected; it is
        /// passed as the first argument of both GetDatas calls in LoadData.
        /// </summary>
        private string nodeName = "";
        /// <summary>
        /// Card-device interface, created while the field initializers run, before the constructor
        /// body. It is only used on the IC path, where IssueCard and RecedeCard returning 0 is
        /// treated as success and any other value as failure.
        /// </summary>
        CardOperateInterFace currCardOperatInter = GetDeviceClass.GetCardClassByParam();
        /// <summary>
        /// True while Load binds the state combo. Binding and setting SelectedIndex both raise
        /// SelectedIndexChanged, and this flag keeps that handler from calling LoadData before the
        /// tree and pager are set up.
        /// </summary>
        private bool bFirstFlag = true;
        /// <summary>
        /// 卡号长度
        /// </summary>
        private int CardNoLen = 0;
        /// <summary>
        /// Shared scratch string for localized text; almost every method overwrites it, so its
        /// value must not be carried from one call to another.
        /// </summary>
        private string m_strTemp;
        /// <summary>
        /// Department authority list read in Load. LoadData fetches the authority again into a
        /// local of the same name, so this field is not what LoadData puts into the filter.
        /// </summary>
        private string _deptAuth;

        #region 构造函数
        /// <summary>
        /// Setup order: business object, then column settings, then the designer controls, then the
        /// card-number length; Load later depends on all four being ready.
        /// </summary>
        public BeldeViaPersonCardDealFrm(WinContext wtx )
            : base(wtx)
        {
            // The person business object serves every grid load, every person lookup and every
            // card save in this control.
            _person = new EastRiverPerson(base.WinContext.UserSession);
            // Column settings are keyed by the login's database name, user id, language and the
            // "hr_tm_BeldeViaPerson" key; LoadData uses them for the visible columns, the cell
            // loop and the sort order.
            _colset = new UFIDA.U8.HR.TM.Win.ColumnSetting((base.WinContext.U8Login as U8Login.clsLogin).UfDbName,
                (base.WinContext.U8Login as U8Login.clsLogin).cUserId, base.WinContext.UserSession.Language, "hr_tm_BeldeViaPerson");
            // The handler answers the ColumnSetting callback with a Yes/No prompt, and its result
            // decides whether changed widths are saved.
            _colset.ColumnWidthHasChanged += new TM.Win.ColumnWidthChangedEvent(_colset_ColumnWidthHasChanged);
            InitializeComponent();
            // The card-number length is read once here; issue and replacement later keep only the
            // last CardNoLen characters of a card number.
            EastRiverBaseQuery erByBiz = new EastRiverBaseQuery(base.WinContext.UserSession);
            this.CardNoLen = erByBiz.GetCardNoLen();
        }

        /// <summary>
        /// 列设置宽度已经改变，是否保存
        /// </summary>
        private bool _colset_ColumnWidthHasChanged()
        {
            // A Yes answer returns true so the changed widths are kept; any other answer returns
            // false.
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.162");//列设置宽度已经改变，是否保存
            string strTemp2 = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.163");//保存提示
            DialogResult result = MessageBoxEx.Show(m_strTemp, strTemp2,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Fills the status label, each grid column's header and tooltip, and the control title
        /// from language resources; Load runs it before anything else.
        /// </summary>
        private void iniRes()
        {
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaPersonCardDealFrm.label1.Text");//发卡状态
            label1.Text = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaPersonCardDealFrm.cpsn_num.Text");//人员编码
            cpsn_num.HeaderText = m_strTemp;
            cpsn_num.ToolTipText = m_strTemp;
            // The job-number header and tooltip take this fixed literal rather than a resource
            // key, so they read the same in every language.
            m_strTemp = "工号";
            jobnumber.HeaderText = m_strTemp;
            jobnumber.ToolTipText = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaPersonCardDealFrm.cpsn_name.Text");//人员姓名
            cpsn_name.HeaderText = m_strTemp;
            cpsn_name.ToolTipText = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaPersonCardDealFrm.cDept_num.Text");//部门
            cDept_num.HeaderText = m_strTemp;
            cDept_num.ToolTipText = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaPersonCardDealFrm.rPersonType.Text");//人员类别
            rPersonType.HeaderText = m_strTemp;
            rPersonType.ToolTipText = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaPersonCardDealFrm.vcardno.Text");//考勤卡号
            vcardno.HeaderText = m_strTemp;
            vcardno.ToolTipText = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaPersonCardDealFrm.denterunitdate.Text");//到职日期
            denterunitdate.HeaderText = m_strTemp;
            denterunitdate.ToolTipText = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaPersonCardDealFrm.dleavedate.Text");//离职日期
            dleavedate.HeaderText = m_strTemp;
            dleavedate.ToolTipText = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaPersonCardDealFrm.btaketm.Text");//是否考勤
            btaketm.HeaderText = m_strTemp;
            btaketm.ToolTipText = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaPersonCardDealFrm.CardState.Text");//发卡状态
            CardState.HeaderText = m_strTemp;
            CardState.ToolTipText = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaPersonCardDealFrm.Title.Text");//卡务管理
            // The same resource key also supplies the title used by Print, Preview and OutPut.
            base.Title = m_strTemp;
        }

        /// <summary>
        /// Load order matters: resources, authority, search key hook, state combo, tree, grid
        /// styling, toolbar state, pager and finally the first node selection.
        /// </summary>
        private void EastCardDeal_Load(object sender, EventArgs e)
        {
            #region 多语设置
            iniRes();
            #endregion
            // Department authority for the current operator, using the same call that LoadData
            // repeats on every load.
            _deptAuth = base.Permission.GetDptAuthForOperate(base.WinContext.UserSession.Operator,false);
            // Pressing Enter in the inner text box of the search control is routed to the same
            // handler as the search button.
            txtRefSearch.TextBox.KeyDown += new KeyEventHandler(TextBox_KeyDown);     
            // Removes the designer's placeholder items before the combo is bound to the card-state
            // table.
            cmbCardState.Items.Clear();            
            DataTable data = _person.RefCardState();
            for (int i = 0; i < data.Rows.Count; i++)
            {
               // Each row's description is replaced by the localized label for its code; a code
               // other than "0" to "3" gets an empty label from GetCardState.
               data.Rows[i]["vdescription"]=GetCardState(data.Rows[i]["ccodeid"].ToString());
               
            }
            //增加全部
            DataRow newRow = data.NewRow();
            // The appended "all" row has an empty code; it is added last and selected below, so
            // the first load passes an empty card state to GetDatas.
            newRow["ccodeid"] = "";
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.164"); //全部
            newRow["vdescription"] = m_strTemp;
            data.Rows.Add(newRow);
            // The flag surrounds binding and selection so the SelectedIndexChanged events they
            // raise do not trigger LoadData early.
            bFirstFlag = true;
            this.cmbCardState.DataSource = data;
            this.cmbCardState.DisplayMember = "vdescription";
            this.cmbCardState.ValueMember = "ccodeid";
            // Count - 1 is the index of the "all" row, for example index 4 when the table held
            // four state rows plus the added one.
            this.cmbCardState.SelectedIndex = data.Rows.Count-1;
            bFirstFlag = false;
            // The tree needs the user session on its DptTree object before LoadTree builds the
            // departments.
            DptTree tree = new DptTree();
            tree.UserSession = base.WinContext.UserSession;
            DptTrees.TreeObject = tree;
            DptTrees.LoadTree();
            // All ten columns get the read-only color; together with EditProgrammatically below,
            // users cannot edit cells, and the grid is only a selection list for the card actions.
            this.dGview.Columns["cPsn_Num"].DefaultCellStyle.BackColor = base.WinContext.WinStyle.TableReadOnlyColColor;
            this.dGview.Columns["jobnumber"].DefaultCellStyle.BackColor = base.WinContext.WinStyle.TableReadOnlyColColor;
            this.dGview.Columns["cPsn_Name"].DefaultCellStyle.BackColor = base.WinContext.WinStyle.TableReadOnlyColColor;
            this.dGview.Columns["cDept_num"].DefaultCellStyle.BackColor = base.WinContext.WinStyle.TableReadOnlyColColor;
            this.dGview.Columns["vcardno"].DefaultCellStyle.BackColor   = base.WinContext.WinStyle.TableReadOnlyColColor;
            this.dGview.Columns["btaketm"].DefaultCellStyle.BackColor = base.WinContext.WinStyle.TableReadOnlyColColor;
            this.dGview.Columns["rPersonType"].DefaultCellStyle.BackColor =base.WinContext.WinStyle.TableReadOnlyColColor;
            this.dGview.Columns["denterunitdate"].DefaultCellStyle.BackColor = base.WinContext.WinStyle.TableReadOnlyColColor;
            this.dGview.Columns["dleavedate"].DefaultCellStyle.BackColor = base.WinContext.WinStyle.TableReadOnlyColColor;
            this.dGview.Columns["CardState"].DefaultCellStyle.BackColor = base.WinContext.WinStyle.TableReadOnlyColColor;
            this.dGview.EditMode = DataGridViewEditMode.EditProgrammatically;
            
            // SetLayout indexes VoucherActionExs slots 0 to 13, so the toolbar array must already
            // be filled by CreateToolbar when Load runs.
            SetLayout();
            dGview.ColumnHeadersDefaultCellStyle.BackColor = base.WinContext.WinStyle.TableHeaderColor; ;
            dGview.BackgroundColor = base.WinContext.WinStyle.BackColor;
            dGview.ColumnHeadersHeight = base.WinContext.WinStyle.TableHeaderHeight;
            // Rows are added manually in LoadData, so automatic column generation stays off to
            // keep the designer columns only.
            dGview.AutoGenerateColumns = false;
            pager1.Init();
            DptTrees.Select();
            // With at least one department node, the first node is expanded and, if nothing is
            // selected yet, selected; setting SelectedNode raises AfterSelect, which clears the
            // filters and performs the first LoadData.
            if (DptTrees.Nodes.Count > 0)
            {
                DptTrees.Nodes[0].Expand();
                nodeName = "";
                filter = "";
                sConditions = "";
                txtRefSearch.Text = "";
                if (DptTrees.SelectedNode == null)
                {
                    DptTrees.SelectedNode = DptTrees.Nodes[0];
                }
            }
        }
        private void cmbCardState_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Column widths are saved before the base close runs, while the grid still exists.
        /// </summary>
        public override bool CloseEvent()
        {
            _colset.SaveColWidth(dGview);
            return base.CloseEvent();
        }

        /// <summary>
        /// Builds the toolbar into a 19-slot array of which slots 0 to 14 are filled. The third
        /// constructor argument is the action id that ToolBarClick switches on, so an id changed
        /// here must be changed there too, including the exact spelling "LocaTion".
        /// </summary>
        public override VoucherActionEx[] CreateToolbar()
        {
            this.VoucherActionExs = new VoucherActionEx[19];
            ActionDelegate el = new ActionDelegate(this);
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.165");//打印
            string strTemp2 = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.166");//打印提示
            // Print, Preview and Output all act on the current grid page through PrintHelper.
            this.VoucherActionExs[0] = new VoucherActionEx(m_strTemp, strTemp2, "Print", false,
               "Ctrl+P", "", "", el, VoucherActionType.none, null, 0);
            this.VoucherActionExs[0].Image = Icons.Print;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.167");//预览
            this.VoucherActionExs[1] = new VoucherActionEx(m_strTemp, m_strTemp, "Preview"//Preview
                , false, "", "", "", el, VoucherActionType.none, null, 1);
            this.VoucherActionExs[1].Image = Icons.Preview;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.168");//输出
            this.VoucherActionExs[2] = new VoucherActionEx(m_strTemp, m_strTemp, "Output"//Output
                , false, "", "", "", el, VoucherActionType.none, null, 2);
            this.VoucherActionExs[2].Image = Icons.Import;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.169");//查询
            strTemp2 = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.170");//查询提示
            this.VoucherActionExs[3] = new VoucherActionEx(m_strTemp, strTemp2, "Select",//Select
               false, "F3", "", "", el, VoucherActionType.none, null, 3);
            this.VoucherActionExs[3].Image = Icons.Query;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.171");//查找
            strTemp2 = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.172");//查找提示
            this.VoucherActionExs[4] = new VoucherActionEx(m_strTemp, strTemp2, "LocaTion",//Location
               false, "Ctrl+F3", "", "", el, VoucherActionType.none, null, 4);
            this.VoucherActionExs[4].Image = Icons.Location;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.173");//列设置
            this.VoucherActionExs[5] = new VoucherActionEx(m_strTemp, m_strTemp, "Column", false, "", "", "", el, VoucherActionType.none, null, 5);
            this.VoucherActionExs[5].Image = Icons.Column;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.174");//全选
            this.VoucherActionExs[6] = new VoucherActionEx(m_strTemp, m_strTemp, "CheckAll",	//SelectAll
               false, "", "", "", el, VoucherActionType.none, null, 6);
            this.VoucherActionExs[6].Image = Icons.SelectAll;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.175");//反选
            this.VoucherActionExs[7] = new VoucherActionEx(m_strTemp, m_strTemp, "CheckNone",//SelectNone
                false, "", "", "", el, VoucherActionType.none, null, 7);
            this.VoucherActionExs[7].Image = Icons.SelectNone;	
			m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.176");//发卡
            // The five card actions in slots 8 to 12 use VoucherActionType.splitter and are the
            // only slots SetLayout can disable.
            this.VoucherActionExs[8]= new VoucherActionEx(m_strTemp, m_strTemp, "Faka", false, "", 
                "TM070110", "TM070110", el, VoucherActionType.splitter, null, 8);
             this.VoucherActionExs[8].Image = Icons.Modify;
             m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.177");//挂失
             this.VoucherActionExs[9] = new VoucherActionEx(m_strTemp, m_strTemp, "Guashi", false, "",
                 "TM070120", "TM070120", el, VoucherActionType.splitter, null, 9);
             this.VoucherActionExs[9].Image = Icons.Lock;
             m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.178");//解挂
             this.VoucherActionExs[10] = new VoucherActionEx(m_strTemp, m_strTemp, "JieGua", false, "",
                 "TM070130", "TM070130", el, VoucherActionType.splitter, null, 9);
             this.VoucherActionExs[10].Image = Icons.Unlock;
             m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.179");//补卡
             this.VoucherActionExs[11] = new VoucherActionEx(m_strTemp, m_strTemp, "BuKa", false, "",
                 "TM070140", "TM070140", el, VoucherActionType.splitter, null, 10);
             this.VoucherActionExs[11].Image = Icons.Apply;
             m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.180");//退卡
             this.VoucherActionExs[12] = new VoucherActionEx(m_strTemp, m_strTemp, "TuiKa", false, "",
                "TM070150", "TM070150", el, VoucherActionType.splitter, null, 11);
             this.VoucherActionExs[12].Image = Icons.Cancel;
             m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.181");//刷新
            // Refresh clears the filter and search text and reloads; it maps to Rebrush.
            this.VoucherActionExs[13] = new VoucherActionEx(m_strTemp, m_strTemp, "rebrush", false,
               "", "", "", el, VoucherActionType.none, null, 15);
            this.VoucherActionExs[13].Image = Icons.Refresh;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.182");//帮助
            strTemp2 = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.183");//帮助提示
            // Help in slot 14 is never touched by SetLayout, so it keeps whatever enabled state
            // the constructor gives it.
            this.VoucherActionExs[14] = new VoucherActionEx(m_strTemp, strTemp2, "Help", false, "F1", "", "", el, VoucherActionType.none, null, 16);
            this.VoucherActionExs[14].Image = Icons.Help;         
            return this.VoucherActionExs;
        }
        #endregion

        /// <summary>
        /// Recomputes toolbar enabled states after each load or selection change and pushes them
        /// with RefreshToolBar.
        /// </summary>
        private void SetLayout()
        {
            EastRiverBaseQuery erBase = new EastRiverBaseQuery(base.WinContext.UserSession);
            // When GetUseOneCard returns true, cardDealEnabled is false and slots 8 to 12 (issue,
            // report lost, restore, replace, return) are greyed out; slots 0 to 7 and 13 are
            // always enabled.
            bool cardDealEnabled = !erBase.GetUseOneCard();
            this.VoucherActionExs[0].IsEnabled = true;
            this.VoucherActionExs[1].IsEnabled = true;
            this.VoucherActionExs[2].IsEnabled = true;
            this.VoucherActionExs[3].IsEnabled = true;
            this.VoucherActionExs[4].IsEnabled = true;
            this.VoucherActionExs[5].IsEnabled = true;
            this.VoucherActionExs[6].IsEnabled = true;
            this.VoucherActionExs[7].IsEnabled = true;
            this.VoucherActionExs[8].IsEnabled = cardDealEnabled;
            this.VoucherActionExs[9].IsEnabled = cardDealEnabled; ;
            this.VoucherActionExs[10].IsEnabled = cardDealEnabled;
            this.VoucherActionExs[11].IsEnabled = cardDealEnabled;
            this.VoucherActionExs[12].IsEnabled = cardDealEnabled;
            this.VoucherActionExs[13].IsEnabled = true;
            RefreshToolBar();
        }

        #region 工具栏处理
        /// <summary>
        /// Routes a toolbar action by its id to the matching private method; an unknown id does
        /// nothing and still returns true.
        /// </summary>
        public override bool ToolBarClick(UFIDA.U8.Portal.Framework.Actions.IAction action)
        {
            try
            {
                switch (action.Id)
                {
                    case "Print":
                        {
                            Print();
                            break;
                        }
                    case "Preview":
                        {
                            Preview();
                            break;
                        }
                    case "Output":
                        {
                            OutPut();
                            break;
                        }
                    case "Select":
                        {
                            Query();
                            break;
                        }
                    case "LocaTion":
                        {
                            LocaTion();
                            break;
                        }
                    case "Column":
                        {
                            Column();
                            break;
                        }
                    case "CheckAll":
                        {
                            CheckAll();
                            break;
                        }
                    case "CheckNone":
                        {
                            CheckNone();
                            break;
                        }
                    case "Faka":
                        {
                            Faka();
                            break;
                        }
                    case "Guashi":
                        {
                            Guashi();
                            break;
                        }
                    case "JieGua":
                        {
                            JieGua();
                            break;
                        }
                    case "BuKa":
                        {
                            BuKa();
                            break;
                        }
                    case "TuiKa":
                        {
                            TuiKa();
                            break;
                        }
                    case "rebrush":
                        {
                            Rebrush();
                            break;
                        }
                    case "Help":
                        {
                            Help();
                            break;
                        }
                   
                    default:
                        break;
                }
                // Returning true reports the click as handled once the chosen action finishes
                // without throwing.
                return true;
            }
            catch (System.Exception ex)
            {
                // Any exception from an action is shown in a message box and the click returns
                // false, so a failure inside a card action stops the rest of that action's loop.
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.184");//错误
                MessageBoxEx.Show(ex.Message, m_strTemp,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }

        private void Print()
        {
            // PrintHelper is keyed by this control's full type name, which Print, Preview and
            // OutPut share.
            UFIDA.U8.HR.Win.Common.PrintHelper ph = new UFIDA.U8.HR.Win.Common.PrintHelper(this.GetType().ToString());
            ph.UserSession = base.WinContext.UserSession;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaPersonCardDealFrm.Title.Text");//卡务管理
            // Prints the rows currently in the grid, which is one pager page, not the whole result
            // set.
            ph.Print(m_strTemp, this.dGview);
        }

        private void Preview()
        {
            UFIDA.U8.HR.Win.Common.PrintHelper ph = new UFIDA.U8.HR.Win.Common.PrintHelper(this.GetType().ToString());
            ph.UserSession = base.WinContext.UserSession;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaPersonCardDealFrm.Title.Text");//卡务管理
            ph.Preview(m_strTemp, this.dGview);
        }

        /// <summary>
        /// Same as Print but exports; any exception from the export is replaced by one localized
        /// error message instead of the exception text.
        /// </summary>
        private void OutPut()
        {
            try
            {
                UFIDA.U8.HR.Win.Common.PrintHelper ph = new UFIDA.U8.HR.Win.Common.PrintHelper(this.GetType().ToString());
                ph.UserSession = base.WinContext.UserSession;
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.Win.BeldeViaPersonCardDealFrm.Title.Text");//卡务管理
                ph.Export(m_strTemp, this.dGview);
            }
            catch
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.188");//导出错误
                MessageBoxEx.Show(m_strTemp, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Opens the general filter dialog for "HR_TM_BeldeViaPersonFilter". On confirmation its
        /// SQL WHERE text replaces filter, the search text is cleared and the grid reloads.
        /// </summary>
        private void Query()
        {
            try
            {
                UFGeneralFilter.FilterSrvClass cls = new UFGeneralFilter.FilterSrvClass();
                object strFilter = "";
                bool isUsed = false;   
                // strFilter and isUsed are passed by ref; when OpenFilter returns false, a
                // non-empty strFilter carries a message to show, while an empty one is treated as
                // a cancel.
                if (cls.OpenFilter(base.WinContext.U8Login, "HR_TM_BeldeViaPersonFilter", "", "", ref strFilter, ref isUsed))
                {
                    filter = cls.GetSQLWhere();
                    filter = filter + "";
                    sConditions = "";              
                    LoadData();
                    SetLayout();
                }
                else
                {
                    if (strFilter.ToString().Length > 0)
                    {
                        MessageBoxEx.Show(strFilter.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBoxEx.Show(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Searches only the rows loaded into dGview, that is, the current page.
        /// </summary>
        private void LocaTion()
        {
            UFIDA.U8.HR.Win.Common.GridSearcher gs = new UFIDA.U8.HR.Win.Common.GridSearcher(dGview);
            gs.ShowSearcer();
        }

        /// <summary>
        /// Reloads only when the column dialog returns true, because the visible columns or sort
        /// order used by LoadData may have changed.
        /// </summary>
        private void Column()
        {
            if (_colset.Show())
                LoadData();
        }

        /// <summary>
        /// Checks the selected tree node and selects every row on the current page; the card
        /// actions work on dGview.SelectedRows, so this selects the whole page for them.
        /// </summary>
        private void CheckAll()
        {
            this.DptTrees.SelectedNode.Checked = true;
            this.dGview.SelectAll();
            SetLayout();
        }

        /// <summary>
        /// Clearing the selection leaves the card actions with nothing to process; they then show
        /// their "select a person" prompt.
        /// </summary>
        private void CheckNone()
        {
            this.dGview.ClearSelection();
            SetLayout();
        }

        /// <summary>
        /// Clears the query filter and search text but keeps the selected department and card
        /// state, so those two still restrict the reload; each card action calls this at the end.
        /// </summary>
        private void Rebrush()
        {
            filter = "";
            sConditions = "";
            txtRefSearch.Text = "";
            LoadData();
        }

        /// <summary>
        /// Opens the help topic registered for this function.
        /// </summary>
        private void Help()
        {          
            HelpContext.ShowHelp(this, TMFunction.EastRiverPersonCardDeal);
        }        
        #endregion 

        #region txtSearchRef相关处理
        /// <summary>
        /// Only the Return key triggers a search; other keys are left to the text box.
        /// </summary>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txtRefSearch_ButtonClick(sender, e);
            }
        }

        /// <summary>
        /// The search text replaces any query filter, while the department node and state combo
        /// still apply.
        /// </summary>
        private void txtRefSearch_ButtonClick(object sender, EventArgs e)
        {
            sConditions = txtRefSearch.Text;
            filter ="";
            LoadData();
            SetLayout();
        }
        #endregion 

        /// <summary>
        /// The root node maps to an empty nodeName; any other node supplies its Tag, so every
        /// non-root node needs a Tag or ToString fails.
        /// </summary>
        private void DptTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
           if(e.Node.Parent == null)
           {
                nodeName = "";
           }
           else
            {
                nodeName = e.Node.Tag.ToString();
            }
            // A new department clears the query filter and search text before reloading.
            filter = "";
            sConditions = "";
            txtRefSearch.Text = "";
            LoadData();
            SetLayout();
        }

        /// <summary>
        /// The pager already holds the new PageIndex when this fires, and LoadData reads it from
        /// there.
        /// </summary>
        private void pager1_PageChanged(object sender, EventArgs e)
        {
            LoadData();
            SetLayout();
        }

        private void cmbCardState_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the reloads raised while Load is still binding the combo.
            if (!bFirstFlag)
            {
                filter = "";
                sConditions = "";
                txtRefSearch.Text = "";
                LoadData();
                SetLayout();
            }
        }

        /// <summary>
        /// Persons on the current page, each an hr_hi_person, as returned by the paged GetDatas
        /// call.
        /// </summary>
        private ArrayList Persons;
        /// <summary>
        /// Person business object shared with the card-number dialog, which receives it by ref.
        /// </summary>
        private UFIDA.U8.HR.BeldeVia.Biz.EastRiverPerson _person;
        /// <summary>
        /// Column settings created in the constructor; they drive grid columns, the cell loop, sort
        /// order and width saving.
        /// </summary>
        private UFIDA.U8.HR.TM.Win.ColumnSetting _colset;

        /// <summary>
        /// 数据加载
        /// </summary>
        private void LoadData()
        {          
            // Column settings are applied first so the grid has every column that the cell loop
            // below writes into.
            _colset.SetDataViewColumn(ref dGview);
            // Authority is read again on each load, so a change in the operator's rights shows up
            // at the next reload.
            string _deptAuth = this.Permission.GetDptAuthForOperate(this.WinContext.UserSession.Operator, false);
            // The caller's filter is kept here and restored at the end, so the authority clause is
            // never appended twice across loads.
            string queryFilter = filter;
            // Example: with an empty filter and an authority list of '01','02', the text becomes "
            // hr_hi_person.cDept_num in('01','02')"; with a filter X it becomes "X and
            // hr_hi_person.cDept_num in('01','02')".
            if (filter == "")
                filter = " hr_hi_person.cDept_num in(" + _deptAuth + ")";
            else
                filter = filter + " and hr_hi_person.cDept_num in(" + _deptAuth + ")";
            // The four-argument GetDatas gives the total record count for the pager; the
            // seven-argument call below returns only the rows for PageSize and PageIndex, ordered
            // by the column settings.
            pager1.RecordTotal = _person.GetDatas(nodeName, cmbCardState.SelectedValue.ToString(),
                filter, sConditions);
            Persons = _person.GetDatas(nodeName, cmbCardState.SelectedValue.ToString(), filter,
                 sConditions, pager1.PageSize, pager1.PageIndex, _colset.GetOrderString());
            // The grid is cleared and then sized to exactly one row per returned person; an empty
            // or null result leaves it empty.
            dGview.Rows.Clear();
            if (Persons != null && Persons.Count > 0)
            {
                dGview.Rows.Add(Persons.Count);
                for (int i = 0; i < Persons.Count; i++)
                {
                    hr_hi_person p = (hr_hi_person)Persons[i];
                    // Cells are filled by column field name from the settings, so a configured
                    // field missing from a person's Items shows as an empty string.
                    for (int j = 0; j < _colset.ColCount; j++)
                    {
                        U8ColumnSet.clsCol col = _colset[j];
                        // The card-state field is stored as a code, so its Value is turned into a
                        // localized label; every other field shows its display Text.
                        if (col.cFld.ToLower() == "cardstate")
                            dGview.Rows[i].Cells[col.cFld].Value =
                                p.Items[col.cFld] == null ? "" : GetCardState(p.Items[col.cFld].Value.ToString());
                        else
                            dGview.Rows[i].Cells[col.cFld].Value = p.Items[col.cFld] == null ? "" : p.Items[col.cFld].Text.ToString();
                    }
                }
            }
            // Restores the filter saved at the start of the load.
            filter = queryFilter;
            dGview.Refresh();
        }

        /// <summary>
        /// 根据值取得文本
        /// </summary>
        /// <param name="cardstate"></param>
        /// <returns></returns>
        private string GetCardState(string cardstate)
        {//"0":未发卡,"1":正式卡,"2":挂失,"3":停用
            // Codes "0" to "3" map to their localized labels; any other code, including an empty
            // one, falls through and returns an empty string.
            string scardstate = "";
            switch (cardstate)
            {
                case "0"://未发卡
                    scardstate =MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.0011");
                    break;
                case "1"://正式卡
                    scardstate = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.0012");
                    break;
                case "2"://挂失
                    scardstate = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.0013");
                    break;
                case "3"://退卡
                    scardstate = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.0014");
                    break;
            }
            return scardstate;
        }

        #region 发卡
        private void Faka()
        {
            // Only the visible search text is cleared; sConditions keeps its value until Rebrush
            // at the end of the loop.
            txtRefSearch.Text = "";
            // The count is taken once, and each selected row is then read by index.
            int cel = dGview.SelectedRows.Count;//被选中的条数
            if (dGview.SelectedRows.Count > 0)
            {
                    for (int i = 0; i < cel; i++)
                    {
                        // The person is re-read from storage by code, so the state checks use
                        // stored values rather than grid text.
                        hr_hi_person p = _person.GetPerson(dGview.SelectedRows[i].Cells["cPsn_Num"].Value.ToString());
                        // Persons outside the operator's personal authority are skipped with a
                        // message naming them.
                        if (this.Permission.SinglePersonHaveAuth(dGview.SelectedRows[i].Cells["cPsn_Num"].Value.ToString()))
                        {
                            int iState = 0;
                            // A missing state counts as 0.
                            if (p.CardState.Value != null)
                            {
                                iState = int.Parse((String)p.CardState.Value);
                            }
                            else
                            {
                                iState = 0;
                            }
                            // Only state 0 or state 3 can be issued; for example a person in state
                            // "2" gets message 191 and the loop moves on.
                            if ((iState != 0) && (iState != 3))
                            {
                                m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.191", p.cPsn_Name.Text);
                                MessageBoxEx.Show(m_strTemp);  
                            }
                            else
                            {
                                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.192");
                                // The dialog receives the business object and person by ref; the
                                // card number used afterwards is read from p.vCardNo, so it comes
                                // from this dialog. Any result other than OK skips this person.
                                BeldeViaCardNoFrm kahao = new BeldeViaCardNoFrm(base.WinContext, ref _person, ref p, m_strTemp);
                                if (kahao.ShowDialog() != DialogResult.OK)
                                {
                                    continue;
                                }
                                U8EastRiver.RfidSystem.CardClass.Card card = new U8EastRiver.RfidSystem.CardClass.Card();
                                card.Cardno = p.vCardNo.Value.ToString();
                                card.Name = p.cPsn_Name.Value.ToString();
                                card.Overpwd = "123456";
                                // In IC mode the physical card is written before saving; otherwise
                                // only the stored record changes.
                                if (U8EastRiver.Commshare.PubShareInfo.IsIC)
                                {
                                    m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.193", card.Name);
                                    // Answering No returns from Faka at once, so remaining
                                    // selected persons are not processed and Rebrush is not
                                    // reached.
                                    DialogResult r = MessageBoxEx.Show( m_strTemp, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    if (r == DialogResult.Yes)
                                    {
                                    }
                                    else
                                    {
                                        return;
                                    }
                                    //IC卡读卡              
                                    if ((currCardOperatInter.IssueCard(card) == 0))
                                    {
                                        string strtr = card.Cardno;
                                        // Only the last CardNoLen characters are stored; for
                                        // example "A0004711" with CardNoLen 4 gives Substring(4,
                                        // 4) = "4711".
                                        strtr = strtr.Substring(strtr.Length - CardNoLen, CardNoLen);
                                        p.vCardNo.Value = strtr;
                                        // State "1" is written together with the shortened card
                                        // number in one SaveData call.
                                        p.CardState.Value = "1";
                                        if (_person.SaveData(p))
                                        {
                                            m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.194", card.Name);
                                            MessageBoxEx.Show(m_strTemp);
                                            // ClearCard is called with the trimmed person code and
                                            // stored card number only after a successful save.
                                            _person.ClearCard(p.cPsn_Num.Value.ToString().Trim(), p.vCardNo.Value.ToString().Trim());
                                        }
                                        else
                                        {
                                            //退卡
                                            if (currCardOperatInter.RecedeCard(card) != 0)
                                            {
                                                currCardOperatInter.RecedeCard(card);
                                            }
                                            m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.195", card.Name);
                                            MessageBoxEx.Show(m_strTemp);
                                        }
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }
                                else
                                {
                                    // The non-IC path only updates the record; a failed save shows
                                    // no message here.
                                    String strtr1 = card.Cardno;
                                    strtr1 = strtr1.Substring(strtr1.Length - CardNoLen, CardNoLen);
                                    p.vCardNo.Value = strtr1;
                                    p.CardState.Value = "1";
                                    if (_person.SaveData(p))
                                    {
                                        m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.194", card.Name);
                                        MessageBoxEx.Show(m_strTemp);
                                        _person.ClearCard(p.cPsn_Num.Value.ToString().Trim(), p.vCardNo.Value.ToString().Trim());
                                    }
                                }
                                // A beep follows each person who reached the issue step in either
                                // mode, even when the save failed.
                                Console.Beep();
                            }
                        }
                        else
                        {
                            // Message 0001 is formatted with the person's name and code from the
                            // grid row.
                            m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.0001", dGview.SelectedRows[i].Cells["cPsn_name"].Value.ToString(), dGview.SelectedRows[i].Cells["cPsn_Num"].Value.ToString());
                            MessageBoxEx.Show(m_strTemp);
                        }
                    }                 
                    // Rebrush reloads the grid so the new states show, and clears the search text
                    // for the next action.
                    Rebrush();
            }
            else
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.189");//请选择人员!
                string stemp=MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.190");//提示
                MessageBoxEx.Show(m_strTemp,stemp, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        #region 挂失
        /// <summary>
        /// Reporting a lost card changes stored state only: state 1 becomes 2, and no device call
        /// is made in either mode.
        /// </summary>
        private void Guashi()
        {
            txtRefSearch.Text = "";
            int cel = dGview.SelectedRows.Count;//被选中的条数
            if (dGview.SelectedRows.Count > 0)
            {
                    for (int i = 0; i < cel; i++)
                    {
                        hr_hi_person p = _person.GetPerson(dGview.SelectedRows[i].Cells["cPsn_Num"].Value.ToString());
                        if (this.Permission.SinglePersonHaveAuth(dGview.SelectedRows[i].Cells["cPsn_Num"].Value.ToString()))
                        {
                            int iState = 0;
                            if (p.CardState.Value != null)
                            {
                                iState = int.Parse((String)p.CardState.Value);
                            }
                            else
                            {
                                iState = 0;
                            }
                            // A missing state gets message 198 and any state other than 1 gets
                            // message 199; only a person holding a normal card (state 1)
                            // continues.
                            if (p.CardState.Value == null)
                            {
                                m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.198", p.cPsn_Name.Text);
                                MessageBoxEx.Show(m_strTemp);
                            }
                            else if (iState != 1)
                            {
                                m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.199", p.cPsn_Name.Text);
                                MessageBoxEx.Show(m_strTemp);
                            }
                            else
                            {
                                // The card object is built only to supply the person's name to the
                                // result messages.
                                U8EastRiver.RfidSystem.CardClass.Card card = new U8EastRiver.RfidSystem.CardClass.Card();
                                card.Cardno = p.vCardNo.Text;
                                card.Name = p.cPsn_Name.Text;
                                card.Overpwd = "123456";
                                // The state is set to "2" on the person before saving; success and
                                // failure each show their own message.
                                p.CardState.Value = "2";
                                if (_person.SaveData(p))
                                {
                                    m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.200", card.Name);
                                    MessageBoxEx.Show(m_strTemp);
                                }
                                else
                                {
                                    m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.201", card.Name);
                                    MessageBoxEx.Show(m_strTemp);
                                }
                                Console.Beep();
                            }
                        }
                        else
                        {
                            m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.0001", dGview.SelectedRows[i].Cells["cPsn_name"].Value.ToString(), dGview.SelectedRows[i].Cells["cPsn_Num"].Value.ToString());
                            MessageBoxEx.Show(m_strTemp);
                        }
                    }
                    // Reloads after the loop; no path in this action returns early, so every
                    // selected row is visited.
                    Rebrush();
            }
            else
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.196");//请选择人员!
                string strTemp=MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.197");//提示
                MessageBoxEx.Show(m_strTemp, strTemp, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        #region 解挂
        /// <summary>
        /// Restoring a lost card is the reverse of Guashi: only state 2 returns to 1, again without
        /// any device call.
        /// </summary>
        private void JieGua()
        {
            txtRefSearch.Text = "";
            int cel = dGview.SelectedRows.Count;//被选中的条数
            if (dGview.SelectedRows.Count > 0)
            {
                    for (int i = 0; i < cel; i++)
                    {
                        hr_hi_person p = _person.GetPerson(dGview.SelectedRows[i].Cells["cPsn_Num"].Value.ToString());
                        if (this.Permission.SinglePersonHaveAuth(dGview.SelectedRows[i].Cells["cPsn_Num"].Value.ToString()))
                        {
                            int iState = 0;
                            if (p.CardState.Value != null)
                            {
                                iState = int.Parse((String)p.CardState.Value);
                            }
                            else
                            {
                                iState = 0;
                            }
                            // A missing state gets message 204 and any state other than 2 gets
                            // message 205.
                            if (p.CardState.Value == null)
                            {
                                m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.204", p.cPsn_Name.Text);
                                MessageBoxEx.Show(m_strTemp);
                            }
                            else if (iState != 2)
                            {
                                m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.205", p.cPsn_Name.Text);
                                MessageBoxEx.Show(m_strTemp);
                            }
                            else
                            {
                                U8EastRiver.RfidSystem.CardClass.Card card = new U8EastRiver.RfidSystem.CardClass.Card();
                                card.Cardno = p.vCardNo.Text;
                                card.Name = p.cPsn_Name.Text;
                                card.Overpwd = "123456";
                                // State "1" is written back on the re-read person; the card number
                                // is left as it is.
                                p.CardState.Value = "1";
                                if (_person.SaveData(p))
                                {
                                    m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.206", card.Name);
                                    MessageBoxEx.Show(m_strTemp);
                                }
                                else
                                {
                                    m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.207", card.Name);
                                    MessageBoxEx.Show(m_strTemp);
                                }
                                Console.Beep();
                            }
                        }
                        else
                        {
                            m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.0001", dGview.SelectedRows[i].Cells["cPsn_name"].Value.ToString(), dGview.SelectedRows[i].Cells["cPsn_Num"].Value.ToString());
                           MessageBoxEx.Show(m_strTemp);
                        }
                    }
                    // Every selected row is visited before this reload, since nothing in the loop
                    // returns early.
                    Rebrush();
            }
            else
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.202");//请选择人员!
                string strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.203");//提示
                MessageBoxEx.Show(m_strTemp, strTemp, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        #region 补卡
        /// <summary>
        /// Card replacement is allowed only from state 2. It records the old number, takes a new
        /// one, and stores the change through AddBuKaRecord instead of SaveData.
        /// </summary>
        private void BuKa()
        {
            txtRefSearch.Text = "";
            int cel = dGview.SelectedRows.Count;//被选中的条数
            if (dGview.SelectedRows.Count > 0)
            {
                    for (int i = 0; i < cel; i++)
                    {
                        hr_hi_person p = _person.GetPerson(dGview.SelectedRows[i].Cells["cPsn_Num"].Value.ToString());
                        if (this.Permission.SinglePersonHaveAuth(dGview.SelectedRows[i].Cells["cPsn_Num"].Value.ToString()))
                        {
                            int iState = 0;
                            if (p.CardState.Value != null)
                            {
                                iState = int.Parse((String)p.CardState.Value);
                            }
                            else
                            {
                                iState = 0;
                            }
                            // A missing state counts as 0 and so fails this check with message
                            // 210; there is no separate message for a missing state here.
                            if (iState != 2)
                            {
                                m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.210", p.cPsn_Name.Text);
                                MessageBoxEx.Show(m_strTemp);
                            }
                            else
                            {
                                String oldCardNo = "";
                                try
                                {
                                    // The old number is parsed as an integer and re-formatted with
                                    // PubShareInfo.CardFormat; if either step throws, message 211
                                    // is shown and only this person is skipped.
                                    oldCardNo = String.Format(U8EastRiver.Commshare.PubShareInfo.CardFormat, int.Parse(p.vCardNo.Value.ToString()));
                                }
                                catch (System.Exception)
                                {
                                    m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.211", p.cPsn_Name.Text);
                                    MessageBoxEx.Show(m_strTemp);
                                    continue;
                                }

                                U8EastRiver.RfidSystem.CardClass.Card card = new U8EastRiver.RfidSystem.CardClass.Card();

                                // The proposed new number from GetNextCardNO is put on the person
                                // before the dialog opens, so the dialog starts with it.
                                card.Cardno = _person.GetNextCardNO();
                                p.vCardNo.Value = card.Cardno;

                                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.212");
                                BeldeViaCardNoFrm frm = new BeldeViaCardNoFrm(base.WinContext, ref _person, ref p, m_strTemp);
                                // Any result other than OK skips this person and keeps the old
                                // number in storage, since nothing has been saved yet.
                                if (frm.ShowDialog() != DialogResult.OK)                    //是否继续补卡
                                {
                                    continue;
                                }

                                // A null number from GetNextCardNO stops the whole method with
                                // message 213, before Rebrush.
                                if (card.Cardno == null)
                                {
                                    m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.213");//没有提供的卡,需要检查卡表！
                                    MessageBoxEx.Show(m_strTemp);
                                    return;
                                }

                                // The number is re-read from the person because the dialog may
                                // have changed it.
                                card.Cardno = p.vCardNo.Value.ToString();

                                string strtr = card.Cardno;
                                // The person keeps only the last CardNoLen characters, while
                                // card.Cardno keeps the full number written to the device;
                                // "A0004711" with CardNoLen 4 stores "4711".
                                strtr = strtr.Substring(strtr.Length - CardNoLen, CardNoLen);
                                p.vCardNo.Value = strtr;

                                card.Name = p.cPsn_Name.Value.ToString();
                                card.Overpwd = "123456";
                                if (U8EastRiver.Commshare.PubShareInfo.IsIC)
                                {
                                    m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.214", card.Name);
                                    DialogResult r = MessageBoxEx.Show(m_strTemp, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    if (r == DialogResult.Yes)
                                    {
                                    }
                                    else
                                    {
                                        // Answering No returns from BuKa, so later selected
                                        // persons are not processed and no reload happens.
                                        return;
                                    }
                                    //IC卡读卡 
                                    /* 
                                    * 补卡时也需要发卡
                                    */
                                    if ((currCardOperatInter.IssueCard(card) == 0))
                                    {
                                        p.CardState.Value = "1";
                                        // AddBuKaRecord receives the updated person and the
                                        // formatted old number; a true result shows success and
                                        // calls ClearCard with the stored values.
                                        if (_person.AddBuKaRecord(p, oldCardNo))//判断是否可以补卡
                                        {
                                            m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.215", card.Name);
                                            MessageBoxEx.Show(m_strTemp);
                                            _person.ClearCard(p.cPsn_Num.Value.ToString().Trim(), p.vCardNo.Value.ToString().Trim());
                                        }
                                        else
                                        {
                                            //退卡
                                            if (currCardOperatInter.RecedeCard(card) != 0)
                                            {
                                                currCardOperatInter.RecedeCard(card);
                                            }
                                            m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.216", card.Name);
                                            MessageBoxEx.Show(m_strTemp);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }
                                else
                                {
                                    // The non-IC path only records the replacement; a false result
                                    // shows no message.
                                    p.CardState.Value = "1";
                                    if (_person.AddBuKaRecord(p, oldCardNo))//判断是否可以补卡
                                    {
                                        m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.215", card.Name);
                                        MessageBoxEx.Show(m_strTemp);
                                        _person.ClearCard(p.cPsn_Num.Value.ToString().Trim(), p.vCardNo.Value.ToString().Trim());
                                    }
                                }
                                // A beep follows each person who reached the replacement step.
                                Console.Beep();
                            }
                        }
                        else
                        {
                            m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.0001", dGview.SelectedRows[i].Cells["cPsn_name"].Value.ToString(), dGview.SelectedRows[i].Cells["cPsn_Num"].Value.ToString());
                            MessageBoxEx.Show(m_strTemp);
                        }
                    }
                    Rebrush();
            }
            else
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.208");//请选择人员!
                string strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.209");//提示
                MessageBoxEx.Show(m_strTemp, strTemp, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        #region 退卡
        /// <summary>
        /// Returning a card is allowed only from state 1 and sets state 3, which Faka accepts again
        /// for reissue.
        /// </summary>
        private void TuiKa()
        {
            txtRefSearch.Text = "";
            int cel = dGview.SelectedRows.Count;//被选中的条数
            if (dGview.SelectedRows.Count > 0)
            {
                    for (int i = 0; i < cel; i++)
                    {
                        hr_hi_person p = _person.GetPerson(dGview.SelectedRows[i].Cells["cPsn_Num"].Value.ToString());
                        if (this.Permission.SinglePersonHaveAuth(dGview.SelectedRows[i].Cells["cPsn_Num"].Value.ToString()))
                        {
                            int iState = 0;
                            if (p.CardState.Value != null)
                            {
                                iState = int.Parse((String)p.CardState.Value);
                            }
                            else
                            {
                                iState = 0;
                            }
                            // A missing state gets message 219 and any state other than 1 gets
                            // message 220.
                            if (p.CardState.Value == null)
                            {
                                m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.219", p.cPsn_Name.Text);
                                MessageBoxEx.Show(m_strTemp);
                            }
                            else if (iState != 1)
                            {
                                m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.220", p.cPsn_Name.Text);
                                MessageBoxEx.Show(m_strTemp);
                            }
                            else
                            {
                                U8EastRiver.RfidSystem.CardClass.Card card = new U8EastRiver.RfidSystem.CardClass.Card();
                                card.Cardno = p.vCardNo.Value.ToString();
                                card.Name = p.cPsn_Name.Value.ToString();
                                card.Overpwd = "123456";
                                // The name is kept in its own variable for the success message,
                                // separate from m_strTemp.
                                String strTemp = card.Name;
                                if (U8EastRiver.Commshare.PubShareInfo.IsIC)
                                {
                                    m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.221", card.Name);
                                    DialogResult r = MessageBoxEx.Show(m_strTemp, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    // Answering No returns from TuiKa, so the rest of the
                                    // selection is not processed and the grid is not reloaded.
                                    if (r == DialogResult.Yes)
                                    {
                                    }
                                    else
                                    {
                                        return;
                                    }
                                    //IC卡读卡                                  
                                    if ((currCardOperatInter.RecedeCard(card) == 0))
                                    {
                                        p.CardState.Value = "3";
                                        if (_person.SaveData(p))
                                        {
                                            m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.222", strTemp);
                                            MessageBoxEx.Show(m_strTemp);
                                        }
                                        else
                                        {
                                            //重新发卡
                                            if (currCardOperatInter.IssueCard(card) != 0)
                                            {
                                                currCardOperatInter.IssueCard(card);
                                            }
                                            m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.223", card.Name);
                                            MessageBoxEx.Show(m_strTemp);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }
                                else
                                {
                                    // The non-IC path only writes state "3"; a failed save shows
                                    // no message.
                                    p.CardState.Value = "3";
                                    if (_person.SaveData(p))
                                    {
                                        m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.222", strTemp);
                                        MessageBoxEx.Show(m_strTemp);
                                    }
                                }
                                // A beep follows each person who reached the return step.
                                Console.Beep();
                            }
                        }
                        else
                        {
                            m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.0001", dGview.SelectedRows[i].Cells["cPsn_name"].Value.ToString(), dGview.SelectedRows[i].Cells["cPsn_Num"].Value.ToString());
                            MessageBoxEx.Show(m_strTemp);
                        }
                    }
                    Rebrush();
            }
            else
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.217");//请选择人员！
                string strTemp2 = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.BeldeViaPersonCardDealFrm.218");//提示
                MessageBoxEx.Show(m_strTemp, strTemp2, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        /// <summary>
        /// Repeats the AfterSelect logic for the currently selected node on any mouse click, so
        /// clicking the node that is already selected still reloads; a click that changes the
        /// selection reloads through both handlers.
        /// </summary>
        private void DptTrees_MouseClick(object sender, MouseEventArgs e)
        {
            if (DptTrees.SelectedNode == null)
                return;
            // Wraps the selected node in event arguments to reuse the same root/Tag rule as
            // DptTree_AfterSelect.
            TreeViewEventArgs _e = new TreeViewEventArgs(DptTrees.SelectedNode);
            if (_e.Node.Parent == null)
            {
                nodeName = "";
            }
            else
            {
                nodeName = _e.Node.Tag.ToString();
            }
            filter = "";
            sConditions = "";
            txtRefSearch.Text = "";
            LoadData();
            SetLayout();
        }

        /// <summary>
        /// Standard designer dispose: the components container is released only on explicit
        /// disposal, then the base control disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// Designer layout: tree on the left of a split container, grid and pager on the right, and
        /// a top panel with the state combo and search box. The grid columns' Name values (for
        /// example "cPsn_Num") differ in case from their field names, and the code looks columns up
        /// by Name. The CardState column has no DataPropertyName because LoadData fills it through
        /// GetCardState. The pager's RecordTotal of 100 and the combo's "Code"/"Name" items are
        /// placeholders that LoadData and Load replace.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.DptTrees = new UFIDA.U8.HR.Framework.WinControls.MyTreeView();
            this.pager1 = new UFIDA.U8.HR.Framework.WinControls.Pager();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtRefSearch = new UFIDA.U8.HR.Framework.WinControls.TextBoxRef();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbCardState = new System.Windows.Forms.ComboBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dGview = new System.Windows.Forms.DataGridView();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cpsn_num = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.jobnumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cpsn_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cDept_num = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rPersonType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vcardno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.denterunitdate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dleavedate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btaketm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CardState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGview)).BeginInit();
            this.SuspendLayout();
            // 
            // DptTrees
            // 
            this.DptTrees.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DptTrees.HideSelection = false;
            this.DptTrees.IsDelayLoad = false;
            this.DptTrees.Location = new System.Drawing.Point(0, 0);
            this.DptTrees.Name = "DptTrees";
            this.DptTrees.Size = new System.Drawing.Size(125, 489);
            this.DptTrees.TabIndex = 3;
            this.DptTrees.TreeLoadMode = UFIDA.U8.HR.Framework.WinControls.TreeLoadMode.All;
            this.DptTrees.TreeObject = null;
            this.DptTrees.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DptTrees_MouseClick);
            this.DptTrees.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.DptTree_AfterSelect);
            // 
            // pager1
            // 
            this.pager1.Custom = true;
            this.pager1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pager1.Location = new System.Drawing.Point(0, 457);
            this.pager1.Name = "pager1";
            this.pager1.PageIndex = 1;
            this.pager1.PageSize = 20;
            this.pager1.RecordTotal = 100;
            this.pager1.Size = new System.Drawing.Size(721, 32);
            this.pager1.TabIndex = 5;
            this.pager1.PageChanged += new System.EventHandler(this.pager1_PageChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtRefSearch);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(657, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(192, 40);
            this.panel2.TabIndex = 1;
            // 
            // txtRefSearch
            // 
            this.txtRefSearch.Location = new System.Drawing.Point(10, 8);
            this.txtRefSearch.Margin = new System.Windows.Forms.Padding(0);
            this.txtRefSearch.MaximumSize = new System.Drawing.Size(2000, 21);
            this.txtRefSearch.Name = "txtRefSearch";
            this.txtRefSearch.Size = new System.Drawing.Size(175, 21);
            this.txtRefSearch.TabIndex = 3;
            this.txtRefSearch.TextBoxType = UFIDA.U8.HR.Framework.WinControls.TextBoxType.Search;
            this.txtRefSearch.Value = "";
            this.txtRefSearch.ButtonClick += new System.EventHandler(this.txtRefSearch_ButtonClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cmbCardState);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 41);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(849, 40);
            this.panel1.TabIndex = 23;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "发卡状态";
            // 
            // cmbCardState
            // 
            this.cmbCardState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCardState.FormattingEnabled = true;
            this.cmbCardState.Items.AddRange(new object[] {
            "Code",
            "Name"});
            this.cmbCardState.Location = new System.Drawing.Point(128, 9);
            this.cmbCardState.Name = "cmbCardState";
            this.cmbCardState.Size = new System.Drawing.Size(145, 20);
            this.cmbCardState.TabIndex = 2;
            this.cmbCardState.SelectedIndexChanged += new System.EventHandler(this.cmbCardState_SelectedIndexChanged);
            this.cmbCardState.TextChanged += new System.EventHandler(this.cmbCardState_TextChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 81);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.DptTrees);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dGview);
            this.splitContainer1.Panel2.Controls.Add(this.pager1);
            this.splitContainer1.Size = new System.Drawing.Size(849, 489);
            this.splitContainer1.SplitterDistance = 125;
            this.splitContainer1.SplitterWidth = 3;
            this.splitContainer1.TabIndex = 24;
            // 
            // dGview
            // 
            this.dGview.AllowUserToAddRows = false;
            this.dGview.AllowUserToDeleteRows = false;
            this.dGview.AllowUserToResizeRows = false;
            this.dGview.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGview.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dGview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dGview.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cpsn_num,
            this.jobnumber,
            this.cpsn_name,
            this.cDept_num,
            this.rPersonType,
            this.vcardno,
            this.denterunitdate,
            this.dleavedate,
            this.btaketm,
            this.CardState});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dGview.DefaultCellStyle = dataGridViewCellStyle2;
            this.dGview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGview.Location = new System.Drawing.Point(0, 0);
            this.dGview.Name = "dGview";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dGview.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dGview.RowHeadersVisible = false;
            this.dGview.RowTemplate.Height = 23;
            this.dGview.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGview.Size = new System.Drawing.Size(721, 457);
            this.dGview.TabIndex = 4;
            // 
            // cpsn_num
            // 
            this.cpsn_num.DataPropertyName = "cpsn_num";
            this.cpsn_num.HeaderText = "人员编码";
            this.cpsn_num.Name = "cPsn_Num";
            // 
            // jobnumber
            // 
            this.jobnumber.DataPropertyName = "jobnumber";
            this.jobnumber.HeaderText = "工号";
            this.jobnumber.Name = "jobnumber";
            // 
            // cpsn_name
            // 
            this.cpsn_name.DataPropertyName = "cpsn_name";
            this.cpsn_name.HeaderText = "人员姓名";
            this.cpsn_name.Name = "cPsn_Name";
            // 
            // cDept_num
            // 
            this.cDept_num.DataPropertyName = "cDept_num";
            this.cDept_num.HeaderText = "部门";
            this.cDept_num.Name = "cDept_num";
            this.cDept_num.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // rPersonType
            // 
            this.rPersonType.DataPropertyName = "rPersonType";
            this.rPersonType.HeaderText = "人员类别";
            this.rPersonType.Name = "rPersonType";
            this.rPersonType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // vcardno
            // 
            this.vcardno.DataPropertyName = "vcardno";
            this.vcardno.HeaderText = "考勤卡号";
            this.vcardno.Name = "vcardno";
            // 
            // denterunitdate
            // 
            this.denterunitdate.DataPropertyName = "denterunitdate";
            this.denterunitdate.HeaderText = "到职日期";
            this.denterunitdate.Name = "denterunitdate";
            // 
            // dleavedate
            // 
            this.dleavedate.DataPropertyName = "dleavedate";
            this.dleavedate.HeaderText = "离职日期";
            this.dleavedate.Name = "dleavedate";
            // 
            // btaketm
            // 
            this.btaketm.DataPropertyName = "btaketm";
            this.btaketm.HeaderText = "是否考勤";
            this.btaketm.Name = "btaketm";
            // 
            // CardState
            // 
            this.CardState.HeaderText = "发卡状态";
            this.CardState.Name = "CardState";
            // 
            // BeldeViaPersonCardDealFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.Name = "BeldeViaPersonCardDealFrm";
            this.Size = new System.Drawing.Size(849, 570);
            this.Title = "卡务管理";
            this.Load += new System.EventHandler(this.EastCardDeal_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGview)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Department tree; AfterSelect and MouseClick both set nodeName and reload.
        /// </summary>
        private UFIDA.U8.HR.Framework.WinControls.MyTreeView DptTrees;
        /// <summary>
        /// Pager supplying PageSize and PageIndex to LoadData and receiving RecordTotal from it.
        /// </summary>
        private UFIDA.U8.HR.Framework.WinControls.Pager pager1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Search box whose button and Enter key set sConditions.
        /// </summary>
        private UFIDA.U8.HR.Framework.WinControls.TextBoxRef txtRefSearch;
        /// <summary>
        /// Person grid with full-row selection; its SelectedRows are the input of every card
        /// action.
        /// </summary>
        private System.Windows.Forms.DataGridView dGview;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Card-state filter bound in Load; its SelectedValue is the state code passed to GetDatas,
        /// empty for "all".
        /// </summary>
        private System.Windows.Forms.ComboBox cmbCardState;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Grid column fields; lookups in code go through each column's Name, not the field name.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn cpsn_num;
        private System.Windows.Forms.DataGridViewTextBoxColumn jobnumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn cpsn_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn cDept_num;
        private System.Windows.Forms.DataGridViewTextBoxColumn rPersonType;
        private System.Windows.Forms.DataGridViewTextBoxColumn vcardno;
        private System.Windows.Forms.DataGridViewTextBoxColumn denterunitdate;
        private System.Windows.Forms.DataGridViewTextBoxColumn dleavedate;
        private System.Windows.Forms.DataGridViewTextBoxColumn btaketm;
        private System.Windows.Forms.DataGridViewTextBoxColumn CardState;
    }
}
