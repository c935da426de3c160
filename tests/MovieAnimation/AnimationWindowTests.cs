/*
 * Drives the animation module's editor windows and panels against the shared plot: action dialogs,
 * the key-frame editor, bone, face and look-at editing, and the track path tools. Modal dialogs
 * are answered through OnDialog handlers queued before the call that shows them. Non-modal panels
 * are shown and their controls set directly. Private fields and protected event raisers are
 * reached through reflection. Each test checks the values stored in elements and actions and,
 * where relevant, the events RecordingView saw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CurveDataEditControlLib.Utils;
using DevComponents.DotNetBar.Controls;
using MovieEditor2005;
using MovieEditor2005.DataLayer;
using MovieEditor2005.History;
using MovieEditor2005.Property;
using MovieEditor2005.TimeLine;
using Xunit;

namespace Tests.MovieAnimation
{
    /// <summary>
    /// The "Movie" collection runs these tests one at a time with the other tests using the same
    /// singletons.
    /// </summary>
    [Collection("Movie")]
    public class AnimationWindowTests : AnimationTestBase
    {
        // a handle's X (System.Windows.Point is read without referencing WindowsBase)
        static double HandleX(KFrameKey key, string property)
        {
            // Reads the handle property and then its X by reflection, so the test needs no
            // reference to the assembly that defines the point type.
            object point = typeof(KFrameKey).GetProperty(property).GetValue(key);
            return (double)point.GetType().GetProperty("X").GetValue(point);
        }

        // Adding an action: "+" menu → the type's dialog → the action at the current frame, views told
        [Fact]
        public void AddSubtitles_DialogValuesGoIntoTheActionAtTheCurrentFrame()
        {
            KElement director = AddElement(EnumObjectType.MOT_DIRECTOR, "导演");
            // Name and id are added at the same index of the two lists, so picking that name in
            // the dialog yields image id 42.
            KSubTitleContentPool.Instance.listNameContent.Add("ui\\name\\老王.tga");
            KSubTitleContentPool.Instance.listNameContentID.Add(42);
            // The cursor at frame 12 becomes the action's start frame through Manager.TimeShaft
            // below.
            Manager.ChangeTimeShaft(null, 12, false);
            // Queued before ShowDialog; the driver runs the handler once the dialog is visible and
            // modal.
            OnDialog<KCreateSubTitilesActionPanel>(f =>
            {
                All<RadioButton>(f).Single(r => r.Text == "人名").Checked = true;
                Pick(f, "老王");
                Click(f, "确定");
            });

            KCreateSubTitilesActionPanel panel = new KCreateSubTitilesActionPanel();
            // ShowDialog returns only after the handler has clicked 确定.
            Assert.Equal(DialogResult.OK, panel.ShowDialog());
            // A new list is passed because AddAction appends the label and start frame to the list
            // it receives, which would otherwise alter the panel's own list.
            KAction action = AddAction(director, EnumActionType.EAT_SubTitles, new List<KValue>(panel.ListValue),
                Helper.GetActionPrefix(EnumActionType.EAT_SubTitles), Manager.TimeShaft);

            Assert.Equal(12, action.StartFrame);
            Assert.Equal((int)EnumSubTitlesType.ESTT_NPCName, Convert.ToInt32(action[EnumPropertyType.EPT_Action_SubTitles_Type]));
            Assert.Equal(42, Convert.ToInt32(action[EnumPropertyType.EPT_Action_SubTitles_ImageID]));
            // Exactly one ActionAdded event, carrying the new action.
            Assert.Same(action, View.Of(ViewEventId.ActionAdded).Single().Param1);
            Assert.Empty(Dialogs);
        }

        // Keys: key at the cursor from the engine's value, moved, removed; handles kept relative to their key
        [Fact]
        public void FrameKeyer_SetMoveRemoveKey_RewriteTheActionsTimeline()
        {
            KElement actor = AddElement(EnumObjectType.MOT_ACTOR, "演员");
            // the engine's local position at the cursor (frame 0)
            KTRSValue trs = (KTRSValue)((KTRSValue)actor.MovieObject[EnumPropertyType.EPT_Object_Trans]).Clone();
            trs.TranX = 7;
            // The value set for frame 0 is what SetFrameKey reads when it keys frame 0, hence the
            // key's Y of 7.
            CommandHelper.SetObjectProperty(actor.MovieObject.ID, EnumPropertyType.EPT_Object_LocalTrans, 0, trs);
            KAction action = AddAction(actor, EnumActionType.EAT_KeyTrack, new List<KValue>
            {
                new KValue(EnumPropertyType.EPT_ActionLength, 40f),
                new KValue(EnumPropertyType.EPT_Action_Track_TransTimeLine, new KTimeLineXYZ()),
            }, "Transform", 0);
            ActionFrameKeyer keyer = new ActionFrameKeyer(null);

            Assert.True(keyer.SetFrameKey(action, 0));
            // The timeline is read from the action again after each step rather than reused from
            // before.
            KFrameTimeLine x = ((KTimeLineBase)action[EnumPropertyType.EPT_Action_Track_TransTimeLine]).TimeLines[0];
            KFrameKey key = x.FrameKeys.Single();
            Assert.Equal(0, key.Frame);
            Assert.Equal(7, key.Y, 3);
            // Keying is recorded in history.
            Assert.True(KHistoryManager.Instance.UndoCount > 0);

            // The dictionary maps the destination frame 20 to the frames moved there, here the key
            // at frame 0.
            Assert.True(keyer.MoveFrameKey(action, new Dictionary<int, List<int>> { { 20, new List<int> { 0 } } }, true));
            x = ((KTimeLineBase)action[EnumPropertyType.EPT_Action_Track_TransTimeLine]).TimeLines[0];
            Assert.Equal(20, x.FrameKeys.Single().Frame);
            // Handle X values stay relative to their key: the first at or before 0, the second at
            // or after 0, rather than around absolute frame 20.
            Assert.True(HandleX(x.FrameKeys.Single(), "ControlPoint1") <= 0 && HandleX(x.FrameKeys.Single(), "ControlPoint2") >= 0);

            Assert.True(keyer.RemoveFrameKey(action, new List<int> { 20 }, true));
            x = ((KTimeLineBase)action[EnumPropertyType.EPT_Action_Track_TransTimeLine]).TimeLines[0];
            Assert.Empty(x.FrameKeys);
            Assert.Empty(Dialogs);
        }

        // Bone animation: a bone's FK line goes into the action the way IKFKBoneAniForm writes it (history off)
        [Fact]
        public void BoneAnimation_FKBoneLineIsWrittenIntoTheAction()
        {
            KElement actor = AddElement(EnumObjectType.MOT_ACTOR, "演员");
            KAction action = AddAction(actor, EnumActionType.EAT_BoneAni, new List<KValue> { new KValue(EnumPropertyType.EPT_ActionLength, 90f) }, "BoneAni", 0);
            // Edited on a clone so the line stored in the action changes only through
            // ChangeActionValue.
            KTimeLineIKBone fk = (KTimeLineIKBone)((KTimeLineBase)action[EnumPropertyType.EPT_Action_Animation_FKTimeLine]).Clone();
            KTimeLineXYZ bone = new KTimeLineXYZ();
            bone.Name = "Bip01 Head";
            // The bone line is added under root Bip01, which GetRootBone reports later.
            fk.AddSubLine(bone, "Bip01");
            // Tag holds the property the line belongs to and is cast back below to choose the
            // action value to change.
            fk.Tag = EnumPropertyType.EPT_Action_Animation_FKTimeLine;
            // History is cleared so that UndoCount afterwards reflects only this change.
            KHistoryManager.Instance.ClearHistory();

            // History is off for the change and restored afterwards, so the write leaves nothing
            // to undo.
            bool bEnable = KHistoryManager.Instance.Enable;
            KHistoryManager.Instance.Enable = false;
            Manager.ChangeActionValue(this, action.ID, (EnumPropertyType)fk.Tag, fk.Clone(), false);
            KHistoryManager.Instance.Enable = bEnable;

            KTimeLineIKBone stored = (KTimeLineIKBone)action[EnumPropertyType.EPT_Action_Animation_FKTimeLine];
            Assert.Equal("Bip01 Head", stored.SubLines.Single().Name);
            Assert.Equal("Bip01", stored.GetRootBone("Bip01 Head"));
            Assert.Equal(0, KHistoryManager.Instance.UndoCount);
        }

        // Bone animation: the bone picker shows the buttons its player's config names; a pick reaches the bone tree's callback
        [Fact]
        public void BonePicker_ShowsConfiguredBones_PickCallsBack()
        {
            // A fresh directory per run keeps configs from earlier runs out, and the trailing
            // separator lets file names be appended directly.
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "bonepanel-" + Guid.NewGuid().ToString("N")) + System.IO.Path.DirectorySeparatorChar;
            System.IO.Directory.CreateDirectory(dir);
            // The config file is named after the player and written as UTF-16; it lists only Bip01
            // Head.
            System.IO.File.WriteAllText(dir + "主角.bcfg", "1\r\nBip01 Head,none,Ellipse,Direction_None,0,0.5,0.2,0.2,头\r\n", System.Text.Encoding.Unicode);
            MovieEditor2005.BoneSelector.BoneSelectorControl picker = new MovieEditor2005.BoneSelector.BoneSelectorControl();
            List<string> picked = new List<string>();
            // The callback records each picked bone's name.
            picker.RegistOnSelect(b => picked.Add(b.name));
            picker.SetConfigFilesPath(dir);

            picker.ModifyPlayer("主角");
            picker.AddButton("Bip01 Head");
            // Bip01 Spine is not in the config, so only one button appears.
            picker.AddButton("Bip01 Spine");
            OwerDrawItems.OwnerDrawButton button = All<OwerDrawItems.OwnerDrawButton>(picker).Single();
            // Selecting through ChangeSelect marks the button without calling back, as the
            // still-empty list shows.
            picker.ChangeSelect("Bip01 Head");
            Assert.True(button.ifSelected);
            Assert.Empty(picked);
            // Turning ifSelected from false to true is what fires the callback, once.
            button.ifSelected = false;
            button.ifSelected = true;
            Assert.Equal(new[] { "Bip01 Head" }, picked);

            // another player without a config shows no buttons
            picker.ModifyPlayer("路人");
            // With no config for this player, AddButton adds nothing.
            picker.AddButton("Bip01 Head");
            Assert.Empty(All<OwerDrawItems.OwnerDrawButton>(picker));
        }

        // Face lift: sliders drive the actor's face parameters, the check list the action's active lines
        [Fact]
        public void FaceLift_SlidersSetFaceParams_ChecksActivateLines_RemovedActionClearsForm()
        {
            KElement actor = AddElement(EnumObjectType.MOT_ACTOR, "演员");
            KActionFaceLiftAnimation action = (KActionFaceLiftAnimation)AddAction(actor, EnumActionType.EAT_FaceLiftAnimation,
                new List<KValue> { new KValue(EnumPropertyType.EPT_ActionLength, 30f) }, "FaceLift", 0);
            FaceLiftForm form = new FaceLiftForm();
            form.InitData(actor, action);
            // Events raised while the action and the form were set up are dropped, so only the
            // check below is counted.
            View.Events.Clear();

            // Slider value 40 goes into element 9 of the actor's face parameter array.
            Find<Slider>(form, "sliderZuibaDaxiao").Value = 40;
            float[] face = (float[])CommandHelper.GetObjectProperty(actor.MovieObject.ID, EnumPropertyType.EPT_Object_Actor_FaceParams, 0);
            Assert.Equal(40f, face[9]);

            Find<CheckedListBox>(form, "checkedListBoxActivatedParams").SetItemChecked(3, true);
            Assert.True(action.ActivatedTimeLine[3]);
            Assert.Same(action, View.Of(ViewEventId.FaceLiftTimeLineActivationChanged).Single().Param1);

            // once its action is gone the form no longer writes to the actor
            Manager.RemoveAction(action.ID, null);
            // After removal the slider change is ignored, and element 9 keeps 40.
            Find<Slider>(form, "sliderZuibaDaxiao").Value = 10;
            face = (float[])CommandHelper.GetObjectProperty(actor.MovieObject.ID, EnumPropertyType.EPT_Object_Actor_FaceParams, 0);
            Assert.Equal(40f, face[9]);
            form.Close();
            Assert.Empty(Dialogs);
        }

        // Look-at: the look-at dialog returns target and bind type; the action holds them under its own prefix
        [Fact]
        public void LookAt_DialogReturnsTargetAndBindType_TheActionHoldsThem()
        {
            KElement actor = AddElement(EnumObjectType.MOT_ACTOR, "演员");
            KElement target = AddElement(EnumObjectType.MOT_ACTOR, "目标");
            // Handlers are queued in opening order: the look-at panel first, then the object
            // picker it opens.
            OnDialog<ActorLookAtPanel>(f =>
            {
                Button pick = Find<Button>(f, "button_SelectObjForBind");
                // OnMouseClick is protected, so the click on the bind button is raised by
                // reflection before OK is pressed.
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(pick, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
                Find<Button>(f, "btnOK").PerformClick();
            });
            OnDialog<ObjSelectEditor>(f =>
            {
                Pick(f, "目标");
                // Setting DialogResult on a modal form closes it with that result.
                f.DialogResult = DialogResult.OK;
            });

            List<KValue> values = new List<KValue>();
            string text = string.Empty;
            // DoModel fills the values and the label through its ref parameters.
            Assert.True(new ActorLookAtPanel().DoModel(actor.ID, ref values, ref text));
            KAction action = AddAction(actor, EnumActionType.EAT_LookAt, values, text, 0);

            Assert.StartsWith(Helper.GetActionPrefix(EnumActionType.EAT_LookAt) + "_[", text);
            Assert.Equal((int)target.ID, Convert.ToInt32(action[EnumPropertyType.EPT_Action_LookAt_Object]));
            // The bind type was left untouched in the dialog, so BindNone is expected.
            Assert.Equal((int)KMovieEngine.CharacterBindType.BindNone, Convert.ToInt32(action[EnumPropertyType.EPT_Action_LookAt_BindType]));
            Assert.Empty(Dialogs);
        }

        // Track path: one track point's speed, segments and function edited in TrackPointEditPanel
        [Fact]
        public void TrackPointEdit_WritesTheEditedPointBackToTheTrack()
        {
            KElement track = AddElement(EnumObjectType.MOT_DATATRACK, "Track_001");
            KTrack keys = new KTrack();
            // Two keys, the second at X 10, so the test can check that the edit touches only key
            // 0.
            keys.Keys.Add(new KTrackKey { Speed = 1, SegmentCount = 4 });
            keys.Keys.Add(new KTrackKey { X = 10, Speed = 1, SegmentCount = 4 });
            Manager.ChangeObjectValue(null, track.MovieObject.ID, EnumPropertyType.EPT_Data_Track_KeyPoint, keys, false);
            TrackPointEditPanel panel = new TrackPointEditPanel();
            panel.Show();
            // Selecting the track element loads it into the panel, which shows speed with three
            // decimals.
            panel.OnElementSelected(new ElementsSelectedParam(new List<uint> { track.ID }));
            Assert.Equal("1.000", Find<TextBoxX>(panel, "textBox_Speed").Text);

            Find<TextBoxX>(panel, "textBox_Speed").Text = "2.5";
            Find<TextBoxX>(panel, "textBoxX_SegmengCount").Text = "8";
            // The combo item "Sin" is expected to be stored as ESFT_SIN.
            Find<ComboBox>(panel, "comboBox_SegmentFuctionType").SelectedItem = "Sin";
            Find<Button>(panel, "button_Modify").PerformClick();
            Assert.Empty(Dialogs);

            KTrackKey edited = ((KTrack)track.MovieObject[EnumPropertyType.EPT_Data_Track_KeyPoint])[0];
            Assert.Equal(2.5f, edited.Speed);
            Assert.Equal(8, edited.SegmentCount);
            Assert.Equal(EnumSegmentFunctionType.ESFT_SIN, edited.SegmentFunctionType);
            // Key 1 keeps its X of 10.
            Assert.Equal(10f, ((KTrack)track.MovieObject[EnumPropertyType.EPT_Data_Track_KeyPoint])[1].X);
            panel.Close();
            Assert.Empty(Dialogs);
        }

        // Track path: the path tool creates a track; its point editor opens on it and follows later changes of the track
        [Fact]
        public void PathTool_CreatesTrack_PointEditorFollowsTheTrack()
        {
            CreateTrack tool = new CreateTrack();
            tool.Show();
            tool.SetActivated(true);
            // RaiseClick on the private button item runs its click handler directly.
            Field<DevComponents.DotNetBar.ButtonItem>(tool, "buttonItemCreate").RaiseClick();

            KElement track = Manager.PlotData.Elements.Single(e => e.MovieObject.Type == EnumObjectType.MOT_DATATRACK);
            Assert.StartsWith("Track_", track.MovieObject.Text);
            Assert.Equal(track.MovieObject.Text, Find<DevComponents.DotNetBar.LabelX>(tool, "labelX_TrackName").Text);
            // Creating a track leaves the editor in the object-placing state.
            Assert.Equal(EnumMovieEditorState.MES_PLACEOBJ, Manager.EditorState);

            KTrack keys = new KTrack();
            keys.Keys.Add(new KTrackKey { Speed = 1, SegmentCount = 4 });
            Manager.ChangeObjectValue(null, track.MovieObject.ID, EnumPropertyType.EPT_Data_Track_KeyPoint, keys, true);
            Field<DevComponents.DotNetBar.ButtonItem>(tool, "buttonItemEditPoint").RaiseClick();
            // The point editor opens non-modally, so it is found among the open forms rather than
            // through OnDialog.
            TrackPointEditPanel panel = Application.OpenForms.OfType<TrackPointEditPanel>().Single();
            Assert.Equal("1.000", Find<TextBoxX>(panel, "textBox_Speed").Text);

            // Parsing the text form gives a separate copy, so the stored track changes only
            // through ChangeObjectValue.
            KTrack faster = KTrack.Parse(keys.ToString());
            faster[0].Speed = 3;
            Manager.ChangeObjectValue(null, track.MovieObject.ID, EnumPropertyType.EPT_Data_Track_KeyPoint, faster, true);
            // The open panel shows the new speed without being reopened.
            Assert.Equal("3.000", Find<TextBoxX>(panel, "textBox_Speed").Text);
            panel.Close();

            // a helix's end-radius ratio above 1 reads back unchanged when the track is chosen again
            Field<DevComponents.DotNetBar.ButtonItem>(tool, "buttonItem_Helix").RaiseClick();
            // The helix's element id is read from the tool's private field.
            uint helixId = Field<uint>(tool, "m_TrackElementId");
            KElement helix = Manager.PlotData.GetElement(helixId);
            // Slider value 10 is stored as an end-radius ratio of 2, as asserted below.
            Field<Slider>(tool, "slider_EndRadius").Value = 10;
            DevComponents.AdvTree.AdvTree tree = Field<DevComponents.AdvTree.AdvTree>(tool, "advTree1");
            DevComponents.AdvTree.Node node = tree.Nodes.Cast<DevComponents.AdvTree.Node>().Single(n => (uint)n.Tag == helixId);
            // Clearing the selection first makes the reselect a real change, so the tool reloads
            // the track's values.
            tree.SelectedNode = null;
            tree.SelectedNode = node;
            Assert.Equal(2f, CommandHelper.GetObjectProperty(helix.MovieObject.ID, EnumPropertyType.EPT_DATATRACK_EXPARAM_EndRadiusRadio, 0));
            // After the reload the slider shows 10 again.
            Assert.Equal(10, Field<Slider>(tool, "slider_EndRadius").Value);
            tool.Close();
            Assert.Empty(Dialogs);
        }

        /// <summary>
        /// Reads a non-public instance field by name; a wrong name makes GetField return null and
        /// the call throw.
        /// </summary>
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        // the path tool's global-object choice: only a double-clicked kind counts
        [Fact]
        public void GlobalTrackKind_ClosedWithoutPick_IsNoChoice()
        {
            // Closing the dialog without a pick must not give OK.
            OnDialog<KCreateTrackGlobalObjectActionSelect>(f => f.Close());
            Assert.NotEqual(DialogResult.OK, new KCreateTrackGlobalObjectActionSelect().ShowDialog());

            OnDialog<KCreateTrackGlobalObjectActionSelect>(f =>
            {
                ListView list = All<ListView>(f).Single();
                // Item 1 is selected and a double-click is raised by reflection, since
                // OnDoubleClick is protected; that item is expected to give EAT_TrackBlur.
                list.Items[1].Selected = true;
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
            });
            KCreateTrackGlobalObjectActionSelect form = new KCreateTrackGlobalObjectActionSelect();
            Assert.Equal(DialogResult.OK, form.ShowDialog());
            Assert.Equal(EnumActionType.EAT_TrackBlur, form.SelectActionType);
        }
    }
}
