/*
 * Maps socket names to display text read from Socket.tab in the ResourcePack folder under the
 * startup path. The file is loaded once, when the static Instance is created. Keys are stored
 * lower-cased, and the indexer returns the given name unchanged when it has no entry.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace MovieEditor2005
{
    /// <!--
    /// SocketDisplayName ,Socket显示名称配置文件
    /// 当在界面上显示Socket配置文件时，如果直接显示Socket的实际名字，那么用户看到的就不知所云，并且当Socket
    /// 比较多时，给用户的感觉就是比较繁杂。为了解决这个问题，可以通过Socket显示名称配置文件来进行翻译，这样
    /// 用户看到的就是比较容易理解的显示名称，而程序仍然操作的是实际名称。
    /// 
    /// 该类作为单件类使用，在第一次使用时将对应的配置文档中的内容读入到map数据结构中。
    /// 同时确保该类的构造函数中加载的信息永远不会发生变化。
    /// -->
    internal class SocketDisplayName
    {
        /// <!--
        /// 单件模式：
        /// Instance 静态变量，用于保存SocketDisplayName类的唯一实例。
        /// -->
        public static SocketDisplayName Instance = new SocketDisplayName();

        private Dictionary<string, string> m_mapSocket = new Dictionary<string,string>();

        /// <!--
        /// 构造函数
        /// 注意构造函数中有如下语句：
        /// m_mapSocket.Add(strSocketName.ToLower(), strSocketText);
        /// 我们将strSocketName全部转换为小写，这有两方面的考虑：
        /// 1. 当我们编写引擎程序时，所有的字符都将统一为小写。
        /// 2. Map定义的数据结构都是不允许出现key值相同的两个字符串，为了避免由于大小写而引起的两个
        ///    基本相同（仅仅大小写不同）的字符串的issue.
        /// -->
        private SocketDisplayName()
        {
            try
            {
                // If the file does not open, the map stays empty and every lookup returns its
                // input.
                TabFile socketFile = new TabFile();
                string strTxtFileName = EditorLayer.StartupPath + "\\ResourcePack\\Socket.tab";
                bool bOpen = socketFile.OpenTabFile(strTxtFileName);
                
                if(bOpen)
                {
                    for(int i = 0; i < socketFile.GetRowNum(); ++i)
                    {
                        string strSocketName = string.Empty;
                        string strSocketText = string.Empty;
                        socketFile.GetString(i, "SocketName", "", out strSocketName);
                        socketFile.GetString(i, "SocketText", "", out strSocketText);
                        // Two rows whose names differ only in case make Add throw; the catch shows
                        // the message, and rows after that one are not loaded while earlier rows
                        // stay.
                        m_mapSocket.Add(strSocketName.ToLower(), strSocketText);
                    }
                }
            }
            catch(System.Exception ep)
            {
                string strMessage = "SocketTable() :" + ep.Message;
                System.Windows.Forms.MessageBox.Show(strMessage);
            }
        }

        public string this[string strSocketName]
        {
            get
            {
                // Callers must pass the lower-case form to match a stored key, because the lookup
                // is exact; a name without an entry, such as one in another case, is returned
                // unchanged.
                if(!m_mapSocket.ContainsKey(strSocketName))
                {
                    return strSocketName;
                }

                return m_mapSocket[strSocketName];
            }
        }

    }
}
