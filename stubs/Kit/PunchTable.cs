// Stand-in for the EastRiver device kit (U8EastRiver): a simulator whose hardware is files in a folder
// (Stubs.Settings DeviceFolder). Where the collected punches go: the table hr_tm_OriginalCardRecord.
using System;
using System.Collections.Generic;
using System.Globalization;
using U8EastRiver.Commshare;
using U8EastRiver.Forms;
using UFIDA.U8.HR.Framework.DbAccess;

namespace U8EastRiver.RfidSystem.WorkFlow
{
    internal class PunchTable
    {
        private readonly DbSession _db = new DbSession();
        private readonly DateTime? _sealDate;

        public PunchTable()
        {
            _db.Exec("create table if not exists hr_tm_OriginalCardRecord (vCardNo nvarchar(20), dCardDate datetime, cCardTime nvarchar(8), deviceno nvarchar(10))");
            DateTime d;
            string seal = (PubShareInfo.MaxTMSealDate ?? "").Trim();
            if (DateTime.TryParse(seal, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)
                || DateTime.TryParse(seal, out d))
                _sealDate = d.Date;
        }

        /// <summary>
        /// Runs the work on each item (a terminal, a file) with the progress window; says how many punches were saved
        /// </summary>
        public static void Run<T>(FrmProcess monitor, List<T> items, string verb, Func<T, string> name, Func<PunchTable, T, int> work)
        {
            int total = 0;
            try
            {
                PunchTable table = new PunchTable();
                for (int i = 0; i < items.Count; i++)
                {
                    Progress(monitor, i, items.Count);
                    try
                    {
                        total += work(table, items[i]);
                    }
                    catch (Exception ex)
                    {
                        Report(monitor, name(items[i]) + "：" + verb + "出错：" + ex.Message);
                    }
                }
                Progress(monitor, items.Count, items.Count);
                Report(monitor, verb + "完成，共保存 " + total + " 条记录。");
            }
            catch (Exception ex)
            {
                Report(monitor, verb + "出错：" + ex.Message);
            }
        }

        public static void Report(FrmProcess monitor, string line)
        {
            if (monitor != null)
                monitor.Report(line);
        }

        private static void Progress(FrmProcess monitor, int value, int max)
        {
            if (monitor != null)
                monitor.SetProgress(value, max);
        }

        /// <summary>
        /// The time of a punch written "yyyy-MM-dd HH:mm:ss", or null when it is not
        /// </summary>
        public static DateTime? ParseTime(string text)
        {
            DateTime t;
            if (DateTime.TryParseExact((text ?? "").Trim(), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out t))
                return t;
            return null;
        }

        /// <summary>
        /// Saves one punch; false when its date is on or before the latest sealed date (not saved)
        /// </summary>
        public bool Save(string cardno, DateTime time, string deviceno)
        {
            if (_sealDate.HasValue && time.Date <= _sealDate.Value)
                return false;
            _db.Exec(string.Format("insert into hr_tm_OriginalCardRecord (vCardNo, dCardDate, cCardTime, deviceno) values ('{0}', '{1}', '{2}', '{3}')",
                Sql(cardno), time.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), time.ToString("HH:mm:ss", CultureInfo.InvariantCulture), Sql(deviceno)));
            return true;
        }

        private static string Sql(string s)
        {
            return (s ?? "").Trim().Replace("'", "''");
        }
    }
}
