/*
 * Reads, counts, loads, deletes and saves rows of the hr_tm_device table, and turns a stored row
 * into a device driver object. The paged GetDatas fills Datas and ItemDicts, and the batch Save
 * walks that same Datas list, so the paged call must run first. Every write opens its own database
 * session, begins a transaction, commits or rolls back, and closes the session in finally.
 * SaveData rewrites the device number as two-digit hex before storing it, while Delete matches the
 * number as stored.
 */
using System;
using System.Collections;
using UFIDA.U8.HR.Framework.Biz;
using UFIDA.U8.HR.Framework.Entity;
using UFIDA.U8.HR.Framework.EM;
using UFIDA.U8.HR.Framework.DbAccess;
using U8EastRiver.DLLinterface;

namespace UFIDA.U8.HR.BeldeVia.Biz
{
    public class EastRiverDevice : BizBase
    {
        #region 私有变量

        /// <summary>
        /// Holds the last page of hr_tm_device entities loaded by the paged GetDatas. Save iterates
        /// it, so it stays null until that call has run.
        /// </summary>
        private ArrayList _datas;
        #endregion
        #region 公开属性

        public ArrayList Datas
        {
            get { return this._datas; }
        }
        /// <summary>
        /// Field view of hr_tm_device, replaced on every paged GetDatas call.
        /// </summary>
        EntityView _itemdicts;

        public EntityView ItemDicts
        {
            get { return this._itemdicts; }
        }
        #endregion

        /// <summary>
        /// Builds a driver object from a device row's connection columns. A null column falls back
        /// to a default: speed 9600, COM port 1, model "890", empty IP and device code, IP port 0.
        /// Numeric columns that are non-null go through int.Parse, so text that is not an integer
        /// throws FormatException.
        /// </summary>
        public static U8EastRiver.DLLinterface.DeviceOperateInterface GetDeviceFromHr_TM_Device(hr_tm_device _hrDevice)
        {
            int comSpeed = (_hrDevice.comspeed.Value == null ? 9600 : int.Parse(_hrDevice.comspeed.Value.ToString()));
            int comPort = (_hrDevice.comport.Value == null ? 1 : int.Parse(_hrDevice.comport.Value.ToString()));
            string ipAdress =  (_hrDevice.ipaddress.Value == null ? "" : _hrDevice.ipaddress.Value.ToString());
            string deviceModel = (_hrDevice.devicemodel.Value == null ? "890" : _hrDevice.devicemodel.Value.ToString());
            string deviceCode = (_hrDevice.deviceno.Value == null ? "" : _hrDevice.deviceno.Value.ToString());
            int ipPort = (_hrDevice.ipport.Value == null ? 0 : int.Parse(_hrDevice.ipport .Value.ToString()));
            // A null or zero connectType gives true and selects the USB path. Any other integer,
            // e.g. 1, gives false.
            bool isUsbConnect = int.Parse(_hrDevice.connectType.Value == null ? "0" : _hrDevice.connectType.Value.ToString()) == 0;

            U8EastRiver.DLLinterface.DeviceOperateInterface device = U8EastRiver.DLLinterface.GetDeviceClass.GetDeviceClassByModel(deviceCode, deviceModel, isUsbConnect, comPort, comSpeed, ipAdress, ipPort);
            
            return device;
        }


        #region 构造函数
        public EastRiverDevice(UserSession session)
        {
            this.UserSession = session;
        }
        #endregion

        #region 方法
        #region 获取设备数据
        /// <summary>
        /// 获取设备数据Entity集合
        /// </summary>
        /// <param name="where"></param>
        /// <param name="pagesize"></param>
        /// <param name="pageindex"></param>
        /// <returns></returns>
        public ArrayList GetDatas(String where, int pagesize, int pageindex)
        {
            IEntityManager em = this.GetEntityManager();


            //获取权限过滤条件
            Permission permission = new Permission();
            permission.UserSession = this.UserSession;


            // Blank or whitespace filters become " 1=1 " so the where clause stays valid. A null
            // filter throws NullReferenceException at Trim.
            if (@where.Trim().Length == 0)
                @where = " 1=1 ";

            this._itemdicts = em.GetEntityView("hr_tm_device");

            //获取记录内容
            string strOrder = " deviceno ";

            // Rows come back ordered by deviceno. pagesize and pageindex pass unchanged to the
            // entity manager, and the result also replaces Datas.
            this._datas = em.GetEntitys(typeof(hr_tm_device), @where, strOrder, pagesize, pageindex);
            return this._datas;
        }

        /// <summary>
        /// Count overload paired with the paged call. It applies the same blank-filter substitution
        /// and returns count(0) over hr_tm_device for that where clause.
        /// </summary>
        public int GetDatas(String @where)
        {
            IEntityManager em = this.GetEntityManager();
            //获取权限过滤条件
            Permission permission = new Permission();
            permission.UserSession = this.UserSession;
            if (@where.Trim().Length == 0)
                @where = " 1=1 ";
            return (int)this.GetSimpleDbSession().GetScalar("select count(0) from hr_tm_device where " + @where);
        }
        #endregion

        #region 获取某个设备的Entity
        /// <summary>
        /// 获取某个设备的Entity
        /// </summary>
        /// <param name="deviceno"></param>
        /// <returns></returns>
        public hr_tm_device GetDevice(string deviceno)
        {
            IEntityManager em = GetEntityManager();
            // Looks the device up by deviceno as its key. The as-cast yields null when no
            // hr_tm_device comes back.
            return em.GetEntity(typeof(hr_tm_device), deviceno) as hr_tm_device;
        }

        public hr_tm_device GetNewDeviceEntity()
        {
            IEntityManager em = GetEntityManager();
            return em.NewEntity(typeof(hr_tm_device)) as hr_tm_device;
        }
        #endregion

        #region 删除设备
        /// <summary>
        /// The key is trimmed and wrapped in single quotes before it goes to em.Delete. Any
        /// exception rolls the transaction back and returns false instead of throwing. The session
        /// is closed in every case.
        /// </summary>
        public bool Delete(hr_tm_device entity)
        {
            IDbSession session = GetDbSession();
            try
            {
                IEntityManager em = GetEntityManager(session);
                session.Open();
                session.BeginTransaction();
                em.Delete(typeof(hr_tm_device), "'" + entity.deviceno.Value.ToString().Trim() + "'");
                session.Commit();
                return true;
            }
            catch (Exception)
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

        /// <summary>
        /// In one transaction, saves every entity in Datas that is new or whose deviceno string is
        /// a key of the hashtable. For example, with keys {"0A"}, an unchanged row "0B" is skipped.
        /// One failure rolls back all rows and returns false. This includes a null Datas, which
        /// throws inside the try.
        /// </summary>
        public bool Save(Hashtable _deviceNo)
        {

            bool isSucceed = false;
            IDbSession session = GetDbSession();
            IEntityManager em = GetEntityManager(session);
            try
            {
                session.Open();
                session.BeginTransaction();
                foreach (hr_tm_device _entity in _datas)
                {
                    if ((_entity.State == EntityState.New) || (_deviceNo.Contains(_entity.deviceno.Value.ToString()))) 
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

        /// <summary>
        /// 保存设备信息
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool SaveData(hr_tm_device entity)
        {
            // Reads deviceno as hex and rewrites it in uppercase with at least two digits: "a"
            // becomes "0A", "1f" becomes "1F", "123" stays "123". Non-hex text throws. Unlike
            // Delete, failures here are rethrown to the caller after rollback.
            IDbSession session = GetDbSession();
            try
            {
                //格式化设备编码为 16进制补齐2位
                entity.deviceno.Value = String.Format("{0:X2}", int.Parse(entity.deviceno.Value.ToString(),System.Globalization.NumberStyles.AllowHexSpecifier));

                IEntityManager em = GetEntityManager(session);
                session.Open();
                session.BeginTransaction();
                em.Save(entity);
                session.Commit();
                return true;
            }
            catch (Exception ss)
            {
                session.Rollback();
                throw ss;
            }
            finally
            {
                session.Close();
            }
        }
        #endregion

    }
}
