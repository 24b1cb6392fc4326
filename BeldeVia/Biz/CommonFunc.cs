/*
 * Checks raw text input against a field's declared data type and size limits, returning a
 * pass/fail flag and a localized error message, and reads the current time from the database
 * server. The overload that takes separate type and length arguments wraps them in an
 * EntityItemView and delegates to the item-based overload. That overload first rejects apostrophes
 * and ampersands, then runs one check chosen by the data type. Messages are loaded through
 * MngMultiLan and staged in the shared static m_strTemp before being copied into errMsg.
 * GetDBServerTime is the only instance method; the validators are static and need no session.
 */
using System;
using UFIDA.U8.HR.Framework.Biz;
using System.Data;
using UFIDA.U8.HR.Framework.EM;
using UFIDA.U8.HR.Framework.DbAccess;
using UFIDA.U8.HR.Framework.Entity;
using UFIDA.U8.HR.Framework;
using U8.HR.PR.MultiLan;


namespace UFIDA.U8.HR.BeldeVia.Biz
{
    public class CommonFunc : BizBase
    {
        #region variable

        /// <summary>
        /// Static scratch string shared by every call on every thread; it only carries the most
        /// recently loaded message text until it is copied into errMsg.
        /// </summary>
        static string m_strTemp;

        # endregion

        # region 构造
        /// <summary>
        /// Keeps the caller's session on the inherited UserSession property; GetDBServerTime is the
        /// only method here that runs on an instance.
        /// </summary>
        public CommonFunc(UserSession session)
        {
            this.UserSession = session;
        }
        #endregion
        #region Static
        /// <summary>
        ///     检查数据长度是否已满足限制
        /// </summary>
        /// <param name="datatype"></param>
        /// <param name="maxlen"></param>
        /// <param name="maxdec"></param>
        /// <param name="itemname"></param>
        /// <param name="svalue"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public static bool CheckDataLengthAndInvalidStr(FieldDataType datatype, int maxlen, int maxdec, string itemname, string svalue, out string errMsg)
        {
            // Temporary view carrying only name, type, length and decimals, which are the only
            // members the item-based overload reads.
            EntityItemView item = new EntityItemView();
            item.Name = itemname;
            item.DataType = datatype;
            item.MaxLen = maxlen;
            item.FieldDec = maxdec;
            return CheckDataLengthAndInvalidStr(item, svalue, out errMsg);
        }
        /// <summary>
        /// 检查输入串中是否存在&、'
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool CheckUnLegalCharacter(string value)
        {
            // Returns false when the value contains an apostrophe or ampersand anywhere, and true
            // otherwise, including for an empty string.
            bool isValid = true;
            //Regular Expressions object
            System.Text.RegularExpressions.Match m;
            // The character class matches a single ' or &; IgnoreCase changes nothing for these
            // two characters.
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("['&]", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            m = r.Match(value);
            if (m.Success)
            {
                isValid = false;
            }
            return isValid;
        }
        /// <summary>
        /// 检查数据长度是否已满足限制
        /// </summary>
        /// <param name="item"></param>
        /// <param name="svalue"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public static bool CheckDataLengthAndInvalidStr(EntityItemView item, string svalue, out string errMsg)
        {
            bool isValid = true;
            errMsg = "";
            System.Text.RegularExpressions.Match m;
            // Same character test as CheckUnLegalCharacter, but a hit does not end the method; the
            // type check below still runs and may overwrite errMsg.
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("['&]", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            m = r.Match(svalue);
            if (m.Success)
            {
                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.CommonFunc.307") + "“'” “&”!"; //不能输入非法字符
                 errMsg = m_strTemp;
                 // Removes every occurrence of the first offending character from the local copy
                 // only, so the type check sees cleaner text. For "a'b'c&" the match is "'" and
                 // the result is "abc&". The caller's string is never changed.
                 svalue = svalue.Replace(m.Value, "");
                isValid = false;
            }
            // Each case below only ever clears isValid. The Date, Bit and Time cases return early
            // on success, carrying whatever the character check set.
            switch (item.DataType)
            {
                case FieldDataType.Decimal:
                    if (DataChecker.IsNum(svalue))
                    {
                        m = System.Text.RegularExpressions.Regex.Match(svalue, "[\\.]");
                        if (m.Length > 0)
                        {
                            // Integer digits allowed = MaxLen - FieldDec - 1, and a minus sign
                            // does not count. With MaxLen 10 and FieldDec 2, up to 7 digits are
                            // allowed, so "-12345678.5" fails because "12345678" has 8 digits.
                            if (svalue.Substring(0, m.Index).Replace("-", "").Length > item.MaxLen - item.FieldDec - 1)
                            {
                                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.CommonFunc.308"); //输入整数长度超出范围
                                 errMsg = item.Name + m_strTemp; 
                                isValid = false;
                            }
                            // The fraction is checked independently. If both checks fail, errMsg
                            // ends up holding the decimal-length message.
                            if (svalue.Substring(m.Index + 1).Length > item.FieldDec)
                            {
                                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.CommonFunc.309"); //输入小数长度超出范围
                                 errMsg = item.Name + m_strTemp;
                                isValid = false;
                            }
                        }
                        else
                        {
                            // Without a decimal point, the whole value minus any '-' is held to
                            // the same integer-digit limit.
                            if (svalue.Replace("-", "").Length > item.MaxLen - item.FieldDec - 1)
                            {
                                m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.CommonFunc.308"); //输入整数长度超出范围
                                 errMsg = item.Name + m_strTemp; 
                                isValid = false;
                            }
                        }
                    }
                    else
                    {
                        m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.CommonFunc.310"); //不合法的数值
                         errMsg = item.Name + m_strTemp; 
                        isValid = false;
                    }
                    break;
                case FieldDataType.String:
                    // The character count is compared with MaxLen directly; for strings there is
                    // no allowance for a sign or separator.
                    if (svalue.Length > item.MaxLen)
                    {
                        m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.CommonFunc.311"); //输入长度超出范围
                         errMsg = item.Name + m_strTemp; 
                        isValid = false;
                    }
                    break;
                case FieldDataType.Number:
                    if (DataChecker.IsInt(svalue))
                    {
                        // A MaxLen of 0 means "unset" and becomes 9 digits. This writes back into
                        // the item, so a caller's EntityItemView keeps 9 afterward. For example,
                        // "-123456789" passes and "1234567890" fails.
                        if (item.MaxLen == 0)
                            item.MaxLen = 9;
                        if (svalue.Replace("-", "").Length > item.MaxLen)
                        {
                            m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.CommonFunc.311"); //输入长度超出范围
                             errMsg = item.Name + m_strTemp; 
                            isValid = false;
                        }
                    }
                    else
                    {
                        m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.CommonFunc.312"); //不合法的整数
                         errMsg = item.Name + m_strTemp; 
                        isValid = false;
                    }
                    break;
                case FieldDataType.Date:
                    if (DataChecker.IsDate(svalue))
                    {
                        // Returning isValid rather than true keeps a failure from the
                        // illegal-character check; for example, a valid date that contained "&"
                        // still returns false.
                        return isValid;
                    }
                    else
                    {
                        m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.CommonFunc.313"); //不合法的日期
                         errMsg = item.Name + m_strTemp; 
                        isValid = false;
                    }
                    break;
                case FieldDataType.Bit:
                    if (DataChecker.IsBool(svalue))
                    {
                        return isValid;
                    }
                    else
                    {
                        m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.CommonFunc.314"); //不合法的布尔型
                         errMsg = item.Name + m_strTemp; 
                        isValid = false;
                    }
                    break;
                case FieldDataType.DateTime:
                    try
                    {
                        // The parse only tests validity, and the formatted text is not used later.
                        // Any value that converts passes.
                        svalue = Convert.ToDateTime(svalue).ToString("yyyy-MM-dd HH:mm");
                    }
                    catch (Exception ex)
                    {
                        // An empty value that fails to parse counts as valid.
                        if (svalue == "")
                            return isValid;
                        m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.CommonFunc.315"); //不合法的日期时间
                        errMsg = item.Name + m_strTemp;
                        return false;
                    }
                    break;
                case FieldDataType.Time:
                    try
                    {
                        // The normalized time is parsed on a fixed date. An exact 00:00 result is
                        // forced into the catch block, so midnight is rejected unless the input
                        // was empty.
                        if (Convert.ToDateTime("1900-01-01 " + DataChecker.ToTime(svalue)).ToString("HH:mm") == "00:00")
                            throw new Exception();
                        else
                            return isValid;
                    }
                    catch (Exception ex)
                    {
                        if (svalue == "")
                            return isValid;
                        m_strTemp = MngMultiLan.LoadID("U8.HR.TM.BeldeVia.CommonFunc.316"); //不合法的时间
                        errMsg = item.Name + m_strTemp;
                        return false;
                    }

                // Types without a case get only the illegal-character check.
                default:
                    return isValid;
            }
            return isValid;
        }
        #endregion
        #region GetDBServerTime
        /// <summary>
        /// 获得数据库服务器的当前时间
        /// </summary>
        /// <returns>数据库服务器的当前时间</returns>
        public DateTime GetDBServerTime()
        {
            // The local machine time is the fallback when the query throws or returns no rows.
            DateTime serverdt = System.DateTime.Now;
            try
            {
                // SQL Server style 120 yields "yyyy-mm-dd hh:mi:ss" in 19 characters, which drops
                // milliseconds before Convert.ToDateTime parses it back.
                DataTable dt = this.GetSimpleDbSession().GetDataTable("select convert(nvarchar(19),GETDATE(),120) DBServerTime");
                if (dt != null && dt.Rows.Count > 0)
                {
                    serverdt = Convert.ToDateTime(dt.Rows[0]["DBServerTime"]);
                }
            }
            catch (Exception ex)
            {
                return serverdt;
            }
            return serverdt;
        }
        #endregion

    }
}
