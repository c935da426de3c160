/*
 * Queues deferred work as command objects and runs them in insertion order when ProcessCommands is
 * called, which the editor does once per frame after rendering. Each KCommand pairs a KCommandBase
 * handler with the argument passed to it, and a handler that returns false stops the drain and
 * keeps that command at the front for the next call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CyneDor
{
    /// <summary>
    /// 命令处理的基类
    /// </summary>
    public class KCommandBase
    {
        /// <summary>
        /// 命令运行，返回值标示该命令是否执行成功，如果成功则弹出命令队列
        /// </summary>
        /// <param name="cmdArg">附加参数</param>
        /// <returns></returns>
        public virtual bool OnProcessCommands(object cmdArg)
        {
            // The base handler always succeeds, so a plain KCommandBase is removed after its first
            // run.
            return true;
        }
    }

    public class KCommand
    {
        public KCommandBase cmdBase;
        public object cmdArg;
        public KCommand(KCommandBase _cmdBase, object _cmfArg)
        {
            cmdArg = _cmfArg;
            cmdBase = _cmdBase;
        }
    }

    /// <summary>
    /// 命令管理器。集中处理一些需要让引擎执行的
    /// </summary>
    public class KCommandManager
    {
        private List<KCommand> m_listCommand = new List<KCommand>();

        public static KCommandManager Instance
        {
            get { return s_CmdManager; }
        }

        public bool AddCommand(KCommand cmd)
        {
            bool bRet = false;
            // Adds are accepted while the count is at most 500, so the queue can hold up to 501
            // commands; after that AddCommand returns false and the command is not kept.
            if (m_listCommand.Count <= 500)
            {
                m_listCommand.Add(cmd);
                bRet = true;
            }
            return bRet;
        }

        public void ProcessCommands()
        {
            try
            {
                while (m_listCommand.Count > 0)
                {
                    // Only the front command runs, so when it fails, every command behind it waits
                    // too and the queue order is kept.
                    KCommand cmd = m_listCommand[0];
                    if (!cmd.cmdBase.OnProcessCommands(cmd.cmdArg))
                    {
                        // 命令处理失败，则返回，等下一轮处理
                        break;
                    }
                    // Removal comes only after success; if a handler throws, the catch below is
                    // reached with the command still queued, so it runs again on the next call.
                    m_listCommand.RemoveAt(0);
                }
            }
            catch (System.Exception e)
            {
                string msg = "KCommandManager::ProcessCommands /n" + e.Message;
                MessageBox.Show(msg);
            }

        }

        private static KCommandManager s_CmdManager = new KCommandManager();
    }
}
