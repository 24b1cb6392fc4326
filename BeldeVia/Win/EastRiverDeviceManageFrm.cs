/*
 * A user control lists device records in a grid and manages them through a toolbar whose action
 * Ids are dispatched by ToolBarClick. On Load the control localizes its texts, styles the grid and
 * calls LoadData, which asks EastRiverDevice for rows, lets ColumnSetting build the columns, and
 * fills cells per configured column. Add, Update, Delete and Set each read the selected grid row's
 * deviceno, fetch the entity through the same _Device object, and then open a dialog or a config
 * form; most of them reload the grid afterwards. CreateToolbar must have filled VoucherActionExs
 * before SetLayout indexes it, and column widths are saved through _colset when the control
 * closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using UFIDA.U8.HR.Win.Common;
using UFIDA.U8.Portal.Framework.Actions;
using UFIDA.U8.HR.BeldeVia.Biz;
using System.Collections;
using UFIDA.U8.HR.Framework.Entity;
using U8.HR.PR.MultiLan;
using UFIDA.U8.HR.TM.Win;

namespace UFIDA.U8.HR.BeldeVia.Win
{
    public partial class EastRiverDeviceManageFrm : BaseControl
    {
        /// <summary>
        /// Business object shared by every data call here; it is passed by ref into each
        /// EastRiverDeviceDialog, so a dialog can replace the instance this control then keeps
        /// using.
        /// </summary>
        private EastRiverDevice _Device;
        /// <summary>
        /// Entity list from the last LoadData call, indexed in step with the grid rows it filled.
        /// </summary>
        private ArrayList Devices;
        /// <summary>
        /// Scratch string reused by many methods for resource texts; it carries nothing meaningful
        /// from one call to the next.
        /// </summary>
        private string m_strTemp;
        /// <summary>
        /// Per-user column layout keyed by database, user, language and the "HR_TM_DEVICE" key; it
        /// decides which grid columns exist and in what order.
        /// </summary>
        private ColumnSetting _colset;

        public EastRiverDeviceManageFrm(UFIDA.U8.HR.Win.Common.WinContext wtx)
            : base(wtx)
        {
            // The session goes both into the constructor and into the UserSession property.
            _Device = new EastRiverDevice(base.WinContext.UserSession);
            _Device.UserSession = base.WinContext.UserSession;
            // The framework login object is cast to _clsLogin to read the database name and user
            // id that key the saved column layout.
            _colset = new ColumnSetting(((U8Login._clsLogin)(base.WinContext.U8Login)).UfDbName, ((U8Login._clsLogin)(base.WinContext.U8Login)).cUserId, base.WinContext.UserSession.Language, "HR_TM_DEVICE");
            // The handler is wired before InitializeComponent, so it is ready before any grid
            // column exists.
            _colset.ColumnWidthHasChanged += new UFIDA.U8.HR.TM.Win.ColumnWidthChangedEvent(_colset_ColumnWidthHasChanged);
            InitializeComponent();
        }

        /// <summary>
        /// Asks the user a Yes/No question and hands the answer back to ColumnSetting, which raised
        /// the event; Yes gives true and any other result false.
        /// </summary>
        private bool _colset_ColumnWidthHasChanged()
        {
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.250"); 
            string msg = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.251");
            DialogResult res = UFIDA.U8.HR.Win.Common.MessageBoxEx.Show(m_strTemp, msg, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res == DialogResult.Yes) return true;
            return false;
        }


        #region 多语资源处理

        // 只处理窗体添加的控件文本，代码中定义的字符串需要开发人工处理

        /// <summary>
        /// 初始化资源
        /// </summary>
        private void iniRes()
        {
            // Each grid header gets its text from the resource table and the same text as its
            // tooltip, which overrides the fixed captions set in the designer code.
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceManageFrm.deviceno.Text");
            this.deviceno.HeaderText = m_strTemp;
            this.deviceno.ToolTipText = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceManageFrm.devicename.Text");
            this.devicename.HeaderText = m_strTemp;
            this.devicename.ToolTipText = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceManageFrm.usemode.Text");
            this.usemode.HeaderText = m_strTemp;
            this.usemode.ToolTipText = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceManageFrm.devicemodel.Text");
            this.devicemodel.HeaderText = m_strTemp;
            this.devicemodel.ToolTipText = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceManageFrm.comport.Text");
            this.comport.HeaderText = m_strTemp;
            this.comport.ToolTipText = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceManageFrm.comspeed.Text");
            this.comspeed.HeaderText = m_strTemp;
            this.comspeed.ToolTipText = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceManageFrm.connectType.Text");
            this.connectType.HeaderText = m_strTemp;
            this.connectType.ToolTipText = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceManageFrm.ipaddress.Text");
            this.ipaddress.HeaderText = m_strTemp;
            this.ipaddress.ToolTipText = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceManageFrm.ipport.Text");
            this.ipport.HeaderText = m_strTemp;
            this.ipport.ToolTipText = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceManageFrm.Remark.Text");
            this.Remark.HeaderText = m_strTemp;
            this.Remark.ToolTipText = m_strTemp;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceManageFrm.chkShowAll.Text");
            this.chkShowAll.Text = m_strTemp; 

            // 主窗口标题
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceManageFrm.Title.Text");
            // The title is loaded from the same resource key the designer code already used.
            this.Title = m_strTemp;
        }


        #endregion //多语处理

        private void EastRiverDeviceManageFrm_Load(object sender, EventArgs e)
        {
            // Texts are localized first, so headers and the checkbox show resource strings before
            // the first load.
            iniRes();
            // deviceno is the key every action reads from the selected row, and it gets the
            // read-only column color.
            dGview.Columns["deviceno"].DefaultCellStyle.BackColor = WinContext.WinStyle.TableReadOnlyColColor;
            // Cells can then be changed only by code, so users can view rows but cannot type into
            // the grid.
            dGview.EditMode = DataGridViewEditMode.EditProgrammatically;
            // This needs VoucherActionExs, so the toolbar must already have been built by
            // CreateToolbar when Load fires.
            SetLayout();
            dGview.ColumnHeadersDefaultCellStyle.BackColor = WinContext.WinStyle.TableHeaderColor;	    //表头背景色
            dGview.BackgroundColor = WinContext.WinStyle.BackColor;			                            //背景色
            dGview.ColumnHeadersHeight = WinContext.WinStyle.TableHeaderHeight;
            dGview.AutoGenerateColumns = false;
            LoadData();
        }

        public override bool CloseEvent()
        {
            // The widths are saved before the base close runs, while the grid still holds the
            // user's layout.
            _colset.SaveColWidth(dGview);
            return base.CloseEvent();
        }

        public override VoucherActionEx[] CreateToolbar()
        {
            // Thirteen slots, filled at indexes 0 to 12; SetLayout relies on exactly this count.
            VoucherActionExs = new VoucherActionEx[13];
            // All actions share one delegate back to this control, which routes clicks to
            // ToolBarClick.
            ActionDelegate ad = new ActionDelegate(this);

            string caption = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.252");
            string tooltipText = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.253"); 
            // The third argument is the Id that ToolBarClick switches on, so it must match a case
            // label there exactly, including "LocaTion" and "rebrush".
            VoucherActionExs[0] = new VoucherActionEx(caption, tooltipText, "Print", false, "Ctrl+P", "", "", ad, VoucherActionType.UnLimited, null, 0);
            VoucherActionExs[0].Image = Icons.Print;

            caption = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.254");
            VoucherActionExs[1] = new VoucherActionEx(caption, caption, "Preview", false, "", "", "", ad, VoucherActionType.UnLimited, null, 1);
            VoucherActionExs[1].Image = Icons.Preview;
            
            caption = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.255");
            VoucherActionExs[2] = new VoucherActionEx(caption, caption, "Output", false, "", "", "", ad, VoucherActionType.UnLimited, null, 2);
            VoucherActionExs[2].Image = Icons.Import;

            caption = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.256");
            VoucherActionExs[3] = new VoucherActionEx(caption, caption, "Column", false, "", "", "", ad, VoucherActionType.UnLimited, null, 3);
            VoucherActionExs[3].Image = UFIDA.U8.HR.Win.Common.Icons.Query;

            caption = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.257");//定位
            tooltipText = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.281");//定位Ctrl + F3
            VoucherActionExs[4] = new VoucherActionEx(caption, tooltipText, "LocaTion", false, "Ctrl+F3", "", "", ad, VoucherActionType.UnLimited, null, 4);
            VoucherActionExs[4].Image = Icons.Location;

            caption = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.258");
            // The last constructor argument does not follow the array index here; dispatch goes by
            // the Id string, not by position.
            VoucherActionExs[5] = new VoucherActionEx(caption, caption, "CheckAll", false, "", "", "", ad, VoucherActionType.UnLimited, null, 6);
            VoucherActionExs[5].Image = UFIDA.U8.HR.Win.Common.Icons.SelectAll;

            caption = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.259");
            VoucherActionExs[6] = new VoucherActionEx(caption, caption, "CheckNone", false, "", "", "", ad, VoucherActionType.UnLimited, null, 7);
            VoucherActionExs[6].Image = UFIDA.U8.HR.Win.Common.Icons.SelectNone;

            caption = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.260");
            VoucherActionExs[7] = new VoucherActionEx(caption, caption, "rebrush", false, "", "", "", ad, VoucherActionType.UnLimited, null, 15);
            VoucherActionExs[7].Image = UFIDA.U8.HR.Win.Common.Icons.Refresh;

            caption = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.261");
            tooltipText = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.262");
            VoucherActionExs[8] = new VoucherActionEx(caption, tooltipText, "Help", false, "F1", "", "", ad, VoucherActionType.UnLimited, null, 16);
            VoucherActionExs[8].Image = Icons.Help;

            caption = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.263");
            // The four editing actions use the Privilege type with a code passed twice, while the
            // ones above use UnLimited.
            VoucherActionExs[9] = new VoucherActionEx(caption, caption, "Add", false, "", "TM060310", "TM060310", ad, VoucherActionType.Privilege, null, 8);
            VoucherActionExs[9].Image = Icons.Add;

            caption = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.264");
            VoucherActionExs[10] = new VoucherActionEx(caption, caption, "Update", false, "", "TM060320", "TM060320", ad, VoucherActionType.Privilege, null, 9);
            VoucherActionExs[10].Image = Icons.Modify;

            caption = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.265");
            VoucherActionExs[11] = new VoucherActionEx(caption, caption, "Delete", false, "", "TM060330", "TM060330", ad, VoucherActionType.Privilege, null, 10);
            VoucherActionExs[11].Image = Icons.Delete;

            caption = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.266");
            // Set uses the same last argument value as Delete.
            VoucherActionExs[12] = new VoucherActionEx(caption, caption, "Set", false, "", "TM060340", "TM060340", ad, VoucherActionType.Privilege, null, 10);
            VoucherActionExs[12].Image = Icons.Tool;

            return VoucherActionExs;

        }

        /// <summary>
        /// 刷新界面工具条
        /// </summary>
        private void SetLayout()
        {

                // Every action is switched on whatever the selection is; the editing methods check
                // the selection count themselves when clicked.
                VoucherActionExs[0].IsEnabled = true;
                VoucherActionExs[1].IsEnabled = true;
                VoucherActionExs[2].IsEnabled = true;
                VoucherActionExs[3].IsEnabled = true;
                VoucherActionExs[4].IsEnabled = true;
                VoucherActionExs[5].IsEnabled = true;
                VoucherActionExs[6].IsEnabled = true;
                VoucherActionExs[7].IsEnabled = true;
                VoucherActionExs[8].IsEnabled = true;
                VoucherActionExs[9].IsEnabled = true;
                VoucherActionExs[10].IsEnabled = true;
                VoucherActionExs[11].IsEnabled = true;
                VoucherActionExs[12].IsEnabled = true;
                // Flushes the IsEnabled changes to the visible toolbar.
                RefreshToolBar();

        }

        public override bool ToolBarClick(IAction action)
        {
            try
            {
                // Ids without a case fall through to default and still return true.
                switch (action.Id)
                {
                    case "Print":
                        Print();
                        break;
                    case "Preview":
                        Preview();
                        break;
                    case "Output":
                        OutPut();
                        break;
                    case "Column":
                        Column();
                        break;
                    case "LocaTion":
                        LocaTion();
                        break;
                    case "CheckAll":
                        CheckAll();
                        break;
                    case "CheckNone":
                        CheckNone();
                        break;
                    case "rebrush":
                        Rebrush();
                        break;
                    case "Help":
                        Help();
                        break;
                    case "Add":
                        AddDevice();
                        break;
                    case "Update":
                        UpdateDevice();
                        break;
                    case "Delete":
                        DeleteDevice();
                        break;
                    case "Set":
                        SetDevice();
                        break;
                    default:
                        break;
                }
                // Any exception thrown by a handler, such as a failed delete, is caught below,
                // shown in a message box with the resource caption 251, and reported as false.
                return true;
            }
            catch (Exception ex)
            {
                string caption = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.251");
                MessageBoxEx.Show(ex.Message,caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }

        #region 功能处理

 
        /// <summary>
        /// 打印功能
        /// </summary>
        private void Print()
        {
            // Print, Preview and OutPut each build a PrintHelper keyed by this control's type name
            // and hand it the grid with the same resource title 267.
            PrintHelper p = new PrintHelper(this.GetType().ToString());
            p.UserSession = base.WinContext.UserSession;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.267");
            p.Print(m_strTemp, dGview);
        }

        /// <summary>
        /// 打印预览功能
        /// </summary>
        private void Preview()
        {
            PrintHelper p = new PrintHelper(this.GetType().ToString());
            p.UserSession = base.WinContext.UserSession;
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.267");
            p.Preview(m_strTemp, dGview);
        }

        /// <summary>
        /// 输出功能
        /// </summary>
        private void OutPut()
        {
            // Export errors are caught and shown here with the formatted resource 268, so
            // ToolBarClick still returns true for them.
            try
            {
                PrintHelper p = new PrintHelper(this.GetType().ToString());
                p.UserSession = base.WinContext.UserSession;
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.267");
                p.Export(m_strTemp, dGview);
            }
            catch (Exception ex)
            {
                m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.268", ex.Message);
                MessageBoxEx.Show(m_strTemp, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 显示列设置界面
        /// </summary>
        private void Column()
        {
            // The grid is rebuilt only when the column dialog reports true, so columns follow the
            // new settings.
            if (_colset.Show())
                LoadData();
        }

        /// <summary>
        /// 定位
        /// </summary>
        private void LocaTion()
        {
            // Opens a search dialog over the grid's current rows.
            GridSearcher gs = new GridSearcher(dGview);
            gs.ShowSearcer();
        }

        /// <summary>
        /// 全选
        /// </summary>
        private void CheckAll()
        {
            // SelectAll selects every row, so Delete would then act on all rows shown.
            dGview.SelectAll();
            SetLayout();
        }

        /// <summary>
        /// 全消
        /// </summary>
        private void CheckNone()
        {
            dGview.ClearSelection();
            SetLayout();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        private void Rebrush()
        {
            // Refresh is just a full reload, which drops the current selection.
            LoadData();
        }

        /// <summary>
        /// 帮助
        /// </summary>
        private void Help()
        {
            HelpContext.ShowHelp(this, TMFunction.EastRiverDeviceManage);
        }

        /// <summary>
        /// 初始化表格
        /// </summary>
        private void LoadData()
        {
            // Rows are cleared before the query, so a failed load leaves the grid empty, not
            // stale.
            dGview.Rows.Clear();
            //限定取本机的设备
            string strWhere = this.chkShowAll.Checked ? "" : " connectType='1' or (connectType='0' and isnull(computerid,'') ='" + EastRiverLocalPara.LocalMacAddress.Trim().Replace("'", "''") + "') ";
                
            // The filter string is passed along with 1000 and 1, whose meaning lies in
            // EastRiverDevice.GetDatas; with the box unchecked the filter keeps connectType '1'
            // rows plus connectType '0' rows whose computerid equals LocalMacAddress, with single
            // quotes doubled so the value stays inside its SQL literal.
            Devices = _Device.GetDatas(strWhere, 1000, 1);
            // Columns are rebuilt before rows are added, so the cell names used below exist.
            _colset.SetDataViewColumn(ref dGview);
            // A null or empty list leaves the grid with no rows.
            if (Devices != null && Devices.Count > 0)
            {
                // Blank rows are made in one call and then filled by index, so row i matches
                // Devices[i].
                dGview.Rows.Add(Devices.Count);
                
                for (int i = 0; i < Devices.Count; i++)
                {
                    hr_tm_device temp = (hr_tm_device)Devices[i];
                    // Only columns in the current layout are filled; each cell is looked up by the
                    // field name cFld, which also names the grid column.
                    for (int j = 0; j < _colset.ColCount; j++)
                    {
                        m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.269");
                        string strTemp2 = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.270");
                        // The connectType column shows text, not the code: a trimmed "0" becomes
                        // resource 269 and any other value, blank included, becomes resource 270.
                        if (_colset[j].cFld.ToLower() == "connectType".ToLower())
                            dGview.Rows[i].Cells[_colset[j].cFld].Value = (temp[_colset[j].cFld].Text.Trim()=="0"?m_strTemp:strTemp2);
                        else
                            dGview.Rows[i].Cells[_colset[j].cFld].Value = temp[_colset[j].cFld].Text;
                        // The usemode text just written is swapped for its localized name by
                        // GetUseMode.
                        if (_colset[j].cFld.ToLower() == "usemode".ToLower())
                        {
                            dGview.Rows[i].Cells[_colset[j].cFld].Value = GetUseMode(dGview.Rows[i].Cells[_colset[j].cFld].Value.ToString()); 
                        }
                    }
                    // Fields of the other connection kind are blanked: a "0" row clears ipaddress
                    // and ipport, any other row clears comport and comspeed; these lookups need
                    // those four columns to exist in the grid.
                    if (temp.connectType.Value.ToString().Trim() == "0")
                    {
                        dGview.Rows[i].Cells["ipaddress"].Value = "";
                        dGview.Rows[i].Cells["ipport"].Value = "";
                    }
                    else
                    {
                        dGview.Rows[i].Cells["comport"].Value = "";
                        dGview.Rows[i].Cells["comspeed"].Value = "";
                    }

                }

            }
            dGview.Refresh();
        }

        /// <summary>
        /// Maps the four stored use-mode names to the dialog's resource texts; any other value,
        /// empty included, gives an empty string, so unknown modes show blank cells.
        /// </summary>
        private string GetUseMode(string usemodeName)
        {
            string usemode = "";
            switch (usemodeName)
            {
                case "发卡机器":
                    usemode = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.tbUse.Text.001"); 
                    break;
                case "考勤":
                    usemode = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.tbUse.Text.002"); 
                    break;
                case "门禁":
                    usemode = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.tbUse.Text.003"); 
                    break;
                case "消费":
                    usemode = MngMultiLan.LoadID("U8.HR.TM.EastRiver.Win.EastRiverDeviceDialog.tbUse.Text.004"); 
                    break;
                default:
                    break;
            }
            return usemode;
        }

        /// <summary>
        /// 增加设备
        /// </summary>
        private void AddDevice()
        {
            // A new entity from the business object is edited in Add mode, and the grid is
            // reloaded however the dialog closes.
            hr_tm_device hrcdevice = _Device.GetNewDeviceEntity();
            EastRiverDeviceDialog f = new EastRiverDeviceDialog(WinContext, hrcdevice, WinState.Add,ref _Device);
            f.ShowDialog();
            Rebrush();
        }


        /// <summary>
        /// 修改设备
        /// </summary>
        private void UpdateDevice()
        {
            // Editing needs exactly one selected row; zero rows shows resource 271 and more than
            // one shows 272.
            int rows = this.dGview.SelectedRows.Count;
            if (rows <= 0)
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.271");
                string caption = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.251");
                MessageBoxEx.Show(m_strTemp, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else if (rows > 1)
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.272");
                string caption = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.251");
                MessageBoxEx.Show(m_strTemp, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The row is fetched again by its deviceno, so the dialog edits current data, not the
            // grid text.
            hr_tm_device hrctemp = _Device.GetDevice(this.dGview.SelectedRows[0].Cells["deviceno"].Value.ToString());
            // Only connectType "0" devices are tied to a computer; others skip the check below and
            // can be edited from any machine.
            if (hrctemp.connectType.Value.ToString().Trim() == "0")
            {
                // A null ComputerID is accepted only when LocalMacAddress is empty; with any local
                // value it is refused with resource 273.
                if (hrctemp.ComputerID.Value == null)
                {
                    if (EastRiverLocalPara.LocalMacAddress.ToUpper() != "")
                    {
                        m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.273");
                        string caption = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.251");
                        MessageBoxEx.Show(m_strTemp, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                else
                {
                    // Case is ignored and only the stored side is trimmed: stored "ab-cd " against
                    // local "AB-CD" matches, but stored "AB-CD" against local "AB-CD " does not.
                    if (EastRiverLocalPara.LocalMacAddress.ToUpper() != hrctemp.ComputerID.Value.ToString().Trim().ToUpper())
                    {
                        m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.273");
                        string caption = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.251");
                        MessageBoxEx.Show(m_strTemp, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
            }
            EastRiverDeviceDialog f = new EastRiverDeviceDialog(WinContext, hrctemp, WinState.Edit,ref _Device);
            // The grid reloads only when the dialog returns OK, so a cancelled edit keeps the
            // current rows and selection.
            if( f.ShowDialog()==DialogResult.OK)
                Rebrush();
        }


        /// <summary>
        /// 删除设备
        /// </summary>
        private void DeleteDevice()
        {
            // Delete accepts any number of selected rows but refuses none with resource 274.
            int rows = this.dGview.SelectedRows.Count;
            if (rows <= 0)
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.274");
                string caption = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.251");
                MessageBoxEx.Show(m_strTemp, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.275");
            // The confirmation is asked once for the whole selection.
            if (MessageBoxEx.Show(m_strTemp, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                // Each selected row is fetched by deviceno and deleted one by one; a throw stops
                // the loop, which leaves earlier deletes in place, and reaches ToolBarClick's
                // catch, skipping the reload.
                for (int i = 0; i < rows; i ++) 
                {
                    hr_tm_device  entity= _Device.GetDevice(this.dGview.SelectedRows[i].Cells["deviceno"].Value.ToString());
                    _Device.Delete(entity);
                }
            }
            // Reached after a finished loop or a No answer, so the grid is reloaded even when
            // nothing was deleted.
            Rebrush();
        }

        /// <summary>
        /// 查看设备
        /// </summary>
        private void LookDevice()
        {
            // Opens the first selected row read-only in Browse mode; other selected rows are
            // ignored and no reload follows.
            int rows = this.dGview.SelectedRows.Count;
            if (rows <= 0)
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.276");
                string caption = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.251");
                MessageBoxEx.Show(m_strTemp, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            hr_tm_device hrctemp = _Device.GetDevice(this.dGview.SelectedRows[0].Cells["deviceno"].Value.ToString());
            EastRiverDeviceDialog f = new EastRiverDeviceDialog(WinContext, hrctemp, WinState.Browse,ref _Device);
            f.ShowDialog();
        }
        /// <summary>
        /// Takes no account of which cell was clicked; it shows whatever row is selected.
        /// </summary>
        private void dGview_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            LookDevice();
        }

        /// <summary>
        /// 设备设置 
        /// </summary>
        private void SetDevice()
        {
            // Setup needs exactly one selected row, with resources 277 and 278 for the zero and
            // many cases.
            int rows = this.dGview.SelectedRows.Count;
            if (rows <= 0)
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.277");
                string caption = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.251");
                MessageBoxEx.Show(m_strTemp, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else if (rows > 1)
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.278");
                string caption = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.251");
                MessageBoxEx.Show(m_strTemp, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            hr_tm_device hrctemp = _Device.GetDevice(this.dGview.SelectedRows[0].Cells["deviceno"].Value.ToString());
            // Same computer check as in UpdateDevice, but a null ComputerID gives resource 279 and
            // a different computer gives 280.
            if (hrctemp.connectType.Value.ToString().Trim() == "0")
            {
                if (hrctemp.ComputerID.Value == null)
                {
                    if (EastRiverLocalPara.LocalMacAddress.ToUpper() != "")
                    {
                        m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.279");
                        string caption = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.251");
                        MessageBoxEx.Show(m_strTemp, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                else
                {
                    if (EastRiverLocalPara.LocalMacAddress.ToUpper() != hrctemp.ComputerID.Value.ToString().Trim().ToUpper())
                    {
                        m_strTemp = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.280");
                        string caption = MngMultiLan.LoadID("U8.HR.TM.EastRiver.EastRiverDeviceManageFrm.251");
                        MessageBoxEx.Show(m_strTemp, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
            }

            // The config form gets this control's permission and the device number, and opens
            // modeless with this control as owner, so the grid stays usable meanwhile.
            EastRiverDeviceConfigFrm f = new EastRiverDeviceConfigFrm(WinContext, base.Permission, this.dGview.SelectedRows[0].Cells["deviceno"].Value.ToString());
            f.Show(this);
        }

        #endregion

        /// <summary>
        /// Each toggle reloads straight away; checking the box drops the filter and lists every
        /// device.
        /// </summary>
        private void chkShowAll_CheckedChanged(object sender, EventArgs e)
        {
            LoadData();
        }

    }




}
