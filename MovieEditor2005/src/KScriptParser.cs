/*
 * Wraps one shared Lua interpreter behind a singleton. DoFile runs a script in it.
 * GetLuaParamTable runs a script, calls its global GetParamTable and copies the string-keyed
 * entries of the returned table into a dictionary. Every call uses the same state, so globals from
 * earlier scripts stay defined, and a script without GetParamTable would call the one left by a
 * previous file.
 */
using System;
using System.Collections.Generic;
using NLua;
using System.Windows.Forms;

namespace MovieEditor2005
{
    class KScriptParser
    {
        private static KScriptParser s_Instance = new KScriptParser();
        public static KScriptParser Instance
        {
            get { return s_Instance; }        
        }
        
        public Lua m_lua = new Lua();
        public void DoFile(string luaFileName)
        {
            m_lua.DoFile(luaFileName);
        }

        public Dictionary<string, object> GetLuaParamTable(string luaFileName)
        {
            Dictionary<string, object> map = new Dictionary<string,object>();
            try
            {
                // Lua opens the file itself, so the path takes this system's separator
                m_lua.DoFile(luaFileName.Replace('\\', System.IO.Path.DirectorySeparatorChar));

                object[] values = m_lua.GetFunction("GetParamTable").Call();
                LuaTable table = values[0] as LuaTable;
                // Entries with non-string keys, such as array items, are skipped; on any error the
                // message is shown and whatever was copied so far is returned.
                foreach (object key in table.Keys)
                {
                    if (key is String)
                    {
                        map.Add((String)key, table[key]);                      
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("KScriptParser.GetLuaParamTable " + e.Message);
            }
            return map;
        }
    }
}
