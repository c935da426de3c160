/*
 * A docked panel for creating, loading, saving, deleting and placing movie actors. Each actor
 * pairs a KGMovieActorCLR engine object with a file path and two flags, and is referenced both by
 * its tree node's Tag and by ActorList. Selecting a node passes its engine actor to the
 * KPlayerCheckTool panel, and deleting clears that selection. Placing writes the actor to disk,
 * tells the panel about files the resource list lacks, looks up the resource by its path relative
 * to WorkingDir, and hands it to CommandHelper.LoadObjInHand. Closing the form calls UnInit on
 * every actor still listed.
 */
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using KMovieEngineInteroperation;
using ResourcePack;
using MovieEditor2005;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using MovieEditor2005.Property;
using DevComponents.AdvTree;


namespace MovieEditor2005.ActorEditor
{
    /// <summary>
    /// Panel listing actor files. Each tree node's Tag is a KActor, and ActorList holds the same
    /// actors so that closing the form can release them all.
    /// </summary>
    public class KPlayerListForm : Form
    {
        /// <summary>
        /// Receives selection changes and save notifications. It is set once in the constructor and
        /// used by the select, place and delete handlers.
        /// </summary>
        private KPlayerCheckTool m_PlayerCheckToolPanel;

        /// <summary>
        /// ActorName is the full path of the .actor file once the actor is loaded or saved. For a
        /// new actor it is only a generated label. Saved stays false until the actor is written to
        /// a file. NeedRefresh is true when the resource list has no entry for that file.
        /// </summary>
        class KActor
        {
            private string m_ActorName;
            /// <summary>
            /// Created and initialised by the new and load handlers, and released with UnInit on
            /// delete or when the form closes.
            /// </summary>
            private KGMovieActorCLR m_MovieActor;
            bool m_bSaved;
            bool m_bNeedRefresh;
            public string ActorName
            { 
                get{return m_ActorName;}
                set { m_ActorName = value; }
            }
            public KGMovieActorCLR MovieActor
            {
                get { return m_MovieActor; }
                set { m_MovieActor = value; }
            }
            public bool Saved
            {
                get { return m_bSaved; }
                set { m_bSaved = value; }
            }
            public bool NeedRefresh
            {
                get { return m_bNeedRefresh; }
                set { m_bNeedRefresh = value; }
            }
        };

        /// <summary>
        /// The new and load handlers add to this list alongside the tree, and delete removes from
        /// both. FormClosing therefore reaches each engine actor that is still alive exactly once.
        /// </summary>
        List<KActor> ActorList = new List<KActor>();
        /// <summary>
        /// PlayerCheckTool must not be null, because the select, place and delete handlers call it
        /// without checking.
        /// </summary>
        public KPlayerListForm(KPlayerCheckTool PlayerCheckTool)
        {
            InitializeComponent();
            m_PlayerCheckToolPanel = PlayerCheckTool;
        }

        /// <summary>
        /// Forwards only the engine actor, not the KActor, so the panel gets neither the file name
        /// nor the flags.
        /// </summary>
        private void advTree_Actor_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            if (advTree_Actor.SelectedNode == null)
                return;
            // Nodes whose Tag is not a KActor are ignored.
            KActor Actor = advTree_Actor.SelectedNode.Tag as KActor;
            if (Actor == null)
                return;
            m_PlayerCheckToolPanel.OnChangeSelectActor(Actor.MovieActor);
        }


        /// <summary>
        /// Asks for a target path, renames the selected node and stores the full path, writes the
        /// actor, then recomputes NeedRefresh. For example, choosing C:\Work\Source\Hero.actor
        /// makes the node text Hero and ActorName the whole path.
        /// </summary>
        private void SaveActor()
        {
            if (advTree_Actor.SelectedNode == null)
            {
                MessageBox.Show("没选择要保的角色！");
                return;
            }
            KActor Actor = advTree_Actor.SelectedNode.Tag as KActor;
            if (Actor == null)
            {
                MessageBox.Show("选中的角色无效！无法保存");
                return;
            }
            // The try only covers the dialog and the renaming. If SaveToFile below throws, the
            // node is already renamed and Saved is already true.
            try
            {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();

                saveFileDialog1.Filter = "MovieActor (*.actor)|*.actor";
                // The dialog only starts in the sources folder, and the chosen file may lie
                // elsewhere. The resource key is still taken relative to WorkingDir.
                saveFileDialog1.InitialDirectory = EditorLayer.SourcesDir;

                saveFileDialog1.FileName = "";
                saveFileDialog1.ShowDialog();
                // A cancelled dialog leaves FileName empty, so nothing is saved or renamed.
                if (saveFileDialog1.FileName == "")
                {
                    return;
                }
                // The node's Name and Text lose both the extension and the "*" unsaved marker. For
                // example, Hero.actor becomes Hero.
                string strActorName = Path.GetFileNameWithoutExtension(saveFileDialog1.FileName);
                advTree_Actor.SelectedNode.Name = strActorName;
                advTree_Actor.SelectedNode.Text = strActorName;

                Actor.ActorName = saveFileDialog1.FileName;
                Actor.Saved = true;
            }
            catch (System.Exception ex)
            {
                string strMessage = "SourcesDir [" + EditorLayer.SourcesDir + "] \nKPlayerListForm::SaveActor :" + ex.Message;
                MessageBox.Show(strMessage);
                return;
            }

            // Writes to the full path just stored in ActorName. Saving again to another path
            // writes a new file and leaves the old one in place.
            ActorEditorCommandHelper.SaveToFile(Actor.MovieActor, Actor.ActorName);


            // NeedRefresh is set on every save, to true or false, so a resave to a path the
            // resource list already knows clears a pending panel notification.
            string ResourceKeyName = FileHelper.GetRelativePath(EditorLayer.WorkingDir,Actor.ActorName);
            KResourceInfo Resource = ResourceHelper.Instance.GetResource(ResourceKeyName);
            // The resource key is the path relative to WorkingDir. An actor without a key is
            // notified to the panel on its next placement.
            Actor.NeedRefresh = (Resource == null);
        }

        /// <summary>
        /// Ensures the selected actor has a file, rewrites it, notifies the panel when its file is
        /// unknown, then loads the matching resource into hand.
        /// </summary>
        private void button_Place_Click(object sender, EventArgs e)
        {
            int PlayerIndex = -1;
            // Casting -1 to uint gives 4294967295, which is the index passed to LoadObjInHand.
            uint PlayerIndexToSet = (uint)PlayerIndex;

            if (advTree_Actor.SelectedNode == null)
                return;
            KActor Actor = advTree_Actor.SelectedNode.Tag as KActor;
            if (Actor == null)
                return;


            // An unsaved actor must get a name and a file first, because placement looks the
            // resource up by file path.
            if (!Actor.Saved)
            {
                // Cancelling here leaves the node text, ActorName and Saved unchanged, and nothing
                // is written.
                ReNameForm NewNameForm = new ReNameForm();
                if (NewNameForm.ShowDialog() != DialogResult.OK)
                    return;
                
                // Example: StartupPath\Source\Actor\Hero.actor for the name Hero. The directory is
                // created if it is missing.
                string ActorPath = EditorLayer.StartupPath + "\\" + "Source" +"\\" +"Actor"+"\\";
                string FilenameWithpath = ActorPath+NewNameForm.FileName+".actor";
                // The node is renamed from the typed name before the file exists. For example, the
                // name Hero replaces the label Actor14:05:09*.
                advTree_Actor.SelectedNode.Name = NewNameForm.FileName;
                advTree_Actor.SelectedNode.Text = NewNameForm.FileName;

                if (!Directory.Exists(ActorPath))
                {
                    Directory.CreateDirectory(ActorPath);
                }

                Actor.ActorName = FilenameWithpath;
                // Written only after the directory check, so a first placement on a fresh install
                // still succeeds in creating the file.
                ActorEditorCommandHelper.SaveToFile(Actor.MovieActor, Actor.ActorName);


                // A newly written file is always announced to the panel.
                Actor.NeedRefresh=true;

                Actor.Saved = true;
            }
            else
            {
                // Already saved actors are written again to their own path on every placement.
                ActorEditorCommandHelper.SaveToFile(Actor.MovieActor, Actor.ActorName);
            }

            // The panel is notified before the resource lookup. If the lookup still finds nothing,
            // a message is shown and nothing is placed.
            if (Actor.NeedRefresh)
            {
                m_PlayerCheckToolPanel.OnAfterSaveActorFile(this,null);
                // Cleared right after notifying, so the panel is told once per file. A later
                // SaveActor to a path missing from the resource list sets it again.
                Actor.NeedRefresh = false;
            }

            // Same key computation as SaveActor and the load handler, so all three agree on which
            // file the resource belongs to.
            string ResourceKeyName = FileHelper.GetRelativePath(EditorLayer.WorkingDir, Actor.ActorName);
            KResourceInfo Resource = ResourceHelper.Instance.GetResource(ResourceKeyName);
            if (Resource == null)
            {
                MessageBox.Show(String.Format("{0}\n。资源列表中找不到对应的角色文！", ResourceKeyName));
                return;
            }

            // Passes the resource path, its type converted with RTConvert.RTtoERT, and its id. The
            // object is placed as an actor with the index computed at the top.
            CommandHelper.LoadObjInHand(Resource.Path, EnumInstanceType.EIT_Object, EnumObjectType.MOT_ACTOR, PlayerIndexToSet, RTConvert.RTtoERT(Resource.ResourceType), Resource.ResourceID);


        }

        /// <summary>
        /// Deleted actors were already released and removed from ActorList, so no engine actor gets
        /// UnInit twice here.
        /// </summary>
        private void KPlayerListForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            foreach (KActor Actor in  ActorList)
            {
                Actor.MovieActor.UnInit();
            }
            // ActorList is null after this, so it must run only when the form closes.
            ActorList = null;
        }

        /// <summary>
        /// The label depends on the culture's long time format. In an HH:mm:ss culture, a click at
        /// 14:05:09 gives Actor14:05:09, and the node shows Actor14:05:09*.
        /// </summary>
        private void buttonItem_new_Click(object sender, EventArgs e)
        {
            KActor Actor = new KActor();
            // The name comes from the time of day, so two actors created within the same second
            // get the same name.
            Actor.ActorName = "Actor"+DateTime.Now.ToLongTimeString().ToString();
            Actor.MovieActor = new KGMovieActorCLR();
            Actor.MovieActor.Init();
            Actor.Saved = false;

            // Added at the tree's root, like loaded actors, so every actor node is a top-level
            // node.
            Node Node = new Node();
            Node.FullRowBackground = true;
            // The trailing "*" marks the node as unsaved. Saving replaces the node text with the
            // file name.
            string Name = Actor.ActorName + "*";
            Node.Text = Name;
            Node.Name = Name;
            Node.Tag = Actor;
            advTree_Actor.Nodes.Add(Node);

            ActorList.Add(Actor);
        }

        /// <summary>
        /// Each chosen file becomes a saved actor loaded into a fresh engine object. Its root node
        /// is named after the file without extension.
        /// </summary>
        private void buttonItem_load_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.Filter = "MovieActor (*.actor)|*.actor";
            openFileDialog1.Multiselect = true;
            openFileDialog1.FileName = "";
            // A cancelled dialog leaves FileNames empty, so the loop adds nothing.
            openFileDialog1.ShowDialog();

            // Picking the same file twice adds two separate actors and nodes, each with its own
            // engine object.
            foreach (string FileName in openFileDialog1.FileNames)
            {
                KActor Actor = new KActor();

                Actor.ActorName = FileName;
                Actor.MovieActor = new KGMovieActorCLR();

                // Init runs before LoadFromFile, in the same order as for a new actor.
                Actor.MovieActor.Init();
                ActorEditorCommandHelper.LoadFromFile(Actor.MovieActor, Actor.ActorName);
                Actor.Saved = true;
                    // A file outside the resource list gets NeedRefresh true, so its first
                    // placement notifies the panel before the lookup.
                    string ResourceKeyName = FileHelper.GetRelativePath(EditorLayer.WorkingDir, Actor.ActorName);
                    KResourceInfo Resource = ResourceHelper.Instance.GetResource(ResourceKeyName);
                    Actor.NeedRefresh = (Resource == null);
                
                Node Node = new Node();
                Node.FullRowBackground = true;
                string Name = Path.GetFileNameWithoutExtension(Actor.ActorName);
                Node.Text = Name;
                Node.Name = Name;
                Node.Tag = Actor;
                advTree_Actor.Nodes.Add(Node);

                ActorList.Add(Actor);
            }
        }

        private void buttonItem_save_Click(object sender, EventArgs e)
        {
            // Only the toolbar saves through the dialog. Placement writes unsaved actors to
            // StartupPath\Source\Actor instead.
            SaveActor();
        }

        private void buttonItem_Delete_Click(object sender, EventArgs e)
        {
            if (advTree_Actor.SelectedNode == null)
                return;
            KActor Actor = advTree_Actor.SelectedNode.Tag as KActor;
            if (Actor == null)
                return;
            // The node is removed before the actor is released, so no selection event can hand the
            // panel an uninitialised actor from this node.
            advTree_Actor.Nodes.Remove(advTree_Actor.SelectedNode);
            ActorList.Remove(Actor);
            // The actor is released only after it leaves both the tree and ActorList. The panel's
            // selection is then cleared.
            Actor.MovieActor.UnInit();
            m_PlayerCheckToolPanel.OnChangeSelectActor(null);
        }


        private void button_ReplaceActorInscene_Click(object sender, EventArgs e)
        {
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes only designer components. Engine actors are released in FormClosing, not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls are added in the reverse of their docking order, because WinForms docks the
        /// last added control first. This puts bar1 at the top, the tree below it, and the place
        /// panel under that. The replace button is created hidden, and the toolbar items and tree
        /// selection are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_Place = new System.Windows.Forms.Button();
            this.button_ReplaceActorInscene = new System.Windows.Forms.Button();
            this.advTree_Actor = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.buttonItem_new = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_load = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_save = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_Delete = new DevComponents.DotNetBar.ButtonItem();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            ((System.ComponentModel.ISupportInitialize)(this.advTree_Actor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_Place
            // 
            this.button_Place.Location = new System.Drawing.Point(18, 3);
            this.button_Place.Name = "button_Place";
            this.button_Place.Size = new System.Drawing.Size(79, 23);
            this.button_Place.TabIndex = 1;
            this.button_Place.Text = "添加到场景";
            this.button_Place.UseVisualStyleBackColor = true;
            this.button_Place.Click += new System.EventHandler(this.button_Place_Click);
            // 
            // button_ReplaceActorInscene
            // 
            this.button_ReplaceActorInscene.Location = new System.Drawing.Point(103, 3);
            this.button_ReplaceActorInscene.Name = "button_ReplaceActorInscene";
            this.button_ReplaceActorInscene.Size = new System.Drawing.Size(113, 23);
            this.button_ReplaceActorInscene.TabIndex = 5;
            this.button_ReplaceActorInscene.Text = "替换场景中的角色";
            this.button_ReplaceActorInscene.UseVisualStyleBackColor = true;
            this.button_ReplaceActorInscene.Visible = false;
            this.button_ReplaceActorInscene.Click += new System.EventHandler(this.button_ReplaceActorInscene_Click);
            // 
            // advTree_Actor
            // 
            this.advTree_Actor.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree_Actor.AllowDrop = true;
            this.advTree_Actor.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.advTree_Actor.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree_Actor.Dock = System.Windows.Forms.DockStyle.Top;
            this.advTree_Actor.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTree_Actor.Location = new System.Drawing.Point(0, 27);
            this.advTree_Actor.Name = "advTree_Actor";
            this.advTree_Actor.NodesConnector = this.nodeConnector1;
            this.advTree_Actor.NodeStyle = this.elementStyle1;
            this.advTree_Actor.NodeStyleSelected = this.elementStyle2;
            this.advTree_Actor.PathSeparator = ";";
            this.advTree_Actor.SelectionBox = false;
            this.advTree_Actor.Size = new System.Drawing.Size(285, 361);
            this.advTree_Actor.Styles.Add(this.elementStyle2);
            this.advTree_Actor.TabIndex = 0;
            this.advTree_Actor.Text = "advTree1";
            this.advTree_Actor.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.advTree_Actor_AfterNodeSelect);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.Color.Silver;
            // 
            // elementStyle2
            // 
            this.elementStyle2.BackColor = System.Drawing.Color.FromArgb(120, 120, 120);
            this.elementStyle2.BackColor2 = System.Drawing.Color.FromArgb(120, 120, 120);
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.TextColor = System.Drawing.Color.White;
            // 
            // bar1
            // 
            this.bar1.ColorScheme.BarBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.BarBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.BarCaptionBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.BarCaptionBackground2 = System.Drawing.Color.FromArgb(27, 27, 27);
            this.bar1.ColorScheme.BarCaptionInactiveBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.BarCaptionInactiveBackground2 = System.Drawing.Color.FromArgb(27, 27, 27);
            this.bar1.ColorScheme.BarCaptionInactiveText = System.Drawing.Color.FromArgb(192, 192, 192);
            this.bar1.ColorScheme.BarDockedBorder = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.BarFloatingBorder = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.BarPopupBackground = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.BarPopupBorder = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.BarStripeColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.DockSiteBackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.DockSiteBackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.ExplorerBarBackground = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar1.ColorScheme.ExplorerBarBackground2 = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar1.ColorScheme.ItemBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.ItemBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.ItemCheckedBackground = System.Drawing.Color.FromArgb(113, 113, 113);
            this.bar1.ColorScheme.ItemCheckedBackground2 = System.Drawing.Color.FromArgb(84, 84, 84);
            this.bar1.ColorScheme.ItemCheckedBorder = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.ItemCheckedText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bar1.ColorScheme.ItemDesignTimeBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar1.ColorScheme.ItemHotBackground = System.Drawing.Color.FromArgb(113, 113, 113);
            this.bar1.ColorScheme.ItemHotBackground2 = System.Drawing.Color.FromArgb(84, 84, 84);
            this.bar1.ColorScheme.ItemHotBorder = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.ItemHotText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bar1.ColorScheme.ItemPressedBackground = System.Drawing.Color.FromArgb(45, 45, 45);
            this.bar1.ColorScheme.ItemPressedBackground2 = System.Drawing.Color.FromArgb(28, 28, 28);
            this.bar1.ColorScheme.ItemPressedBorder = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.ItemPressedText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bar1.ColorScheme.ItemSeparator = System.Drawing.Color.FromArgb(52, 52, 52);
            this.bar1.ColorScheme.ItemText = System.Drawing.Color.FromArgb(220, 220, 220);
            this.bar1.ColorScheme.MenuBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.MenuBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.MenuBarBackground = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.bar1.ColorScheme.MenuBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar1.ColorScheme.MenuSide = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.MenuSide2 = System.Drawing.Color.FromArgb(27, 27, 27);
            this.bar1.ColorScheme.PanelBackground = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.PanelBackground2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bar1.ColorScheme.PanelBorder = System.Drawing.Color.FromArgb(22, 22, 22);
            this.bar1.ColorScheme.PanelText = System.Drawing.Color.FromArgb(192, 192, 192);
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_new,
            this.buttonItem_load,
            this.buttonItem_save,
            this.buttonItem_Delete});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(285, 27);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.bar1.TabIndex = 7;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // buttonItem_new
            // 
            this.buttonItem_new.ImagePaddingHorizontal = 8;
            this.buttonItem_new.Name = "buttonItem_new";
            this.buttonItem_new.Text = "新建";
            this.buttonItem_new.Click += new System.EventHandler(this.buttonItem_new_Click);
            // 
            // buttonItem_load
            // 
            this.buttonItem_load.ImagePaddingHorizontal = 8;
            this.buttonItem_load.Name = "buttonItem_load";
            this.buttonItem_load.Text = "读取";
            this.buttonItem_load.Click += new System.EventHandler(this.buttonItem_load_Click);
            // 
            // buttonItem_save
            // 
            this.buttonItem_save.ImagePaddingHorizontal = 8;
            this.buttonItem_save.Name = "buttonItem_save";
            this.buttonItem_save.Text = "保存";
            this.buttonItem_save.Click += new System.EventHandler(this.buttonItem_save_Click);
            // 
            // buttonItem_Delete
            // 
            this.buttonItem_Delete.ImagePaddingHorizontal = 8;
            this.buttonItem_Delete.Name = "buttonItem_Delete";
            this.buttonItem_Delete.Text = "删除";
            this.buttonItem_Delete.Click += new System.EventHandler(this.buttonItem_Delete_Click);
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(60, 60, 60, 0);
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.button_Place);
            this.groupPanel1.Controls.Add(this.button_ReplaceActorInscene);
            this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupPanel1.Location = new System.Drawing.Point(0, 388);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(285, 47);
            this.groupPanel1.Style.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel1.Style.BackColor2 = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.TabIndex = 8;
            // 
            // KPlayerListForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.ClientSize = new System.Drawing.Size(285, 485);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.advTree_Actor);
            this.Controls.Add(this.bar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "KPlayerListForm";
            this.Text = "KPlayerListForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.KPlayerListForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.advTree_Actor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only button_Place is visible at run time. It sits inside groupPanel1 under the tree.
        /// </summary>
        private System.Windows.Forms.Button button_Place;
        private System.Windows.Forms.Button button_ReplaceActorInscene;
        private DevComponents.AdvTree.AdvTree advTree_Actor;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.ButtonItem buttonItem_new;
        private DevComponents.DotNetBar.ButtonItem buttonItem_load;
        private DevComponents.DotNetBar.ButtonItem buttonItem_Delete;
        private DevComponents.DotNetBar.ButtonItem buttonItem_save;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
    }
}
