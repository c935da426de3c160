/*
 * Drives the movie editor's data layer through Manager and checks the result in four places. Those
 * are PlotData, the engine side read back through CommandHelper, the view events recorded in View,
 * and the undo stack in KHistoryManager. Most tests end by asserting that Dialogs is empty,
 * meaning no message was shown. Send hand-builds the unmanaged event blocks that
 * KPlotEventReceiver.OnReceive reads, so engine-originated events can be played into PlotData.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using KMovieEngineInteroperation;
using System.IO;
using System.Linq;
using MovieEditor2005;
using MovieEditor2005.DataLayer;
using MovieEditor2005.History;
using MovieEditor2005.TimeLine;
using ResourcePack;
using Xunit;

namespace Tests.Movie
{
    /// <summary>
    /// xUnit runs tests of one collection one at a time. That matters here because
    /// KHistoryManager.Instance and ResourceHelper.Instance are shared singletons.
    /// </summary>
    [Collection("Movie")]
    public class DataLayerTests : MovieTestBase
    {
        [Fact]
        public void AddElement_CreatesEngineObjectWithActions_AndTellsViews()
        {
            // The last argument ends up as the object's TranX, as the assert on trs checks.
            KElement element = AddElement(EnumObjectType.MOT_ACTOR, "演员", 5);
            // The last argument is the track length: EndFrame minus StartFrame comes out as 20.
            KAction action = AddKeyTrack(element, 3, 20);

            // Single also proves each add raised exactly one event.
            Assert.Same(element, View.Of(ViewEventId.ObjectAdded).Single().Param1);
            Assert.Same(action, View.Of(ViewEventId.ActionAdded).Single().Param1);
            Assert.Same(element, Manager.PlotData.GetElementByObjectId(action.ObjectID));
            // the engine stand-in holds what the data layer pushed
            KTRSValue trs = (KTRSValue)CommandHelper.GetObjectProperty(element.MovieObject.ID, EnumPropertyType.EPT_Object_Trans);
            Assert.Equal(5f, trs.TranX);
            Assert.Equal((int)element.ID, CommandHelper.GetObjectProperty(element.MovieObject.ID, EnumPropertyType.EPT_Object_ElementID));
            Assert.Equal(20, action.EndFrame - action.StartFrame);
            // timelines come back as tagged copies
            Dictionary<EnumPropertyType, KTimeLineBase> lines = action.GetTimeLines();
            Assert.Equal(3, lines.Count);
            KTimeLineBase trans = lines[EnumPropertyType.EPT_Action_Track_TransTimeLine];
            Assert.Equal(EnumPropertyType.EPT_Action_Track_TransTimeLine, trans.Tag);
            // The returned timeline is a distinct object with equal text, so the dictionary holds
            // copies and not the action's own lines.
            Assert.NotSame(TransLine(action), trans);
            Assert.Equal(TransLine(action).ToString(), trans.ToString());
            Assert.Empty(Dialogs);
        }

        [Fact]
        public void ChangeValues_ReachEngineAndViews_EqualValueDoesNothing()
        {
            KElement element = AddElement(EnumObjectType.MOT_DOODAD, "物件", 0);
            KAction action = AddKeyTrack(element, 1, 10);
            // Events from the setup are cleared, so only the three value changes below are
            // counted.
            View.Events.Clear();

            // The value is cloned before editing. If TranY were set on the live value, the
            // recorded oldValue would already read 8 instead of 0.
            KTRSValue moved = (KTRSValue)((KTRSValue)element.MovieObject[EnumPropertyType.EPT_Object_Trans]).Clone();
            moved.TranY = 8;
            Manager.ChangeObjectValue(null, element.MovieObject.ID, EnumPropertyType.EPT_Object_Trans, moved, true);
            Manager.ChangeActionValue(null, action.ID, EnumPropertyType.EPT_ActionLength, 30f, true);
            Manager.ChangePlotValue(null, EnumPropertyType.EPT_Plot_ResolutionX, 1280, true);

            List<PlotEventArg> changed = View.Of(ViewEventId.ValueChanged);
            // One ValueChanged event per call: the object, action and plot changes give 3.
            Assert.Equal(3, changed.Count);
            ValueChangedParam param = (ValueChangedParam)changed[0].Param2;
            Assert.Equal(0f, ((KTRSValue)param.oldValue).TranY);
            Assert.Equal(8f, ((KTRSValue)CommandHelper.GetObjectProperty(element.MovieObject.ID, EnumPropertyType.EPT_Object_Trans)).TranY);
            Assert.Equal(30f, CommandHelper.GetActionProperty(action.ID, EnumPropertyType.EPT_ActionLength));
            Assert.Equal(1280, Manager.PlotData.PlotProperty[EnumPropertyType.EPT_Plot_ResolutionX]);

            // the same values again: no message, nothing recorded
            int nUndo = KHistoryManager.Instance.UndoCount;
            // A fresh clone with equal content is passed, so the no-op is decided by value and not
            // by reference.
            Manager.ChangeObjectValue(null, element.MovieObject.ID, EnumPropertyType.EPT_Object_Trans, moved.Clone(), true);
            Manager.ChangeActionValue(null, action.ID, EnumPropertyType.EPT_ActionLength, 30f, true);
            Manager.ChangePlotValue(null, EnumPropertyType.EPT_Plot_ResolutionX, 1280, true);
            Assert.Equal(3, View.Of(ViewEventId.ValueChanged).Count);
            Assert.Equal(nUndo, KHistoryManager.Instance.UndoCount);
            Assert.Empty(Dialogs);
        }

        [Fact]
        public void ChangeResource_AcrossBodyTypes_IsRefused()
        {
            string dir = Path.Combine(Path.GetTempPath(), "movie-pack");
            Directory.CreateDirectory(dir);
            // The pack is tab-separated under a Type/ShellPath/Path header. a.mdl and a2.mdl sit
            // under BodyA, and b.mdl sits under BodyB. Each body has its own 动作 folder.
            File.WriteAllLines(Path.Combine(dir, "body.pack"), new[]
            {
                "Type\tShellPath\tPath",
                "DIR\tRoot\\BodyA\\动作\t",
                "MODEL\tRoot\\BodyA\\a.mdl\tdata\\a.mdl",
                "MODEL\tRoot\\BodyA\\a2.mdl\tdata\\a2.mdl",
                "DIR\tRoot\\BodyB\\动作\t",
                "MODEL\tRoot\\BodyB\\b.mdl\tdata\\b.mdl",
            });
            ResourceHelper.Instance.LoadFromFile(dir);
            KElement element = AddElement(EnumObjectType.MOT_DOODAD, "模型", 0);
            uint objId = element.MovieObject.ID;

            Manager.ChangeObjectValue(null, objId, EnumPropertyType.EPT_RESOURCE_NAME, "data\\a.mdl", true);
            // a.mdl to b.mdl crosses from BodyA to BodyB. The change is refused, the resource name
            // stays unchanged and one dialog is shown. a.mdl to a2.mdl stays inside BodyA and is
            // accepted.
            Manager.ChangeObjectValue(null, objId, EnumPropertyType.EPT_RESOURCE_NAME, "data\\b.mdl", true);
            Assert.Equal("data\\a.mdl", element.MovieObject.ResourceName);
            Assert.Single(Dialogs);

            Manager.ChangeObjectValue(null, objId, EnumPropertyType.EPT_RESOURCE_NAME, "data\\a2.mdl", true);
            Assert.Equal("data\\a2.mdl", element.MovieObject.ResourceName);
        }

        [Fact]
        public void RemoveElementWithChild_IsOneUndoStep()
        {
            KElement parent = AddElement(EnumObjectType.MOT_GROUP, "组", 0);
            KElement child = AddElement(EnumObjectType.MOT_ACTOR, "演员", 4);
            AddKeyTrack(child, 2, 10);
            Manager.PackObject(null, parent.MovieObject.ID, child.MovieObject.ID, false, true);
            // Cleared after setup, so UndoCount below counts only the steps taken in this test.
            KHistoryManager.Instance.ClearHistory();
            // an id with no element removes nothing and leaves no undo group open
            Manager.RemoveElement(child.ID + 100, null);
            KTRSValue trs = (KTRSValue)((KTRSValue)child.MovieObject[EnumPropertyType.EPT_Object_Trans]).Clone();
            trs.TranZ = 9;
            Manager.ChangeObjectValue(null, child.MovieObject.ID, EnumPropertyType.EPT_Object_Trans, trs, true);

            Manager.RemoveElement(parent.ID, null);
            Assert.Equal(0, Manager.PlotData.ElementsCount);
            // 2 = the TranZ edit plus one step for removing the parent together with its child.
            // The failed removal contributed none.
            Assert.Equal(2, KHistoryManager.Instance.UndoCount);

            // One Undo brings back both elements, the parent link, the key track and the TranZ of
            // 9 set before the removal.
            KHistoryManager.Instance.Undo();
            KElement parent2 = Manager.PlotData.GetElement(parent.ID);
            KElement child2 = Manager.PlotData.GetElement(child.ID);
            Assert.NotNull(parent2);
            Assert.Equal(parent.ID, child2.ParentID);
            Assert.Equal(new[] { child.ID }, parent2.ChildIDs);
            Assert.Equal("演员", child2.MovieObject.Text);
            KAction track = child2.Actions.Single(a => a.Type == EnumActionType.EAT_KeyTrack);
            Assert.Equal(2.0, TransLine(track).TimeLines[0].FrameKeys[0].Y);
            Assert.Equal(9f, ((KTRSValue)child2.MovieObject[EnumPropertyType.EPT_Object_Trans]).TranZ);

            // the edit made before the removal undoes on the object the engine made anew
            KHistoryManager.Instance.Undo();
            Assert.Equal(0f, ((KTRSValue)child2.MovieObject[EnumPropertyType.EPT_Object_Trans]).TranZ);

            // The two redos replay the edit and then the removal, leaving no elements again.
            KHistoryManager.Instance.Redo();
            KHistoryManager.Instance.Redo();
            Assert.Equal(0, Manager.PlotData.ElementsCount);
            Assert.Empty(Dialogs);
        }

        // Job: undoing a delete and redoing an add put the element back into the animation group.
        [Fact]
        public void UndoDeleteAndRedoAdd_KeepAnimationGroup()
        {
            KElement camera = AddElement(EnumObjectType.MOT_CAMERA, "摄像机", 0);
            Manager.AddElementAniGroup(camera.ID);
            Manager.RemoveElement(camera.ID, null);

            KHistoryManager.Instance.Undo();
            Assert.Contains(camera.ID, Manager.ListElementAniGroup);
            // The second Undo steps back past the removal. The Redo replays that step, and the
            // camera must again be in the animation group.
            KHistoryManager.Instance.Undo();
            KHistoryManager.Instance.Redo();
            Assert.Contains(camera.ID, Manager.ListElementAniGroup);
        }

        [Fact]
        public void PackIntoGroupAndUnpack_RewritesKeyTracks()
        {
            KElement a = AddElement(EnumObjectType.MOT_ACTOR, "A", 0);
            KElement b = AddElement(EnumObjectType.MOT_ACTOR, "B", 10);
            KAction track1 = AddKeyTrack(b, 10, 10);
            KAction track2 = AddKeyTrack(b, 10, 10);

            Manager.PackObject(new List<uint> { a.ID, b.ID }, false, null, true, null);
            KElement group = Manager.PlotData.Elements.Single(e => e.MovieObject.Type == EnumObjectType.MOT_GROUP);
            Assert.StartsWith("组", group.MovieObject.Text);
            // 5 is halfway between the children's TranX values of 0 and 10.
            Assert.Equal(5f, ((KTRSValue)group.MovieObject[EnumPropertyType.EPT_Object_Trans]).TranX);
            Assert.Equal(new[] { a.ID, b.ID }, group.ChildIDs);
            Assert.Equal(group.ID, b.ParentID);
            // One PackObj event per packed child.
            Assert.Equal(2, View.Of(ViewEventId.PackObj).Count);

            // unpacking into world space samples B's world transform at each key of every key track
            KTRSValue world = new KTRSValue();
            world.TranX = 7;
            // Moves B's world transform engine-side before the unpack, so the rewritten key values
            // can be told apart from the original 10.
            CommandHelper.SetObjectProperty(b.MovieObject.ID, EnumPropertyType.EPT_Object_Trans, 0, world);
            Manager.UnPackObject(null, group.MovieObject.ID, b.MovieObject.ID, true, true);

            // uint.MaxValue is what ParentID holds once the element has no parent.
            Assert.Equal(uint.MaxValue, b.ParentID);
            Assert.Equal(new[] { a.ID }, group.ChildIDs);
            // The last argument is xUnit's decimal precision: 7 is matched to 3 places. Both
            // tracks are checked, so every key track is rewritten and not just the first.
            Assert.Equal(7.0, TransLine(track1).TimeLines[0].FrameKeys[0].Y, 3);
            Assert.Equal(7.0, TransLine(track2).TimeLines[0].FrameKeys[0].Y, 3);
            Assert.Empty(Dialogs);
        }

        [Fact]
        public void ExportAndImportElement_GetsFreshIdsAndRemappedParent()
        {
            KElement group = AddElement(EnumObjectType.MOT_GROUP, "组", 0);
            KElement child = AddElement(EnumObjectType.MOT_ACTOR, "演员", 3);
            AddKeyTrack(child, 6, 10);
            Manager.PackObject(null, group.MovieObject.ID, child.MovieObject.ID, false, true);
            string file = Path.Combine(Path.GetTempPath(), "movie-export.ed");

            Assert.True(Manager.ExportElementToXml(file, group.ID));
            Assert.True(Manager.ImportElementFormXml(file));

            // 4 = the two original elements plus the two imported ones.
            Assert.Equal(4, Manager.PlotData.ElementsCount);
            // Skip(2) assumes imported elements are appended after the existing ones.
            KElement[] imported = Manager.PlotData.Elements.Skip(2).ToArray();
            Assert.DoesNotContain(imported, e => e.ID == group.ID || e.ID == child.ID);
            KElement newGroup = imported.Single(e => e.MovieObject.Type == EnumObjectType.MOT_GROUP);
            KElement newChild = imported.Single(e => e.MovieObject.Type == EnumObjectType.MOT_ACTOR);
            // The imported child points at the imported group, not at the original one, so parent
            // ids are remapped along with the element ids.
            Assert.Equal(newGroup.ID, newChild.ParentID);
            Assert.Equal(new[] { newChild.ID }, newGroup.ChildIDs);
            KAction track = newChild.Actions.Single(a => a.Type == EnumActionType.EAT_KeyTrack);
            Assert.Equal(6.0, TransLine(track).TimeLines[1].FrameKeys[0].Y);
            Assert.Empty(Dialogs);
        }

        /// <summary>
        /// Mimics an engine event. The payload objects are marshalled back to back into one
        /// unmanaged block. The KEventArg that points to it is marshalled into a second block. Its
        /// address is passed to OnReceive.
        /// </summary>
        static void Send(KPlotEventReceiver receiver, KEventArg arg, params object[] buffer)
        {
            // For the move event the payload is a 4-byte int id followed by the RTS_Movie, so the
            // sizes add up to one block.
            int nSize = buffer.Sum(o => Marshal.SizeOf(o));
            // pbyBuffer is set before the KEventArg is marshalled, so the copied struct carries
            // the payload address.
            arg.pbyBuffer = Marshal.AllocHGlobal(nSize);
            IntPtr p = arg.pbyBuffer;
            foreach (object o in buffer)
            {
                Marshal.StructureToPtr(o, p, false);
                p = IntPtr.Add(p, Marshal.SizeOf(o));
            }
            IntPtr pArg = Marshal.AllocHGlobal(Marshal.SizeOf(arg));
            Marshal.StructureToPtr(arg, pArg, false);
            receiver.OnReceive(pArg);
            // Both blocks are freed only after OnReceive returns, since the receiver reads them
            // during the call.
            Marshal.FreeHGlobal(pArg);
            Marshal.FreeHGlobal(arg.pbyBuffer);
        }

        [Fact]
        public void EngineEvents_PlaceAndMoveObject_FollowIntoPlotData()
        {
            // Sets EditorLayer's private static working directory by reflection before any event
            // is handled.
            typeof(EditorLayer).GetField("m_WorkingDir", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, EditorLayer.StartupPath);
            KPlotEventReceiver receiver = new KPlotEventReceiver(Manager.PlotData);
            RTS_Movie rts = new RTS_Movie();
            rts.Trans.x = 3;

            KEventArg place = new KEventArg();
            place.nEventId = (int)EnumEventID.EEID_Object_Add;
            place.nInstanceType = (int)EnumInstanceType.EIT_Object;
            place.nTag = (int)EnumObjectType.MOT_GROUP;
            // The add event carries only the transform, with x of 3. The object type travels in
            // nTag.
            Send(receiver, place, rts);

            KElement group = Manager.PlotData.Elements.Single();
            Assert.Equal("data\\source\\doodad\\通用\\路标\\xwj_战旗001.mesh", group.MovieObject.ResourceName);
            // The name is "组_" plus the id padded to three digits; id 7 gives "组_007".
            Assert.Equal("组_" + group.ID.ToString("D3"), group.MovieObject.Text);
            Assert.Equal(3f, ((KTRSValue)group.MovieObject[EnumPropertyType.EPT_Object_Trans]).TranX);

            rts.Trans.x = 8;
            KEventArg move = new KEventArg();
            move.nEventId = (int)EnumEventID.EEID_Translation_Objects;
            // nTag is 1 with one id and transform pair in the payload.
            move.nTag = 1;
            Send(receiver, move, (int)group.MovieObject.ID, rts);
            Assert.Equal(8f, ((KTRSValue)group.MovieObject[EnumPropertyType.EPT_Object_Trans]).TranX);
            Assert.Empty(Dialogs);
        }

        /// <summary>
        /// Exact expected values pin the hash, so any change in how intermediate powers of 31 are
        /// computed shows up as a mismatch.
        /// </summary>
        [Fact]
        public void CalculateHash_WrapsEveryPowerOfThirtyOneInUInt()
        {
            // 31^7 and up do not fit a uint, 31^11 is not exact in a double
            Assert.Equal(3105766314u, Helper.CalculateHash("Script_TestPT_01"));
            // low tolerance reads every second character
            Assert.Equal(3126774577u, Helper.CalculateHash("Script_TestPT_01", true));
        }
    }
}
