/*
 * Converts the editor's plot data to an XML tree and reads it back into save-data objects such as
 * PlotSaveData, ElementData and ActionParam. ValueToXml and XmlToValue handle one KValue, tagged
 * with a Kind string that picks the parser on load. The list, action, element and plot methods are
 * layered on these two. Floats go out through F and come back through P, and both are
 * culture-invariant. The animation group, the editor data and exported element sets each have
 * their own write and read pair.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using MovieEditor2005.DataLayer;
using MovieEditor2005.TimeLine;

namespace MovieEditor2005.XmlFile
{
    /// <summary>
    /// 电影文件（XML）的读写。格式：
    /// Plot(Version, MapId, CurElementID, FrameRate) 下有 PlotProperty、Element*、ElementAniGroup、EditorData；
    /// Element(ID, ParentID) 下有 Object(Type, Resource) 和 Action*(Type, PreView)；
    /// 每个属性值是 Value(Type=属性名, Kind=值类型)，时间轴另有 LineType、Min、Max、Name。
    /// </summary>
    public static class XmlConverter
    {
        /// <summary>
        /// 本程序写出的文件版本；"1.0.0"的旧文件读入时时间轴按旧的绝对帧转换
        /// </summary>
        public const string CurrentVersion = "2.0.0";

        private static string F(float f)
        {
            // "R" round-trips the exact float, and InvariantCulture keeps the decimal point as
            // '.', so files read the same under any locale.
            return f.ToString("R", CultureInfo.InvariantCulture);
        }

        private static float P(string s)
        {
            return float.Parse(s, CultureInfo.InvariantCulture);
        }

        public static XElement ValueToXml(KValue value)
        {
            object v = value.Value;
            XElement x = new XElement("Value", new XAttribute("Type", value.Type.ToString()));
            string kind;
            string text;
            // The first matching type wins, so the order of these tests decides the Kind of a
            // value that matches several of them.
            if (v is int) { kind = "int"; text = v.ToString(); }
            else if (v is uint) { kind = "uint"; text = v.ToString(); }
            else if (v is float) { kind = "float"; text = F((float)v); }
            else if (v is bool) { kind = "bool"; text = v.ToString(); }
            else if (v is string) { kind = "string"; text = (string)v; }
            else if (v is Color) { kind = "Color"; text = ((Color)v).ToArgb().ToString(); }
            else if (v is KTRSValue) { kind = "TRS"; text = v.ToString(); }
            else if (v is Positon3D) { Positon3D p = (Positon3D)v; kind = "Pos3D"; text = F(p.X) + "," + F(p.Y) + "," + F(p.Z); }
            else if (v is float[]) { kind = "floats"; text = string.Join(",", ((float[])v).Select(F)); }
            else if (v is KTrack) { kind = "Track"; text = v.ToString(); }
            else if (v is KScript) { kind = "Script"; text = v.ToString(); }
            else if (v is KVectorBase) { kind = "Vector" + ((KVectorBase)v).ValueCount; text = v.ToString(); }
            else if (v is KTimeLineBase)
            {
                KTimeLineBase line = (KTimeLineBase)v;
                kind = "TimeLine";
                text = line.ToString();
                // These attributes carry the timeline's type, which picks the parser on load,
                // along with its useful range and its name.
                x.Add(new XAttribute("LineType", (uint)line.TimeLineType), new XAttribute("Min", line.UsefulRangeMin),
                    new XAttribute("Max", line.UsefulRangeMax), new XAttribute("Name", line.Name ?? string.Empty));
            }
            else
            {
                // Values of other types are not written; ValuesToXml filters these nulls out.
                return null;
            }
            x.Add(new XAttribute("Kind", kind));
            x.Value = text;
            return x;
        }

        public static KValue XmlToValue(XElement x)
        {
            // An unknown Type name makes Enum.Parse throw.
            EnumPropertyType type = (EnumPropertyType)Enum.Parse(typeof(EnumPropertyType), (string)x.Attribute("Type"));
            string text = x.Value;
            object v = null;
            // An unknown or missing Kind leaves v null, and XmlToValues then drops the value.
            switch ((string)x.Attribute("Kind"))
            {
                case "int": v = int.Parse(text); break;
                case "uint": v = uint.Parse(text); break;
                case "float": v = P(text); break;
                case "bool": v = bool.Parse(text); break;
                case "string": v = text; break;
                case "Color": v = Color.FromArgb(int.Parse(text)); break;
                case "TRS": v = KTRSValue.Parse(text); break;
                case "Pos3D":
                    {
                        // This expects three comma-separated numbers in X, Y, Z order.
                        string[] p = text.Split(',');
                        Positon3D pos = new Positon3D();
                        pos.X = P(p[0]);
                        pos.Y = P(p[1]);
                        pos.Z = P(p[2]);
                        v = pos;
                    }
                    break;
                case "floats": v = text.Split(',').Select(P).ToArray(); break;
                case "Track": v = KTrack.Parse(text); break;
                case "Script": v = KScript.Parse(text); break;
                case "Vector2":
                case "Vector3":
                case "Vector4":
                    {
                        string kind = (string)x.Attribute("Kind");
                        KVectorBase vec = kind == "Vector2" ? new KVector2() : kind == "Vector3" ? (KVectorBase)new KVector3() : new KVector4();
                        vec.ValueArray = text.Split(',').Select(P).ToArray();
                        v = vec;
                    }
                    break;
                case "TimeLine":
                    {
                        EM_TimeLineType lineType = TimeLineParse.Instance.uintToEnum((uint)x.Attribute("LineType"));
                        KTimeLineBase line = TimeLineParse.Instance.DoParse(lineType, text);
                        // When DoParse gives null, the value stays null and is dropped; otherwise
                        // Min and Max must be present, since converting a missing attribute to int
                        // throws.
                        if (line != null)
                        {
                            line.UsefulRangeMin = (int)x.Attribute("Min");
                            line.UsefulRangeMax = (int)x.Attribute("Max");
                            line.Name = (string)x.Attribute("Name") ?? string.Empty;
                        }
                        v = line;
                    }
                    break;
            }
            return new KValue(type, v);
        }

        /// <summary>
        /// 时间轴放在最后，读入时先有起始帧和长度，再设时间轴
        /// </summary>
        private static IEnumerable<XElement> ValuesToXml(IEnumerable<KValue> values)
        {
            // OrderBy is stable, so values keep their order within each group.
            return values.OrderBy(v => v.Value is KTimeLineBase ? 1 : 0)
                .Select(ValueToXml).Where(x => x != null).ToList();
        }

        private static List<KValue> XmlToValues(XElement x)
        {
            // Only direct Value children are read, and values whose parse gave null are dropped.
            return x.Elements("Value").Select(XmlToValue).Where(v => v.Value != null).ToList();
        }

        public static XElement KActionToXml(KAction action)
        {
            return new XElement("Action",
                new XAttribute("ID", action.ID),
                new XAttribute("Type", action.Type.ToString()),
                new XAttribute("PreView", action.IsPreView),
                ValuesToXml(action.Values));
        }

        public static ActionParam _LoadActionParam(XElement x)
        {
            EnumActionType type = (EnumActionType)Enum.Parse(typeof(EnumActionType), (string)x.Attribute("Type"));
            // A missing ID becomes uint.MaxValue and a missing PreView becomes false;
            // XmlToElementData fills in the element ID.
            uint id = (uint?)x.Attribute("ID") ?? uint.MaxValue;
            bool bPreView = (bool?)x.Attribute("PreView") ?? false;
            return new ActionParam(uint.MaxValue, id, type, bPreView, XmlToValues(x));
        }

        private static XElement ElementToXml(KElement element)
        {
            KObject obj = element.MovieObject;
            return new XElement("Element",
                new XAttribute("ID", element.ID),
                new XAttribute("ParentID", element.ParentID),
                new XElement("Object",
                    new XAttribute("ID", obj.ID),
                    new XAttribute("Type", obj.Type.ToString()),
                    new XAttribute("Resource", obj.ResourceName),
                    ValuesToXml(obj.Values.Where(v => v.Type != EnumPropertyType.EPT_Object_ElementID))),
                element.Actions.Select(KActionToXml));
        }

        private static ElementData XmlToElementData(XElement x)
        {
            ElementData data = new ElementData();
            // ID, ParentID and the Object child are required: the uint casts throw on a missing
            // attribute, and xObj is dereferenced.
            data.uID = (uint)x.Attribute("ID");
            data.uParentID = (uint)x.Attribute("ParentID");
            XElement xObj = x.Element("Object");
            EnumObjectType objType = (EnumObjectType)Enum.Parse(typeof(EnumObjectType), (string)xObj.Attribute("Type"));
            data.objParam = new ObjectParam(objType, (string)xObj.Attribute("Resource") ?? string.Empty, XmlToValues(xObj));
            data.objParam.elementId = data.uID;
            data.listActionParam = new List<ActionParam>();
            foreach (XElement xAction in x.Elements("Action"))
            {
                ActionParam param = _LoadActionParam(xAction);
                // Each action gets the ID of the element it sits under.
                param.elementId = data.uID;
                data.listActionParam.Add(param);
            }
            return data;
        }

        public static XElement PlotDataToXml(PlotDataLayer plotData)
        {
            // MapId is always written as 0. Only the plot property and the elements are written
            // here; ElementAniGroup and EditorData come from their own methods.
            return new XElement("Plot",
                new XAttribute("Version", CurrentVersion),
                new XAttribute("MapId", 0),
                new XAttribute("CurElementID", plotData.CurElementID),
                new XAttribute("FrameRate", F(plotData.FrameRate)),
                new XElement("PlotProperty", ValuesToXml(plotData.PlotProperty.Values)),
                plotData.Elements.Select(ElementToXml));
        }

        public static PlotSaveData XmlToPlotDataEx(XElement root)
        {
            PlotSaveData data = new PlotSaveData();
            // An absent MapId or CurElementID reads as 0; an absent Version or FrameRate leaves
            // PlotSaveData's own values.
            data.nMapId = (int?)root.Attribute("MapId") ?? 0;
            data.nCurElementID = (uint?)root.Attribute("CurElementID") ?? 0;
            if (root.Attribute("Version") != null)
                data.strVersion = (string)root.Attribute("Version");
            if (root.Attribute("FrameRate") != null)
                data.fFrameRate = P((string)root.Attribute("FrameRate"));
            XElement xProperty = root.Element("PlotProperty");
            // A file without PlotProperty gets an empty property list.
            data.listProperty = xProperty == null ? new List<KValue>() : XmlToValues(xProperty);
            data.listElementData = root.Elements("Element").Select(XmlToElementData).ToList();
            return data;
        }

        public static XElement ListElementAinGroupToXml(List<uint> listElement)
        {
            // Each ID is one child element whose text is the number, such as <ID>12</ID>.
            return new XElement("ElementAniGroup", listElement.Select(id => new XElement("ID", id)));
        }

        public static List<uint> XmlToListElementAinGroup(XElement root)
        {
            XElement x = root.Element("ElementAniGroup");
            // No group element means an empty list; an ID with non-numeric text throws.
            return x == null ? new List<uint>() : x.Elements("ID").Select(e => (uint)e).ToList();
        }

        public static XElement EditorDataToXml(EditorData editorData)
        {
            // The camera values are written as one comma-separated list in array order, which
            // XmlToEditorData reads back.
            return new XElement("EditorData", string.Join(",", editorData.CameraPosAnLookAtRoll.Select(F)));
        }

        public static bool XmlToEditorData(XElement root, ref EditorData editorData)
        {
            XElement x = root.Element("EditorData");
            if (x == null)
                return false;
            editorData.CameraPosAnLookAtRoll = x.Value.Split(',').Select(P).ToArray();
            return true;
        }

        /// <summary>
        /// 导出一个元素和它所有的子元素
        /// </summary>
        public static XElement ExportElementDataToXml(PlotDataLayer plotData, KElement element)
        {
            XElement root = new XElement("Elements", new XAttribute("Version", CurrentVersion));
            List<KElement> list = new List<KElement>();
            list.Add(element);
            // The list works as a queue that grows while it is walked, so elements come out
            // breadth first: the element, then its children, then its grandchildren. Child IDs not
            // found in plotData are skipped.
            for (int i = 0; i < list.Count; i++)
            {
                root.Add(ElementToXml(list[i]));
                foreach (uint childId in list[i].ChildIDs)
                {
                    KElement child = plotData.GetElement(childId);
                    if (child != null)
                        list.Add(child);
                }
            }
            return root;
        }

        public static List<ElementData> LoadElementData(XElement root)
        {
            // Reads the Element children of a root such as the one ExportElementDataToXml makes;
            // the Version attribute is not checked.
            return root.Elements("Element").Select(XmlToElementData).ToList();
        }
    }
}
