/*
 * Builds single editor windows on their own, without the main form, and works them like a user
 * through their private handlers and fields by way of the base helpers. Each test checks the
 * result in PlotDataManager's plot, in editor properties read through CommandHelper, in the
 * engine, or in the window's own controls. Modal dialogs opened by a handler are filled in by
 * setting Answer or FileAnswer; the others are closed and recorded, and many tests end by
 * requiring Messages to be empty. Tests that change the shared subtitle content pool or
 * EditorLayer.m_StartupPath put them back afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;
using EditorControl;
using KMovieEngineInteroperation;
using MovieEditor2005;
using MovieEditor2005.ActorEditor;
using MovieEditor2005.DataLayer;
using MovieEditor2005.Environment;
using MovieEditor2005.History;
using MovieEditor2005.ObjectPack;
using MovieEditor2005.Property;
using MovieEngineCLR;
using Xunit;
using EXEACTION = MovieEditor.ResourceExplorer.EXEACTION;

namespace Tests.MovieWindows
{
    [Collection("Movie")]
    public class WindowTests : WindowTestBase
    {
        /// <summary>
        /// Elements of one object type in the plot's own order, so Last is the newest one when
        /// elements are appended.
        /// </summary>
        static KElement[] Elements(EnumObjectType type)
        {
            return PlotDataManager.Instance.PlotData.Elements.Where(e => e.MovieObject.Type == type).ToArray();
        }

        [Fact]
        public void Cameras_ListedAtStart_AddTuneResetDelete()
        {
            // Added before the form exists, so the tree must list cameras already present when the
            // form is constructed.
            KElement before = AddElement(EnumObjectType.MOT_CAMERA, "老摄像机");
            CameraForm form = new CameraForm();
            AdvTree tree = Field<AdvTree>(form, "advTreeCamera");
            Assert.NotNull(tree.FindNodeByName(before.MovieObject.Name));

            Click(form, "buttonItemAdd_Click");
            // The new camera is expected at the end of the plot's elements.
            KElement camera = Elements(EnumObjectType.MOT_CAMERA).Last();
            Assert.StartsWith("摄像机_", camera.MovieObject.Text);
            // The tree selects the new camera's node, whose Tag is the element itself.
            Assert.Same(camera, tree.SelectedNode.Tag);

            Field<Slider>(form, "slider_Fov").Value = 90;
            // The editor property is converted with Helper.ToDegree and compared, to one decimal
            // place, with the slider's 90.
            Assert.Equal(90f, Helper.ToDegree((float)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_CameraFov)), 1);
            Click(form, "buttonXReset_Click");
            // Reset sets the slider back to 55 and the near plane to 10.
            Assert.Equal(55, Field<Slider>(form, "slider_Fov").Value);
            Assert.Equal(10f, (float)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_CameraNear));

            // the camera's view window opens on the scene
            SceneForm scene = new SceneForm();
            Click(form, "buttonItem_ShowCameraView_Click");
            // Last is the most recently opened camera view, which must show the camera added
            // above.
            CameraViewWindow cameraView = Application.OpenForms.OfType<CameraViewWindow>().Last();
            Assert.Equal(camera.ID, cameraView.CameraID);
            cameraView.Close();
            // Both are closed so no view or scene form stays in OpenForms for later tests.
            scene.Close();

            // Deletes the camera that is still selected in the tree; both the plot and the tree
            // lose it.
            Click(form, "buttonItemDel_Click");
            Assert.Null(PlotDataManager.Instance.PlotData.GetElement(camera.ID));
            Assert.Null(tree.FindNodeByName(camera.MovieObject.Name));
        }

        [Fact]
        public void Outline_ListsElements_DirectorMenuAddsOneDirector()
        {
            KElement actor = AddElement(EnumObjectType.MOT_ACTOR, "演员甲");
            OutLineView view = new OutLineView();
            AdvTree tree = Field<AdvTree>(view, "advTreeItem");
            Assert.NotNull(tree.FindNodeByName(actor.MovieObject.Name));

            Node directNode = Field<Node>(view, "m_DirectNode");
            // The director node carries the view's DirectNodeItem as its context menu.
            Assert.Same(Field<object>(view, "DirectNodeItem"), directNode.ContextMenu);
            tree.SelectedNode = directNode;
            Click(view, "AddNewDirectorItem_Click");
            // One click adds exactly one director element and one child node under the director
            // node.
            Assert.Single(Elements(EnumObjectType.MOT_DIRECTOR));
            Assert.Equal(1, directNode.Nodes.Count);

            // the plot root shows the plot's properties; the popup deletes the actor
            tree.SelectedNode = tree.Nodes[0];
            // The handler is run explicitly after SelectedNode is set, and it must fill the
            // property grid.
            Click(view, "advTreeItem_SelectedIndexChanged");
            Assert.NotNull(Field<CustomPropertyGrid>(view, "m_PropertyGrid").SelectedClass);
            tree.SelectedNode = tree.FindNodeByName(actor.MovieObject.Name);
            Click(view, "buttonItem_DelElement_Click");
            Assert.Null(PlotDataManager.Instance.PlotData.GetElement(actor.ID));
            Assert.Null(tree.FindNodeByName(actor.MovieObject.Name));
            view.Close();
        }

        [Fact]
        public void Outline_SelectedCameraAndActionShowInGrid_EditsSaved_SubtitleContentPicker()
        {
            // a plot file with a camera and its track, and a director with a subtitle
            string file = Path.Combine(Path.GetTempPath(), "outline-grid.kmsc");
            // ParentID 4294967295 is uint.MaxValue, the top-level value. Element 1 is a camera
            // whose only action is a camera track; element 2 is a director with one subtitle
            // action of subtitle type 0.
            File.WriteAllText(file, "<Plot><Element ID=\"1\" ParentID=\"4294967295\"><Object Type=\"MOT_CAMERA\" />"
                + "<Action Type=\"EAT_CameraTrack\"><Value Type=\"EPT_TEXT\" Kind=\"string\">镜头轨迹</Value></Action></Element>"
                + "<Element ID=\"2\" ParentID=\"4294967295\"><Object Type=\"MOT_DIRECTOR\" /><Action Type=\"EAT_SubTitles\">"
                + "<Value Type=\"EPT_TEXT\" Kind=\"string\">字幕</Value><Value Type=\"EPT_Action_SubTitles_Type\" Kind=\"int\">0</Value></Action></Element></Plot>");
            Assert.True(PlotDataManager.Instance.Load(file));
            // The property template is loaded from Config/PropertyTemplate.tab beside the
            // assembly, before the view is built.
            PropertyTemplate.Instance.Load(Path.Combine(Path.GetDirectoryName(typeof(PropertyTemplate).Assembly.Location), "Config", "PropertyTemplate.tab"));
            OutLineView view = new OutLineView();
            AdvTree tree = Field<AdvTree>(view, "advTreeItem");
            PropertyGrid grid = Field<CustomPropertyGrid>(view, "m_PropertyGrid").Grid;
            // Selects a node by name and runs the selection handler, so the grid shows that node's
            // object.
            Action<string> select = name =>
            {
                tree.SelectedNode = tree.FindNodeByName(name);
                Click(view, "advTreeItem_SelectedIndexChanged");
            };
            // Searches two levels below the grid's root, first the categories and then their rows,
            // and takes the first row with this label. First throws if no row has it.
            Func<string, GridItem> row = label =>
            {
                // Mono's grid keeps its rows under this root
                GridItem root = Field<GridItem>(grid, "root_grid_item");
                return root.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>()).First(i => i.Label == label);
            };

            // The camera is found by its MovieObject.Name; the track and subtitle nodes are found
            // below by their EPT_TEXT values.
            select(PlotDataManager.Instance.PlotData.GetElement(1).MovieObject.Name);
            // Values go in through the row's PropertyDescriptor on the grid's selected object, as
            // a grid edit would, without the grid's editing UI.
            row("名称").PropertyDescriptor.SetValue(grid.SelectedObject, "主镜头");
            select("镜头轨迹");
            row("长度").PropertyDescriptor.SetValue(grid.SelectedObject, 60f);

            // the subtitle's content row opens the content picker
            select("字幕");
            GridItem content = row("对白");
            ((UITypeEditor)content.PropertyDescriptor.GetEditor(typeof(UITypeEditor))).EditValue((ITypeDescriptorContext)content, (IServiceProvider)content, content.Value);
            Assert.Contains(Messages, m => m.StartsWith("KSelectSubTitleContent:"));
            view.Close();

            // the edits are read back after save and open
            Assert.True(PlotDataManager.Instance.SaveToXml(file));
            PlotDataManager.Instance.ClearPloatData();
            Assert.True(PlotDataManager.Instance.Load(file));
            KElement camera = PlotDataManager.Instance.PlotData.GetElement(1);
            // The 名称 row must have written MovieObject.Text, and the 长度 row the action's
            // EPT_ActionLength.
            Assert.Equal("主镜头", camera.MovieObject.Text);
            Assert.Equal(60f, camera.Actions.Single()[EnumPropertyType.EPT_ActionLength]);
        }

        [Fact]
        public void PackObjectPanel_PacksUnderChosenParent_UndoUnpacks()
        {
            KElement group = AddElement(EnumObjectType.MOT_GROUP, "组");
            KElement a = AddElement(EnumObjectType.MOT_NORMAL, "甲");
            KElement b = AddElement(EnumObjectType.MOT_NORMAL, "乙");
            PackObjectPanel panel = new PackObjectPanel();
            // Init gets the ids in this order, so list item 0 is the group.
            panel.Init(new List<uint> { group.ID, a.ID, b.ID });
            panel.Show();
            Field<ListViewEx>(panel, "listViewEx_SubObject").Items[0].Selected = true;
            Click(panel, "button_SelectParent_Click");
            // Pack sets the other two elements' ParentID to the group and disposes the panel.
            Click(panel, "button_Pack_Click");

            Assert.Equal(group.ID, a.ParentID);
            Assert.Equal(group.ID, b.ParentID);
            Assert.True(panel.IsDisposed);
            // One Undo takes both elements back to ParentID uint.MaxValue, so the whole pack is a
            // single history step.
            KHistoryManager.Instance.Undo();
            Assert.Equal(uint.MaxValue, a.ParentID);
            Assert.Equal(uint.MaxValue, b.ParentID);

            // "move to" in the hierarchy: the chosen group becomes the parent, the tree follows
            Answer = f =>
            {
                ElementHierarchySelectPanel select = f as ElementHierarchySelectPanel;
                if (select == null)
                    return false;
                ListBox groups = Field<ListBox>(select, "m_ListBox");
                groups.SelectedIndex = 1;
                ((Button)select.AcceptButton).PerformClick();
                return true;
            };
            ElementHierarchyPanel hierarchy = new ElementHierarchyPanel();
            AdvTree tree = Field<AdvTree>(hierarchy, "advTree_Element");
            tree.SelectedNode = tree.FindNodeByName(a.MovieObject.Name);
            // The picker this handler opens is modal and is answered by Answer above.
            Click(hierarchy, "移动到ToolStripMenuItem_Click");
            Assert.Equal(group.ID, a.ParentID);
            // The tree must also move a's node under the group's node.
            Assert.Same(tree.FindNodeByName(group.MovieObject.Name), tree.FindNodeByName(a.MovieObject.Name).Parent);
            hierarchy.Close();
            Assert.Empty(Messages);
        }

        [Fact]
        public void Weather_ShowsEngineValues_EditsReachEngine_RefreshedByEnvironmentManager()
        {
            // Engine values set before the form exists: wind 3 and splash 1, in the positions that
            // GetDynamicWeatherParameters returns as wind and splash.
            CommandHelper.SetDynamicWeatherParameters(1, 100, 10, 2, 0.5f, 3, 0.2f, 1);
            DynamicWeatherForm form = new DynamicWeatherForm();
            // The constructor reads from the engine, so splash 1 shows as checked.
            Assert.True(Field<CheckBoxX>(form, "checkBoxX_Splash").Checked);

            // Setting Value alone must push wind 7 to the engine and leave splash at 1.
            Field<Slider>(form, "slider_Wind").Value = 7;
            float d, s, l, w, alpha, wind, bright; int splash;
            CommandHelper.GetDynamicWeatherParameters(out d, out s, out l, out w, out alpha, out wind, out bright, out splash);
            Assert.Equal(7f, wind);
            Assert.Equal(1, splash);

            // Wind 9 and splash 0 are written to the engine directly, bypassing the form.
            CommandHelper.SetDynamicWeatherParameters(1, 100, 10, 2, 0.5f, 9, 0.2f, 0);
            // The environment manager's AfterLoadScene update must refresh the form from the
            // engine.
            KEnvironmentManager.Instance.UpdateView(null, new PlotEventArg(ViewEventId.AfterLoadScene, null));
            Assert.Equal(9, Field<Slider>(form, "slider_Wind").Value);
            Assert.False(Field<CheckBoxX>(form, "checkBoxX_Splash").Checked);
            form.Close();
        }

        [Fact]
        public void Exports_ActionGroupToMani_OldMovieToKmsc()
        {
            string dir = Path.Combine(Path.GetTempPath(), "movie-windows");
            Directory.CreateDirectory(dir);
            KElement actor = AddElement(EnumObjectType.MOT_ACTOR, "演员乙");
            // A key track on the actor, starting at frame 5 and 20 long.
            KAction action = PlotDataManager.Instance.AddAction(actor.ID, EnumActionType.EAT_KeyTrack, new List<KValue>
            {
                new KValue(EnumPropertyType.EPT_TEXT, "动作"),
                new KValue(EnumPropertyType.EPT_ActionStartFrame, 5),
                new KValue(EnumPropertyType.EPT_ActionLength, 20f),
            }, false, null, true);
            KActionGroupExportPanel group = new KActionGroupExportPanel();
            // AttachElement is private; it hands the actor to the panel as the element to export.
            Call(group, "AttachElement", actor);
            FileAnswer = Path.Combine(dir, "group.mani");
            // Deleted first so the bytes read below are the ones this export wrote; the save
            // dialog is answered with FileAnswer.
            File.Delete(FileAnswer);
            Click(group, "button_Export_Click");
            // after the path: reference actor (-1), no added .mani, one action (id, start frame, local flag)
            byte[] written = File.ReadAllBytes(FileAnswer);
            // Int32 values in the machine's byte order: -1 at offset 0, 1 at offset 8, the action
            // ID at 12 and start frame 5 at 16. Bytes 4 to 7 are not checked.
            Assert.Equal(-1, BitConverter.ToInt32(written, 0));
            Assert.Equal(1, BitConverter.ToInt32(written, 8));
            Assert.Equal((int)action.ID, BitConverter.ToInt32(written, 12));
            Assert.Equal(5, BitConverter.ToInt32(written, 16));

            string oldFile = Path.Combine(dir, "old.Movie");
            File.WriteAllText(oldFile, "old");
            // Removing any old.kmsc first lets the File.Exists check prove that the conversion
            // wrote it.
            File.Delete(Path.ChangeExtension(oldFile, ".kmsc"));
            KOldDataConversionPanel panel = new KOldDataConversionPanel();
            Field<TextBoxX>(panel, "textBoxX_OldFile").Text = oldFile;
            Field<TextBoxX>(panel, "textBoxX_StartFrame").Text = "0";
            Field<TextBoxX>(panel, "textBox_EndFrame").Text = "100";
            Click(panel, "buttonX_Conversion_Click");
            // The .kmsc must land beside the old file with the same base name.
            Assert.True(File.Exists(Path.Combine(dir, "old.kmsc")));
            Assert.Empty(Messages);
        }

        [Fact]
        public void Recording_SetsParameters_ResizesView_StopRestores()
        {
            SceneForm scene = new SceneForm();
            MovieRecPanel rec = new MovieRecPanel(scene);
            // Sizes and interval are entered as text, and png is picked from the image type list.
            Field<TextBoxX>(rec, "textBox_Height").Text = "480";
            Field<TextBoxX>(rec, "textBox_Width").Text = "640";
            Field<TextBoxX>(rec, "textBox_Inv").Text = "25";
            Field<ComboBox>(rec, "comboBox_ImageType").SelectedItem = "png";

            // The first click starts recording; the second click below stops it.
            Click(rec, "button_Play_Click");
            Assert.Equal(EnumMovieEditorState.MES_REC, PlotDataManager.Instance.EditorState);
            // The 25 entered as interval is read back as 40, and png as 3, so the panel converts
            // these values and does not copy them.
            Assert.Equal(40f, (float)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_MovieRec_Inv));
            Assert.Equal(3, (int)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_MovieRec_ImageType));
            // The view is resized to exactly 640 by 480 while recording; stopping gives it back
            // DockStyle.Fill.
            Assert.Equal(new Size(640, 480), scene.viewControlForm.ClientSize);

            Click(rec, "button_Play_Click");
            Assert.Equal(EnumMovieEditorState.MES_STOP, PlotDataManager.Instance.EditorState);
            Assert.Equal(DockStyle.Fill, scene.viewControlForm.Dock);

            KSolutionRatePanel rate = new KSolutionRatePanel(scene);
            Field<CheckBox>(rate, "checkBox_16p9").Checked = true;
            // Checking 16p9 must turn on the 16:9 viewfinder reference line in the editor.
            Assert.True(CommandHelper.GetScreenRefLineEnabled(EnumRefLineType.REFLINE_VIEWFINDER_16P9));
            Assert.Empty(Messages);
        }

        [Fact]
        public void Subtitles_ColourPickedInDialogIsStored()
        {
            // Sets the picker's first two values to 255 and 200 and accepts; the assertions read
            // them back as alpha 255 and red 200.
            Answer = f =>
            {
                ColorPickerDialog dialog = f as ColorPickerDialog;
                if (dialog == null)
                    return false;
                NumericUpDown[] values = Field<NumericUpDown[]>(dialog, "m_Values");
                values[0].Value = 255;
                values[1].Value = 200;
                ((Button)dialog.AcceptButton).PerformClick();
                return true;
            };
            KSubtitlesParamPanel panel = new KSubtitlesParamPanel();
            Click(panel, "button_crfont_Click");
            // The stored font colour is an ARGB int, and its red channel must be 200.
            Color stored = Color.FromArgb((int)CommandHelper.GetEditorProperty(EnumPropertyType.EPT_Editor_SubTitlesFontColor));
            Assert.Equal(200, stored.R);
            // The button's back colour shows the picked colour: A 255, R 200, G 255, B 255.
            Assert.Equal(Color.FromArgb(255, 200, 255, 255).ToArgb(), Field<Button>(panel, "button_crfont").BackColor.ToArgb());

            // picking the content of a subtitle action
            KSubTitleContentPool.Instance.listContent.Add("你好");
            KSubTitleContentPool.Instance.listContentID.Add(7);
            KSelectSubTitleContent pick = new KSelectSubTitleContent(ME_SUBTITLE_TYPE.ME_ST_Content);
            pick.Show();
            ListView contents = Field<ListView>(pick, "listView_Content");
            contents.Items[contents.Items.Count - 1].Selected = true;
            // A double click on the selected item must set m_SelectID and set DialogResult to Yes.
            Click(pick, "listView_Content_DoubleClick");
            Assert.Equal(7, pick.m_SelectID);
            Assert.Equal(DialogResult.Yes, pick.DialogResult);
            // Removes the two added entries from the shared pool so later tests see it unchanged.
            KSubTitleContentPool.Instance.listContent.RemoveAt(KSubTitleContentPool.Instance.listContent.Count - 1);
            KSubTitleContentPool.Instance.listContentID.RemoveAt(KSubTitleContentPool.Instance.listContentID.Count - 1);
        }

        [Fact]
        public void Terrain_ShownRaises_BrushesChange_HeightMapInOut_CloseSelects()
        {
            TerrainForm form = new TerrainForm();
            form.Show();
            // DoEvents lets the Shown handling run, which must switch the editor to MES_TERRAIN.
            Application.DoEvents();
            Assert.Equal(EnumMovieEditorState.MES_TERRAIN, PlotDataManager.Instance.EditorState);
            // The terrain state reads 100 after showing, and the flat brush changes it to 102.
            Assert.Equal(100, EngineLayer.atlTerrain.TerrainState);
            Click(form, "buttonItem_Flat_Click");
            Assert.Equal(102, EngineLayer.atlTerrain.TerrainState);

            // a height map imported and exported again
            string dir = Path.Combine(Path.GetTempPath(), "movie-windows");
            Directory.CreateDirectory(dir);
            FileAnswer = Path.Combine(dir, "in.r32");
            // A four-byte height map; exporting must give back exactly the same four bytes.
            File.WriteAllBytes(FileAnswer, new byte[] { 1, 2, 3, 4 });
            Click(form, "buttonX_import_Click");
            FileAnswer = Path.Combine(dir, "out.r32");
            File.Delete(FileAnswer);
            Click(form, "buttonX_export_Click");
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, File.ReadAllBytes(FileAnswer));
            form.Close();
            // Closing the form must return the editor to MES_SELECT.
            Assert.Equal(EnumMovieEditorState.MES_SELECT, PlotDataManager.Instance.EditorState);
        }

        [Fact]
        public void Actors_NewSelectRenameOnPlaceDelete_PlacedByPressInView()
        {
            // Answers only the rename form, with 测试角色 entered through its button handler; other
            // modal forms go to the timer.
            Answer = f =>
            {
                if (!(f is ReNameForm))
                    return false;
                Field<DevComponents.DotNetBar.Controls.TextBoxX>(f, "textBoxX1").Text = "测试角色";
                Click(f, "buttonX1_Click");
                return true;
            };
            KPlayerCheckTool tool = new KPlayerCheckTool();
            // The check tool owns both the actor list form and the label that shows the current
            // actor.
            KPlayerListForm list = Field<KPlayerListForm>(tool, "m_PlayerList");
            AdvTree tree = Field<AdvTree>(list, "advTree_Actor");
            Label label = Field<Label>(tool, "m_ActorLabel");

            Click(list, "buttonItem_new_Click");
            tree.SelectedNode = tree.Nodes[0];
            // A new actor that has not been saved yet shows this label text.
            Assert.Equal("当前角色：未保存", label.Text);

            // Place asks for a name, so the answer above names both the node and the .actor file
            // that the label shows.
            Click(list, "button_Place_Click");
            Assert.Equal("测试角色", tree.Nodes[0].Text);
            Assert.EndsWith("测试角色.actor", label.Text);

            Click(list, "buttonItem_Delete_Click");
            Assert.Equal(0, tree.Nodes.Count);
            // With the tree empty, the label shows that no actor is selected.
            Assert.Equal("未选择角色", label.Text);

            // an actor file under <StartupPath>\Source is loaded and put in the scene: the check tool
            // adds the new file to the resources, and the next press in the view places it, once
            Messages.Clear();
            string startupPath = EditorLayer.m_StartupPath;
            // The startup path moves to a temp dir so the Source/Actor file is created there;
            // finally restores the real path for the tests that follow.
            EditorLayer.m_StartupPath = Path.Combine(Path.GetTempPath(), "movie-windows-actor");
            try
            {
                Directory.CreateDirectory(Path.Combine(EditorLayer.m_StartupPath, "Source", "Actor"));
                FileAnswer = Path.Combine(EditorLayer.m_StartupPath, "Source", "Actor", "英雄.actor");
                // The load dialog is answered with this file, and its node is named after the file
                // without the extension.
                File.WriteAllText(FileAnswer, "actor");
                Click(list, "buttonItem_load_Click");
                tree.SelectedNode = tree.Nodes[0];
                Assert.Equal("英雄", tree.Nodes[0].Text);
                Click(list, "button_Place_Click");
                // The outline exists before the press so that its tree can show the placed actor.
                OutLineView outline = new OutLineView();
                SceneForm scene = new SceneForm();
                MouseEventArgs press = new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0);
                Call(scene.viewControlForm, "panelEx1_MouseDown", null, press);
                // Two presses are sent; the Single below requires that only the first one places
                // the actor.
                Call(scene.viewControlForm, "panelEx1_MouseDown", null, press);
                KElement actor = Elements(EnumObjectType.MOT_ACTOR).Single();
                // The placed actor's text starts with 演员_ followed by the actor file's name.
                Assert.StartsWith("演员_英雄_", actor.MovieObject.Text);
                Assert.NotNull(Field<AdvTree>(outline, "advTreeItem").FindNodeByName(actor.MovieObject.Name));
                Assert.Empty(Messages);
            }
            finally
            {
                EditorLayer.m_StartupPath = startupPath;
            }
        }

        [Fact]
        public void Viewport_KeysReachEngineAndEditor_CopyPasteSelected()
        {
            SceneForm scene = new SceneForm();
            ViewWindow view = scene.viewControlForm;
            KGSceneCLR engineScene = Field<KGSceneCLR>(scene, "m_Scene");

            // Key up of 2 must switch the editor to MES_MOVE, and key down of W must send
            // GO_FORWARD to the engine scene.
            Call(view, "_OnKeyUp", Keys.D2);
            Assert.Equal(EnumMovieEditorState.MES_MOVE, PlotDataManager.Instance.EditorState);
            Call(view, "_OnKeyDown", Keys.W);
            Assert.Equal((int)EXEACTION.GO_FORWARD, engineScene.LastAction);

            // selected in the hierarchy, the engine reports it to the view; Ctrl+C, Ctrl+V copy it
            KElement element = AddElement(EnumObjectType.MOT_NORMAL, "物件");
            // A new hierarchy panel that is never shown; selecting a node in it must still reach
            // scene.SelectedElements.
            AdvTree hierarchy = Field<AdvTree>(new ElementHierarchyPanel(), "advTree_Element");
            hierarchy.SelectedNode = hierarchy.FindNodeByName(element.MovieObject.Name);
            KCopyManager.Instance.Copy(scene.SelectedElements);
            KCopyManager.Instance.Paste();
            // Pasting the copied selection adds a second MOT_NORMAL element.
            Assert.Equal(2, Elements(EnumObjectType.MOT_NORMAL).Length);
        }

        // Delete job: Delete in the view deletes the element selected in the outline, and only it
        [Fact]
        public void Viewport_DeleteRemovesSelectedElement()
        {
            KElement actor = AddElement(EnumObjectType.MOT_ACTOR, "演员甲");
            KElement other = AddElement(EnumObjectType.MOT_ACTOR, "演员乙");
            OutLineView outline = new OutLineView();
            SceneForm scene = new SceneForm();
            AdvTree tree = Field<AdvTree>(outline, "advTreeItem");
            // Only the outline's selection is set; the view acts on it.
            tree.SelectedNode = tree.FindNodeByName(actor.MovieObject.Name);

            // Delete is handled on key up.
            Call(scene.viewControlForm, "_OnKeyUp", Keys.Delete);
            Assert.Null(PlotDataManager.Instance.PlotData.GetElement(actor.ID));
            Assert.Null(tree.FindNodeByName(actor.MovieObject.Name));
            // The other actor must survive as the only one left, and the view's selection must be
            // empty afterwards.
            Assert.Same(other, Elements(EnumObjectType.MOT_ACTOR).Single());
            Assert.Empty(scene.SelectedElements);
        }
    }
}
