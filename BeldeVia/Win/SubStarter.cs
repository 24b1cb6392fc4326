/*
 * Is the menu entry point for the card-device functions. It loads local parameters and initialises
 * the password and the maximum seal date for the session. It then blocks every menu except TM0601
 * until a card number length is configured, and opens the form that matches the menu ID. Dialog
 * forms run modally, are disposed and return null through the ref argument. Forms meant to be
 * hosted by the caller are returned through it instead.
 */
using System;
using System.Windows.Forms;

using UFIDA.U8.HR.Win.Common;
using UFIDA.U8.HR.Framework.Biz;
using UFIDA.U8.HR.BeldeVia.Biz;
using UFIDA.U8.HR.Framework.DbAccess;

namespace UFIDA.U8.HR.BeldeVia.Win
{
	/// <summary>
	/// 菜单功能入口
	/// </summary>
	public class SubStarter
	{
        public void CallMenu(WinContext wct, string cMenuId, ref BaseControl _control, 
                Permission per)
        {
            // These initialisations run before the card-length check, so they happen even when the
            // menu is then refused.
            EastRiverLocalPara.GetLocalPara();
            if (_control != null)
            {
                EastRiverBaseQuery.IniPswd(_control.WinContext.UserSession);
                EastRiverBaseQuery.IniMaxTMSealDate(_control.WinContext.UserSession);

            }
            else
            {
                // With no control passed in, a device-manage form is built only to reach its
                // session for the two initialisers and is then discarded.
                _control = new EastRiverDeviceManageFrm(wct);
                EastRiverBaseQuery.IniPswd(_control.WinContext.UserSession);
                EastRiverBaseQuery.IniMaxTMSealDate(_control.WinContext.UserSession);
                _control = null;
            }
            EastRiverBaseQuery BaseQuery = new EastRiverBaseQuery(per.UserSession);
            // A zero card number length means the parameters are not set up yet. Only TM0601, the
            // parameter-setting menu, may still open.
            if (BaseQuery.GetCardNoLen() == 0)
            {
                if (cMenuId.Trim().ToUpper() != "TM0601")
                {
                    MessageBoxEx.Show(global::U8.HR.PR.MultiLan.MngMultiLan.LoadID(
                        "U8.HR.TM.Win.BeldeVia.Win.U890.0001"));
                    // The permission released is the menu ID plus "01", e.g. " tm0602" becomes
                    // "TM060201".
                    per.Realease(cMenuId.Trim().ToUpper() + "01");
                    _control = null;
                    return;
                }
            }
            // Menu IDs are trimmed and upper-cased, so case and surrounding spaces do not affect
            // which form opens.
            switch (cMenuId.Trim().ToUpper())
            {
                case "TM0601":

                    BeldeViaParaSetFrm paraSetFrm = new BeldeViaParaSetFrm(wct);
                    paraSetFrm.Permission = per;
                    paraSetFrm.ShowDialog();
                    paraSetFrm.Dispose();
                    _control = null;
                    break;
                case "TM0602":
                    EastRiverCardConfigFrm cardConfigFrm = new EastRiverCardConfigFrm(wct);
                    cardConfigFrm.Permission = per;
                    cardConfigFrm.ShowDialog();
                    cardConfigFrm.Dispose();
                    _control = null;
                    break;
               case "TM0603":
                     // TM0603 and TM0701 are the only cases that hand a live form back through the
                     // ref argument instead of showing a dialog.
                     _control = new EastRiverDeviceManageFrm(wct);
                     
                    break;
                case "TM0604":
                    BeldeViaDeviceOpearateFrm deviceOperateFrm = new BeldeViaDeviceOpearateFrm(wct, per);
                    deviceOperateFrm.Permission = per;
                    deviceOperateFrm.ShowDialog();
                    deviceOperateFrm.Dispose();
                    _control = null;
                    break;
                case "TM0701":
                    _control = new BeldeViaPersonCardDealFrm(wct);
                    break;
                case "TM0702":
                    BeldeViaReadCardInfoFrm readCardInfoFrm = new BeldeViaReadCardInfoFrm(wct);
                    readCardInfoFrm.Permission = per;
                    readCardInfoFrm.ShowDialog();
                    readCardInfoFrm.Dispose();
                    _control = null;
                    break;
                // An unknown menu ID opens nothing and returns a null control.
                default:
                    _control = null;
                    break;
            }
            

        }
    }
}
