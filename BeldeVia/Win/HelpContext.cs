/*
 * Opens the compiled help file that matches the signed-in user's language and jumps to the topic
 * for the given time-management function. The language picks the file name and the function picks
 * a topic ID. Both are then passed to the Windows Forms help viewer.
 */
using System;
using System.Windows.Forms;
using UFIDA.U8.HR.Win.Common;

namespace UFIDA.U8.HR.BeldeVia.Win
{
    /// <summary>
    /// 参数设置帮助文件
    /// </summary>
    public class HelpContext
    {
        public static void ShowHelp(Control control, TMFunction tmfunction)
        {
            WinContext wc = WinContext.Instance();
            string sFileName = "";

            // The language is upper-cased and trimmed before comparing, so "zh-tw " matches. Any
            // language other than Traditional Chinese or US English falls back to the Simplified
            // Chinese file.
            if (wc.UserSession.Language.ToUpper().Trim() == "ZH-TW")
            {
                sFileName = "HR_TM_zh-TW.chm";
            }
            else if (wc.UserSession.Language.ToUpper().Trim() == "EN-US")
            {
                sFileName = "HR_TM_en-US.chm";
            }
            else
            {
                sFileName = "HR_TM_zh-CN.chm";
            }
            string sMapID = "";
            // A function with no case here keeps the empty topic ID and is still passed to the
            // help viewer.
            switch (tmfunction)
            {
                case TMFunction.EastRiverParaSet:
                    sMapID = "40000510";
                    break;
                case TMFunction.EastRiverCardConfig:
                    sMapID = "40000520";
                    break;
                case TMFunction.EastRiverDeviceManage:
                    sMapID = "40000530";
                    break;
                case TMFunction.EastRiverDeviceOpearate:
                    sMapID = "40000540";
                    break;
                // 人员卡管理
                case TMFunction.EastRiverPersonCardDeal:
                    sMapID = "40000610";
                    break;
                case TMFunction.EastRiverReadCardInfo:
                    sMapID = "40000620";
                    break;
            }
            // The path is relative, so the help folder is located relative to the process's
            // working directory.
            Help.ShowHelp(control, "." + "\\help\\" + sFileName, HelpNavigator.TopicId, sMapID);
        }
    }
}
