/*
 * Maps numeric track type codes to EM_TimeLineType, and each type to the static Parse of its track
 * class, through one shared instance built once in a static field. Callers turn a stored code into
 * a type with uintToEnum, then pass the type and text to DoParse.
 */
using System.Collections.Generic;
namespace MovieEditor2005.TimeLine
{
	public enum EM_TimeLineType
	{
		EM_X = 0,
		EM_XY,
		EM_XYZ,
		EM_XYZW,
		EM_Color,
		EM_IKBone,
		EM_Material,
		/// <summary>
		/// Also serves as the not-found result of uintToEnum.
		/// </summary>
		EM_Count
	}
    public delegate KTimeLineBase ParseEventHandler(string content);
    public class TimeLineParse
    {
        private TimeLineParse() 
        {
            m_TypeTable.Add(0,EM_TimeLineType.EM_X);
            m_TypeTable.Add(1,EM_TimeLineType.EM_XY);
            m_TypeTable.Add(2,EM_TimeLineType.EM_XYZ);
            m_TypeTable.Add(3,EM_TimeLineType.EM_XYZW);
            m_TypeTable.Add(4,EM_TimeLineType.EM_Color);
            m_TypeTable.Add(5,EM_TimeLineType.EM_IKBone);
            // EM_Material has a code but no parser below, so DoParse gives null for it.
            m_TypeTable.Add(6,EM_TimeLineType.EM_Material);

            m_Parsers.Add(EM_TimeLineType.EM_X, KTimeLine.Parse);
            m_Parsers.Add(EM_TimeLineType.EM_XY, KTimeLineXY.Parse);
            m_Parsers.Add(EM_TimeLineType.EM_XYZ, KTimeLineXYZ.Parse);
            m_Parsers.Add(EM_TimeLineType.EM_XYZW, KTimeLineXYZW.Parse);
            m_Parsers.Add(EM_TimeLineType.EM_Color, KFrameTimeLineColor.Parse);
            m_Parsers.Add(EM_TimeLineType.EM_IKBone, KTimeLineIKBone.Parse);
        }
        public static TimeLineParse Instance
        {
            get
            {
                return s_Instance;
            }
        }
        Dictionary<EM_TimeLineType, ParseEventHandler> m_Parsers = new Dictionary<EM_TimeLineType, ParseEventHandler>();
        Dictionary<uint, EM_TimeLineType> m_TypeTable = new Dictionary<uint, EM_TimeLineType>();
        public KTimeLineBase DoParse(EM_TimeLineType key, string context)
        {
            // Unregistered types give null instead of throwing.
            if (!m_Parsers.ContainsKey(key))
            {
                return null;
            }
            object lineObj = m_Parsers[key](context);
            return lineObj as KTimeLineBase;
        }
        /// <summary>
        /// 根据类型获得时间轴类型枚举
        /// </summary>
        /// <param name="uType"></param>
        /// <returns></returns>
        public EM_TimeLineType uintToEnum(uint uType)
        {
            if (!m_TypeTable.ContainsKey(uType))
            {
                // Codes outside 0 to 6 map to EM_Count.
                return EM_TimeLineType.EM_Count;
            }
            else
            {
                return m_TypeTable[uType];
            }
        }
        static TimeLineParse s_Instance = new TimeLineParse();
    }
}
