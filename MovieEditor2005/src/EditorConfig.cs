/*
 * Loads the editor's tab-separated tables and INI switches into a process-wide EditorConfig
 * singleton and answers lookups from them; every table is read through TabFile. Each Load method
 * clears its tables and then refills them, so it must run before the matching lookups. When the
 * reader returns no table, the tables stay empty. Lookups fall back to the input, the numeric ID,
 * or an empty string when a key is absent. ActorEditorCommandHelper keeps a weak map from each
 * actor object to the file it was loaded from or saved to, and answers the template-model property
 * with that path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using KMovieEngineInteroperation;
using MovieEditor.ResourceExplorer;

namespace MovieEditor2005
{
    /// <summary>
    /// 制表符分隔的表格文件（首行为列名）
    /// </summary>
    public class TabFile
    {
        private System.Data.DataTable m_Table;

        public bool OpenTabFile(string fileName)
        {
            m_Table = FileHelper.ReadTabFile(fileName);
            // False when the reader returns null; the row count is then 0 and every read returns
            // its default.
            return m_Table != null;
        }

        public int GetRowNum()
        {
            return m_Table == null ? 0 : m_Table.Rows.Count;
        }

        public bool GetString(int nRow, string strColumn, string strDefault, out string strValue)
        {
            strValue = strDefault;
            // On any failure strValue keeps the default and the result is false; a column that is
            // present but empty yields "" with true.
            if (m_Table == null || nRow < 0 || nRow >= m_Table.Rows.Count || !m_Table.Columns.Contains(strColumn))
                return false;
            // Trimmed, so padded cells still match their keys.
            strValue = m_Table.Rows[nRow][strColumn].ToString().Trim();
            return true;
        }

        public int GetInt(int nRow, string strColumn, int nDefault)
        {
            string strValue;
            int nValue;
            // A missing cell or non-integer text, such as "abc" or "1.5", returns nDefault.
            return GetString(nRow, strColumn, "", out strValue) && int.TryParse(strValue, out nValue) ? nValue : nDefault;
        }
    }

    /// <summary>
    /// 编辑器配置，都在exe旁的Config目录：
    /// BoneName.tab（BoneName、DisplayName）、PlayerAnimation.tab（ID、Name、BodyType、Path）、
    /// PlayerModel.tab（BodyType、Path）、FaceAnimation.tab（ID、Name、Suffix）、EditorConfig.ini（[Config] AutoAddAniGroup、SynInitTran）
    /// </summary>
    public class EditorConfig
    {
        private static EditorConfig s_Instance = new EditorConfig();

        private Dictionary<string, string> m_BoneNames = new Dictionary<string, string>();
        private Dictionary<int, string> m_AnimationTable = new Dictionary<int, string>();
        private Dictionary<int, Dictionary<int, string>> m_AnimationPaths = new Dictionary<int, Dictionary<int, string>>();
        private Dictionary<int, string> m_PlayerPaths = new Dictionary<int, string>();
        private Dictionary<int, KFaceMotionInfo> m_FaceAnimationTable = new Dictionary<int, KFaceMotionInfo>();
        private bool m_bAutoAddAniGroup = false;
        private bool m_bSynInitTran = false;

        public static EditorConfig Instance
        {
            get { return s_Instance; }
        }

        public string ConfigDir
        {
            get { return EditorLayer.StartupPath + "\\Config\\"; }
        }

        public bool AutoAddAniGroup
        {
            get { return m_bAutoAddAniGroup; }
            set { m_bAutoAddAniGroup = value; }
        }

        public bool SynInitTran
        {
            get { return m_bSynInitTran; }
            set { m_bSynInitTran = value; }
        }

        public bool BoneAniEditing { get; set; }

        public Dictionary<int, string> AnimationTable
        {
            get { return m_AnimationTable; }
        }

        public Dictionary<int, KFaceMotionInfo> FaceAnimationTable
        {
            get { return m_FaceAnimationTable; }
        }

        public void LoadBoneNameMap()
        {
            m_BoneNames.Clear();
            TabFile file = new TabFile();
            file.OpenTabFile(ConfigDir + "BoneName.tab");
            for (int i = 0; i < file.GetRowNum(); i++)
            {
                string strBone, strName;
                file.GetString(i, "BoneName", "", out strBone);
                file.GetString(i, "DisplayName", strBone, out strName);
                // Keys are lower-cased here and in GetBoneReadableName, so lookups ignore case. A
                // row without a DisplayName column falls back to the bone name, and a repeated
                // bone keeps the last row.
                m_BoneNames[strBone.ToLower()] = strName;
            }
        }

        public string GetBoneReadableName(string strBone)
        {
            string strName;
            // Unknown or null bone names come back unchanged.
            return strBone != null && m_BoneNames.TryGetValue(strBone.ToLower(), out strName) ? strName : strBone;
        }

        public void LoadPlayerAnimationTable()
        {
            m_AnimationTable.Clear();
            m_AnimationPaths.Clear();
            m_PlayerPaths.Clear();
            TabFile file = new TabFile();
            file.OpenTabFile(ConfigDir + "PlayerAnimation.tab");
            for (int i = 0; i < file.GetRowNum(); i++)
            {
                // Rows without a usable ID all land on -1 and overwrite each other.
                int nID = file.GetInt(i, "ID", -1);
                int nBodyType = file.GetInt(i, "BodyType", 0);
                string strName, strPath;
                file.GetString(i, "Name", "", out strName);
                file.GetString(i, "Path", "", out strPath);
                // Names are keyed by ID alone, and paths by body type and then ID. Rows (ID 5,
                // body 1, path p1) and (ID 5, body 2, path p2) give one name for 5, with p1 under
                // body 1 and p2 under body 2.
                m_AnimationTable[nID] = strName;
                if (!m_AnimationPaths.ContainsKey(nBodyType))
                    m_AnimationPaths[nBodyType] = new Dictionary<int, string>();
                m_AnimationPaths[nBodyType][nID] = strPath;
            }
            file = new TabFile();
            file.OpenTabFile(ConfigDir + "PlayerModel.tab");
            for (int i = 0; i < file.GetRowNum(); i++)
            {
                string strPath;
                file.GetString(i, "Path", "", out strPath);
                // Model path per body type; a later row with the same body type replaces an
                // earlier one.
                m_PlayerPaths[file.GetInt(i, "BodyType", 0)] = strPath;
            }
        }

        public string GetAnimationName(int nID)
        {
            string strName;
            // An unknown ID shows as its number, so 42 gives "42".
            return m_AnimationTable.TryGetValue(nID, out strName) ? strName : nID.ToString();
        }

        public Dictionary<int, string> GetAnimationPathTable(int nBodyType)
        {
            Dictionary<int, string> table;
            // A known body type returns the live inner dictionary. An unknown one returns a new
            // empty dictionary on each call, so entries added to it are not kept.
            return m_AnimationPaths.TryGetValue(nBodyType, out table) ? table : new Dictionary<int, string>();
        }

        public string GetAnimationPath(int nID, int nBodyType)
        {
            string strPath;
            return GetAnimationPathTable(nBodyType).TryGetValue(nID, out strPath) ? strPath : string.Empty;
        }

        public string GetPlayerPath(int nBodyType)
        {
            string strPath;
            return m_PlayerPaths.TryGetValue(nBodyType, out strPath) ? strPath : string.Empty;
        }

        public void LoadFaceAnimationTable()
        {
            m_FaceAnimationTable.Clear();
            TabFile file = new TabFile();
            file.OpenTabFile(ConfigDir + "FaceAnimation.tab");
            for (int i = 0; i < file.GetRowNum(); i++)
            {
                KFaceMotionInfo info = new KFaceMotionInfo();
                string strName, strSuffix;
                file.GetString(i, "Name", "", out strName);
                file.GetString(i, "Suffix", "", out strSuffix);
                // A missing ID reads as -1, as in the animation table, and a later row with the
                // same ID replaces an earlier one.
                info.ID = file.GetInt(i, "ID", -1);
                info.Name = strName;
                info.Suffix = strSuffix;
                m_FaceAnimationTable[info.ID] = info;
            }
        }

        public string GetFaceAniType(int nID)
        {
            KFaceMotionInfo info;
            // An unknown ID shows as its number.
            return m_FaceAnimationTable.TryGetValue(nID, out info) ? info.Name : nID.ToString();
        }

        public void LoadConfig()
        {
            string strIni = ConfigDir + "EditorConfig.ini";
            StringBuilder sb = new StringBuilder(16);
            FileHelper.ReadIniFile("Config", "AutoAddAniGroup", "0", sb, 16, strIni);
            // Any text other than "0" after trimming turns the switch on, so "1" and "false" both
            // give true, while "0" or a missing key (default "0") gives false.
            m_bAutoAddAniGroup = sb.ToString().Trim() != "0";
            FileHelper.ReadIniFile("Config", "SynInitTran", "0", sb, 16, strIni);
            m_bSynInitTran = sb.ToString().Trim() != "0";
        }
    }
}

namespace MovieEditor2005.ActorEditor
{
    /// <summary>
    /// 演员编辑器对单个演员的读写。演员文件由引擎读取；这里记下每个演员对应的文件，
    /// 模板模型就是该文件本身。
    /// </summary>
    public class ActorEditorCommandHelper
    {
        /// <summary>
        /// Weak keys: an entry does not keep its actor alive and goes away when the actor is
        /// collected.
        /// </summary>
        private static ConditionalWeakTable<KGMovieActorCLR, string> s_ActorFiles = new ConditionalWeakTable<KGMovieActorCLR, string>();

        public static void LoadFromFile(KGMovieActorCLR actor, string strFileName)
        {
            // ConditionalWeakTable.Add throws if the key already exists, so any earlier entry is
            // removed first; this is also how an actor is pointed at a new file.
            s_ActorFiles.Remove(actor);
            s_ActorFiles.Add(actor, strFileName);
        }

        public static void SaveToFile(KGMovieActorCLR actor, string strFileName)
        {
            string strSource;
            // There are three cases. A known, existing source file that differs from the target is
            // copied over it; otherwise a missing target is created empty; otherwise the target is
            // left as is. Saving to the file the actor came from therefore writes nothing.
            if (s_ActorFiles.TryGetValue(actor, out strSource) && strSource != strFileName && File.Exists(strSource))
                File.Copy(strSource, strFileName, true);
            else if (!File.Exists(strFileName))
                File.WriteAllBytes(strFileName, new byte[0]);   // 新建的演员还没有文件
            // After saving, the target becomes the actor's recorded file.
            LoadFromFile(actor, strFileName);
        }

        public static object GetObjectProperty(KGMovieActorCLR actor, EnumPropertyType propertyType, uint nPropertyID)
        {
            string strFile;
            // Only the template-model property is answered, with the recorded path; nPropertyID is
            // not used, and every other property gives null.
            if (propertyType == EnumPropertyType.EPT_Object_Actor_TemplateMDL && s_ActorFiles.TryGetValue(actor, out strFile))
                return strFile;
            return null;
        }
    }
}
