/*
 * Reads part definitions from MEConfigure.xml in the engine start directory into a process-wide
 * singleton dictionary keyed by part type, and then answers lookups of configured types, display
 * names and keywords. Init must run before the getters return anything. A second Init call re-adds
 * the same types, so Dictionary.Add throws if any parts were loaded the first time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MovieEditor2005;
using DevComponents.DotNetBar;
using ATLKGEngineProxyLib;
using System.Xml.Linq;

namespace IXMEREN.ModelEditor
{
    public class KPartConfig
    {
        public EnumPartType m_PartType;
        public string m_Name;
        public string m_KeyWords;
    }

    public class KConfig
    {
        public static KConfig Instance = new KConfig();
        public Dictionary<EnumPartType, KPartConfig> m_PartDictionary = new Dictionary<EnumPartType, KPartConfig>();
        public void Init()
        {
            // The file path is the engine start directory joined to the file name with a
            // backslash.
            var _XConfig = XElement.Load(EngineLayer.StartDir + "\\MEConfigure.xml");

            if (_XConfig == null)
                return;

            var _XGPart = _XConfig.Element("Parts");
            if (_XGPart != null)
            {
                // A Part element is kept only if it has all three attributes: Type, Name and
                // KeyWord. If any one is missing, that element is skipped without an error.
                foreach (var _XItem in _XGPart.Elements("Part"))
                {
                    if (_XItem == null)
                    {
                        continue;
                    }
                    KPartConfig _Part = new KPartConfig();

                    var _XAttrPartType = _XItem.Attribute("Type");
                    if (_XAttrPartType == null)
                    {
                        continue;
                    }
                    // Letter case in Type is ignored. A value that names no enum member makes
                    // Enum.Parse throw, which ends loading for the remaining elements.
                    _Part.m_PartType = (EnumPartType)Enum.Parse(typeof(EnumPartType), _XAttrPartType.Value, true);

                    var _XAttrKeyWord = _XItem.Attribute("Name");
                    if (_XAttrKeyWord == null)
                    {
                        continue;
                    }
                    _Part.m_Name = _XAttrKeyWord.Value;

                    var _XAttrKeyWords = _XItem.Attribute("KeyWord");
                    if (_XAttrKeyWords == null)
                    {
                        continue;
                    }
                    _Part.m_KeyWords = _XAttrKeyWords.Value;
                    
                    // If two Part elements share a Type, Add throws and loading stops.
                    m_PartDictionary.Add(_Part.m_PartType, _Part);
                }

            }
		}

        public   EnumPartType[]  GetPartTypes()
        {
            // Copies the keys into a fresh array, so callers cannot change the dictionary's key
            // set through the result.
            EnumPartType[] _Ret = new EnumPartType[m_PartDictionary.Keys.Count];
            m_PartDictionary.Keys.CopyTo(_Ret, 0);
            return _Ret;
        }

        public string GetPartTypeName(EnumPartType _PartType)
        {
            // An unconfigured type returns an empty string instead of throwing.
            if (!m_PartDictionary.ContainsKey(_PartType))
                return "";

            var _Val = m_PartDictionary[_PartType];
            if (_Val == null)
                return "";

            return _Val.m_Name; ;
        }

        public string GetPartKeyWord(EnumPartType _PartType)
        {
            if (!m_PartDictionary.ContainsKey(_PartType))
                return "";

            var _Val = m_PartDictionary[_PartType];
            if (_Val == null)
                return "";

            return _Val.m_KeyWords; ;
        }
    }
}
