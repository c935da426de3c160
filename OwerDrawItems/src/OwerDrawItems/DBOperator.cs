/*
 * Keeps the settings of owner-drawn graphic buttons and of their drawing styles, builds drawing
 * objects from them, and writes them to and reads them from UTF-16 text files or C#-style source
 * text. CfgManger holds two Hashtables keyed by name: one of ButtonCfg records and one of ForStyle
 * pairs. Each ForStyle pairs a StyleCfg with a ButtonStyle that GetStyle builds on first request
 * through RefreshStyle. GetButtonElement combines a ButtonCfg with that cached ButtonStyle and
 * with a ButtonEdge chosen by graphic type, and returns them as a ButtonElement. The save methods
 * write a count line followed by records, and the load methods read that layout back through
 * AddButtonCfg or AddStyleCfg; Hashtable.Add rejects duplicate keys, so Clear must run before
 * names that are already held are loaded again.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.IO;
using System.Globalization;


namespace OwerDrawItems
{
    /// <summary>
    /// 绘图对象元素
    /// </summary>
    public class ButtonElement
    {//存储窗口内显示的区域，绘制对象Button引用
        /// <summary>
        /// Drawing object that CfgManger.GetButtonElement builds; its style, edge, bound name and
        /// label come from the ButtonCfg with the same name.
        /// </summary>
        public OwnerDrawButton button;
        /// <summary>
        /// Area in window coordinates; GetButtonElement fills it with a copy of the config
        /// rectangle, so changing it leaves the stored ButtonCfg untouched.
        /// </summary>
        public RectangleF rect;
        public ButtonElement()
        {
        }
    }

    /// <summary>
    /// 绑定数据
    /// </summary>
    public class BindData
    {//ToolTip显示
        public string name;
        public int id;
        public string lable;
        public BindData() { }
    }

    /// <summary>
    /// 绘图算子属性信息
    /// </summary>
    [Serializable]
    public class ButtonCfg
    {//实际存储的配置信息，与保存函数有关
        //绘图对象的属性信息
        public string name;
        /// <summary>
        /// Key into CfgManger's style table; GetButtonElement looks it up with GetStyle and leaves
        /// the button's style unset when no style of that name exists.
        /// </summary>
        public string style_name;//绘图对象的矢量图类型
        /// <summary>
        /// Chooses the ButtonEdge subclass in GetButtonElement; both writers store it by enum
        /// member name, and the loader reads it back with Enum.Parse.
        /// </summary>
        public GraphicType type;
        /// <summary>
        /// Applied only to Arrow, HalfEllipse and Triangle edges; other types ignore it, but it is
        /// still saved.
        /// </summary>
        public GraphicDirection direct;
        /// <summary>
        /// Stored as X, Y, Width and Height; the constructor puts its first two coordinate
        /// arguments into X and Y.
        /// </summary>
        public RectangleF rect;//绘图对象矩形区
        /// <summary>
        /// Label text given to the button's bind data. In the file format it is the ninth field and
        /// the loader splits on tabs and commas, so it must be non-empty and contain neither
        /// character to load back as written.
        /// </summary>
        public string bindstr;

        /// <summary>
        /// Leaves every field at its default (null strings, empty rectangle); GetButtonCfg returns
        /// such an object for an unknown name.
        /// </summary>
        public ButtonCfg()
        {
        }
        public ButtonCfg(string ButtonName, string StyleName, GraphicType ButtonType, GraphicDirection Direct,
            float ButtonRect_centerX, float ButtonRect_centerY, float ButtonRect_Width, float ButtonRect_Height,
            string BindStr)
        {
            // Each string is copied through ToCharArray, so a null name, style name or bind string
            // throws NullReferenceException here instead of being stored.
            name = new string(ButtonName.ToCharArray());
            style_name = new string(StyleName.ToCharArray());
            type = ButtonType;
            direct = Direct;
            // For the arguments 10, 20, 30, 40 the rectangle has X 10, Y 20, Width 30 and Height
            // 40, which are the values the writers later read out of rect.
            rect = new RectangleF(ButtonRect_centerX, ButtonRect_centerY,
                    ButtonRect_Width, ButtonRect_Height);
            bindstr = new string(BindStr.ToCharArray());
        }
    }

    /// <summary>
    /// 绘图样式属性信息
    /// </summary>
    [Serializable]
    public class StyleCfg
    {
        //样式的属性信息
        public string name;
        /// <summary>
        /// Stored unchanged; ButtonStyle.SetPenWidth doubles it when the pens are set, so 1.5 here
        /// draws with width 3.
        /// </summary>
        public float penwidth;
        /// <summary>
        /// Pen and brush colors for the three button states; RefreshStyle copies all six into a
        /// ButtonStyle_SolidBrush.
        /// </summary>
        public Color pencolor_waiting;
        public Color pencolor_moveon;
        public Color pencolor_selected;
        public Color brushcolor_waiting;
        public Color brushcolor_moveon;
        public Color brushcolor_selected;
        public StyleCfg()
        {
        }
        public StyleCfg(string StyleName, float PenWidth, int[] PencolorWaiting_ARGB,
            int[] PencolorMoveon_ARGB, int[] PencolorSelected_ARGB, int[] BrushcolorWaiting_ARGB,
                int[] BrushcolorMoveon_ARGB, int[] BrushcolorSelected_ARGB)
        {
            // Copied through ToCharArray, so a null style name throws NullReferenceException.
            name = new string(StyleName.ToCharArray());
            penwidth = PenWidth;
            // Each array is read as alpha, red, green, blue at indexes 0 to 3 and must hold at
            // least four entries; Color.FromArgb throws ArgumentException for any value outside 0
            // to 255. For example {255, 60, 130, 60} gives an opaque color with red 60, green 130
            // and blue 60, the same order the writers emit.
            pencolor_waiting = Color.FromArgb(PencolorWaiting_ARGB[0], PencolorWaiting_ARGB[1], PencolorWaiting_ARGB[2], PencolorWaiting_ARGB[3]);
            pencolor_moveon = Color.FromArgb(PencolorMoveon_ARGB[0], PencolorMoveon_ARGB[1], PencolorMoveon_ARGB[2], PencolorMoveon_ARGB[3]);
            pencolor_selected = Color.FromArgb(PencolorSelected_ARGB[0], PencolorSelected_ARGB[1], PencolorSelected_ARGB[2], PencolorSelected_ARGB[3]);

            brushcolor_waiting = Color.FromArgb(BrushcolorWaiting_ARGB[0], BrushcolorWaiting_ARGB[1], BrushcolorWaiting_ARGB[2], BrushcolorWaiting_ARGB[3]);
            brushcolor_moveon = Color.FromArgb(BrushcolorMoveon_ARGB[0], BrushcolorMoveon_ARGB[1], BrushcolorMoveon_ARGB[2], BrushcolorMoveon_ARGB[3]);
            brushcolor_selected = Color.FromArgb(BrushcolorSelected_ARGB[0], BrushcolorSelected_ARGB[1], BrushcolorSelected_ARGB[2], BrushcolorSelected_ARGB[3]);
        }
    }

    /// <summary>
    /// 绘图算子管理器
    /// </summary>
    public class CfgManger
    {
        /// <summary>
        /// Maps a name to its ButtonCfg. Hashtable enumeration does not follow insertion order, so
        /// the writers emit records in no set order.
        /// </summary>
        Hashtable m_tableButtonCfg = new Hashtable();//对象信息树
        /// <summary>
        /// Maps a name to a boxed ForStyle. Reading an entry unboxes a copy, so any change to it
        /// must be stored back under the same key, as RefreshStyle does.
        /// </summary>
        Hashtable m_tableStyleCfg = new Hashtable();//样式信息树

        /// <summary>
        /// Pairs a style's settings with the ButtonStyle built from them; style stays null until
        /// GetStyle or RefreshStyle first builds it.
        /// </summary>
        struct ForStyle
        {
            public StyleCfg cfg;
            public ButtonStyle style;

        };

        public CfgManger()
        {
        }


        /// <summary>
        /// Empties both tables; loading files into a manager that already holds the same names
        /// throws, so this comes first when reloading.
        /// </summary>
        public void Clear()
        {
            m_tableButtonCfg.Clear();
            m_tableStyleCfg.Clear();
        }

        /// <summary>
        /// Adds each config under its name with Hashtable.Add: a duplicate name throws
        /// ArgumentException and a null name throws ArgumentNullException, and the entries before
        /// it in the array stay added.
        /// </summary>
        public void AddButtonCfgs(ButtonCfg[] source)
        {
            for (int i = 0; i < source.Length; i++)
            {
                m_tableButtonCfg.Add(source[i].name, source[i]);
            }
        }

        /// <summary>
        /// Same rules as AddButtonCfgs; each style starts with no built ButtonStyle, so the first
        /// GetStyle call builds it.
        /// </summary>
        public void AddStyleCfgs(StyleCfg[] source)
        {
            for (int i = 0; i < source.Length; i++)
            {
                ForStyle style = new ForStyle();
                style.cfg = source[i];
                m_tableStyleCfg.Add(source[i].name, style);
            }
        }

        /// <summary>
        /// 在加载文件的时候，加载一个绘图算子属性，则添加到容器中
        /// 在编辑的时候，执行"添加"按钮，则添加新的绘图算子属性到容器中
        /// </summary>
        /// <param name="source"></param>
        public void AddButtonCfg(ButtonCfg source)
        {
            // A config with a null name is skipped without notice; a duplicate name still throws
            // from Hashtable.Add.
            if (source.name != null)
                m_tableButtonCfg.Add(source.name, source);
        }

        public void AddStyleCfg(StyleCfg source)
        {
            // A style with a null name is skipped; a duplicate name throws from Hashtable.Add.
            if (source.name != null)
            {
                ForStyle style = new ForStyle();
                style.cfg = source;
                m_tableStyleCfg.Add(source.name, style);
            }
        }

        public ButtonCfg GetButtonCfg(string name)
        {
            // Returns the stored object itself, so edits to it change the table. An unknown name
            // gives a new empty ButtonCfg instead of null, and a null name throws from
            // Hashtable.Contains.
            if (m_tableButtonCfg.Contains(name))
                return (ButtonCfg)(m_tableButtonCfg[name]);
            else
                return new ButtonCfg();
        }

        /// <summary>
        /// 创建一个绘图算子，即根据最基本的信息，创建实例化对象
        /// 根据不同的绘图算子类型type
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ButtonElement GetButtonElement(string name)
        {
            // Returns null for an unknown name; the panel-loading overload passes that result
            // straight to AddButton.
            if (m_tableButtonCfg.Contains(name))
            {
                ButtonCfg cfg = (ButtonCfg)(m_tableButtonCfg[name]);
                ButtonElement ele = new ButtonElement();
                ele.rect = new RectangleF(cfg.rect.X, cfg.rect.Y,cfg.rect.Width,cfg.rect.Height);
                ele.button = new OwnerDrawButton();

                //对象样式装载
                ButtonStyle style = GetStyle(cfg.style_name);
                // A missing or null style name leaves the button with the style it started with.
                // The style object is the cached one, shared by every button that uses that style
                // name.
                if (style != null)
                    ele.button.Style = style;

                //对象边缘绘制类型加载
                ButtonEdge edge = null;
                // Only Arrow, HalfEllipse and Triangle take a direction, so those three cases cast
                // to ButtonEdgeWithDirection; any GraphicType not listed leaves edge null.
                switch (cfg.type)
                {
                    case GraphicType.Arrow:
                        edge = new ButtonEdge_Arrow();
                        ((ButtonEdgeWithDirection)(edge)).SetDirection(cfg.direct);
                        break;
                    case GraphicType.Ellipse:
                        edge = new ButtonEdge_Ellipse();
                        break;
                    case GraphicType.HalfEllipse:
                        edge = new ButtonEdge_HalfEllipse();
                        ((ButtonEdgeWithDirection)(edge)).SetDirection(cfg.direct);
                        break;
                    case GraphicType.Rectangle:
                        edge = new ButtonEdge_Rectangle();
                        break;
                    case GraphicType.Rhomb:
                        edge = new ButtonEdge_Rhomb();
                        break;
                    case GraphicType.Triangle:
                        edge = new ButtonEdge_Triangle();
                        ((ButtonEdgeWithDirection)(edge)).SetDirection(cfg.direct);
                        break;
                }
                ele.button.Edge = edge;

                //对象信息绑定
                 ele.button.m_bindData.name=cfg.name;
                 // The bind data gets cfg.name and the bind string as its label; nothing else in
                 // it is set here.
                 ele.button.m_bindData.lable = cfg.bindstr;

                return ele;
            }
            else
                return null;
        }

        public StyleCfg GetStyleCfg(string name)
        {
            // A known name returns the stored StyleCfg object, so editing its fields and then
            // calling RefreshStyle carries the change into the built ButtonStyle; an unknown name
            // gives a new empty StyleCfg.
            if (m_tableStyleCfg.Contains(name))
                 return ((ForStyle)m_tableStyleCfg[name]).cfg;
            else
                return new StyleCfg();
        }

        public ButtonStyle GetStyle(string name)
        {
            // Checked first because Hashtable.Contains throws on a null key, and
            // ButtonCfg.style_name can be null.
            if (name == null)
                return null;

            if(m_tableStyleCfg.Contains(name))
            {
                ForStyle style=(ForStyle)(m_tableStyleCfg[name]);
                // Built styles are cached, so repeated calls return the same object.
                if(style.style!=null)
                        return style.style;
                else
                        return RefreshStyle(name);
            }
            else
                return null;
        }

        public ButtonStyle RefreshStyle(string name)
        {
            // The name must already be in the style table: for a missing key the indexer yields
            // null, and the unboxing cast throws NullReferenceException.
            ForStyle forstyle=(ForStyle)(m_tableStyleCfg[name]);
            ButtonStyle_SolidBrush mystyle;
            // An existing ButtonStyle is updated in place, not replaced, so buttons already
            // holding the reference from GetStyle see the new values.
            if (forstyle.style == null)
                mystyle = new ButtonStyle_SolidBrush();
            else
                mystyle = (ButtonStyle_SolidBrush)(forstyle.style);

            // SetPenWidth doubles the width, so a configured width of 1 gives pens of width 2.
            mystyle.SetPenWidth(forstyle.cfg.penwidth);
            mystyle.PenColor_Waiting = forstyle.cfg.pencolor_waiting;
            mystyle.PenColor_MoveOn = forstyle.cfg.pencolor_moveon;
            mystyle.PenColor_Selected = forstyle.cfg.pencolor_selected;
            mystyle.BrushColor_Waiting = forstyle.cfg.brushcolor_waiting;
            mystyle.BrushColor_MoveOn = forstyle.cfg.brushcolor_moveon;
            mystyle.BrushColor_Selected = forstyle.cfg.brushcolor_selected;

            // forstyle is a copy of the boxed struct, so this assignment alone would be lost;
            // writing it back under name keeps the built style cached.
            forstyle.style = mystyle;
            m_tableStyleCfg[name] = forstyle;
            return mystyle;
        }

        #region 控制样式信息树和绘图算子信息树

        /// <summary>
        /// Emits each style as a C# new StyleCfg(...) expression followed by a comma and a blank
        /// line, so the text fits inside an array initializer of StyleCfg.
        /// </summary>
        public string StyleCfgsToStringForCode()
        {
            string strCfgs = new string("".ToCharArray());
            string strTmp;
            StyleCfg cfg;
            foreach (DictionaryEntry node in m_tableStyleCfg)
            {
                cfg=((ForStyle)node.Value).cfg;
                // {1,2:f} writes the width with two decimals and pads it to at least two
                // characters, so 1.5 becomes 1.50f. Colors come out as A, R, G, B to match the
                // constructor's array order, and the invariant culture keeps the decimal separator
                // a period.
                strTmp = String.Format(CultureInfo.InvariantCulture, "new StyleCfg( \"{0}\", {1,2:f}f,\r\n" +
                            "    new int[]{{ {2}, {3}, {4}, {5}, }},\r\n" +
                            "    new int[]{{ {6}, {7}, {8}, {9}, }},\r\n" +
                            "    new int[]{{ {10}, {11}, {12}, {13}, }},\r\n" +
                            "    new int[]{{ {14}, {15}, {16}, {17}, }},\r\n" +
                            "    new int[]{{ {18}, {19}, {20}, {21}, }},\r\n" +
                            "    new int[]{{ {22}, {23}, {24}, {25} }}),\r\n\r\n",
                            cfg.name, cfg.penwidth,cfg.pencolor_waiting.A,cfg.pencolor_waiting.R,cfg.pencolor_waiting.G,cfg.pencolor_waiting.B,
                            cfg.pencolor_moveon.A,cfg.pencolor_moveon.R,cfg.pencolor_moveon.G,cfg.pencolor_moveon.B,
                            cfg.pencolor_selected.A,cfg.pencolor_selected.R,cfg.pencolor_selected.G,cfg.pencolor_selected.B,
                            cfg.brushcolor_waiting.A,cfg.brushcolor_waiting.R,cfg.brushcolor_waiting.G,cfg.brushcolor_waiting.B,
                            cfg.brushcolor_moveon.A,cfg.brushcolor_moveon.R,cfg.brushcolor_moveon.G,cfg.brushcolor_moveon.B,
                            cfg.brushcolor_selected.A,cfg.brushcolor_selected.R,cfg.brushcolor_selected.G,cfg.brushcolor_selected.B
                            );
                strCfgs += strTmp;
            }
            return strCfgs;
        }

        /// <summary>
        /// Emits one new ButtonCfg(...) line per button. {4:f3} writes three decimals, so an X of
        /// 10 becomes 10.000f, and type and direction are written by enum member name.
        /// </summary>
        public string ButtonCfgsToStringForCode()
        {
            string strCfgs = new string("".ToCharArray());
            string strTmp;
            ButtonCfg cfg;
            foreach (DictionaryEntry node in m_tableButtonCfg)
            {
                cfg = (ButtonCfg)node.Value;
                strTmp = String.Format(CultureInfo.InvariantCulture, "new ButtonCfg( \"{0}\", \"{1}\", GraphicType.{2}, GraphicDirection.{3}, {4:f3}f, {5:f3}f, {6:f3}f, {7:f3}f, \"{8}\"),\r\n",
                    cfg.name, cfg.style_name, cfg.type, cfg.direct, cfg.rect.X, cfg.rect.Y, cfg.rect.Width, cfg.rect.Height, cfg.bindstr);
                strCfgs += strTmp;
            }
            return strCfgs;
        }

        /// <summary>
        /// The file layout is a count line, then for each style one name-and-width line and six
        /// color lines: pen waiting, pen move-on, pen selected, brush waiting, brush move-on, brush
        /// selected. LoadStyleCfgsFromFile reads them in that order.
        /// </summary>
        public string StyleCfgsToStringForFile() 
        {
            string strCfgs = String.Format("{0}\r\n",m_tableStyleCfg.Count);
            string strTmp;
            StyleCfg cfg;
            foreach (DictionaryEntry node in m_tableStyleCfg)
            {
                cfg = ((ForStyle)node.Value).cfg;
                // Fields are separated by a comma and a space, and the loader splits on both, so
                // style names must contain neither. A style named Blue with width 1 gives the line
                // "Blue, 1.00".
                strTmp = String.Format(CultureInfo.InvariantCulture, "{0}, {1,2:f}\r\n" +
                            "{2}, {3}, {4}, {5}\r\n" +
                            "{6}, {7}, {8}, {9}\r\n" +
                            "{10}, {11}, {12}, {13}\r\n" +
                            "{14}, {15}, {16}, {17}\r\n" +
                            "{18}, {19}, {20}, {21}\r\n" +
                            "{22}, {23}, {24}, {25}\r\n",
                            cfg.name, cfg.penwidth,cfg.pencolor_waiting.A,cfg.pencolor_waiting.R,cfg.pencolor_waiting.G,cfg.pencolor_waiting.B,
                            cfg.pencolor_moveon.A,cfg.pencolor_moveon.R,cfg.pencolor_moveon.G,cfg.pencolor_moveon.B,
                            cfg.pencolor_selected.A,cfg.pencolor_selected.R,cfg.pencolor_selected.G,cfg.pencolor_selected.B,
                            cfg.brushcolor_waiting.A,cfg.brushcolor_waiting.R,cfg.brushcolor_waiting.G,cfg.brushcolor_waiting.B,
                            cfg.brushcolor_moveon.A,cfg.brushcolor_moveon.R,cfg.brushcolor_moveon.G,cfg.brushcolor_moveon.B,
                            cfg.brushcolor_selected.A,cfg.brushcolor_selected.R,cfg.brushcolor_selected.G,cfg.brushcolor_selected.B
                            );
                strCfgs += strTmp;
            }
            return strCfgs;
        }

        public string ButtonCfgsToStringForFile() 
        {
            // The count line tells the loader how many record lines follow.
            string strCfgs = String.Format("{0}\r\n", m_tableButtonCfg.Count);
            string strTmp;
            ButtonCfg cfg;
            foreach (DictionaryEntry node in m_tableButtonCfg)
            {
                cfg = (ButtonCfg)node.Value;
                // Tabs only pad the columns for reading by eye; the loader discards them together
                // with the commas. Numbers are written, and read back, with the invariant
                // culture's point, so a comma decimal separator cannot split a field.
                strTmp = String.Format(CultureInfo.InvariantCulture, "{0},\t\t\t{1},\t\t\t{2},\t\t\t{3},\t\t{4:f3},\t{5:f3},\t{6:f3},\t{7:f3},\t\t{8}\r\n",
                    cfg.name, cfg.style_name, cfg.type, cfg.direct, cfg.rect.X, cfg.rect.Y, cfg.rect.Width, cfg.rect.Height, cfg.bindstr);
                strCfgs += strTmp;
            }
            return strCfgs;
        }

        public void ChangeButtonCfgKey(string oldKey, string newKey)
        {
            if (oldKey == null||newKey==null)
                return;
            // Add runs before Remove, so if newKey already exists (newKey equal to oldKey
            // included) Add throws and the table stays as it was. Only the key changes; the stored
            // ButtonCfg keeps its old name field.
            if (m_tableButtonCfg.Contains(oldKey))
            {
                m_tableButtonCfg.Add(newKey, (ButtonCfg)m_tableButtonCfg[oldKey]);
                m_tableButtonCfg.Remove(oldKey);
            }
        }

        public void ChangeStyleCfgKey(string oldKey, string newKey)
        {
            if (oldKey == null || newKey == null)
                return;
            if (m_tableStyleCfg.Contains(oldKey))
            {
                // Same for styles; button configs that name the old style through style_name are
                // not changed.
                m_tableStyleCfg.Add(newKey, (ForStyle)m_tableStyleCfg[oldKey]);
                m_tableStyleCfg.Remove(oldKey);
            }
        }

        public void DeleteButton(string strKey)
        {
            // Deletes only the config; ButtonElements already built from it are separate objects
            // and stay as they are.
            if (m_tableButtonCfg.Contains(strKey))
            {
                m_tableButtonCfg.Remove(strKey);
            }

        }

        public void DeleteStyle(string strKey)
        {
            // Button configs that refer to this style are not touched; GetButtonElement then finds
            // no style for them and leaves those buttons with their starting style.
            if (m_tableStyleCfg.Contains(strKey))
            {
                m_tableStyleCfg.Remove(strKey);
            }
        }
        #endregion

        #region 打开、保存文件功能

        public bool SaveButtonCfgsToFile(string fileName)
        {
            // FileMode.Create overwrites an existing file. The text is encoded as UTF-16
            // little-endian without a byte-order mark, matching the Encoding.Unicode reader in the
            // loaders. The result is always true, and failures surface as exceptions.
            string source = ButtonCfgsToStringForFile();
            // 打开文件
            FileStream fs = File.Open(fileName, FileMode.Create);
            // 转换成byte
            byte[] data = System.Text.Encoding.Unicode.GetBytes(source);
            // 写入文件
            fs.Write(data, 0, data.Length);
            // 关闭文件
            fs.Close();

            return true;
        }

        public bool SaveStyleCfgsToFile(string fileName)
        {
            // Same steps as SaveButtonCfgsToFile, with the style text layout.
            string source = StyleCfgsToStringForFile();
            // 打开文件
            FileStream fs = File.Open(fileName, FileMode.Create);
            // 转换成byte
            byte[] data = System.Text.Encoding.Unicode.GetBytes(source);
            // 写入文件
            fs.Write(data, 0, data.Length);
            // 关闭文件
            fs.Close();

            return true;
        }

        public bool LoadButtonCfgsFromFile(string fileName)
        {
            // 打开文件
            StreamReader sr = new StreamReader(fileName, System.Text.Encoding.Unicode);
            // The first line must be an integer count, or int.Parse throws. A file with fewer
            // record lines than the count makes ReadLine return null, and Split then throws.
            string strCount = sr.ReadLine();
            int count = int.Parse(strCount);
            for (int i = 0; i < count; i++)
            {
                string strData = sr.ReadLine();
                // Splitting on tabs and commas with empty entries removed turns a saved line into
                // nine fields: name, style name, type, direction, X, Y, width, height and bind
                // string. An empty bind string leaves only eight fields, and index 8 throws.
                string[] strSubs = strData.Split(new char[] { '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
                ButtonCfg cfg = new ButtonCfg(strSubs[0], strSubs[1],
                    (GraphicType)Enum.Parse(typeof(GraphicType), strSubs[2]),
                    (GraphicDirection)Enum.Parse(typeof(GraphicDirection), strSubs[3]),
                    float.Parse(strSubs[4], CultureInfo.InvariantCulture), float.Parse(strSubs[5], CultureInfo.InvariantCulture), float.Parse(strSubs[6], CultureInfo.InvariantCulture), float.Parse(strSubs[7], CultureInfo.InvariantCulture), strSubs[8]);
                // Goes through AddButtonCfg, so a name already present throws partway through the
                // file, after the earlier records were added.
                AddButtonCfg(cfg);
            }
            // 关闭文件
            sr.Close();
            return true;
        }

        /// <summary>
        /// Also builds each element, appends it to panelAddTo and records the names in file order;
        /// names must have at least count slots.
        /// </summary>
        public bool LoadButtonCfgsFromFile(string fileName, ButtonSelectPanel panelAddTo, string[] names)
        {
            // 打开文件
            StreamReader sr = new StreamReader(fileName, System.Text.Encoding.Unicode);
            string strCount = sr.ReadLine();
            int count = int.Parse(strCount);
            for (int i = 0; i < count; i++)
            {
                string strData = sr.ReadLine();
                string[] strSubs = strData.Split(new char[] { '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
                ButtonCfg cfg = new ButtonCfg(strSubs[0], strSubs[1],
                    (GraphicType)Enum.Parse(typeof(GraphicType), strSubs[2]),
                    (GraphicDirection)Enum.Parse(typeof(GraphicDirection), strSubs[3]),
                    float.Parse(strSubs[4], CultureInfo.InvariantCulture), float.Parse(strSubs[5], CultureInfo.InvariantCulture), float.Parse(strSubs[6], CultureInfo.InvariantCulture), float.Parse(strSubs[7], CultureInfo.InvariantCulture), strSubs[8]);
                AddButtonCfg(cfg);

                // GetButtonElement finds the config only because AddButtonCfg ran just before.
                panelAddTo.AddButton(GetButtonElement(cfg.name));
                names[i] = cfg.name;
            }
            // 关闭文件
            sr.Close();
            return true;
        }

        public bool LoadStyleCfgsFromFile(string fileName)
        {
            // 打开文件
            StreamReader sr = new StreamReader(fileName, System.Text.Encoding.Unicode);
            // The first line is the number of seven-line style records that follow.
            string strCount = sr.ReadLine();
            int count = int.Parse(strCount);
            for (int i = 0; i < count; i++)
            {
                // Seven lines make one style record, in the order StyleCfgsToStringForFile writes
                // them.
                string name = sr.ReadLine();
                string pen_waiting = sr.ReadLine();
                string pen_moveon = sr.ReadLine();
                string pen_selected = sr.ReadLine();
                string brush_waiting = sr.ReadLine();
                string brush_moveon = sr.ReadLine();
                string brush_selected = sr.ReadLine();

                // The name line splits into name and width: "Blue, 1.50" gives "Blue" and "1.50",
                // which is parsed as 1.5 in the invariant culture.
                string[] strSubName = name.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                string[] strArr4 = pen_waiting.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                // Each color line gives four integers in A, R, G, B order for the StyleCfg
                // constructor.
                int[] col1 = new int[] { int.Parse(strArr4[0]), int.Parse(strArr4[1]), int.Parse(strArr4[2]), int.Parse(strArr4[3]) };
                strArr4 = pen_moveon.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                int[] col2 = new int[] { int.Parse(strArr4[0]), int.Parse(strArr4[1]), int.Parse(strArr4[2]), int.Parse(strArr4[3]) };
                strArr4 = pen_selected.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                int[] col3 = new int[] { int.Parse(strArr4[0]), int.Parse(strArr4[1]), int.Parse(strArr4[2]), int.Parse(strArr4[3]) };
                strArr4 = brush_waiting.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                int[] col4 = new int[] { int.Parse(strArr4[0]), int.Parse(strArr4[1]), int.Parse(strArr4[2]), int.Parse(strArr4[3]) };
                strArr4 = brush_moveon.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                int[] col5 = new int[] { int.Parse(strArr4[0]), int.Parse(strArr4[1]), int.Parse(strArr4[2]), int.Parse(strArr4[3]) };
                strArr4 = brush_selected.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                int[] col6 = new int[] { int.Parse(strArr4[0]), int.Parse(strArr4[1]), int.Parse(strArr4[2]), int.Parse(strArr4[3]) };

                StyleCfg cfg = new StyleCfg(strSubName[0], float.Parse(strSubName[1], CultureInfo.InvariantCulture), col1, col2, col3, col4, col5, col6);
                // A duplicate style name throws from Hashtable.Add, and the file's earlier styles
                // stay added.
                AddStyleCfg(cfg);
            }
            // 关闭文件
            sr.Close();
            return true;
        }

        /// <summary>
        /// Reads the same way as the single-argument overload and also fills names in file order;
        /// names needs at least count slots.
        /// </summary>
        public bool LoadStyleCfgsFromFile(string fileName, string[] names)
        {
            // 打开文件
            StreamReader sr = new StreamReader(fileName, System.Text.Encoding.Unicode);
            string strCount = sr.ReadLine();
            int count = int.Parse(strCount);
            for (int i = 0; i < count; i++)
            {
                string name = sr.ReadLine();
                string pen_waiting = sr.ReadLine();
                string pen_moveon = sr.ReadLine();
                string pen_selected = sr.ReadLine();
                string brush_waiting = sr.ReadLine();
                string brush_moveon = sr.ReadLine();
                string brush_selected = sr.ReadLine();

                string[] strSubName = name.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                string[] strArr4 = pen_waiting.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                int[] col1 = new int[] { int.Parse(strArr4[0]), int.Parse(strArr4[1]), int.Parse(strArr4[2]), int.Parse(strArr4[3]) };
                strArr4 = pen_moveon.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                int[] col2 = new int[] { int.Parse(strArr4[0]), int.Parse(strArr4[1]), int.Parse(strArr4[2]), int.Parse(strArr4[3]) };
                strArr4 = pen_selected.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                int[] col3 = new int[] { int.Parse(strArr4[0]), int.Parse(strArr4[1]), int.Parse(strArr4[2]), int.Parse(strArr4[3]) };
                strArr4 = brush_waiting.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                int[] col4 = new int[] { int.Parse(strArr4[0]), int.Parse(strArr4[1]), int.Parse(strArr4[2]), int.Parse(strArr4[3]) };
                strArr4 = brush_moveon.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                int[] col5 = new int[] { int.Parse(strArr4[0]), int.Parse(strArr4[1]), int.Parse(strArr4[2]), int.Parse(strArr4[3]) };
                strArr4 = brush_selected.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                int[] col6 = new int[] { int.Parse(strArr4[0]), int.Parse(strArr4[1]), int.Parse(strArr4[2]), int.Parse(strArr4[3]) };

                StyleCfg cfg = new StyleCfg(strSubName[0], float.Parse(strSubName[1], CultureInfo.InvariantCulture), col1, col2, col3, col4, col5, col6);
                AddStyleCfg(cfg);

                names[i] = cfg.name;
            }
            // 关闭文件
            sr.Close();
            return true;
        }

        #endregion

    }

    #region 绘图样式单元

    /// <summary>
    /// Holds the three pens and three brushes that draw a button in its waiting, move-on and
    /// selected states. The pens start with fixed colors and width 2; the brushes stay null here
    /// and are created by ButtonStyle_SolidBrush. The getters return the same Pen and Brush objects
    /// each time, so callers share them.
    /// </summary>
    public class ButtonStyle
    {
        //设置6中画笔
        protected Brush m_drawBrush_Waiting;
        protected Brush m_drawBrush_MoveOn;
        protected Brush m_drawBrush_Selected;
        protected Pen m_drawPen_Waiting = new Pen(Color.DarkGoldenrod, 2);
        protected Pen m_drawPen_MoveOn = new Pen(Color.Green, 2);
        protected Pen m_drawPen_Selected = new Pen(Color.Red, 2);

        /// <summary>
        /// 线条绘图类
        /// </summary>
        public Pen Pen_Waiting { get { return m_drawPen_Waiting; } }
        public Pen Pen_MoveOn { get { return m_drawPen_MoveOn; } }
        public Pen Pen_Selected { get { return m_drawPen_Selected; } }

        /// <summary>
        /// 填充绘图类
        /// </summary>
        public Brush Brush_Waiting { get { return m_drawBrush_Waiting; } }
        public Brush Brush_MoveOn { get { return m_drawBrush_MoveOn; } }
        public Brush Brush_Selected { get { return m_drawBrush_Selected; } }

        /// <summary>
        /// The color and dash setters change the existing pens, so everything holding this style
        /// sees the change.
        /// </summary>
        public Color PenColor_Waiting { set { m_drawPen_Waiting.Color = value; } }
        public Color PenColor_MoveOn { set { m_drawPen_MoveOn.Color = value; } }
        public Color PenColor_Selected { set { m_drawPen_Selected.Color = value; } }
        public System.Drawing.Drawing2D.DashStyle PenDashStyle_Waiting { set { m_drawPen_Waiting.DashStyle = value; } }
        public System.Drawing.Drawing2D.DashStyle PenDashStyle_MoveOn { set { m_drawPen_MoveOn.DashStyle = value; } }
        public System.Drawing.Drawing2D.DashStyle PenDashStyle_Selected { set { m_drawPen_Selected.DashStyle = value; } }

        /// <summary>
        /// Protected, so only subclasses create styles.
        /// </summary>
        protected ButtonStyle()
        {
        }

        /// <summary>
        /// Each pen gets twice the given width: 1 gives 2, and 1.5 gives 3.
        /// </summary>
        public void SetPenWidth(float width)
        {
            m_drawPen_Waiting.Width = width * 2;
            m_drawPen_MoveOn.Width = width * 2;
            m_drawPen_Selected.Width = width * 2;
        }
    }

    internal class ButtonStyle_SolidBrush : ButtonStyle
    {
        /// <summary>
        /// These casts hold because the constructor fills the brush fields with SolidBrush objects.
        /// </summary>
        public Color BrushColor_Waiting { set { ((SolidBrush)m_drawBrush_Waiting).Color = value; } }
        public Color BrushColor_MoveOn { set { ((SolidBrush)m_drawBrush_MoveOn).Color = value; } }
        public Color BrushColor_Selected { set { ((SolidBrush)m_drawBrush_Selected).Color = value; } }

        public ButtonStyle_SolidBrush()
        {
            // Starting brush colors; RefreshStyle overwrites all three from a StyleCfg.
            m_drawBrush_Waiting = new SolidBrush(Color.DarkSalmon);
            m_drawBrush_MoveOn = new SolidBrush(Color.Peru);
            m_drawBrush_Selected = new SolidBrush(Color.DarkSalmon);
        }
    }

    internal static class ButtonStyles
    {
        /// <summary>
        /// Built once in the static constructor and shared by every caller of DefaultStyle, so
        /// changing its pens changes it for every user.
        /// </summary>
        private static ButtonStyle_SolidBrush m_DefaultStyle;
        public static ButtonStyle DefaultStyle { get { return m_DefaultStyle; } }

        static ButtonStyles()
        {
            m_DefaultStyle = new ButtonStyle_SolidBrush();
            // Only the waiting and move-on colors are set here, so the selected pen stays red and
            // the selected brush stays DarkSalmon from the constructors. SetPenWidth(1) gives pens
            // of width 2.
            m_DefaultStyle.PenColor_Waiting = Color.FromArgb(255, 60, 130, 60);
            m_DefaultStyle.PenColor_MoveOn = Color.FromArgb(255, 150, 250, 150);
            m_DefaultStyle.BrushColor_Waiting = Color.FromArgb(255, 128, 211, 129);
            m_DefaultStyle.BrushColor_MoveOn = Color.FromArgb(255, 128, 211, 129);
            m_DefaultStyle.SetPenWidth(1);
        }
    }

    #endregion

    #region 矢量图绘制单元


    /// <summary>
    /// Holds a GraphicsPath for a button's outline and an offset for it; the constructor is
    /// protected, so instances come only from subclasses, such as those chosen in GetButtonElement.
    /// </summary>
    public class ButtonEdge
    {
        protected GraphicsPath m_edgePath = new GraphicsPath();//矢量图路径
        protected float m_fOffectX;//矢量图的偏移量
        protected float m_fOffectY;//矢量图的偏移量
        public GraphicsPath EdgePath { get { return m_edgePath; } }
        public float OffsetX { get { return m_fOffectX; } }
        public float OffsetY { get { return m_fOffectY; } }


        protected ButtonEdge()
        {
            // Both offsets start at zero.
            m_fOffectX = -0;
            m_fOffectY = -0;
        }

        /// <summary>
        /// Does nothing in this class.
        /// </summary>
        public virtual void SetRect(Rectangle rect)
        {
        }
    }
    #endregion
}
