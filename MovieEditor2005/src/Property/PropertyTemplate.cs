/*
 * Holds the property template table as a singleton. The table is read from the Config folder under
 * the startup path on the first GetTemplate call. GetTemplate picks the rows for one instance type
 * and one template and returns them as a separate table with the same columns. MTL_PARAM holds one
 * material parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MovieEditor2005.DataLayer;

namespace MovieEditor2005.Property
{
    /// <summary>
    /// 属性模板：Config\PropertyTemplate.tab（制表符分隔，首行为列名）。
    /// 列 InstanceType、Template（物件类型名、动作类型名，剧情为0）决定属于哪个模板，
    /// 其余列 id、EnumPropertyType、name、readonly、visible、enumValueType、category 为属性表的一行。
    /// </summary>
    public class PropertyTemplate
    {
        /// <summary>
        /// Created by the static initializer; the table itself is loaded on demand.
        /// </summary>
        private static PropertyTemplate s_Instance = new PropertyTemplate();
        private DataTable m_Table;

        public static PropertyTemplate Instance
        {
            get { return s_Instance; }
        }

        public string FileName
        {
            get { return EditorLayer.StartupPath + "\\Config\\PropertyTemplate.tab"; }
        }

        public void Load(string fileName)
        {
            m_Table = FileHelper.ReadTabFile(fileName);
        }

        public DataTable GetTemplate(EnumInstanceType instanceType, int templateId)
        {
            if (m_Table == null)
                Load(FileName);
            // If loading failed, m_Table stays null and the load is retried on every call.
            if (m_Table == null)
                return null;
            // Template key: objects and actions use the enum member name for templateId, and any
            // other instance type uses the number as text, for example 0 gives "0".
            string strTemplate = templateId.ToString();
            if (instanceType == EnumInstanceType.EIT_Object)
                strTemplate = ((EnumObjectType)templateId).ToString();
            else if (instanceType == EnumInstanceType.EIT_Action)
                strTemplate = ((EnumActionType)templateId).ToString();
            DataRow[] rows = m_Table.Rows.Cast<DataRow>().Where(r =>
                r["InstanceType"].ToString().Trim() == instanceType.ToString() && r["Template"].ToString().Trim() == strTemplate).ToArray();
            // Returns null both when the file could not be read and when no rows match.
            if (rows.Length == 0)
                return null;
            // Clone copies only the columns; ImportRow then copies each matching row, so changes
            // to the result do not touch the cached table.
            DataTable template = m_Table.Clone();
            foreach (DataRow row in rows)
                template.ImportRow(row);
            return template;
        }
    }

    /// <summary>
    /// 材质参数：参数序号、类型和值（float、KVector2/3/4、Color或贴图路径）
    /// </summary>
    public class MTL_PARAM
    {
        public uint IndexOfDef;
        public EnumMtlInsParamType ParamType;
        public object ParamValue;

        public MTL_PARAM(uint indexOfDef, uint paramType, object paramValue)
        {
            IndexOfDef = indexOfDef;
            // The raw number is cast to the enum without a range check.
            ParamType = (EnumMtlInsParamType)paramType;
            ParamValue = paramValue;
        }

        public MTL_PARAM(uint indexOfDef, EnumMtlInsParamType paramType, object paramValue)
            : this(indexOfDef, (uint)paramType, paramValue)
        {
        }
    }
}
