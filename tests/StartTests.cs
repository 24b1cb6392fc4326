using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UFIDA.U8.HR.BeldeVia.Biz;
using UFIDA.U8.HR.BeldeVia.Win;
using UFIDA.U8.HR.Framework.EM;
using UFIDA.U8.HR.COMMON.Log;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void WithoutCardNumberLengthOnlySystemParametersOpen()
        {
            // No card-number length is given, so the basic-settings table stays empty.
            Ui.Fresh();
            // With no card-number length, this menu is refused: no screen comes back and exactly
            // one message box names the missing setting.
            Assert.Null(Ui.Start("TM0603"));
            Assert.Single(Ui.Messages);
            Assert.Contains("卡号长度", Ui.Messages[0]);

            bool opened = false;
            // The handler is set before the menu starts, because the settings form opens modally
            // and Start does not return until it closes.
            Ui.When<BeldeViaParaSetFrm>(form => { opened = true; form.Close(); });
            Assert.Null(Ui.Start("TM0601"));
            Assert.True(opened);
        }

        [Fact]
        public void LogAppendsToItsFileWhenTheFileExists()
        {
            // the library's own path: the program folder and hrcommon\hr.log
            string file = System.AppDomain.CurrentDomain.BaseDirectory + "hrcommon\\hr.log";
            // Overwriting the file first gives a known start, and it keeps the later count of
            // exactly 100 free of entries from earlier runs.
            File.WriteAllText(file, "旧的\n");
            Log.WriteLog("第一条");
            Log.WriteLog(new string[] { "第二条", "第三条" });
            string text = File.ReadAllText(file);
            Assert.StartsWith("旧的", text);
            Assert.Contains("第一条", text);
            Assert.Contains("第三条", text);

            // writers on several threads at once all get their entries in
            Parallel.For(0, 100, i => Log.WriteLog("并发" + i));
            // A lost or merged write from the parallel loop would make this count less than 100.
            Assert.Equal(100, Regex.Matches(File.ReadAllText(file), "并发").Count);
        }

        [Fact]
        public void InputCheckKeepsTheIllegalCharacterFailure()
        {
            string err;
            // a date that is valid once the quote is taken out is still refused
            Assert.False(CommonFunc.CheckDataLengthAndInvalidStr(FieldDataType.Date, 10, 0, "日期", "2026-12-'11", out err));
            Assert.StartsWith("不能输入非法字符", err);
        }
    }
}
