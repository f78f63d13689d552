using DTW;
using SAPbobsCOM;
using System;

namespace DTW {
    /// <summary>
    /// 新版本对象类
    /// </summary>
	public class NewVersionExposeObj
    {
        /// <summary>
        /// 是否允许新增
        /// </summary>
        private bool m_canAdd;
        /// <summary>
        /// 是否允许更新
        /// </summary>
        private bool m_canUpdate;
        /// <summary>
        /// 服务模式声明XML
        /// </summary>
        protected string m_objServiceSchema;
        /// <summary>
        /// 更新函数
        /// </summary>
        protected Action m_Update;
        /// <summary>
        /// 新增函数
        /// </summary>
        protected Action m_Add;
        /// <summary>
        /// 关系对象名
        /// </summary>
		public string objName { get; set; }
        /// <summary>
        /// 关系对象的服务名
        /// </summary>
		public string serviceName { get; set; }
        /// <summary>
        /// 服务对象
        /// </summary>
		public dynamic objService { get; set; }
        /// <summary>
        /// 数据模式的对象
        /// </summary>
		public dynamic objDataInterface { get; set; }
        /// <summary>
        /// 请求参数对象
        /// </summary>
		public dynamic objParams { get; set; }
        /// <summary>
        /// 数据模式的对象 (objDataInterface under the name its own Add, Update and GetByKey use)
        /// </summary>
		public dynamic exposeObj { get { return objDataInterface; } set { objDataInterface = value; } }
        /// <summary>
        /// 主键值
        /// </summary>
		public string primaryKeyValue { get; set; }
        /// <summary>
        /// 创建时调用的SDK函数的名称
        /// </summary>
		public string serviceAddCode { get; set; }
        /// <summary>
        /// 更新时调用的SDK函数的名称
        /// </summary>
		public string serviceUpdateCode { get; set; }
        /// <summary>
        /// 导出转换值文件中，该对应模式所在的项
        /// </summary>
		public string rootTagInDIXMLSCHEMA { get; set; }
        /// <summary>
        /// 用数据模式的XML字符串创建对象
        /// </summary>
		public Action<string, string> GetObjFromXmlString { get; set; }
        /// <summary>
        /// 用于以主键值查询数据的表达式
        /// </summary>
		public Action<string> GetByKey { get; set; }
        /// <summary>
        /// 拼装用于创建数据所需的主键的表达式
        /// </summary>
		public Func<string> GetAddDataKey { get; set; }
        /// <summary>
        /// 拼装用于更新数据所需的主键的表达式
        /// </summary>
		public Func<string> GetUpdateDataKey { get; set; }
        /// <summary>
        /// the expressions that load by key and apply the XML, and that return the key value (set in ClassExtension.SerialBatchNcmInit.cs)
        /// </summary>
		public Action<string, string> SetByKey { get; set; }
		public Func<string> GetkeyValue { get; set; }
		public Func<string> GetServiceGetProperty { get; set; }
        /// <summary>
        /// 主键字段名
        /// </summary>
		public string primaryKey { get; set; }
        /// <summary>
        /// 请求参数数据模式里面子项集合的元素数量
        /// </summary>
		public string childCollectionStr { get; set; }
        /// <summary>
        /// 获取或设置是否允许新增
        /// </summary>
		public bool CanAdd
        {
			get { return m_canAdd; }
			set { m_canAdd = value; }
		}
        /// <summary>
        /// 获取或设置是否允许更新
        /// </summary>
		public bool CanUpdate
        {
			get { return m_canUpdate; }
			set { m_canUpdate = value; }
		}
        /// <summary>
        /// 服务模式声明XML
        /// </summary>
		public virtual string objServiceSchema
        {
			get
            {
				try
                {
					// The schema is read once and cached. An empty result is not cached, so the
					// next read asks again. Any failure, including a null data interface, yields
					// an empty string.
					if (string.IsNullOrEmpty(m_objServiceSchema))
                    {
						m_objServiceSchema = objDataInterface.GetXMLSchema();
					}
					return m_objServiceSchema;
				}
                catch
                {
					return string.Empty;
				}
			}
		}
        /// <summary>
        /// 指定用于更新数据的函数
        /// </summary>
		public Action Update
        {
			get { return m_Update; }
			set { m_Update = value; }
		}
        /// <summary>
        /// 指定用于新增数据的函数
        /// </summary>
		public Action Add
        {
			get { return m_Add; }
			set { m_Add = value; }
		}
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="name">关系对象名</param>
        /// <param name="srvName">关系对象的服务名</param>
        /// <param name="rootTag">导出转换值文件中，该对应模式所在的项</param>
        public NewVersionExposeObj(string name, string srvName, string rootTag)
        {
			// This overload sets no service, data interface or delegates. Add and Update stay null
			// until assigned, and invoking them before then throws.
			objName = name;  // string
			serviceName = srvName;  // string
			rootTagInDIXMLSCHEMA = rootTag;  // string
			// primaryKey and childCollectionStr start empty, not null.
			primaryKey = string.Empty;  // string
			childCollectionStr = string.Empty;  // string
			// Adding and updating are both allowed unless a caller turns them off.
			m_canAdd = true;  // Boolean
			m_canUpdate = true;
		}
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="name">关系对象名</param>
        /// <param name="srvName">关系对象的服务名</param>
        /// <param name="oSvr">服务对象</param>
        /// <param name="oDataInterface">数据模式的对象</param>
        /// <param name="oobjParams">参数对象</param>
        /// <param name="rootTag">导出转换值文件中，该对应模式所在的项</param>
        public NewVersionExposeObj(string name, string srvName, object oSvr, object oDataInterface, object oobjParams, string rootTag)
        {
			objName = name;  // string
			serviceName = srvName;  // string
			objService = oSvr;  // dynamic
			objDataInterface = oDataInterface;  // dynamic
			objParams = oobjParams;  // dynamic
			rootTagInDIXMLSCHEMA = rootTag;  // string
			// These delegates read objService and objDataInterface when they run, not when they
			// are built. Replacing the data interface later, as status 1 below does, changes what
			// gets saved.
			m_Update = delegate()
            {
				objService.Update(objDataInterface);
			};
			m_Add = delegate()
            {
				// The service's return value replaces objParams, so the params object passed in is
				// no longer held after an add.
				objParams = objService.Add(objDataInterface);
			};
			primaryKey = string.Empty;  // string
			childCollectionStr = string.Empty;  // string
			m_canAdd = true;  // Boolean
			m_canUpdate = true;
		}
        /// <summary>
        /// 用转换值文件中的对应模式XML字符串创造数据模式XML字符串
        /// </summary>
        /// <param name="status">
        ///     1： 用数据模式的XML字符串创建对象
        ///     2： GetObjFromXmlString(strXml,code)
        /// </param>
        /// <param name="strXml">转换值文件中的对应模式XML字符串</param>
		public virtual void GetInterfaceFromXMLString(int status, string strXml, string code)
        {
			// Any status other than 1 or 2 does nothing. code is used only for status 2, which
			// needs GetObjFromXmlString to be assigned.
			if (status == 1)
            {
				objDataInterface = objService.GetDataInterfaceFromXMLString(strXml);
			}
            else if (status == 2)
            {
				GetObjFromXmlString(strXml, code);
			}
		}
    }
}
