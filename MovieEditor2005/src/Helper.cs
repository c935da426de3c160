/*
 * Static helpers shared across the movie editor. They convert between boxed float3, int and float
 * values and text, and give indexed access to the nine TRS components. They copy elements and
 * actions into ObjectParam and ActionParam, cloning TRS and timeline payloads, and hold
 * per-action-type prefix and colour tables plus the list of action types each object type accepts.
 * They also cover angle and colour maths, body-type resource checks and a string hash. All members
 * are static; the prefix and colour tables are parallel arrays indexed by the integer value of
 * EnumActionType. Several methods reach PlotDataManager.Instance or ResourceHelper.Instance, or
 * show message boxes, as side effects.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using KMovieEngineInteroperation;
using ResourcePack;
using MovieEditor2005.DataLayer;
using System.IO;
using System.Diagnostics;
using MovieEditor2005.TimeLine;
using MovieEditor2005.ActorEditor;
using System.Windows.Forms;
using System.Drawing;

namespace MovieEditor2005
{
    internal class Helper
    {
        /// <summary>
        /// One shared KValue with the illegal-type tag and a null payload; every caller that
        /// returns it hands out this same instance, so changing it would affect every holder.
        /// </summary>
        public static KValue ErrorKValue = new KValue(EnumPropertyType.EPT_IllEgalType, null);

        //编辑器常量定义
        public const float Math_PI = 3.1415927f;
        /// <summary>
        /// 0xffffffff is uint.MaxValue (4294967295).
        /// </summary>
        public const uint ID_ERROR = 0xffffffff;

        //调试模型资源名称，只属于编辑器的，与客户端无关
        public const string CAMERA_FILENAME = "data\\editor\\MovieModel\\Camera.Mesh";
        public const string GLOBAL_FILENAME = "data\\editor\\MovieModel\\Global.Mesh";
        public const string PLAYER_FILENAME = "data\\editor\\MovieModel\\Global.Mesh";
        public const string GROUP_FILENAME = "data\\source\\doodad\\通用\\路标\\xwj_战旗001.mesh";
        public const string PATHPOINT_FILENAME = "data\\editor\\MovieModel\\PathPoint.Mesh";
        public const string CONTROLER_FILENAME = "data\\editor\\MovieModel\\controler.Mesh";


        /// <summary>
        /// Win32 virtual-key codes, usable as indexes into the 256-byte buffer read by
        /// KeyBoardStat.
        /// </summary>
        public const int VK_TAB = 0x09;

        public const int VK_SHIFT = 0x10;

        public const int VK_CONTROL = 0x11;

        public const int VK_MENU = 0x12;

        public const int VK_PAUSE = 0x13;

        public const int VK_CAPITAL = 0x14;

        /// <summary>
        /// GetKeyboardState fills a 256-byte array, one byte per virtual key, with the key state as
        /// seen by the calling thread's input queue; the int return is the Win32 success flag.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetKeyboardState")]
        public static extern int GetKeyboardState(byte[] pbKeyState);

        /// <summary>
        /// One buffer reused by every KeyBoardStat call rather than allocated per call, so each
        /// call overwrites the snapshot left by the previous one.
        /// </summary>
        private static byte[] keyboard = new byte[256];
        /// <summary>
        /// Use to Judge key state
        /// </summary>
        /// <param name="nKey">FormKeys, Could Found in msdn</param>
        /// <returns>True pressed, false unpressed</returns>
        public static bool KeyBoardStat(int nKey)
        {
            // Refreshes the whole 256-key snapshot before reading one entry, so each query sees
            // the state at this moment.
            GetKeyboardState(keyboard);
            // Bit 0x80 of a key's byte is set while the key is down; the low toggle bit is not
            // tested. An nKey outside 0–255 throws IndexOutOfRangeException. Example: VK_SHIFT
            // (0x10) reads keyboard[16].
            return (keyboard[nKey] & 0x80) != 0;
        }

        /// <summary>
        /// Control.ModifierKeys queries the current modifier state, so this check and the two below
        /// need no key event and no focused control.
        /// </summary>
        public static bool IsCtrlPressed()
        {
            return (Control.ModifierKeys & Keys.Control) != 0;
        }

        public static bool IsAltPressed()
        {
            return (Control.ModifierKeys & Keys.Alt) != 0;
        }

        public static bool IsShitPressed()
        {
            return (Control.ModifierKeys & Keys.Shift) != 0;
        }

        #region 工具API
        /// <summary>
        /// Index 0 gives all three components joined by commas, 1–3 give x, y or z alone, and any
        /// other index gives an empty string. The unboxing cast throws InvalidCastException if
        /// _Value is not a float3. Example: (1, 2, 3) with index 2 gives "2".
        /// </summary>
        public static string ChangeFloat3ToString(Object _Value, int ValueIndex)
        {
            string strValue = "";
            float3 _float3 = (float3)_Value;
            switch (ValueIndex)
            {
                case 0:
                    strValue = _float3.x.ToString() + "," + _float3.y.ToString() + "," + _float3.z.ToString();
                    break;
                case 1:
                    strValue = _float3.x.ToString();
                    break;
                case 2:
                    strValue = _float3.y.ToString();
                    break;
                case 3:
                    strValue = _float3.z.ToString();
                    break;
                default:
                    break;
            }
            return strValue;
        }

        /// <summary>
        /// Only index 0 produces text; every other index returns an empty string. The cast unboxes,
        /// so _Value must hold exactly an int; a boxed uint or long throws InvalidCastException.
        /// </summary>
        public static string ChangeDWrodToString(Object _Value, int nValueIndex)
        {
            string strValue = "";
            int _DWord = (int)_Value;
            if (nValueIndex == 0)
            {
                strValue = _DWord.ToString();
            }
            return strValue;
        }

        /// <summary>
        /// Same rule as ChangeDWrodToString but for a boxed float; a boxed double throws on the
        /// cast.
        /// </summary>
        public static string ChangeFloatToString(Object _Value, int nValueIndex)
        {
            string strValue = "";
            float _Float = (float)_Value;
            if (nValueIndex == 0)
            {
                strValue = _Float.ToString();
            }
            return strValue;
        }

        /// <summary>
        /// The text must split on commas into exactly three parts, or null is returned before any
        /// parsing. Index 0 returns a boxed float3, 1–3 a boxed float of that one part, anything
        /// else null. Only the parts used are parsed, and float.Parse throws FormatException on a
        /// part that is not a number. Example: "1,2,3" with index 3 returns 3f; "1,2" returns null
        /// for every index.
        /// </summary>
        public static Object ChangeStringToFloat3(string _value, int nValueIndex)
        {
            Object _Value = null;
            string[] values = _value.Split(',');
            if (values.Length != 3)
            {
                return null;
            }
            switch (nValueIndex)
            {
                case 0:
                    _Value = new float3(float.Parse(values[0]), float.Parse(values[1]), float.Parse(values[2]));
                    break;
                case 1:
                    float x = float.Parse(values[0]);
                    _Value = x;
                    break;
                case 2:
                    float y = float.Parse(values[1]);
                    _Value = y;
                    break;
                case 3:
                    float z = float.Parse(values[2]);
                    _Value = z;
                    break;
                default:
                    break;
            }
            return _Value;
        }

        /// <summary>
        /// Returns the value itself when it is a boxed float3; null or any other type gives (0, 0,
        /// 0) instead of throwing.
        /// </summary>
        public static float3 ConverTofloat3(Object value)
        {
            float3 _return = new float3();

            if (value is float3)
            {
                return (float3)(value);
            }
            else
            {
				_return.x = 0;
				_return.y = 0;
				_return.z = 0;
				return _return;
            }
        }

        /// <summary>
        /// Index layout shared with SetTRSValue: 0–2 translation x/y/z, 3–5 scale x/y/z, 6–8
        /// rotation x/y/z. Any other index returns 0 rather than throwing, so a 0 result does not
        /// prove the index was valid.
        /// </summary>
        public static float GetTRSValue(KTRSValue trsValue, int nid)
        {
            float fvalue = 0f;
            switch (nid)
            {
                case 0:
                    fvalue = trsValue.TranX;
                    break;
                case 1:
                    fvalue = trsValue.TranY;
                    break;
                case 2:
                    fvalue = trsValue.TranZ;
                    break;
                case 3:
                    fvalue = trsValue.ScaleX;
                    break;
                case 4:
                    fvalue = trsValue.ScaleY;
                    break;
                case 5:
                    fvalue = trsValue.ScaleZ;
                    break;
                case 6:
                    fvalue = trsValue.RotationX;
                    break;
                case 7:
                    fvalue = trsValue.RotationY;
                    break;
                case 8:
                    fvalue = trsValue.RotationZ;
                    break;
                default:
                    break;
            }
            return fvalue;
        }

        /// <summary>
        /// Writes one component using the same 0–8 layout as GetTRSValue; an index outside 0–8
        /// leaves trsValue unchanged and reports nothing.
        /// </summary>
        public static void SetTRSValue(ref KTRSValue trsValue, int nid, float value)
        {
            switch (nid)
            {
                case 0:
                    trsValue.TranX = value;
                    break;
                case 1:
                    trsValue.TranY = value;
                    break;
                case 2:
                    trsValue.TranZ = value;
                    break;
                case 3:
                    trsValue.ScaleX = value;
                    break;
                case 4:
                    trsValue.ScaleY = value;
                    break;
                case 5:
                    trsValue.ScaleZ = value;
                    break;
                case 6:
                    trsValue.RotationX = value;
                    break;
                case 7:
                    trsValue.RotationY = value;
                    break;
                case 8:
                    trsValue.RotationZ = value;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Copies an element into an ObjectParam. KTRSValue and KTimeLineBase payloads are cloned
        /// so that later edits to the element do not change the copy; other values are added as the
        /// same KValue instances. bAniGroup tells whether the element is in the animation group.
        /// </summary>
        public static ObjectParam BulidObjectParam(KElement element)
        {
            uint uElementId = element.ID;
            // The element supplies its own ID, while object ID, type, resource name and values
            // come from the MovieObject it refers to.
            uint uObjectId = element.MovieObject.ID;
            EnumObjectType eObjectType = element.MovieObject.Type;
            string sResourceName = element.MovieObject.ResourceName;
            List<KValue> lProperties = new List<KValue>();
            foreach (KValue value in element.MovieObject.Values)
            {
                if (value.Value is KTRSValue)
                {
                    KTRSValue trsValue = (KTRSValue)(value.Value as KTRSValue).Clone();
                    lProperties.Add(new KValue(value.Type, trsValue));
                }
                else if (value.Value is KTimeLineBase)
                {
                    KTimeLineBase timeLine = (KTimeLineBase)(value.Value as KTimeLineBase).Clone();
                    lProperties.Add(new KValue(value.Type, timeLine));
                }
                else
                    lProperties.Add(value);
            }

            // Each action is copied through BulidActionParam with this element's ID, so action
            // payloads follow the same cloning rule as the object's values.
            List<ActionParam> lActions = new List<ActionParam>();
            foreach (KAction action in element.Actions)
            {
                ActionParam ap = Helper.BulidActionParam(uElementId, action);
                lActions.Add(ap);
            }
            // The ObjectParam receives the new lists built here, not the element's own Values and
            // Actions collections, so adding or removing entries on the element later does not
            // change it.
            ObjectParam op = new ObjectParam(uElementId, uObjectId, eObjectType, sResourceName, lProperties, lActions);
            // Read once at copy time from PlotDataManager's animation-group list; later changes to
            // that list do not update this ObjectParam.
            op.bAniGroup = PlotDataManager.Instance.ListElementAniGroup.Contains(uElementId);
            return op;
        }

        /// <summary>
        /// Copies one action's ID, type, IsPreView flag and values, cloning KTRSValue and
        /// KTimeLineBase payloads and reusing other KValue instances. The owner ID is stored as
        /// passed in elementId, not read from the action.
        /// </summary>
        public static ActionParam BulidActionParam(uint elementId, KAction action)
        {
            List<KValue> lProperties = new List<KValue>();
            foreach (KValue value in action.Values)
            {
                if (value.Value is KTRSValue)
                {
                    KTRSValue trsValue = (KTRSValue)(value.Value as KTRSValue).Clone();
                    lProperties.Add(new KValue(value.Type, trsValue));
                }
                else if (value.Value is KTimeLineBase)
                {
                    KTimeLineBase timeLine = (KTimeLineBase)(value.Value as KTimeLineBase).Clone();
                    lProperties.Add(new KValue(value.Type, timeLine));
                }
                else
                    lProperties.Add(value);
            }
            ActionParam ap = new ActionParam(elementId, action.ID, action.Type, action.IsPreView, lProperties);
            return ap;
        }

        public static float[] ChangeToArray(float3 f3)
        {
            return new float[] { f3.x, f3.y, f3.z };
        }

        /// <summary>
        /// When File.Exists fails it shows an error message box and returns without starting
        /// anything. Otherwise Process.Start launches the file with default ProcessStartInfo
        /// settings and the returned Process is discarded, so callers cannot wait on or track it;
        /// Process.Start can still throw if the file exists but cannot be run.
        /// </summary>
        public static void StartProcess(string strWholeExeDir)
        {
            if (!File.Exists(strWholeExeDir))
            {
                string errorExit = "找不到程序：" + strWholeExeDir;
                MessageBox.Show(errorExit, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ProcessStartInfo ProInfo = new ProcessStartInfo(strWholeExeDir);
            System.Diagnostics.Process.Start(ProInfo);
        }

        /// <param name="nOffset">Offset value in bytes</param>
        public static IntPtr MovePtr(IntPtr ptr, Int32 nOffset)
        {
            // IntPtr.Add adds the byte count directly, with no scaling by any element size; a
            // negative offset moves backward. Example: a pointer at 0x1000 with offset 16 gives
            // 0x1010.
            return IntPtr.Add(ptr, nOffset);
        }

        /// <summary>
        /// Joins the folder with the client executable's file name, resolves it to an absolute path
        /// (relative folders resolve against the current working directory) and reports whether
        /// that file exists. A null folder or invalid path characters make Path.Combine or
        /// GetFullPath throw rather than return false.
        /// </summary>
        public static bool IsClientPathValid(string strClientFolder)
        {
            string strLookFor = Path.Combine(strClientFolder, "JX3Client.exe");
            string strFullname = Path.GetFullPath(strLookFor);
            FileInfo infoFile = new FileInfo(strFullname);
            if (infoFile.Exists)
                return true;
            return false;
        }

        /// <summary>
        /// Writes the ShaderDirectory key into the editor folder's config.ini, pointing at its
        /// shaders subfolder with a trailing backslash. Example: editor path "Editor" writes
        /// "Editor\shaders\" into "Editor\config.ini".
        /// </summary>
        public static void SetShaderDirectoryToConfig(string strClientPath, string strEditorPath)
        {
            string strShaderDirectory = strEditorPath + "\\shaders\\";
            string strConfigPath = strEditorPath + "\\config.ini";
            FileHelper.WriteIniFile("KG3DENGINE", "ShaderDirectory", strShaderDirectory, strConfigPath);
        }

        /// <summary>
        /// Text prefix per action type, indexed by the integer value of EnumActionType, so each
        /// position must match that enum's order; m_ActionColor follows the same order. "Transform"
        /// and "Animation" each appear at two positions, so a prefix alone does not identify one
        /// action type.
        /// </summary>
        private static string[] m_ActionPrefix = new string[]
        {
            "CameraRoll"	//玩家摄影机轴动作
            ,"Animation"	//角色/玩家动作
            ,"GlobalSFX"	//场景全局特效， 在6.5之前还指粒子
            ,"Track"	//角色/玩家移动轨迹
            ,"PostRender"//镜头屏效
            ,"TrackBlur"//镜头拖尾
            ,"CameraActive"	//摄影机激活
            ,"Script"	//脚本
            ,"Bind"	//角色/玩家绑定
            ,"CameraPerspective"	//摄影机视野动作
            ,"Transform"	//缩放旋转移动
            ,"FaceMotion"	//角色/玩家的表情动作
            ,"FKBoneAni"	//FK骨骼动作
            ,"IKBoneAni"	//IK骨骼动作
            ,"TargetTrack"	//摄影机目标轨迹
            ,"Transform"	//缩放旋转移动
            ,"TargetTransform"	//摄影机目标的缩放旋转移动
            ,"Visible"//可见度
            ,"Music"	//音乐动作
            ,"SubTitles"	//字幕动作
            ,"BoneAni"	            //骨骼动作
            ,"Weather"	            //动态天气控制
            ,"Animation"			//动画控制
            ,"EnvLight"	            //环境光照
            ,"Ghost"		        //半透效果
            ,"ActionGroup"		    //Action组，目前用于控制Group物件中所包含的关键帧集合的行为
            ,"EnvFarMountain"	//远山第二层
            ,"EnvCloud"	//云彩
            ,"EnvFog"	//雾气
            ,"EnvSkyBox"	//天空盒
            ,"LeansFlare_Sun"	//太阳光晕
            ,"LeansFlare_Moon"	//月亮光晕
            , "PDCameraTrack"	// 残影摄像机移动轨迹
            , "Transition"	//转场效果
            , "SplitAni"	//拆分骨骼动作
            , "PointLight"	//编辑器-点光源
            , "Dof"		// 景深
            , "Bloom"		// HDR泛光
            , "GodRay"		// 四角星光束
            , "HDR"		// HDR
            , "ScreenSFX"		// 镜头后处理特效
            , "Callback"		// 消息回调（剧情触发事件也归于此类）
            , "FaceLift"		// 角色面部提拉缩放
            , "Material"		// 材质动作
            , "MatTexture"		// 材质纹理动作
            , "FaceAni"		// 二代脸部骨骼动作
            , "CameraBind"		// 摄像机移动轨迹
            , "ActorLookAt"       // 角色LookAt动作
            , "RadioTrackTransform"	//摄影机目标移动相对对象
            , "CameraRaidoTransform"	//摄影机坐标相对对象
            , "FreezeAnimation"		// 冻结动作，角色播放了此动作后，可以手动控制角色播哪段动作的哪一帧
        };

        /// <summary>
        /// Uses the enum's integer value as an index; values below 0 or at or past the table length
        /// return "Nothing" instead of throwing. Example: with the 51 entries here, 0 gives
        /// "CameraRoll" and 51 gives "Nothing".
        /// </summary>
        public static string GetActionPrefix(EnumActionType ActionType)
        {
            int nTempValue = (int)ActionType;
            if (nTempValue >= m_ActionPrefix.Length || nTempValue < 0)
            {
                return "Nothing";
            }
            return m_ActionPrefix[nTempValue];
        }

        /// <summary>
        /// Builds a name unique among this element's actions by appending "_" and a counter padded
        /// to three digits, starting at 000; each collision bumps the counter and restarts the scan
        /// over all actions. Example: with "Track_000" and "Track_001" present, "Track" becomes
        /// "Track_002". An unknown element ID returns the text unchanged, with no suffix.
        /// </summary>
        public static string ActionTextAppendIndex(String strActionText, uint uElementId)
        {
            KElement element = PlotDataManager.Instance.PlotData.GetElement(uElementId);
            if (element == null)
            {
                return strActionText;
            }                     

            String newText = strActionText;
            int nIndex = 0;

            bool bHasSameName = true;
            while (bHasSameName)
            {
                bHasSameName = false;
                // The name is rebuilt from the original text on each pass, so suffixes never
                // stack. "D3" sets only a minimum width, so past 999 the suffix grows to four
                // digits.
                newText = strActionText + "_" + nIndex.ToString("D3");

                foreach (KAction action in element.Actions)
                {                    
                    if (action.Text == newText)
                    {
                        bHasSameName = true;
                        nIndex++;
                        break;
                    }
                }
            }

            return newText;
        }

        /// <summary>
        /// Display colour per action type, in the same index order as m_ActionPrefix; both tables
        /// hold 51 entries. Several types share a colour, so a colour alone does not identify a
        /// type.
        /// </summary>
        private static Color[] m_ActionColor = new Color[]
        {
            Color.MistyRose             //CameraRoll
            ,Color.LightSalmon           //Animation
            ,Color.PaleVioletRed         //GlobalSFX
            ,Color.SteelBlue             //Track
            ,Color.MediumPurple          //PostRender
            ,Color.RosyBrown             //TrackBlur
            ,Color.MistyRose             //CameraActive
            ,Color.Khaki                 //Script
            ,Color.DarkKhaki             //Bind
            ,Color.YellowGreen           //CameraPerspective
            ,Color.SkyBlue               //Transform
            ,Color.LightSalmon           //FaceMotion
            ,Color.PaleGreen             //FKBoneAni
            ,Color.PaleGreen             //IKBoneAni
            ,Color.SteelBlue             //TargetTrack
            ,Color.SkyBlue               //Transform
            ,Color.SkyBlue               //TargetTransform
            ,Color.Thistle               //Visible
            ,Color.SeaGreen              //Music
            ,Color.Goldenrod             //SubTitles
            ,Color.PaleGreen            //BoneAni
            ,Color.PaleTurquoise        //Weather
            ,Color.LightSalmon          //Animation
            ,Color.Gainsboro            //EnvLight
            ,Color.Goldenrod            //Ghost
            ,Color.Gainsboro            //ActionGroup
            ,Color.GreenYellow          //EnvFarMountain
            ,Color.Honeydew             //EnvCloud
            ,Color.HotPink              //EnvFog
            ,Color.IndianRed            //EnvSkyBox
            ,Color.Indigo               //LeansFlare_Sun
            ,Color.Khaki                //LeansFlare_Moon
            ,Color.CadetBlue            //PDCameraTrack
            ,Color.Aquamarine           //Transition
            ,Color.Salmon               //SplitAni
            ,Color.Snow                 //PointLight
            ,Color.Beige                //Dof		// 景深
            ,Color.Azure                //Bloom		// HDR泛光
            ,Color.BurlyWood            //GodRay		// 四角星光束
            ,Color.DarkSalmon           //HDR		// HDR
            ,Color.FloralWhite          //ScreenSFX		// 镜头后处理特效
            ,Color.Firebrick            //Callback		// 消息回调（剧情触发事件也归于此类）
            ,Color.Orange               //FaceLift		// 角色面部提拉缩放
            ,Color.OldLace              //Material		// 材质动作
            ,Color.WhiteSmoke           //MatTexture		// 材质纹理动作
            ,Color.LightSalmon           //FaceAni		// 二代脸部骨骼动作
            ,Color.Bisque                //CameraBind		// 摄像机移动轨迹
            ,Color.MediumVioletRed       //ActorLookAt       // 角色LookAt动作
            ,Color.SteelBlue             //RadioTrackTransform	//摄影机目标移动相对对象
            ,Color.SteelBlue             //CameraRaidoTransform	//摄影机坐标相对对象
            ,Color.CornflowerBlue        //FreezeAnimation		// 冻结动作，角色播放了此动作后，可以手动控制角色播哪段动作的哪一帧
        };

        /// <summary>
        /// Color.Red appears in no table entry, so it is returned only for enum values outside
        /// 0–50.
        /// </summary>
        public static Color GetActionColor(EnumActionType ActionType)
        {
            int nTempValue = (int)ActionType;
            if (nTempValue >= m_ActionColor.Length || nTempValue < 0)
            {
                return Color.Red;
            }
            return m_ActionColor[nTempValue];
        }

        /// <summary>
        /// Action types each object type accepts, consulted by CheckActionBind. A type may sit in
        /// several lists; EAT_Track, for one, is accepted by actor, camera, global and player
        /// objects.
        /// </summary>
        private static List<EnumActionType> m_ActorList = new List<EnumActionType>(new EnumActionType[]{
                                                                                                    EnumActionType.EAT_ActorAnimation,
                                                                                                    EnumActionType.EAT_Bind,
                                                                                                    EnumActionType.EAT_FaceMotion,
                                                                                                    EnumActionType.EAT_Visible,
                                                                                                    EnumActionType.EAT_Track,
                                                                                                    EnumActionType.EAT_Script,
                                                                                                    EnumActionType.EAT_KeyTrack,
                                                                                                    EnumActionType.EAT_Ghost,
                                                                                                    EnumActionType.EAT_BoneAni,
                                                                                                    EnumActionType.EAT_SplitAnimation,
                                                                                                    EnumActionType.EAT_FaceLiftAnimation,
                                                                                                    EnumActionType.EAT_Material,
                                                                                                    EnumActionType.EAT_NewFaceAnimation,
                                                                                                    EnumActionType.EAT_LookAt
                                                                                                });


        private static List<EnumActionType> m_CameraList = new List<EnumActionType>(new EnumActionType[]{
                                                                                                    EnumActionType.EAT_CameraTrack,
                                                                                                    EnumActionType.EAT_CameraRadioTrack,
                                                                                                    EnumActionType.EAT_CameraPerspective,
                                                                                                    EnumActionType.EAT_Track,
                                                                                                    EnumActionType.EAT_TrackCLK,
                                                                                                    EnumActionType.EAT_Script,
                                                                                                    EnumActionType.EAT_CameraBind
                                                                                                });

        private static List<EnumActionType> m_GobalList = new List<EnumActionType>(new EnumActionType[]{EnumActionType.EAT_Track,
                                                                                                    EnumActionType.EAT_KeyTrack,
                                                                                                    EnumActionType.EAT_GlobalSFX,
                                                                                                    EnumActionType.EAT_TrackBlur,
                                                                                                    EnumActionType.EAT_PostRender
                                                                                                    });

        private static List<EnumActionType> m_DirectorList = new List<EnumActionType>(new EnumActionType[]{EnumActionType.EAT_CameraActive,
                                                                                                    EnumActionType.EAT_Music,
                                                                                                    EnumActionType.EAT_SubTitles,
                                                                                                    EnumActionType.EAT_DynamicWeather,
                                                                                                    EnumActionType.EAT_EnvLight,
                                                                                                    EnumActionType.EAT_EnvFarMountain,
                                                                                                    EnumActionType.EAT_EnvCloud,
                                                                                                    EnumActionType.EAT_EnvFog,
                                                                                                    EnumActionType.EAT_EnvSkyBox,
                                                                                                    EnumActionType.EAT_EnvLensFlare_Sun,
                                                                                                    EnumActionType.EAT_EnvLensFlare_Moon,
                                                                                                    EnumActionType.EAT_Transition,
                                                                                                    EnumActionType.EAT_Dof,				// 景深
                                                                                                    EnumActionType.EAT_Bloom,			// HDR泛光
                                                                                                    EnumActionType.EAT_GodRay,			// 四角星光束
                                                                                                    EnumActionType.EAT_HDR,				// HDR
                                                                                                    EnumActionType.EAT_ScreenSFX,		// 镜头后处理特效
                                                                                                    EnumActionType.EAT_CallBack	// 消息回调（剧情触发事件也归于此类）
                                                                                                    });


        private static List<EnumActionType> m_PlayerList = new List<EnumActionType>(new EnumActionType[]{
                                                                                                    EnumActionType.EAT_PlayerAnimation,
                                                                                                    EnumActionType.EAT_Bind,
                                                                                                    EnumActionType.EAT_Visible,
                                                                                                    EnumActionType.EAT_Track,
                                                                                                    EnumActionType.EAT_KeyTrack,
                                                                                                    EnumActionType.EAT_Ghost,
                                                                                                    EnumActionType.EAT_Script
                                                                                                });

        private static List<EnumActionType> m_GroupList = new List<EnumActionType>(new EnumActionType[]{
                                                                                                    EnumActionType.EAT_KeyTrack,
                                                                                                    EnumActionType.EAT_ActionGroup,
                                                                                                    EnumActionType.EAT_Visible
                                                                                                    });

        private static List<EnumActionType> m_PointLightList = new List<EnumActionType>(new EnumActionType[]{
                                                                                                    EnumActionType.EAT_KeyTrack,
                                                                                                    EnumActionType.EAT_PointLight
                                                                                                    });

        /// <summary>
        /// Material objects accept exactly one action type.
        /// </summary>
        private static List<EnumActionType> m_MaterialList = new List<EnumActionType>(new EnumActionType[]{
                                                                                                    EnumActionType.EAT_Material
                                                                                                    });

        /// <summary>
        /// Picks the list for the object type and checks membership with a linear Contains; object
        /// types with no list, and any action type not listed, return false. Example: EAT_Track on
        /// MOT_GROUP returns false because the group list holds only KeyTrack, ActionGroup and
        /// Visible.
        /// </summary>
        public static bool CheckActionBind(EnumObjectType ObjectType, EnumActionType ActionType)
        {
            switch (ObjectType)
            {
                case EnumObjectType.MOT_ACTOR:
                    return m_ActorList.Contains(ActionType);
                case EnumObjectType.MOT_GLOBAL:
                    return m_GobalList.Contains(ActionType);
                case EnumObjectType.MOT_CAMERA:
                    return m_CameraList.Contains(ActionType);
                case EnumObjectType.MOT_DIRECTOR:
                    return m_DirectorList.Contains(ActionType);
                case EnumObjectType.MOT_PLAYER:
                    return m_PlayerList.Contains(ActionType);
                case EnumObjectType.MOT_GROUP:
                    return m_GroupList.Contains(ActionType);
                case EnumObjectType.MOT_POINTLIGHT:
                    return m_PointLightList.Contains(ActionType);
                case EnumObjectType.MOT_MATERIAL:
                    return m_MaterialList.Contains(ActionType);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Uses the float Math_PI constant, so results carry float precision. Example: 180 degrees
        /// gives Math_PI, about 3.1415927.
        /// </summary>
        public static float ToRadian(float degree)
        {
            return (degree) * (Math_PI / 180.0f);
        }

        /// <summary>
        /// Inverse of ToRadian; Math_PI / 2 gives 90 up to float rounding.
        /// </summary>
        public static float ToDegree(float radian)
        {
            return (radian) * (180.0f / Math_PI);
        }

        /// <summary>
        /// Scales each 0–255 channel, alpha included, to 0–1 by dividing by 255. Example: R 255
        /// gives 1.0, G 51 gives 0.2, A 0 gives 0.
        /// </summary>
        public static D3DCOLORVALUE ColorToD3DColorValue(Color SystemColor)
        {
            D3DCOLORVALUE _color = new D3DCOLORVALUE();
            _color.r = ((float)SystemColor.R) / 255.0f;
            _color.g = ((float)SystemColor.G) / 255.0f;
            _color.b = ((float)SystemColor.B) / 255.0f;
            _color.a = ((float)SystemColor.A) / 255.0f;
            return _color;
        }

        /// <summary>
        /// A Character resource is first swapped for the resource named by its actor's template MDL
        /// property, read from a temporary actor that is initialised, loaded from the file and then
        /// released. The pack is then found by shell path. A missing resource or pack gives null, a
        /// pack whose type is not Default is returned as is, and only a Default pack is resolved to
        /// its body-type root.
        /// </summary>
        public static KResourcePack GetBodyRootPack(string strResourceName)
        {
            KResourceInfo resourceInfo = ResourceHelper.Instance.GetResource(strResourceName);
            if (resourceInfo != null && resourceInfo.ResourceType == ResourceType.Character)
            {
                KGMovieActorCLR actor = new KGMovieActorCLR();
                actor.Init();
                ActorEditorCommandHelper.LoadFromFile(actor, strResourceName);

                // The (string) cast throws InvalidCastException if the property holds a non-string
                // value; a null result makes the lookup below decide what resourceInfo becomes.
                string newResourceName = (string)ActorEditorCommandHelper.GetObjectProperty(actor, EnumPropertyType.EPT_Object_Actor_TemplateMDL, 0u);
                resourceInfo = ResourceHelper.Instance.GetResource(newResourceName);

                actor.UnInit();
            }

            if (resourceInfo == null)
                return null;

            // The lookup uses the shell path of whichever resource the Character branch above left
            // in resourceInfo.
            KResourcePack resource = ResourceHelper.Instance.GetResourcePackbyShellPath(resourceInfo.ShellPath);

            if (resource == null)
                return null;
            else if (resource.ResourceType != ResourceType.Default)
                return resource;

            // Reached only when the pack's ResourceType is Default.
            KResourcePack rootPack
                = ResourceHelper.Instance.GetBodyTypeRootpack(resource);

            return rootPack;
        }
        /// <summary>
        /// An empty old resource accepts any new one without loading anything. Otherwise both roots
        /// must be found and compare equal with ==; if either lookup yields null the change is
        /// refused. Every refusal also shows a message box from here, so the user is told even if
        /// the caller only checks the bool.
        /// </summary>
        public static bool CanChangeBodyType(string oldResource, string newResource)
        {
            if (oldResource == String.Empty)
                return true;

            KResourcePack oldRoot = GetBodyRootPack(oldResource);
            KResourcePack newRoot = GetBodyRootPack(newResource);

            bool bRootMatch = false;
            if (oldRoot != null 
                && newRoot != null 
                && oldRoot == newRoot)
            {
                bRootMatch = true;
            }

            if (bRootMatch == false)
            {
                MessageBox.Show("体型不匹配,不能替换");
            }
            return bRootMatch;
        }

        ///<summary> 
        ///将一个普通世界中的矢量转换到天旋地转的世界中去 
        ///</summary> 
        ///<param name="f3">普通世界中的矢量</param> 
        ///<param name="fHeadingAngle">天旋地转世界中的天旋</param> 
        ///<param name="fAltitudeAngle">天旋地转世界中的地转</param> 
        public static void MT_VecToAngle(float3 f3, out float fHeadingAngle, out float fAltitudeAngle)
        {
            double fLen;

            // fLen is used below to normalise the vertical component.
            fLen = Math.Sqrt(f3.x * f3.x + f3.y * f3.y + f3.z * f3.z);

            // A vector on the y axis has no horizontal direction, so heading is set to 0 and
            // altitude to ±π/2 by the sign of y. The zero vector also lands here and gets −π/2,
            // since y > 0 is false.
            if (0 == f3.x && 0 == f3.z)
            {
                fHeadingAngle = 0f;
                if (f3.y > 0)
                    fAltitudeAngle = Math_PI / 2;
                else
                    fAltitudeAngle = -Math_PI / 2;

                return;
            }
            float3 Vector;

            // Swaps y and z so the steps below treat z as the vertical axis; heading is then
            // measured in the input's x–z plane.
            Vector.x = f3.x;
            Vector.y = f3.z;
            Vector.z = f3.y;

            // Acos is taken of the component divided by the vector length, so any length gives the
            // same angle.
            float VerticalAngle = (float)Math.Acos(Vector.z / fLen);
            // Atan is taken only for non-zero x; when x is 0 the branch below picks 0 or π
            // directly.
            float fTangent = 0;
            if (0 != Vector.x)
                fTangent = (float)Math.Atan(Vector.y / Vector.x);

            // Heading is measured from +z toward +x. Example: input (1, 0, 0) gives tangent 0,
            // heading π/2 and altitude π/2 − acos(0) = 0; input (0, 0, 1) takes the x == 0 branch
            // with y > 0, heading 0; (0, 0, −1) gives π; (−1, 0, 0) gives −π/2 − 0 = −π/2.
            if (Vector.x > 0)
                fHeadingAngle = Math_PI / 2 - fTangent;
            else if (0 == Vector.x)
                fHeadingAngle = Vector.y > 0 ? 0 : Math_PI;
            else
                fHeadingAngle = (-Math_PI / 2) - fTangent;

            // Altitude is the complement of the angle from vertical: π/2 straight up, 0 level,
            // −π/2 straight down.
            fAltitudeAngle = Math_PI / 2 - VerticalAngle;
        }

        ///<summary> 
        ///将天旋地转世界中的矢量转换到一个普通世界中去 
        ///</summary> 
        ///<param name="fHeadingAngle">天旋地转世界中的天旋</param> 
        ///<param name="fAltitudeAngle">天旋地转世界中的地转</param> 
        ///<param name="f3">普通世界中的矢量</param> 
        public static void MT_AngleToVec(float fHeadingAngle, float fAltitudeAngle, out float3 f3)
        {
            float a, b, c, d, e, i;
            ToDegree(fHeadingAngle);
            ToDegree(fAltitudeAngle);

            // a is the angle from vertical and b the angle within the horizontal plane, reversing
            // MT_VecToAngle's steps; sin²a(cos²b + sin²b) + cos²a = 1, so the result always has
            // unit length.
            a = Math_PI / 2 - fAltitudeAngle;
            b = Math_PI / 2 - fHeadingAngle;

            c = (float)Math.Sin(a);
            d = (float)Math.Cos(b);
            e = (float)Math.Sin(b);
            float3 v;
            // Example: heading π/2, altitude 0 gives a = π/2, b = 0, c = 1, d = 1, e = 0, so v =
            // (1, 0, 0) up to float rounding, matching MT_VecToAngle's result for (1, 0, 0).
            v.x = c * d;
            v.y = c * e;
            v.z = (float)Math.Cos(a);

            // Swaps y and z back so the output uses y as the vertical axis again.
            f3.x = v.x;
            f3.y = v.z;
            f3.z = v.y;
        }

        /// <summary>
        /// Formats each component with two decimals in the current culture. Example: (1, 2.5,
        /// −0.25) gives "1.00,2.50,-0.25" where '.' is the decimal separator.
        /// </summary>
        public static string ValueToString(float3 f3)
        {
            string Value = f3.x.ToString("f2") + "," + f3.y.ToString("f2") + "," + f3.z.ToString("f2");
            return Value;
        }


        /// <summary>
        /// Rounds half away from zero by rounding the magnitude and restoring the sign. Example:
        /// 2.5 gives 3, −2.5 gives −3, 2.4 gives 2.
        /// </summary>
        public static int MT_Round(float fNum)
        {
            if (fNum < 0)
            {
                fNum = -fNum;
                int iRet = MT_ROUND_HELPER(fNum);
                return -iRet;
            }

            return MT_ROUND_HELPER(fNum);
        }

        /// <summary>
        /// Expects a non-negative value, as MT_Round supplies. Rounds up when the fraction exceeds
        /// 0.5 minus 1e-6, so values a hair below .5 also round up; otherwise the (int) cast
        /// truncates. Example: 3.5 gives 4, 3.49 gives 3.
        /// </summary>
        public static int MT_ROUND_HELPER(float fNum)
        {
            if (fNum > Math.Floor(fNum) + 0.5f - 1e-6)
                return (int)fNum + 1;
            return (int)fNum;
        }
        /// <summary>
        /// The first argument is the text searched for and the second the string searched in.
        /// string.IndexOf(string) compares using the current culture, and an empty text returns 0,
        /// so it counts as found.
        /// </summary>
        public static bool IsSubString(string text, string CurString)
        {
            bool temp = false;

            int nTemp = CurString.IndexOf(text);
            if (nTemp != -1)
            {
                temp = true;
            }
            return temp;
        }

        /// <summary>
        /// Sum of char × 31^i with uint wraparound; the default unchecked context wraps on
        /// overflow. The power is multiplied out in uint, so it wraps the same way on every
        /// platform.
        /// </summary>
        public static UInt32 CalculateHash(string read, bool lowTolerance = false)
        {
            UInt32 hval = 0;
            for (int i = 0; i < read.Length; )
            {
                // 31^i is rebuilt from 1 for every character, so time grows with the square of the
                // length; the weight depends on the position i, not on how many characters were
                // summed.
                UInt32 nPower = 1;
                for (int j = 0; j < i; j++)
                    nPower *= 31;
                hval += (UInt32)read[i] * nPower;

                //容错处理,在策划没有删除空格的情况下,可以使得大小写不同的一些动作可以能够被系统正确识别
                //例如"Script_TestPT_01 ","Script_TestPT_01"
                if (lowTolerance)
                    i += 2;
                else
                    i++;
            }
            // An empty string leaves the loop unrun and returns 0.
            return hval;
        }
        #endregion 工具API
    }
}
