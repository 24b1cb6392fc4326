/*
 * Reads and writes the card-reader settings kept in hr_tm_EastRiverBasicSet: the IC flag, the
 * current and old passwords, the client code and block, the one-card flag and the card number
 * length. It also reads the latest sealed attendance period and checks or zero-pads employee card
 * numbers in hr_hi_person. The static IniPswd and IniMaxTMSealDate copy these values into the
 * shared static U8EastRiver.Commshare.PubShareInfo. The setters first insert a default row when
 * the table is empty, so their following UPDATE always has a row to change. The card-number
 * methods work through a temporary table with a new name on each call and drop it when they
 * finish.
 */
using System;
using UFIDA.U8.HR.Framework.Biz;
using System.Data;
using UFIDA.U8.HR.Framework.DbAccess;
using U8.HR.PR.MultiLan;

namespace UFIDA.U8.HR.BeldeVia.Biz
{
    internal class EastRiverBaseQuery: BizBase
    {
        /// <summary>
        /// Takes the localized error text built in the catch blocks.
        /// </summary>
        private string m_strTemp;
        #region 初始化
        public EastRiverBaseQuery(UserSession session)
        {
            this.UserSession = session;
        }
        #endregion

        #region 内部方法
        /// <summary>
        /// Returns false when the query gives no row (top 1 never gives more than one); otherwise
        /// it fills the ref values from the first row. Exceptions are rethrown to the caller after
        /// the message is formatted.
        /// </summary>
        public bool GetICPassword(ref bool _isIC, ref int _clientCode, ref int _Kuai, ref string _password, ref string _oldPassword)
        {
            try
            {
                IDbSession dbsession = GetSimpleDbSession();
                DataTable dt = dbsession.GetDataTable("select top 1 bIsID,vPassword,vOldPassWord,iClientCode,iClientKuai from hr_tm_EastRiverBasicSet");
                if (dt != null && dt.Rows.Count == 1)
                {
                    _isIC = (bool)dt.Rows[0]["bIsID"];
                    // Cuts the value to at most 12 characters and drops trailing spaces. For
                    // example, "ABC" becomes "ABC" and a 15-character value keeps only its first
                    // 12 characters.
                    _password = dt.Rows[0]["vPassword"].ToString().PadRight(12).Substring(0, 12).TrimEnd();
                    _oldPassword = dt.Rows[0]["vOldPassWord"].ToString().PadRight(12).Substring(0, 12).TrimEnd();
                    // int.Parse throws on a NULL or non-numeric value, which sends control to the
                    // catch.
                    _Kuai = int.Parse(dt.Rows[0]["iClientKuai"].ToString());
                    _clientCode = int.Parse(dt.Rows[0]["iClientCode"].ToString());
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.EastRiverBaseQuery.146", ex.Message);
                throw;
            }
        }
        /// <summary>
        /// Replaces the settings row in one batch and reports success as a bool. Any exception is
        /// swallowed and turned into false, and the connection is closed in finally on both paths.
        /// </summary>
        public bool SaveICPassword(bool _isIC, int _clientCode, int _kuai, string _password)
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(this.UserSession.ConnectionString);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            bool m_isSaved = false;
            try
            {
                conn.Open();
                cmd.Connection = conn;
                cmd.Parameters.Clear();
                // UseOneCard and CardNoLen are read into variables before the DELETE and written
                // back by the INSERT, so saving the password keeps them. On an empty table both
                // variables stay NULL.
                cmd.CommandText = @" declare @UseOneCard int, @CardNoLen int
                                        select top 1 @UseOneCard = UseOneCard, @CardNoLen = CardNoLen from hr_tm_EastRiverBasicSet
                                        delete  hr_tm_EastRiverBasicSet
                                        insert into hr_tm_EastRiverBasicSet(bIsID,vPassword,vOldPassword,iClientCode,iClientKuai,UseOneCard,CardNoLen)
                                        values(@bIsID,@vPassword,@vOldPassword,@iClientCode,@iClientKuai,@UseOneCard,@CardNoLen)";

                cmd.Parameters.Add("@bIsID", System.Data.SqlDbType.Bit, 1);
                cmd.Parameters.Add("@vPassword", System.Data.SqlDbType.NVarChar, 20);
                cmd.Parameters.Add("@vOldPassword", System.Data.SqlDbType.NVarChar, 20);
                cmd.Parameters.Add("@iClientCode", System.Data.SqlDbType.Int, 4);
                cmd.Parameters.Add("@iClientKuai", System.Data.SqlDbType.Int, 4);
                // The bit is stored inverted: true is saved as 0. IniPswd applies `!isIC` when it
                // reads the value back.
                cmd.Parameters["@bIsID"].Value = _isIC ? 0 : 1;
                cmd.Parameters["@vPassword"].Value = _password;
                // The old password is always reset to the default twelve-F string, whatever was
                // stored before.
                cmd.Parameters["@vOldPassword"].Value = "FFFFFFFFFFFF";
                cmd.Parameters["@iClientCode"].Value = _clientCode;
                cmd.Parameters["@iClientKuai"].Value = _kuai;
                cmd.ExecuteNonQuery();
                m_isSaved = true;
            }
            catch (Exception ex)
            {
                m_isSaved = false;
                m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.EastRiverBaseQuery.147", ex.Message);
            }
            finally
            {
                conn.Close();
            }
            return m_isSaved;
        }
        #endregion
        /// <summary>
        /// 设置非接触卡的使用状态
        /// </summary>
        public void SetIsID(bool _isID)
        {
            // Makes sure a row exists so that the UPDATE below does not affect zero rows. The
            // UPDATE has no WHERE clause, so it sets every row.
            IDbSession dbsession = GetSimpleDbSession();
            dbsession.Exec("if not exists(select * from hr_tm_EastRiverBasicSet) " +
                " insert into hr_tm_EastRiverBasicSet(bIsID,vPassword,vOldPassword,iClientCode,iClientKuai) " +
                " values(0,'FFFFFFFFFFFF','FFFFFFFFFFFF',1,1)");
            dbsession.Exec("update hr_tm_EastRiverBasicSet set bIsID = "+(_isID?"1":"0"));
        }

        /// <summary>
        /// 获取非接触卡的使用状态
        /// </summary>
        public bool GetIsID()
        {
            IDbSession dbsession = GetSimpleDbSession();
            DataTable dtState = dbsession.GetDataTable("select * from hr_tm_EastRiverBasicSet ");
            // An empty table counts as "not in use" instead of failing on Rows[0].
            if ( dtState.Rows.Count == 0) return false;
            return  (bool)dtState.Rows[0]["bIsID"];
        }

        /// <summary>
        /// 获取一卡通使用状态
        /// </summary>
        public bool GetUseOneCard()
        {
            IDbSession dbsession = GetSimpleDbSession();
            // isnull turns a NULL flag into 0. The (int) cast below needs the column to come back
            // as an int.
            DataTable dtState = dbsession.GetDataTable("select isnull(UseOneCard,0) UseOneCard from hr_tm_EastRiverBasicSet ");
            if (dtState.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                if ((int)dtState.Rows[0]["UseOneCard"] == 0) return false;
                else return true;
            }
        }

        /// <summary>
        /// 设置一卡通使用状态
        /// </summary>
        public void SetUseOneCard(bool bUsed)
        {
            IDbSession dbsession = GetSimpleDbSession();
            dbsession.Exec("if not exists(select * from hr_tm_EastRiverBasicSet) " +
              " insert into hr_tm_EastRiverBasicSet(bIsID,vPassword,vOldPassword,iClientCode,iClientKuai) " +
              " values(0,'FFFFFFFFFFFF','FFFFFFFFFFFF',1,1)");
            // Maps the bool to 0 or 1 so that only those two values are written.
            int result = 0;
            if (bUsed) result = 1;
            dbsession.Exec("update hr_tm_EastRiverBasicSet set UseOneCard = " + result.ToString().Trim());
        }


        #region

        /// <summary>
        /// 对密码进行初始化
        /// </summary>
        public static void IniPswd(UserSession session)
        {
            // Falls back to these values when no settings row exists. The else branch saves them
            // and publishes them.
            EastRiverBaseQuery em = new EastRiverBaseQuery(session);
            bool isIC = false;
            int kuai = 1;
            int clientCode = 2;
            string pswd = "FFFFFFFFFFFF";
            string oldPswd = "FFFFFFFFFFFF";

            if (em.GetICPassword(ref isIC, ref clientCode, ref kuai, ref pswd, ref oldPswd))
            {
                // The stored value was already trimmed by GetICPassword, so a password shorter
                // than 12 characters, or one with trailing spaces, falls back to the default here.
                if (pswd != null && pswd.Length == 12)
                    U8EastRiver.Commshare.PubShareInfo.UsePwd = pswd.Substring(0, 12);
                else
                    U8EastRiver.Commshare.PubShareInfo.UsePwd = "FFFFFFFFFFFF";
                // Converts the block number to a sector number. For example, kuai 1 gives 1*4+2 =
                // 6, and kuai 3 gives 14.
                U8EastRiver.Commshare.PubShareInfo.UseSector = kuai * 4 + 2;

                if (pswd != null && oldPswd.Length == 12)
                    U8EastRiver.Commshare.PubShareInfo.OldPwd = oldPswd.Substring(0, 12);
                else
                {
                    U8EastRiver.Commshare.PubShareInfo.OldPwd = "FFFFFFFFFFFF";
                }
                U8EastRiver.Commshare.PubShareInfo.IsIC = !isIC;
            }
            else
            {
                // Passing true stores bIsID as 0 because SaveICPassword inverts it. The shared
                // flag is set to true to match.
                em.SaveICPassword(true, clientCode, kuai, "FFFFFFFFFFFF");
                U8EastRiver.Commshare.PubShareInfo.IsIC = true;
                U8EastRiver.Commshare.PubShareInfo.UsePwd = "FFFFFFFFFFFF";//密码A
                U8EastRiver.Commshare.PubShareInfo.OldPwd = "FFFFFFFFFFFF";//密码A_Old
                U8EastRiver.Commshare.PubShareInfo.UseSector = 4 * 1 + 2;
            }
        }

        #endregion


        #region 东软考勤机

        /// <summary>
        /// 获取考勤最大封存日期
        /// </summary>
        public string GetMaxTMSealDate()
        {
            // The default applies when the query gives no row. The SQL isnull already returns the
            // same date when no period is sealed.
            string sRet = "1999-12-31";
            try
            {
                IDbSession dbsession = GetSimpleDbSession();
                // Only periods with bseal = 1 are counted. The result is the latest end date among
                // them.
                DataTable dt = dbsession.GetDataTable("select isnull(max(denddate),'1999-12-31') MaxSealDate from hr_tm_period where bseal =1");
                if (dt != null && dt.Rows.Count == 1)
                {
                    sRet = dt.Rows[0]["MaxSealDate"].ToString();
                }
                return sRet;
            }
            catch (Exception ex)
            {
                m_strTemp = MngMultiLan.LoadFormat("U8.HR.TM.EastRiver.EastRiverBaseQuery.148", ex.Message);
                throw;
            }
        }

        /// <summary>
        /// 初始化考勤的最大封存日期
        /// </summary>
        public static void IniMaxTMSealDate(UserSession session)
        {
            EastRiverBaseQuery em = new EastRiverBaseQuery(session);
            // Publishes the date in the shared info so other code can read it without querying
            // again.
            U8EastRiver.Commshare.PubShareInfo.MaxTMSealDate = em.GetMaxTMSealDate();
        }

        public void SetCardNoLen(int CardNoLen)
        {
            IDbSession dbsession = GetSimpleDbSession();
            // Uses the same ensure-row-then-update pattern as SetIsID, so the length is stored
            // even on a fresh table.
            dbsession.Exec("if not exists(select * from hr_tm_EastRiverBasicSet) " +
              " insert into hr_tm_EastRiverBasicSet(bIsID,vPassword,vOldPassword,iClientCode,iClientKuai) " +
              " values(0,'FFFFFFFFFFFF','FFFFFFFFFFFF',1,1)");
            dbsession.Exec("update hr_tm_EastRiverBasicSet set CardNoLen = " + CardNoLen.ToString().Trim());
        }

        public int GetCardNoLen()
        {
            IDbSession dbsession = GetSimpleDbSession();
            DataTable dtState = dbsession.GetDataTable("select isnull(CardNoLen,0) CardNoLen from hr_tm_EastRiverBasicSet ");
            // Returns 0 on an empty table, the same value isnull gives for a NULL length.
            if (dtState.Rows.Count == 0) return 0;
            return (int)dtState.Rows[0]["CardNoLen"];
        }

        public DataTable GetErrCardAndPerson(int CardNoLen)
        {
            string strCardNoLen = CardNoLen.ToString().Trim();
            IDbSession dbsession = GetSimpleDbSession();
            // The "N" format gives 32 hex digits with no dashes, so each call builds its own table
            // name.
            string tmpTableName = "CardNo" + Guid.NewGuid().ToString("N");
            // A holds what is left of the card number after all digits are removed, so any
            // non-digit shows up in A. B holds the leading characters beyond CardNoLen with zeros
            // removed. For CardNoLen 8: "0012345678" gives left 2 = "00", so B is "" and the card
            // passes. "1212345678" gives B = "12", so it fails. "12A4" gives A = "A", so it fails.
            string ExecString = @"if exists(select * from sysobjects where name = '" + tmpTableName + @"') drop table " + tmpTableName + @";

                select cpsn_num,ltrim(rtrim(isnull(vCardno,''))) vCardno, 0 CardLen, ltrim(rtrim(isnull(vCardno,''))) A, ltrim(rtrim(isnull(vCardno,''))) B
                    into " + tmpTableName + @" from hr_hi_person;

                update " + tmpTableName + @" set A='', B='', CardLen = len(vCardno);

                update " + tmpTableName + @" set A = replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(
                    vCardno,'0',''),'1',''),'2',''),'3',''),'4',''),'5',''),'6',''),'7',''),'8',''),'9','');

                update " + tmpTableName + @" set B = replace(left(vCardno,CardLen-" + strCardNoLen + "),'0','') where CardLen > " + strCardNoLen;

            dbsession.Exec(ExecString);
            // Returns only the employees whose card number has a non-digit or a non-zero character
            // beyond the allowed length.
            DataTable dt = dbsession.GetDataTable("select cpsn_num,vCardNo from " + tmpTableName+ " where len(A+B)>0 ");
            // The temporary table is dropped after the result is read, because the DataTable no
            // longer needs it.
            ExecString = "if exists(select * from sysobjects where name = '" + tmpTableName + @"') drop table " + tmpTableName; 
            dbsession.Exec(ExecString);
            return dt;
        }

        /// <summary>
        /// Uses the same A/B check as GetErrCardAndPerson, then rewrites only the card numbers that
        /// pass it.
        /// </summary>
        public void UpdateCardWith0(int CardNoLen)
        {
            string strCardNoLen = CardNoLen.ToString().Trim();
            IDbSession dbsession = GetSimpleDbSession();
            string tmpTableName = "CardNo" + Guid.NewGuid().ToString("N");
            string ExecString = @"if exists(select * from sysobjects where name = '" + tmpTableName + @"') drop table " + tmpTableName + @";

                select cpsn_num,ltrim(rtrim(isnull(vCardno,''))) vCardno, 0 CardLen, ltrim(rtrim(isnull(vCardno,''))) A, ltrim(rtrim(isnull(vCardno,''))) B
                    into " + tmpTableName + @" from hr_hi_person;

                update " + tmpTableName + @" set A='', B='', CardLen = len(vCardno);

                update " + tmpTableName + @" set A = replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(
                    vCardno,'0',''),'1',''),'2',''),'3',''),'4',''),'5',''),'6',''),'7',''),'8',''),'9','');

                update " + tmpTableName + @" set B = replace(left(vCardno,CardLen-" + strCardNoLen + "),'0','') where CardLen > " + strCardNoLen;
            dbsession.Exec(ExecString);

            // Left-pads each passing card number with zeros to CardNoLen characters. For example,
            // with length 8, "1234" becomes right("00000000001234", 8) = "00001234".
            ExecString = "update hr_hi_person set vCardNo = right('0000000000' + vCardNo," + strCardNoLen + ") where cpsn_num in( select distinct cpsn_num from " + tmpTableName + " where len(A+B)=0)";
            dbsession.Exec(ExecString);
            // Clears card numbers made only of zeros. An empty number that was padded to
            // "00000000" above becomes '' again. The leading '0' lets an empty value match as
            // well.
            ExecString = "update hr_hi_person set vCardNo = '' where ltrim(rtrim(replace('0'+vCardno,'0','')))=''";
            dbsession.Exec(ExecString);
            ExecString = "if exists(select * from sysobjects where name = '" + tmpTableName + @"') drop table " + tmpTableName; 
            // Drops the temporary table; the guard skips the drop if the table is not there.
            dbsession.Exec(ExecString);
        }

        #endregion
    }
}
