/*
 * Queries and updates hr_hi_person rows for card management. The paged GetDatas builds a where
 * clause from department rights, a department prefix, card state, a caller filter and a keyword
 * search. It stores the resulting page in Datas, and the count overload rebuilds the identical
 * clause. GetPerson and the batch Save work only on that loaded page, so the paged call must come
 * first. Other members query the database directly: finding a person by card number with ten-digit
 * zero padding, proposing the next numeric card number, logging card replacements with the person
 * save in one transaction, and clearing a card number held by other persons.
 */
using System;
using System.Collections;
using System.Data;
using UFIDA.U8.HR.Framework.Biz;
using UFIDA.U8.HR.Framework.Entity;
using UFIDA.U8.HR.Framework.EM;
using UFIDA.U8.HR.Framework.DbAccess;
using UFIDA.U8.HR.Framework;

namespace UFIDA.U8.HR.BeldeVia.Biz
{
    public class EastRiverPerson : BizBase
    {
        #region 私有变量

        /// <summary>
        /// Page of hr_hi_person entities from the paged GetDatas. GetPerson and Save read it, and
        /// it is null before that call.
        /// </summary>
        private ArrayList _datas;
        #endregion

        #region 公开属性

        public ArrayList Datas
        {
            get { return this._datas; }
        }
        /// <summary>
        /// Field view of hr_hi_person, replaced on every paged GetDatas call.
        /// </summary>
        EntityView _itemdicts;

        public EntityView ItemDicts
        {
            get { return this._itemdicts; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="session">用户会话</param>
        public EastRiverPerson(UserSession session)
        {
            this.UserSession = session;
        }

        #endregion

        #region 方法

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null passes through as null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region 获取数据
        /// <summary>
        /// 获取人员数据Entity集合
        /// </summary>
        /// <param name="cDept_num"></param>
        /// <param name="CardState"></param>
        /// <param name="filter"></param>
        /// <param name="sConditions"></param>
        /// <param name="pagesize"></param>
        /// <param name="pageindex"></param>
        /// <param name="strOrder"></param>
        /// <returns></returns>
        public ArrayList GetDatas(String cDept_num, String CardState, String filter, String sConditions, int pagesize,int pageindex,string strOrder)
        {
            // Every string parameter is trimmed, so passing null throws NullReferenceException.
            // Pass an empty string to leave a condition out.
            IEntityManager em = this.GetEntityManager();


            //获取权限过滤条件 [历史数据暂时不做权限过滤]
            Permission permission = new Permission();
            permission.UserSession = this.UserSession;
            String strdpts = "";
            // The clause always starts with rcheckinflag = 1, and each later condition is appended
            // with "and", so every one narrows the result.
            String wherebuf = " hr_hi_person.rcheckinflag = 1 ";
            // The department list from GetDptAuth is inserted unchanged inside in(...). An empty
            // list adds no department restriction.
            strdpts = permission.GetDptAuth();
            if (strdpts.Trim().Length != 0)
                wherebuf += " and hr_hi_person.cDept_num in (" + strdpts + ") ";

            // Matches the department code as a prefix: "01" produces like '01%', which matches 01,
            // 0101 and 0102.
            if (cDept_num.Trim().Length > 0)
                wherebuf += " and hr_hi_person.cDept_num like'" + SqlEscape(cDept_num.Trim()) + "%' ";
            if (CardState.Trim().Length > 0)
                wherebuf += " and hr_hi_person.CardState ='" + SqlEscape(CardState.Trim()) + "' ";

            //当前部门过滤条件
            if (filter.Trim().Length > 0)
                wherebuf += " and " + filter + " ";
            // 增加常用条件检索
            if (sConditions.Trim().Length > 0)
            {
                // The keyword is wrapped as %keyword% and quoted through DataChecker.QuotedStr for
                // each of five columns. The columns are OR'd inside one parenthesis that closes on
                // the last line, so the OR stays inside the "and" chain. For example, "12" matches
                // any person whose number, name, email, job number or card contains 12.
                wherebuf += " and (hr_hi_person.cpsn_num like "+DataChecker.QuotedStr("%" + sConditions + "%");
                wherebuf += " or hr_hi_person.cpsn_name like "+DataChecker.QuotedStr("%" + sConditions + "%");
                wherebuf += " or hr_hi_person.cpsnemail like "+DataChecker.QuotedStr("%" + sConditions + "%");
                wherebuf += " or hr_hi_person.jobnumber like " + DataChecker.QuotedStr("%" + sConditions + "%");
                wherebuf += " or hr_hi_person.vcardno like "+DataChecker.QuotedStr("%" + sConditions + "%")+")";
            }
            

            // Field view is fetched before the rows so callers can read ItemDicts with Datas.
            this._itemdicts = em.GetEntityView("hr_hi_person");

            //获取记录内容
            if (strOrder.Trim().Length == 0)
                strOrder = " cdept_num, cpsn_num ";

            // An empty strOrder defaults to department, then person number. The page is stored in
            // Datas as well as returned.
            this._datas = em.GetEntitys(typeof(hr_hi_person), wherebuf, strOrder, pagesize,pageindex);
            return this._datas;
        }

		/// <summary>
		/// 获取记录条目数
		/// </summary>
		/// <param name="cDept_num"></param>
		/// <param name="CardState"></param>
		/// <param name="filter"></param>
		/// <param name="sConditions"></param>
		/// <returns></returns>
		public int GetDatas(String cDept_num, String CardState, String filter, String sConditions)
		{
			// Rebuilds exactly the same where clause as the paged overload. A change to either
			// builder must be mirrored, or the count will not match the pages.
			IEntityManager em = this.GetEntityManager();


			//获取权限过滤条件 [历史数据暂时不做权限过滤]
			Permission permission = new Permission();
			permission.UserSession = this.UserSession;
			String strdpts = "";
			String wherebuf = " hr_hi_person.rcheckinflag = 1 ";
			strdpts = permission.GetDptAuth();
			if (strdpts.Trim().Length != 0)
				wherebuf += " and hr_hi_person.cDept_num in (" + strdpts + ") ";

			if (cDept_num.Trim().Length > 0)
				wherebuf += " and hr_hi_person.cDept_num like'" + SqlEscape(cDept_num.Trim()) + "%' ";
			if (CardState.Trim().Length > 0)
				wherebuf += " and hr_hi_person.CardState ='" + SqlEscape(CardState.Trim()) + "' ";

			//当前部门过滤条件
			if (filter.Trim().Length > 0)
				wherebuf += " and " + filter + " ";
			// 增加常用条件检索
			if (sConditions.Trim().Length > 0)
			{
				wherebuf += " and (hr_hi_person.cpsn_num like " + DataChecker.QuotedStr("%" + sConditions + "%");
				wherebuf += " or hr_hi_person.cpsn_name like " + DataChecker.QuotedStr("%" + sConditions + "%");
				wherebuf += " or hr_hi_person.cpsnemail like " + DataChecker.QuotedStr("%" + sConditions + "%");
				wherebuf += " or hr_hi_person.jobnumber like " + DataChecker.QuotedStr("%" + sConditions + "%");
				wherebuf += " or hr_hi_person.vcardno like " + DataChecker.QuotedStr("%" + sConditions + "%") + ")";
			}
			// Returns count(0) over hr_hi_person for the built clause, for use with the paged call
			// in working out page totals.
			return (int)this.GetSimpleDbSession().GetScalar("select count(0) from hr_hi_person where " + wherebuf);
		}
        #endregion

        #region 获取某个人员的Entity
        /// <summary>
        /// Searches only the loaded page, comparing person numbers case-insensitively. It returns
        /// null when the person is not on that page and throws if Datas was never loaded.
        /// </summary>
        public hr_hi_person GetPerson(string cPsn_num)
        {
            hr_hi_person _person = null;
            foreach (hr_hi_person _entity in _datas)
            {
                if (_entity.cPsn_Num.Value.ToString().ToLower() == cPsn_num.ToLower())
                {
                    _person = _entity;
                    break;
                }
            }
            return _person;
        }

        /// <summary>
        /// 通过卡号获取卡号对应人员
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public hr_hi_person GetPersonByCardNo(string cardNo)
        {
            IEntityManager em = GetEntityManager();
            // Both sides are left-padded with zeros to ten characters. Stored '00123' and input "
            // 123 " therefore both become '0000000123'. The input is parsed as uint first, so
            // non-numeric or negative text throws, and leading zeros disappear before padding.
            string where = " right('0000000000' + isnull(hr_hi_person.vcardno,'') ,10) = right('0000000000' + '" + uint.Parse(cardNo.ToString().Trim()).ToString() + "',10) ";
            // Requests page 1 with size 1. An entity is returned only when exactly one row comes
            // back; otherwise the result is null.
            ArrayList arr = em.GetEntitys(typeof(hr_hi_person),where, "", 1, 1);
            if (arr != null && arr.Count == 1)
            {
                return arr[0] as hr_hi_person;
            }
            return null;
        }
        #endregion

        #region 获取卡状态数据
        /// <summary>
        /// Returns the card state code list, ccodeid with vdescription, from HR_CT322 for lookups.
        /// </summary>
        public DataTable RefCardState()
        {
            IDbSession session = GetSimpleDbSession();
            return session.GetDataTable("select ccodeid,vdescription from HR_CT322");
        }
        #endregion

        #region HR_CM325采集中心属性修改

        /// <summary>
        /// Same all-or-nothing batch as the device Save. It saves entities in Datas that are new or
        /// whose cPsn_Num is a key of the hashtable. Any failure rolls back and returns false.
        /// </summary>
        public bool Save(Hashtable cPsn_numHash)
        {

            bool isSucceed = false;
            IDbSession session = GetDbSession();
            IEntityManager em = GetEntityManager(session);
            try
            {
                session.Open();
                session.BeginTransaction();
                foreach (hr_hi_person _entity in _datas)
                {
                    if ((_entity.State == EntityState.New) || (cPsn_numHash.Contains(_entity.cPsn_Num.Value.ToString()))) 
                    {
                        em.Save(_entity);
                    }
                }
                session.Commit();

                isSucceed = true;
            }
            catch
            {
                session.Rollback();
                isSucceed = false;
            }
            finally
            {
                session.Close();
            }
            return isSucceed;
        }

        #endregion

        #region 保存人员档案
        /// <summary>
        /// 保存人员档案
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool SaveData(hr_hi_person entity)
        {
            // Saves one person in its own transaction. Failure rolls back and returns false rather
            // than throwing.
            IDbSession session = GetDbSession();
            try
            {
                IEntityManager em = GetEntityManager(session);
                session.Open();
                session.BeginTransaction();
                em.Save(entity);
                session.Commit();
                return true;
            }
            catch
            {
                session.Rollback();
                return false;
            }
            finally
            {
                session.Close();
            }
        }
        /// <summary>
        /// 获取下一个人工卡号,人工卡号必须是纯数字
        /// </summary>
        /// <returns></returns>
        public string GetNextCardNO()
        {
            // Candidate rows have a non-null vcardno made only of digits, checked by deleting 0–9
            // and requiring an empty trimmed remainder. They also have no inner space and
            // cardState 1 or 2. The result is their maximum as bigint plus one. For example, cards
            // '000123', '450' and 'A77' give "451", and no candidates give "1". Any error returns
            // null.
            try
            {
                IDbSession session = GetSimpleDbSession();
                object obj = session.GetScalar(
                  @"select isnull(max(convert(bigint,vCardNO)),0) + 1 from
                     (select cpsn_num,vcardno from hr_hi_person
                      where len(ltrim(rtrim(replace(replace(replace(replace(replace(replace(replace(replace(replace(replace(
                                isnull(vcardno,''),'0',''),'1',''),'2',''),'3',''),'4',''),'5',''),'6',''),'7',''),'8',''),'9','') )))=0
                            and CHARINDEX(' ',ltrim(rtrim(isnull(vcardno,''))))=0
                            and (vcardno is not null) and (cardState = 1 or cardState = 2) 
                      )Person1 ");
                return obj.ToString();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 根据卡号获取卡号所属用户
        /// </summary>
        /// <returns></returns>
        public string GetCNumByCardNO(uint cardNo)
        {
            try
            {
                // Finds the person whose card matches cardNo under the same ten-digit zero
                // padding, skipping rows whose trimmed cardstate is '3'. It returns null when
                // nothing matches. Errors propagate to the caller.
                IDbSession session = GetSimpleDbSession();
                // 0 启用  3 未启用 允许删除卡
                object obj = session.GetScalar(string.Format(
                    "select cPsn_Num from hr_hi_person where right('0000000000' + isnull(hr_hi_person.vcardno,'') ,10) = right('0000000000' + '{0}',10) and ltrim(rtrim(isnull(cardstate,''))) <> '3' ", uint.Parse(cardNo.ToString().Trim()).ToString()));
                if (obj == null) { return null; }
                return obj.ToString();
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 补卡新增记录
        /// <summary>
        /// Saves the person, whose vCardNo must already hold the new card. It then inserts a
        /// HR_TM_MChangeCard row with the person, old card, new card, operator number and name, and
        /// time. Both happen in one transaction, so either both are stored or neither is, and
        /// failure returns false.
        /// </summary>
        public bool AddBuKaRecord(hr_hi_person _currenPerson, string oldCard )
        {
            IDbSession session = GetDbSession();
            try
            {
                IEntityManager em = GetEntityManager(session);
                session.Open();
                session.BeginTransaction();
                em.Save(_currenPerson);
                string operatorname = UserSession.OperatorName.ToString();
                string _operator    = UserSession.Operator.ToString();
                CommonFunc comm = new CommonFunc(this.UserSession);
                // The timestamp comes from the database server clock, formatted yyyy-MM-dd
                // HH:mm:ss, so log times do not depend on each client's local clock.
                string dTime = comm.GetDBServerTime().ToString("yyyy-MM-dd HH:mm:ss");
                session.Exec(string.Format("INSERT INTO [HR_TM_MChangeCard]([cPsn_Num], [vOldCard], [vNewCard], [cOperatorNum], [cOperator], [dOperatTime]) values('{0}','{1}','{2}','{3}','{4}','{5}')",
                     SqlEscape(_currenPerson.cPsn_Num.Value.ToString()), SqlEscape(oldCard), SqlEscape(_currenPerson.vCardNo.Value.ToString()), SqlEscape(_operator), SqlEscape(operatorname),dTime));
                session.Commit();
                return true;
            }
            catch
            {
                session.Rollback();
                return false;
            }
            finally
            {
                session.Close();
            }
        }
        #endregion

        #region 清空人员档案中的卡号
        /// <summary>
        /// 清空人员档案中的卡号
        /// </summary>
        /// <param name="cPsn_Num"></param>
        /// <param name="vCardNo"></param>
        public void ClearCard(string cPsn_Num , string vCardNo)
        {
            // Sets vCardNo to null on every other person, excluding cPsn_Num, who holds the same
            // card number with CardState '0' or '3'. The update is rolled back and rethrown on
            // failure.
            IDbSession session = GetDbSession();
            try
            {
                session.Open();
                session.BeginTransaction();
                // 已经删除的卡号和未启用你的卡号自动清空
                session.Exec(String.Format("update hr_hi_person set vCardNo = Null where cpsn_num <> '{0}' and vCardNo = '{1}' and CardState in ('0','3')", SqlEscape(cPsn_Num), SqlEscape(vCardNo)));
                session.Commit();
            }
            catch
            {
                session.Rollback();
                throw;
            }
            finally
            {
                session.Close();
            }
        }
        #endregion


        #endregion
    }
}
