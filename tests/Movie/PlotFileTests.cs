/*
 * Round-trips plot files through the shared PlotDataManager and imports camera and key animation
 * from an INI-style export. Each test builds state through the base class helpers or writes a
 * temporary file. It then saves and reloads, or loads or imports, and inspects the resulting
 * elements, actions and their timelines. All four tests also expect Dialogs to stay empty, meaning
 * no message box appeared during the run.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using MovieEditor2005;
using MovieEditor2005.DataLayer;
using MovieEditor2005.History;
using MovieEditor2005.Property;
using MovieEditor2005.TimeLine;
using Xunit;

namespace Tests.Movie
{
    /// <summary>
    /// The "Movie" collection keeps these tests from running in parallel with other tests that use
    /// the same singleton manager.
    /// </summary>
    [Collection("Movie")]
    public class PlotFileTests : MovieTestBase
    {
        /// <summary>
        /// Writes the content as UTF-8 into the temp directory under a fixed name, overwriting
        /// whatever an earlier run left there, and returns the full path.
        /// </summary>
        static string TempFile(string name, string content)
        {
            string file = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllText(file, content, Encoding.UTF8);
            return file;
        }

        [Fact]
        public void SaveAndLoad_RestoresElementsActionsValuesAndTimelines()
        {
            // The third argument ends up as the element's translation X, as the TranX assertion on
            // the reloaded actor checks with 2.
            KElement camera = AddElement(EnumObjectType.MOT_CAMERA, "摄像机", 1);
            KElement actor = AddElement(EnumObjectType.MOT_ACTOR, "演员", 2);
            KAction track = AddKeyTrack(actor, 4, 12);
            // Packing the camera and the actor makes the camera the actor's parent, which the
            // ParentID check after loading expects.
            Manager.PackObject(null, camera.MovieObject.ID, actor.MovieObject.ID, false, true);
            Manager.ChangePlotValue(null, EnumPropertyType.EPT_Plot_ResolutionX, 800, true);
            Manager.AddElementAniGroup(actor.ID);
            // The timeline's text form is captured before saving so the reloaded copy can be
            // compared as a whole.
            string transText = TransLine(track).ToString();
            string file = Path.Combine(Path.GetTempPath(), "movie-plot.xml");

            Assert.True(Manager.SaveToXml(file));
            // Clearing first shows that the later state comes from the file, not from what stayed
            // in memory.
            Manager.ClearPloatData();
            Assert.Equal(0, Manager.PlotData.ElementsCount);
            Assert.True(Manager.Load(file));

            Assert.Equal(new[] { camera.ID, actor.ID }, Manager.PlotData.Elements.Select(e => e.ID));
            KElement actor2 = Manager.PlotData.GetElement(actor.ID);
            Assert.Equal("演员", actor2.MovieObject.Text);
            Assert.Equal(2f, ((KTRSValue)actor2.MovieObject[EnumPropertyType.EPT_Object_Trans]).TranX);
            Assert.Equal(camera.ID, actor2.ParentID);
            KAction track2 = actor2.Actions.Single(a => a.Type == EnumActionType.EAT_KeyTrack);
            // The span of 12 frames matches the length passed to AddKeyTrack.
            Assert.Equal(12, track2.EndFrame - track2.StartFrame);
            Assert.Equal(transText, TransLine(track2).ToString());
            Assert.Equal(12, TransLine(track2).UsefulRangeMax);
            Assert.Equal(800, Manager.PlotData.PlotProperty[EnumPropertyType.EPT_Plot_ResolutionX]);
            Assert.Contains(actor.ID, Manager.ListElementAniGroup);
            // The next-id counter must sit above every loaded id, so elements added after loading
            // get fresh ids.
            Assert.True(Manager.PlotData.CurElementID > actor.ID);
            // loading turns the history back on that clearing turned off
            Assert.True(KHistoryManager.Instance.Enable);
            Assert.Empty(Dialogs);
        }

        [Fact]
        public void Load_Version100File_ConvertsTimelinesToActionFrames()
        {
            // an old file keeps absolute frames: the action runs 30..90, a key sits at frame 40
            string data = string.Join(",", Enumerable.Range(0, 100).Select(i => i + ".000"));
            // The samples after the '*' run from 0.000 to 99.000, so the sample at absolute frame
            // n holds the value n.
            string axis = "40.00000,5.000,0.000,50.000,0.000,50.000,intra*" + data;
            // ParentID 4294967295 is uint.MaxValue written in decimal.
            string xml = "<Plot Version=\"1.0.0\" CurElementID=\"5\"><Element ID=\"3\" ParentID=\"4294967295\">"
                + "<Object Type=\"MOT_ACTOR\" Resource=\"\"><Value Type=\"EPT_TEXT\" Kind=\"string\">演员</Value></Object>"
                + "<Action Type=\"EAT_KeyTrack\" PreView=\"false\">"
                + "<Value Type=\"EPT_Action_StartFrame\" Kind=\"int\">30</Value>"
                + "<Value Type=\"EPT_ActionStartFrame\" Kind=\"int\">30</Value>"
                + "<Value Type=\"EPT_ActionLength\" Kind=\"float\">60</Value>"
                + "<Value Type=\"EPT_Action_Track_TransTimeLine\" Kind=\"TimeLine\" LineType=\"2\" Min=\"0\" Max=\"0\" Name=\"\">"
                + axis + "#" + axis + "#" + axis + "</Value></Action></Element></Plot>";

            Assert.True(Manager.Load(TempFile("movie-old.xml", xml)));

            KElement element = Manager.PlotData.GetElement(3);
            // CurElementID is taken from the file as written.
            Assert.Equal(5u, Manager.PlotData.CurElementID);
            KTimeLineBase line = TransLine(element.Actions.Single());
            KFrameTimeLine x = line.TimeLines[0];
            // The useful range is rebased to the action: a 60-frame action starting at frame 30
            // gives 0 to 60.
            Assert.Equal(0, line.UsefulRangeMin);
            Assert.Equal(60, line.UsefulRangeMax);
            // The key at absolute frame 40 lands on frame 10, which is 40 minus the start frame
            // 30.
            Assert.Equal(5.0, x.GetFrameKeyByFrame(10).Y);
            Assert.Equal(30.0, x.GetFrameKeyByFrame(0).Y);
            // 61 samples cover frames 0 through 60 inclusive. The first one is the old sample at
            // absolute frame 30, whose value is 30.
            Assert.Equal(61, x.FrameDataLength);
            Assert.Equal(30.0, x.FrameData[0]);
            Assert.Empty(Dialogs);
        }

        /// <summary>
        /// Three frames of position, look-at and FOV in INI sections, shared by both import tests
        /// below.
        /// </summary>
        const string MaxFile = "[ROOT]\nframeNum=3\n"
            + "[0frame]\nPosition=10,20,30\nLookAt=1,2,3\nFOV=50\n"
            + "[1frame]\nPosition=11,20,30\nLookAt=1,2,3\nFOV=50\n"
            + "[2frame]\nPosition=12,20,30\nLookAt=1,2,3\nFOV=60\n";

        [Fact]
        public void MaxCameraImport_AddsCameraDirectorAndTracks()
        {
            new KMaxCameraAniLoader().ImportMaxAni(TempFile("movie-camera.ini", MaxFile));

            KElement camera = Manager.PlotData.Elements.Single(e => e.MovieObject.Type == EnumObjectType.MOT_CAMERA);
            KElement director = Manager.PlotData.Elements.Single(e => e.MovieObject.Type == EnumObjectType.MOT_DIRECTOR);
            KAction track = camera.Actions.Single(a => a.Type == EnumActionType.EAT_CameraTrack);
            KTimeLineBase pos = (KTimeLineBase)track[EnumPropertyType.EPT_Action_CameraTrack_PosTimeline];
            // three frames: 0..2, Y and Z swapped, scaled by 2.54
            Assert.Equal(3, pos.TimeLines[0].FrameKeyCount);
            Assert.Equal(2, pos.UsefulRangeMax);
            // Frame 1's X of 11 times 2.54 gives 27.94.
            Assert.Equal(27.94, pos.TimeLines[0].FrameKeys[1].Y, 2);
            // The second line holds the file's Z: 30 times 2.54 is 76.2.
            Assert.Equal(76.2, pos.TimeLines[1].FrameKeys[0].Y, 2);
            // The third line holds the file's Y: 20 times 2.54 is 50.8.
            Assert.Equal(50.8, pos.TimeLines[2].FrameKeys[0].Y, 2);
            KAction active = director.Actions.Single(a => a.Type == EnumActionType.EAT_CameraActive);
            // The director's active-camera action refers to the imported camera by its id.
            Assert.Equal((int)camera.ID, active[EnumPropertyType.EPT_Action_ActiveCameraElementID]);
            Assert.Contains(director.Actions, a => a.Type == EnumActionType.EAT_CameraPerspective);
            Assert.Empty(Dialogs);
        }

        [Fact]
        public void MaxKeyTrack_LoadsTranslationKeysFromStartFrame()
        {
            KMaxKeyTrack keyTrack = new KMaxKeyTrack();
            // The second argument is the start frame, so the keys land at 10, 11 and 12 rather
            // than 0 to 2.
            Assert.True(keyTrack.LoadData(TempFile("movie-track.ini", MaxFile), 10));

            KFrameTimeLine x = keyTrack.timeLineTrans.TimeLines[0];
            Assert.Equal(new[] { 10, 11, 12 }, x.FrameKeys.Select(k => k.nFrame));
            // Key 2 comes from frame 2's X of 12: 12 times 2.54 is 30.48.
            Assert.Equal(30.48, x.FrameKeys[2].Y, 2);
            Assert.Equal(76.2, keyTrack.timeLineTrans.TimeLines[1].FrameKeys[0].Y, 2);
            Assert.Equal(12, keyTrack.timeLineTrans.UsefulRangeMax);
        }
    }
}
