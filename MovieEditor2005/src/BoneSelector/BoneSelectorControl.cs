/*
 * Bone picker panel, rebuilt per actor. ModifyPlayer discards the current ButtonSelectPanel,
 * creates a new one with a fresh config, and loads the actor's .scfg and .bcfg files if they
 * exist. Callers then add buttons bone by bone with AddButton. The panel's selection event is
 * forwarded to the callback last passed to RegistOnSelect.
 */
using System;
using System.IO;
using System.Windows.Forms;
using OwerDrawItems;

namespace MovieEditor2005.BoneSelector
{
    /// <summary>
    /// 骨骼选择面板：按角色名从配置目录读取 .scfg（配色）和 .bcfg（按键）文件，
    /// 只为配置里有的骨骼显示按钮；点中按钮时回调所登记的函数。
    /// </summary>
    public class BoneSelectorControl : UserControl
    {
        private ButtonSelectPanel m_Panel;
        private CfgManger m_Cfg = new CfgManger();
        private string m_strConfigPath = string.Empty;
        private Action<BindData> m_OnSelect;

        public BoneSelectorControl()
        {
            CreatePanel();
        }

        public void RegistOnSelect(Action<BindData> onSelect)
        {
            m_OnSelect = onSelect;
        }

        public void SetConfigFilesPath(string strPath)
        {
            m_strConfigPath = strPath;
        }

        /// <summary>
        /// 换角色：清空按钮，读入该角色的配置（没有配置文件则面板为空）。
        /// </summary>
        public void ModifyPlayer(string strPlayerName)
        {
            // The old panel is removed from Controls before it is disposed, and CreatePanel adds
            // the new one.
            Controls.Remove(m_Panel);
            m_Panel.Dispose();
            CreatePanel();
            m_Cfg = new CfgManger();

            // The file path is plain concatenation, so the config path must end with a separator.
            // For example, "cfg\" and "Hero" give "cfg\Hero.scfg".
            string strStyleFile = m_strConfigPath + strPlayerName + ".scfg";
            string strButtonFile = m_strConfigPath + strPlayerName + ".bcfg";
            if (File.Exists(strStyleFile))
                m_Cfg.LoadStyleCfgsFromFile(strStyleFile);
            if (File.Exists(strButtonFile))
                m_Cfg.LoadButtonCfgsFromFile(strButtonFile);
        }

        /// <summary>
        /// 为骨骼加按钮；配置中没有该骨骼时不加。
        /// </summary>
        public void AddButton(string strBoneName)
        {
            // With a missing or empty button config, GetButtonElement finds nothing, so no button
            // is added.
            ButtonElement ele = m_Cfg.GetButtonElement(strBoneName);
            if (ele != null)
                m_Panel.AddButton(ele);
        }

        public void ChangeSelect(string strBoneName)
        {
            m_Panel.ChangeSelect(strBoneName);
        }

        private void CreatePanel()
        {
            m_Panel = new ButtonSelectPanel();
            m_Panel.Dock = DockStyle.Fill;
            // The handler reads m_OnSelect only when the event fires. A callback registered after
            // the panel is built is still used, and with none registered the event is dropped.
            m_Panel.OnButtonSelected += delegate(BindData data)
            {
                if (m_OnSelect != null)
                    m_OnSelect(data);
            };
            Controls.Add(m_Panel);
        }
    }
}
