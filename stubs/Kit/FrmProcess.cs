// Stand-in for the EastRiver device kit (U8EastRiver): a simulator whose hardware is files in a folder
// (Stubs.Settings DeviceFolder). The progress window of collecting and importing punches.
using System.Drawing;
using System.Windows.Forms;

namespace U8EastRiver.Forms
{
    public class FrmProcess : Form
    {
        private readonly ProgressBar pbProgress;
        private readonly TextBox tbLog;

        public FrmProcess()
        {
            this.Text = "数据处理";
            this.ClientSize = new Size(420, 260);
            this.StartPosition = FormStartPosition.CenterParent;

            this.pbProgress = new ProgressBar();
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Dock = DockStyle.Top;

            this.tbLog = new TextBox();
            this.tbLog.Name = "tbLog";
            this.tbLog.Multiline = true;
            this.tbLog.ReadOnly = true;
            this.tbLog.ScrollBars = ScrollBars.Vertical;
            this.tbLog.Dock = DockStyle.Fill;

            this.Controls.Add(this.tbLog);
            this.Controls.Add(this.pbProgress);
        }

        /// <summary>
        /// Adds a line to the log
        /// </summary>
        public void Report(string line)
        {
            if (this.IsDisposed)
                return;
            this.tbLog.AppendText(line + "\r\n");
            this.tbLog.Update();
        }

        public void SetProgress(int value, int max)
        {
            if (this.IsDisposed)
                return;
            this.pbProgress.Maximum = max > 0 ? max : 1;
            this.pbProgress.Value = value < 0 ? 0 : (value > this.pbProgress.Maximum ? this.pbProgress.Maximum : value);
            this.pbProgress.Update();
        }
    }
}
