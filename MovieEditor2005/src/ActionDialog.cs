/*
 * Shows the modal pickers used when adding actions to a plot element and turns each confirmed
 * choice into out values, or into KValue entries added to the caller's list plus a label in
 * strText. Each method first looks the element up in the shared plot data. It returns false
 * without touching the list when the element or its object is missing, the object type does not
 * fit, or the dialog is not confirmed with OK. The animation pickers choose the resource pack or
 * config table to browse from the object's resource type or body type. They load an engine model
 * briefly when a face model name or face animation name is needed.
 */
using System.Windows.Forms;
using DataLayer = MovieEditor2005.DataLayer;
using System.Collections.Generic;
using ResourcePack;
using FormLayer = MovieEditor;

namespace MovieEditor2005
{
    /// <summary>
    /// 专门用于获取各种动作数据的相关对话框。
    /// </summary>
    class ActionDialog
    {
        /// <summary>
        /// 弹出添加绑定动作数据的对话框。
        /// </summary>
        public static bool ShowBindDialog(uint elementId, ref List<DataLayer.KValue> listValues, ref string strText)
        {
            DataLayer.KElement element = DataLayer.PlotDataManager.Instance.PlotData.GetElement(elementId);
            if(element == null)
            {
                return false;
            }
            // The form is given the element id and its object name; the target, mesh, socket and
            // bind type are read back from it only after OK.
            CreateActionBind bindForm = new CreateActionBind();
            bindForm.SetMode(true, elementId, element.MovieObject.Name);

            // 若A（被绑定元素）绑定到B（绑定目标元素）bone_c上，则动作挂在元素A上。
            if(bindForm.ShowDialog() == DialogResult.OK)
            {
                // Four values are added in this order: source element id, mesh name, socket name,
                // bind type; the id and the bind type are cast to int.
                DataLayer.KValue valueElement = new DataLayer.KValue(EnumPropertyType.EPT_Action_Bind_SourceElementID, (int)bindForm.BindElementID);
                listValues.Add(valueElement);
                DataLayer.KValue valueMesh = new DataLayer.KValue(EnumPropertyType.EPT_Action_Bind_BindMeshName, bindForm.BindMeshName);
                listValues.Add(valueMesh);
                DataLayer.KValue valueSocket = new DataLayer.KValue(EnumPropertyType.EPT_Action_Bind_SocketName, bindForm.SocketName);
                listValues.Add(valueSocket);
                DataLayer.KValue valueObj = new DataLayer.KValue(EnumPropertyType.EPT_Action_Bind_Type, (int)bindForm.BindType);
                listValues.Add(valueObj);

                // The label's object name stays NoMesh when the bound element cannot be found or
                // has no object.
                string strObjName = "NoMesh";
                // For uint.MaxValue no element is looked up and the label uses the mesh file name
                // without folder or extension, so a BindMeshName of x\y\cape.mesh gives cape.
                if(bindForm.BindElementID == uint.MaxValue)
                {
                    // 镶嵌在其他元素上
                    strObjName = System.IO.Path.GetFileNameWithoutExtension(bindForm.BindMeshName);
                }
                else
                {
                    DataLayer.KElement bindElement = DataLayer.PlotDataManager.Instance.PlotData.GetElement(bindForm.BindElementID);
                    if (bindElement != null && bindElement.MovieObject != null)
                    {
                        strObjName = bindElement.MovieObject.Name;
                    }
                }

                // For socket s_hand and object Hero the text is the bind prefix followed by
                // _[s_hand]_[Hero].
                strText = Helper.GetActionPrefix(EnumActionType.EAT_Bind) + "_[" + bindForm.SocketName + "]" + "_[" + strObjName + "]";
                return true;
            }
            return false;
        }

        /// <summary>
        /// 弹出获取轨迹ID的对话框。
        /// </summary>
        /// <param name="nTrackId">轨迹ID</param>
        /// <returns>若为false，则意味着用户取消了操作；否则意味着用户选择正确的轨迹ID。</returns>
        public static bool ShowTrackDialog(out uint nTrackId)
        {
            // EnableSelected is called before InitList, so the data-track setting is already in
            // place when the list is built.
            KObjSelectPanel trackPanel = new KObjSelectPanel();
            trackPanel.EnableSelected(EnumObjectType.MOT_DATATRACK, true);
            trackPanel.InitList();
            // uint.MaxValue is what a cancelled dialog leaves in the out value, so callers should
            // check the returned bool rather than the id.
            nTrackId = uint.MaxValue;
            if (trackPanel.ShowDialog() == DialogResult.OK)
            {
                nTrackId = trackPanel.SelectElementID;
                return true;
            }
            
            return false;
        }



        /// <summary>
        /// 弹出获取动作数据的对话框。
        /// </summary>
        /// <param name="elementId">[In] 元素ID。</param>
        /// <param name="aniName">[Out] 动作名称。</param>
        /// <param name="bFace">[In] 是否为脸部动作。</param>
        /// <returns></returns>
        public static bool ShowAnimationDialog(uint elementId, out string aniName, bool bFace)
        {
            // aniName is set first so that every early return leaves it empty.
            aniName = string.Empty;
            DataLayer.KElement element = DataLayer.PlotDataManager.Instance.PlotData.GetElement(elementId);
            if(element == null)
            {
                return false;
            }
            DataLayer.KObject obj = element.MovieObject;
            if(obj == null)
            {
                return false;
            }
            KResourceInfo resInfo = null;

            // ModelPath is the object's own resource name, even for actors whose pack is found
            // through the template model below; the face branch later loads this same path.
            FormLayer.ResourceExplorer.KModelAniInfo aniInfo = new FormLayer.ResourceExplorer.KModelAniInfo();
            aniInfo.ModelPath = obj.ResourceName;

            // Actors resolve their resource from the template model path stored in property index
            // 0; a null property leaves resInfo null and leads to the error message below.
            if (obj.ResourceType == EnumResourceType.ERT_Actor)
            {
                string path = (string)CommandHelper.GetObjectProperty(obj.ID, EnumPropertyType.EPT_Object_Actor_TemplateMDL, 0);
                if (path != null)
                {
                    resInfo = ResourceHelper.Instance.GetResource(path);
                }
            }
            else
            {
                resInfo = ResourceHelper.Instance.GetResource(obj.ResourceName);
            }

            if (resInfo == null)
            {
                MessageBox.Show(string.Format("角色资源包获取失败！无法添加动作。\nelementId:{0},ResourceType:{1},ResourceName:{2}", elementId, obj.ResourceType, obj.ResourceName));
                return false;
            }

            KResourcePack resPack = null;
            // Only model and terrain resources produce an animation pack; dependent and weapon
            // models leave resPack null and reach the failure message at the end.
            switch (resInfo.ResourceType)
            {
                case ResourceType.RTModel:
                    KResourcePack pack = ResourceHelper.Instance.GetResourcePackbyShellPath(resInfo.ShellPath);
                    // A missing character pack returns false without any message, unlike the null
                    // resPack case below.
                    if (pack == null)
                        return false;
                    // When the model has a body-type root pack, animations come from a subfolder
                    // of that body type's shell path, with a separate subfolder used when bFace is
                    // set.
                    KResourcePack bodypack = ResourceHelper.Instance.GetBodyTypeRootpack(pack);
                    if (bodypack != null)
                    {
                        KResourceInfo bodyInfo = ResourceHelper.Instance.GetResource(bodypack.ResourceType, bodypack.ResourceID);
                        if (bodyInfo == null)
                            return false;
                        string shellPath = bodyInfo.ShellPath;
                        if (!bFace)
                            shellPath += "\\动作";
                        else
                        {
                            shellPath += "\\脸部动作";
                        }
                        resPack = ResourceHelper.Instance.GetResourcePackbyShellPath(shellPath);
                    }
                    else
                    {
                        // Without a body-type root the pack is the parent of the model's shell
                        // path: all segments but the last are joined again, so A\B\model gives
                        // A\B.
                        string[] str = resInfo.ShellPath.Split('\\');
                        string str1 = "";
                        for (int i = 0; i < str.Length - 1; i++)
                        {
                            if (i != 0)
                            {
                                str1 += "\\";
                            }
                            str1 += str[i];
                        }
                        resPack = ResourceHelper.Instance.GetResourcePackbyShellPath(str1);
                    }
                    break;
                case ResourceType.RTTer:
                    {
                        // Terrain uses the same parent-folder rule as a model without a body-type
                        // root.
                        string[] str = resInfo.ShellPath.Split('\\');
                        string str1 = "";
                        for (int i = 0; i < str.Length - 1; i++)
                        {
                            if (i != 0)
                            {
                                str1 += "\\";
                            }
                            str1 += str[i];
                        }
                        resPack = ResourceHelper.Instance.GetResourcePackbyShellPath(str1);
                    }
                    break;
                case ResourceType.RTDepModel:
                    break;
                case ResourceType.RTWeaponModel:
                    break;
            }
           
            if (resPack != null)
            {
                //磁带浏览器
            	FormLayer.ResourceExplorer.AniBrower vcrBrowser = new FormLayer.ResourceExplorer.AniBrower(EngineLayer.atlEngine);
                // The pack goes into either AniPack or FaceAniPack and the browser is switched to
                // the matching view, so one call never browses both kinds.
                if (!bFace)
                {
                    aniInfo.AniPack = resPack;
                    vcrBrowser.OnlyAni();
                }
                else
                {
                    aniInfo.FaceAniPack = resPack;
                    vcrBrowser.OnlyFaceAni();
                    // The model is loaded only to read its face model name and is released right
                    // after; the name without extension filters the face animations, e.g.
                    // face01.mesh gives face01.
                    KMovieEngineInteroperation.KGModelCLR model = new KMovieEngineInteroperation.KGModelCLR();
                    model.LoadModel(aniInfo.ModelPath);
                   
                    string faceModelName = string.Empty;
                    model.GetFaceModelName(ref faceModelName);
                    string faceModelNoExt = System.IO.Path.GetFileNameWithoutExtension(faceModelName);
                    model.ReleaseModel();
                    // With no face model name, FaceAniPack is cleared instead of being left
                    // without a filter.
                    if (faceModelNoExt == "")
                    {
                        aniInfo.FaceAniPack = null;
                    }
                    else {
                        aniInfo.AddFaceAniFliter(faceModelNoExt);
                    }
                   
                }
                // Init runs after the pack, the view and the face filter are set, so it receives
                // the finished aniInfo; model selection is switched off first.
                vcrBrowser.DisableSelectModel();
                vcrBrowser.Init(aniInfo);	
                if (vcrBrowser.ShowDialog() != DialogResult.OK)
                    return false;
                // OK with no selection also returns false; on success the returned name is the
                // selected resource's path.
                if (vcrBrowser.SelectResourceInfo == null)
                    return false;
                aniName = vcrBrowser.SelectResourceInfo.Path;
                return true;
            }
            else
            {
                MessageBox.Show(string.Format("角色动作资源包获取失败！无法添加动作。\nResourceInfo.ResourceType:{0}\nResourceInfo.ShellPath:{1}", resInfo.ResourceType, resInfo.ShellPath));
                return false;
            }
        }

        /// <summary>
        /// 弹出获取Player的身体动作数据的对话框。
        /// </summary>
        /// <param name="elementId">[In] 元素ID。</param>
        /// <param name="aniId">[Out] 动作ID。</param>
        /// <param name="aniName">[Out] 动作名称。</param>
        /// <returns></returns>
        public static bool ShowPlayerAniDialog(uint elementId, out int aniId, out string aniName)
        {
            // Both out values are set first, so a false return always leaves aniId 0 and aniName
            // empty.
            aniName = string.Empty;
            aniId = 0;
            DataLayer.KElement element = DataLayer.PlotDataManager.Instance.PlotData.GetElement(elementId);
            if(element == null)
            {
                return false;
            }
            DataLayer.KObject obj = element.MovieObject;
            if(obj == null)
            {
                return false;
            }
            // Only player objects are accepted, because the model and animation tables below are
            // chosen by the player's body type.
            if(obj.Type != EnumObjectType.MOT_PLAYER)
            {
                return false;
            }

            // Get Main Player information
            DataLayer.KPlayerObject player = obj as DataLayer.KPlayerObject;

            FormLayer.ResourceExplorer.PlayerAniBrower playerAniBrower = new FormLayer.ResourceExplorer.PlayerAniBrower(EngineLayer.atlEngine);
            // The same body type picks the player model, the path table given to the browser and,
            // after OK, the path returned for the chosen id, so all three match.
            int bodytype = player.BodyType;
            string PlayerPath = EditorConfig.Instance.GetPlayerPath(bodytype);
            playerAniBrower.Init(PlayerPath, EditorConfig.Instance.AnimationTable, EditorConfig.Instance.GetAnimationPathTable(bodytype));


            if(playerAniBrower.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            
            aniId = playerAniBrower.SelectedAniID;
            // aniName is looked up in the config by id and body type; it is not read from the
            // browser.
            aniName = EditorConfig.Instance.GetAnimationPath(aniId, bodytype);

            return true;
        }

        /// <summary>
        /// 弹出获取脸部动作数据的对话框。
        /// </summary>
        /// <param name="elementId">[In] 元素ID。</param>
        /// <param name="aniId">[Out] 动作ID。</param>
        /// <param name="FaceAniType">[Out] 脸部动作类型。</param>
        /// <param name="aniName">[Out] 动作名称。</param>
        /// <returns></returns>
        public static bool ShowFaceAniDialog(uint elementId, out int aniId,out string FaceAniType, out string aniName)
        {
            aniName = string.Empty;
            FaceAniType = string.Empty;
            aniId = 0;
            DataLayer.KElement element = DataLayer.PlotDataManager.Instance.PlotData.GetElement(elementId);
            if (element == null)
            {
                return false;
            }
            DataLayer.KObject obj = element.MovieObject;
            if (obj == null)
            {
                return false;
            }
            // Players and actors are accepted; a player's model path is replaced by the config
            // path for its body type, while an actor keeps its own resource name.
            if (obj.Type != EnumObjectType.MOT_PLAYER && obj.Type != EnumObjectType.MOT_ACTOR)
            {
                return false;
            }

            FormLayer.ResourceExplorer.FaceAniBrower faceAniBrower = new FormLayer.ResourceExplorer.FaceAniBrower(EngineLayer.atlEngine);
            
            string modelPath = obj.ResourceName;
            if (obj.Type == EnumObjectType.MOT_PLAYER)
            {
                DataLayer.KPlayerObject player = obj as DataLayer.KPlayerObject;
                int bodytype = player.BodyType;
                modelPath = EditorConfig.Instance.GetPlayerPath(bodytype);
            }
            
            faceAniBrower.Init(modelPath, EditorConfig.Instance.FaceAnimationTable);


            if (faceAniBrower.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
           
            // The chosen id must exist in FaceAnimationTable with a non-null entry; otherwise
            // false is returned even though the dialog was confirmed.
            aniId = faceAniBrower.SelectedAniID;
            Dictionary<int, FormLayer.ResourceExplorer.KFaceMotionInfo> faceMotionTable = EditorConfig.Instance.FaceAnimationTable;
            if (faceMotionTable == null)
            {
                return false;
            }
            if (!faceMotionTable.ContainsKey(aniId))
            {
                return false;
            }

            FormLayer.ResourceExplorer.KFaceMotionInfo pFaceInfo = faceMotionTable[aniId];
            if (pFaceInfo == null)
                return false;

            KMovieEngineInteroperation.KGModelCLR model = new KMovieEngineInteroperation.KGModelCLR();
            // The face animation name is made from the motion's suffix on this specific model.
            // This model is released once the name is read, as ShowAnimationDialog does with its
            // model.
            model.LoadModel(modelPath);
           
            model.GetFaceAnimation(pFaceInfo.Suffix,ref aniName);
            model.ReleaseModel();
            // FaceAniType is the table entry's Name, separate from the model-specific animation
            // name above.
            FaceAniType = pFaceInfo.Name;

            return true;

        }


       
        /// <summary>
        /// Returns the CanSplitAni property of the element's object at index 0, or false when the
        /// element or its object is missing.
        /// </summary>
        public static bool IsCanSplitAni(uint elementId)
        {
            bool bSplitAni = false;
            DataLayer.KElement element = DataLayer.PlotDataManager.Instance.PlotData.GetElement(elementId);
            if (element == null)
            {
                return bSplitAni;
            }
            DataLayer.KObject obj = element.MovieObject;
            if (obj == null)
            {
                return bSplitAni;
            }

            // The property value is unboxed straight to bool, so it must hold a bool.
            bSplitAni = (bool)CommandHelper.GetObjectProperty(obj.ID, EnumPropertyType.EPT_MovieActor_CanSplitAni, 0);

   

            return bSplitAni;

        }

        /// <summary>
        /// 弹出时添加材质TimeLine数据的对话框。
        /// </summary>
        /// <param name="elementId">[In] 元素ID。</param>
        /// <param name="listValues">[In] 用于传入数据，将TimeLine数据已经插入该引用中的“开关队列”和“数值队列。”</param>
        /// <param name="strText">[Out] 用于返回动作文字信息。</param>
        /// <returns></returns>
        public static bool ShowMaterialDialog(uint elementId, ref List<DataLayer.KValue> listValues, ref string strText)
        {
            DataLayer.KElement element = DataLayer.PlotDataManager.Instance.PlotData.GetElement(elementId);
            if(element == null)
            {
                return false;
            }
            DataLayer.KObject obj = element.MovieObject;
            if(obj == null)
            {
                return false;
            }
            // Only actors and material objects are handled; players are rejected here but accepted
            // by the texture dialog.
            if(!(obj.Type == EnumObjectType.MOT_ACTOR || obj.Type == EnumObjectType.MOT_MATERIAL))
            {
                return false;
            }

            // Actor通过MaterilListForm再次获取材质；而Material直接使用现成材质。
            KMaterial material = null;
            if(obj.Type == EnumObjectType.MOT_ACTOR)
            {
                // The form is built with a null filter, unlike the texture dialog, which passes
                // the Player and Actor flags.
                MaterialListForm frm = new MaterialListForm(null);
                frm.InitData(element);
                if(frm.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                material = frm.Material;
                if(material == null)
                {
                    return false;
                }
            }
            else // Material
            {
                material = CommandHelper.GetMaterailParam(element.MovieObject.ID, 0 /* 总可以取得第一个材质数据 */);
            }

            // The timeline is built from the chosen material, and its Name completes the label
            // after the material prefix and an underscore.
            MovieEditor2005.TimeLine.KTimeLineMaterial timeline = new TimeLine.KTimeLineMaterial();
            timeline.Init(material);
            // Two values are added: the material's ID as the subset id, then the timeline object
            // itself.
            DataLayer.KValue v1 = new DataLayer.KValue(EnumPropertyType.EPT_Action_Material_SubsetId, (int)material.ID);
            listValues.Add(v1);
            DataLayer.KValue v2 = new DataLayer.KValue(EnumPropertyType.EPT_Action_Material_TimeLine, timeline);
            listValues.Add(v2);
            strText = Helper.GetActionPrefix(EnumActionType.EAT_Material) + "_" + timeline.Name;
            return true;
        }

        /// <summary>
        /// 弹出时添加材质贴图数据的对话框。
        /// </summary>
        /// <param name="elementId">[In] 元素ID。</param>
        /// <param name="listValues">[In] 用于传入数据，将贴图数据插入该列表中。</param>
        /// <param name="strText">[Out] 用于返回动作文字信息。</param>
        /// <returns></returns>
        public static bool ShowMaterialTextureDialog(uint elementId, ref List<DataLayer.KValue> listValues, ref string strText)
        {
            DataLayer.KElement element = DataLayer.PlotDataManager.Instance.PlotData.GetElement(elementId);
            if(element == null)
            {
                return false;
            }
            DataLayer.KObject obj = element.MovieObject;
            if(obj == null)
            {
                return false;
            }
            // Players, actors and material objects are accepted.
            if(!(obj.Type == EnumObjectType.MOT_PLAYER || obj.Type == EnumObjectType.MOT_ACTOR || obj.Type == EnumObjectType.MOT_MATERIAL))
            {
                return false;
            }

            {
                // The filter starts from the enum's default value and gains the Player and Actor
                // flags, so both are always set.
                KMatFormFilter filter = new KMatFormFilter();
                filter |= KMatFormFilter.MAT_Player | KMatFormFilter.MAT_Actor;
                
                MaterialListForm frm = new MaterialListForm(filter);
                frm.InitData(element);
                if(frm.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                // Values are read from a clone of the form's material rather than from the form's
                // own object.
                KMaterial material = (frm.Material.Clone()) as KMaterial;

                // Three values are added: subset id, the selected parameter's IndexOfDef, and its
                // value as a string, which becomes null if that value is not a string.
                DataLayer.KValue v1 = new DataLayer.KValue(EnumPropertyType.EPT_Action_Material_SubsetId, (int)material.ID);
                listValues.Add(v1);
                DataLayer.KValue v2 = new DataLayer.KValue(EnumPropertyType.EPT_Action_Material_IndexOfDef, (int)material[frm.Param].IndexOfDef);
                listValues.Add(v2);
                DataLayer.KValue v3 = new DataLayer.KValue(EnumPropertyType.EPT_Action_Material_Texture, material[frm.Param].ParamValue as string);
                listValues.Add(v3);
                // With material ID 3 and parameter P the label is the texture prefix followed by
                // _Subset3_P.
                strText = Helper.GetActionPrefix(EnumActionType.EAT_MatTexture) + "_Subset" + material.ID + "_" + frm.Param;
            }
            
            return true;
        }
		
		/// <summary>
        /// 弹出摄像机绑定对话框。
        /// </summary>
        /// <param name="elementId">[In] 元素ID。</param>
        public static bool ShowCameraBindDialog(uint elementId, ref List<DataLayer.KValue> listValues, ref string strText)
        {
            // The element is only checked for existence; its id is not passed to the camera bind
            // form.
            DataLayer.KElement element = DataLayer.PlotDataManager.Instance.PlotData.GetElement(elementId);
            if(element == null)
            {
                return false;
            }
            
            // 绑定类型选择界面，本次绑定动作选择结束了。
            CameraBindForm bindForm = new CameraBindForm();
            if(bindForm.ShowDialog() == DialogResult.OK)
            {
                // The layout matches the plain bind action without the mesh name, and the camera
                // type is added as the fourth value.
                DataLayer.KValue valueElement = new DataLayer.KValue(EnumPropertyType.EPT_Action_Bind_SourceElementID, (int)bindForm.BindElementID);
                listValues.Add(valueElement);
                DataLayer.KValue valueSocket = new DataLayer.KValue(EnumPropertyType.EPT_Action_Bind_SocketName, bindForm.SocketName);
                listValues.Add(valueSocket);
                DataLayer.KValue valueObj = new DataLayer.KValue(EnumPropertyType.EPT_Action_Bind_Type, (int)bindForm.BindType);
                listValues.Add(valueObj);
                DataLayer.KValue valueCameraType = new DataLayer.KValue(EnumPropertyType.EPT_Action_Bind_CameraType, (int)bindForm.BindCameraType);
                listValues.Add(valueCameraType);

                string strObjName = "NoMesh"; ;
                // Unlike ShowBindDialog, uint.MaxValue just keeps the NoMesh label; other ids use
                // the bound element's object name when it is found.
                if(bindForm.BindElementID != uint.MaxValue)
                {
                    DataLayer.KElement bindElement = DataLayer.PlotDataManager.Instance.PlotData.GetElement(bindForm.BindElementID);
                    if (bindElement != null && bindElement.MovieObject != null)
                    {
                        strObjName = bindElement.MovieObject.Name;
                    }
                }
				strText = Helper.GetActionPrefix(EnumActionType.EAT_CameraBind) + "_[" + bindForm.SocketName + "]" + "_[" + strObjName + "]";

                return true;
            }
	
            return false;
        }
    }
}
