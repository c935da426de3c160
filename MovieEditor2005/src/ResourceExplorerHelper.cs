/*
 * Lets the user pick a model in the resource browser, finds the animation and face-animation packs
 * that belong to it, and passes them to the caller's callback as a KModelAniInfo. The face model
 * name is read from the picked model by loading it briefly in the engine. This happens before a
 * dependent model is swapped for the model it depends on. The packs are then found from the type
 * of the resulting resource.
 */
using System;
using MovieEditor.ResourceExplorer;
using ResourcePack;
using KMovieEngineInteroperation;
using System.Windows.Forms;
using System.IO;

namespace MovieEditor2005
{
    public class ResourceExplorerHelper
    {
        private static ResourceExplorerHelper m_Instance = new ResourceExplorerHelper();
        public static ResourceExplorerHelper Instance
        {
            get { return m_Instance; }
        }

    
        /// <summary>
        /// 通过资源浏览器选择模型，并获取其动作资源包
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="Callback">选择完成后的回调</param>
        public void OnSelectModel(object sender,ResouceSelectEvent Callback)
        {
           

            // The browser opens over the root pack with five table types enabled; its dialog
            // result is ignored, and only SelectedResource decides whether to go on.
            ResourceBrower browser = new ResourceBrower(EngineLayer.atlEngine, EditorLayer.StartupPath, EditorLayer.RootDir);
            browser.EnableResource[TableResourceType.Model] = true;
            browser.EnableResource[TableResourceType.Cape] = true;
            browser.EnableResource[TableResourceType.Wing] = true;
            browser.EnableResource[TableResourceType.Horse] = true;
            browser.EnableResource[TableResourceType.Waterfog] = true;

			browser.AddPack(ResourcePack.ResourceHelper.Instance.RootResourcePack);
            browser.InitResourceBrower();
            browser.ShowDialog();
            KResourceInfo resInfo = browser.SelectedResource;
            // No selection ends the method without calling Callback.
            if(resInfo == null)
                return;

            MovieEditor.ResourceExplorer.KModelAniInfo aniInfo = new MovieEditor.ResourceExplorer.KModelAniInfo();
            aniInfo.ModelPath = resInfo.Path;
 
            KMovieEngineInteroperation.KGModelCLR model = new KMovieEngineInteroperation.KGModelCLR();
            model.LoadModel(resInfo.Path);
            string FacemodelName = string.Empty;
            model.GetFaceModelName(ref FacemodelName);
            string FacemodelNameNoExt = Path.GetFileNameWithoutExtension(FacemodelName);
            model.ReleaseModel();
            string path;
            // A dependent model is replaced by its base model's resource, which the switch below
            // then uses, while ModelPath keeps the path originally picked; if that resource is
            // missing there is no callback.
            if (resInfo.ResourceType == ResourceType.RTDepModel)
            {
                path = CommandHelper.GetDependModelName(resInfo.Path);
                resInfo = ResourcePack.ResourceHelper.Instance.GetResource(path);
                if (resInfo == null)
                    return;
            }
            KResourcePack pack = null;
            KResourcePack FacePack = null;
            switch (resInfo.ResourceType)
            {
                case ResourceType.RTModel:

                    // A model needs its character pack, body-type root pack and that pack's
                    // resource info; if any is missing the method returns without a callback,
                    // whereas ShowAnimationDialog falls back to the parent folder.
                    KResourcePack CharacterPack = ResourceHelper.Instance.GetResourcePackbyShellPath(resInfo.ShellPath);
                    if (CharacterPack == null)
                        return;
                    KResourcePack BodyTypePack = ResourceHelper.Instance.GetBodyTypeRootpack(CharacterPack);
                    if (BodyTypePack == null)
                        return;
                    KResourceInfo BodyTypeResInfo = ResourceHelper.Instance.GetResource(BodyTypePack.ResourceType, BodyTypePack.ResourceID);
                    if (BodyTypeResInfo == null)
                        return;
                    // Both the normal and the face animation pack are taken from subfolders of the
                    // same body-type shell path.
                    string NormalAnipath = BodyTypeResInfo.ShellPath;
                    NormalAnipath += "\\动作";
                    pack = ResourcePack.ResourceHelper.Instance.GetResourcePackbyShellPath(NormalAnipath);
                    string FaceAnipath = BodyTypeResInfo.ShellPath;
                    FaceAnipath += "\\脸部动作";
                    FacePack = ResourcePack.ResourceHelper.Instance.GetResourcePackbyShellPath(FaceAnipath);

                    break;
               
                case ResourceType.RTTer:
                    {
                        // Terrain uses the parent of its shell path, so A\B\C gives A\B, and it
                        // gets no face pack.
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
                        pack = ResourcePack.ResourceHelper.Instance.GetResourcePackbyShellPath(str1);
                    }
                    break;
                case ResourceType.RTDepModel:

                    break;
                case ResourceType.RTWeaponModel:
                    break;
            }
            // Other resource types reach this point with both packs null, and the callback still
            // runs.
            aniInfo.AniPack = pack;
            aniInfo.FaceAniPack = FacePack;
            // The face filter is added only when the picked model has a face model name.
            if (FacemodelNameNoExt != "") {
                aniInfo.AddFaceAniFliter(FacemodelNameNoExt);
            }
            ResourceSelectEventArgs e = new ResourceSelectEventArgs(aniInfo, null);
            // The callback receives null as the sender, not the incoming sender.
            Callback(null, e);
        }
            
    }
}
