using System;

using ATLKGEngineProxyLib;
using MovieEditor2005.Property;
using MovieEditor.ResourceExplorer;
using System.Windows.Forms;

namespace IXMEREN.ModelEditor
{
    public class KMovieActor
    {
        /// <summary>
        /// Set by the constructor and used to address this actor in every CommandHelper call and in
        /// the body-type lookup.
        /// </summary>
        private int m_nMovieActorID = -1;
        /// <summary>
        /// Holds two entries per part type, a mesh and a material property, each keyed by its
        /// property type together with the part type cast to uint, which is how the later
        /// GetProperty calls find them again.
        /// </summary>
        private KPropertyBag m_PropertyBag = new KPropertyBag();

        public KMovieActor(int nMovieActorID)
        {
            m_nMovieActorID = nMovieActorID; 
        }

        public int MovieActorID
        {
            get { return m_nMovieActorID; }
        }

        public KPropertyBag PropertyBag
        {
            get
            {
                return m_PropertyBag; 
            }
        }

        /// <summary>
        /// Builds the property bag from the configured part types and then wires up the bag's two
        /// events, so it has to run before the bag is shown for editing. The part name becomes each
        /// property's display group, so every part shows a mesh row and a material row side by
        /// side.
        /// </summary>
        public void Init()
        {
            EnumPartType[] eTypes = KConfig.Instance.GetPartTypes(); 
            foreach(EnumPartType eType in eTypes )
            {
                string strPartName = KConfig.Instance.GetPartTypeName(eType); 

                PropertyBag.Add(new CustomProperty((uint)eType, 
                    (int)EnumPropertyType.PROPERTY_MESH, 
                    "模型", 
                    "",
                    "",
                    true,
                    true,
                    null,
                    typeof(KResourceSelectEditor),
                    strPartName,   
                    "基本属性")); 
                PropertyBag.Add(new CustomProperty((uint)eType,
                    (int)EnumPropertyType.PROPERTY_MATERIAL,
                    "材质",
                    "",
                    "",
                    true,
                    true,
                    null,
                    typeof(KResourceSelectEditor),
                    strPartName,
                    "基本属性")); 
            }

            // Both event flags are cleared before the two handlers are attached.
            PropertyBag.EventEnable = false;
            PropertyBag.EventEnable1 = false;
            PropertyBag.CustomerPropertyEvent += new CustomPropertyEventHandler(OnCustomerPropertyEvent);
            PropertyBag.SetValue += new CustomPropertyEventHandler(PostSetValue); 
        }

        /// <summary>
        /// Runs when a mesh or material property is activated for editing and opens a new resource
        /// explorer scoped to the actor's body type. The property's type and ID travel to
        /// ResourceSelectEvent inside the explorer's Tag, which is how the later selection knows
        /// which part and slot to change. If the actor has no body type resource, the method
        /// returns and no explorer opens.
        /// </summary>
        public virtual void OnCustomerPropertyEvent(object sender, CustomPropertyEventArgs e)
        {
            CustomPropertyEventArgs ee = e as CustomPropertyEventArgs;
            EnumPropertyType eType = (EnumPropertyType)ee.Property.Type;
            // For the properties added by Init, this ID is the part type, so it can be cast back
            // to EnumPartType to look up the search keyword below.
            int nPropertyID = (int)ee.Property.ID;

            ResourcePack.KBodyTypeResource pBodyRes = HelperFunction.GetActorBodyType(m_nMovieActorID);

            if (pBodyRes == null) return; 

            PropertyTag tagProperty = new PropertyTag(); 
            tagProperty.PropertyType = (int)eType;
            tagProperty.PropertyID = nPropertyID;


            ResourcePack.ResourceInfo pResInfo =null;

            // A fresh explorer is created for each edit, and its SelectEvent is hooked to this
            // actor.
            ResourceExplorer pExlorer = new ResourceExplorer(EngineLayer.atlEngine);
            switch (eType)
            {
                case EnumPropertyType.PROPERTY_MESH:
                    pResInfo = ResourcePack.ResourceHelper.Instance.GetResource(EnumResourceType.RESTYPE_PATH, pBodyRes.MeshPathID);
                    pExlorer.m_bEnable[2] = true;
                    break;

                case EnumPropertyType.PROPERTY_MATERIAL:
                    pResInfo = ResourcePack.ResourceHelper.Instance.GetResource(EnumResourceType.RESTYPE_PATH, pBodyRes.MtlPathID);
                    pExlorer.m_bEnable[3] = true;
                    break;
            }

            pExlorer.SelectEvent += new ResouceSelectEvent(ResourceSelectEvent);
            pExlorer.Tag = tagProperty;

            // pResInfo stays null for any property type other than mesh or material, and also when
            // the body type has no resource under that path ID, so the path is only added when a
            // resource was found.
            if (pResInfo != null) pExlorer.AddPath(pResInfo.m_Path);
            // The optional starting path is added first, then the explorer is initialised, then
            // filtered by the part's keyword, and only then shown.
            pExlorer.InitExplorer();
            switch (eType)
            {
                case EnumPropertyType.PROPERTY_MESH:
                    pExlorer.Search(KConfig.Instance.GetPartKeyWord((EnumPartType)nPropertyID));
                    break;
                case EnumPropertyType.PROPERTY_MATERIAL:
                    pExlorer.Search(KConfig.Instance.GetPartKeyWord((EnumPartType)nPropertyID));
                    break;
            }



            pExlorer.Show();

        }

        /// <summary>
        /// Applies a resource chosen in the explorer, using the PropertyTag stored by
        /// OnCustomerPropertyEvent to decide what to change. Each case checks that the chosen
        /// resource has the matching resource type and otherwise shows a message box without
        /// changing anything. A missing tag or a value that is not a ResourceInfo ends the method
        /// before the refresh broadcast.
        /// </summary>
        public void ResourceSelectEvent(object sender, ResourceSelectEventArgs e)
        {
            PropertyTag tagProperty = e.Tag as PropertyTag;
            if (tagProperty == null) return;

            EnumPropertyType eType = (EnumPropertyType)tagProperty.PropertyType; 
            ResourcePack.ResourceInfo pResInfo = e.Value as ResourcePack.ResourceInfo;

            if (pResInfo == null) return; 

            switch (eType)
            {
                // Loading a whole model replaces every part, so each part's mesh and material
                // names are read back from the actor rather than taken from the selection.
                case EnumPropertyType.PROPERTY_MODEL:
                    if (pResInfo.m_ResourceType == EnumResourceType.RESTYPE_MODEL)
                    {
                        CommandHelper.LoadMdl(this.MovieActorID, pResInfo.m_nResourceID);

                        EnumPartType[] eTypes = KConfig.Instance.GetPartTypes();
                        foreach (EnumPartType eType1 in eTypes)
                        {
                            // Slot 0 of the returned array is used as the mesh resource ID and
                            // slot 1 as the material ID.
                            int[] nResouces = CommandHelper.GetPartResource(this.MovieActorID, eType1);

                            CustomProperty pProperty = this.PropertyBag.GetProperty((int)EnumPropertyType.PROPERTY_MESH, (uint)eType1);
                            ResourcePack.ResourceInfo pMesh = ResourcePack.ResourceHelper.Instance.GetResource(EnumResourceType.RESTYPE_MESH, nResouces[0]);

                            // A part whose mesh cannot be resolved is skipped entirely, so its
                            // material name is not refreshed either.
                            if (pMesh == null) continue;
                            pProperty.Value = pMesh.m_Name;

                            CustomProperty pProperty1 = this.PropertyBag.GetProperty((int)EnumPropertyType.PROPERTY_MATERIAL, (uint)eType1);
                            ResourcePack.ResourceInfo pMtl = ResourcePack.ResourceHelper.Instance.GetResource(EnumResourceType.RESTYPE_MTL, nResouces[1]);

                            if (pMtl == null) continue;
                            pProperty1.Value = pMtl.m_Name;
                        }
                    }
                    else
                    {
                        MessageBox.Show("不是需要的资源!!!");
                    }
                    break;

                case EnumPropertyType.PROPERTY_MESH:
                    if (pResInfo.m_ResourceType != EnumResourceType.RESTYPE_MESH)
                    {
                        MessageBox.Show("不是需要的资源!!!");
                    }
                    else
                    {
                        EnumPartType ePartType = (EnumPartType)tagProperty.PropertyID;
                        // Only slot 0 is filled with the new mesh ID; slot 1 stays at zero, and
                        // the resource type argument is passed alongside the array. For example,
                        // picking mesh resource 57 sends the array {57, 0} with RESTYPE_MESH.
                        int[] nResouces = new int[2];

                        nResouces[0] = pResInfo.m_nResourceID;

                        CommandHelper.ChangePartMeshAndMtl(this.m_nMovieActorID, nResouces, EnumResourceType.RESTYPE_MESH, ePartType);

                        // The actor is queried again after the change, so both displayed names
                        // show what the actor holds afterwards, including any material change that
                        // came with the new mesh.
                        nResouces = CommandHelper.GetPartResource(this.MovieActorID, ePartType);

                        CustomProperty pProperty = this.PropertyBag.GetProperty((int)EnumPropertyType.PROPERTY_MESH, (uint)ePartType);
                        ResourcePack.ResourceInfo pMesh = ResourcePack.ResourceHelper.Instance.GetResource(EnumResourceType.RESTYPE_MESH, nResouces[0]);

                        // Here break leaves the switch, so when the mesh is not found the material
                        // name is also left as it was, and the method goes on to the refresh
                        // broadcast.
                        if (pMesh == null) break;
                        pProperty.Value = pMesh.m_Name;

                        CustomProperty pProperty1 = this.PropertyBag.GetProperty((int)EnumPropertyType.PROPERTY_MATERIAL, (uint)ePartType);
                        ResourcePack.ResourceInfo pMtl = ResourcePack.ResourceHelper.Instance.GetResource(EnumResourceType.RESTYPE_MTL, nResouces[1]);

                        if (pMtl == null) break;
                        pProperty1.Value = pMtl.m_Name;
                    }
                    break;

                case EnumPropertyType.PROPERTY_MATERIAL:
                    if (pResInfo.m_ResourceType != EnumResourceType.RESTYPE_MTL)
                    {
                        MessageBox.Show("不是需要的资源!!!");
                    }
                    else
                    {
                        // This is the mirror of the mesh case: only slot 1 carries the new
                        // material ID, and slot 0 stays at zero.
                        int[] nResouces = new int[2];
                        nResouces[1] = pResInfo.m_nResourceID;

                        EnumPartType ePartType = (EnumPartType)tagProperty.PropertyID;

                        CommandHelper.ChangePartMeshAndMtl(this.m_nMovieActorID, nResouces, EnumResourceType.RESTYPE_MTL, ePartType);

                        nResouces = CommandHelper.GetPartResource(this.MovieActorID, ePartType);

                        CustomProperty pProperty1 = this.PropertyBag.GetProperty((int)EnumPropertyType.PROPERTY_MATERIAL, (uint)ePartType);
                        ResourcePack.ResourceInfo pMtl = ResourcePack.ResourceHelper.Instance.GetResource(EnumResourceType.RESTYPE_MTL, nResouces[1]);

                        if (pMtl == null) break;
                        pProperty1.Value = pMtl.m_Name;
                    }
                    break;


                case EnumPropertyType.PROPERTY_MOTION:
                    if (pResInfo.m_ResourceType != EnumResourceType.RESTYPE_ANIMATION)
                    {
                        MessageBox.Show("不是需要的资源!!!");
                    }
                    else
                    {
                        // A chosen animation is only previewed on the actor; no property value is
                        // updated.
                        CommandHelper.PreViweAni(this.MovieActorID, pResInfo.m_nResourceID); 
                    }
                    break;
            }


            // This broadcast also runs after a type-mismatch message or an unmatched property
            // type, because it sits after the switch rather than inside a case.
            KEventAgrs pArags = new KEventAgrs();
            pArags.m_EventType = EventType.ReFresh; 
            KMovieActorTable.Instance.BroadCastEvent(pArags); 
        }

        /// <summary>
        /// Handles the bag's SetValue event: it first calls the overridable per-property hook and
        /// then tells every listener on the actor table to refresh.
        /// </summary>
        public void PostSetValue(object sender, CustomPropertyEventArgs e)
        {
            this.OnPropertyValueChanged(sender, e);

            KEventAgrs arg = new KEventAgrs();
            arg.m_EventType = EventType.ReFresh;
            KMovieActorTable.Instance.BroadCastEvent(arg);
        }

        protected void OnPropertyValueChanged(object sender, CustomPropertyEventArgs e)
        {
            
        }
    }

    public class HelperFunction
    {
        /// <summary>
        /// Finds the first part whose configured keyword occurs in the lower-cased file name,
        /// checking the parts in the dictionary's key order. When nothing matches, it returns the
        /// default EnumPartType value, i.e. the enum's zero value. For example, with a part keyword
        /// "hat", a name such as "Red_Hat.mesh" is lower-cased to "red_hat.mesh" and matches that
        /// part.
        /// </summary>
        public static EnumPartType GetPartTypeByName(string strFileName)
        {
            EnumPartType part = new EnumPartType();
            foreach (EnumPartType iPartType in KConfig.Instance.m_PartDictionary.Keys)
            {
                KPartConfig pConfig = KConfig.Instance.m_PartDictionary[iPartType];
                // A null config entry for a part type is skipped instead of being dereferenced.
                if (pConfig == null) continue;
                string strTemp = strFileName.ToLower();
                int nIndex = strTemp.IndexOf(pConfig.m_KeyWords);
                if (nIndex != -1)
                {
                    part = pConfig.m_PartType;
                    break;
                }
            }
            return part;

        }

        /// <summary>
        /// Resolves the actor's template model path through CommandHelper and maps that path to its
        /// body type resource; callers such as OnCustomerPropertyEvent check the result for null.
        /// </summary>
        public static ResourcePack.KBodyTypeResource GetActorBodyType(int nObjectID)
        {
            string strBmdlPath = (string)CommandHelper.GetTemplateMDL(nObjectID);
            ResourcePack.KBodyTypeResource pBodyType = ResourcePack.ResourceHelper.Instance.GetBodyTypeResource(strBmdlPath);

            return pBodyType;
        }
    }
}
