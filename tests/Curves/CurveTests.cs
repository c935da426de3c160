using System.Collections.Generic;
using System.Linq;
using CurveDataEditControlLib.Utils;
using MovieEditor2005;
using MovieEditor2005.DataLayer;
using MovieEditor2005.TimeLine;
using Tests.Movie;
using Xunit;

namespace Tests.Curves
{
    /// <summary>MovieEditor2005's timelines as they go through the curve libraries (CurveData* in stubs/).</summary>
    [Collection("Movie")]
    public class CurveTests : MovieTestBase
    {
        [Fact]
        public void KeyText_KeepsLineTypeNames()
        {
            // the camera importer's key text (KMaxCameraAniLoader)
            string text = "3,25.400,0,25.400,0,25.400," + LineType.Bessel + "%8,1.000,-50,1.000,50,1.000,intra*1,2";
            KFrameTimeLine line = KFrameTimeLine.Parse(text);

            Assert.Equal(new[] { LineType.Bessel, LineType.intra }, line.FrameKeys.Select(k => k.lineType).ToArray());
            Assert.EndsWith(",Bessel", line.FrameKeys[0].ToString());
            Assert.Equal(line.ToString(), KFrameTimeLine.Parse(line.ToString()).ToString());
        }

        [Fact]
        public void DiscreteFrames_CurvedSegmentsKeepEveryFrame_StraightOnlyTheirKeys()
        {
            KTimeLine curved = KTimeLine.Parse("2,0,0,0,0,0,Curve%6,1,0,1,0,1,intra%9,2,0,2,0,2,intra*0");
            curved.UsefulRangeMin = 0;
            curved.UsefulRangeMax = 10;

            Assert.Equal(new[] { 0, 2, 3, 4, 5, 6, 9, 10 }, curved.GetDiscreteFrame());
        }

        [Fact]
        public void ActionFrameKeyer_SetsMovesAndRemovesKeysThroughTheUnshownCurveEditor()
        {
            KElement element = AddElement(EnumObjectType.MOT_DOODAD, "物件", 0);
            KAction action = AddKeyTrack(element, 4, 10);
            ActionFrameKeyer keyer = new ActionFrameKeyer(null);

            // set (key marker at frame 10): every channel keyed with the engine's value there (0)
            Assert.True(keyer.SetFrameKey(action, 10));
            KFrameTimeLine x = TransLine(action).TimeLines[0];
            Assert.Equal(new[] { 0, 10 }, x.FrameKeys.Select(k => k.nFrame).ToArray());
            Assert.Equal(new[] { 4.0, 0.0 }, x.FrameKeys.Select(k => k.Y).ToArray());
            Assert.Equal(2.0, x.FrameData[5], 3);

            // move that key back to frame 5
            Assert.True(keyer.MoveFrameKey(action, new Dictionary<int, List<int>> { { -5, new List<int> { 10 } } }, true));
            x = TransLine(action).TimeLines[0];
            Assert.Equal(new[] { 0, 5 }, x.FrameKeys.Select(k => k.nFrame).ToArray());
            // the handles went along and are saved relative to their key
            Assert.Equal("5.00000,0.000,-50.000,0.000,50.000,0.000,intra", x.FrameKeys[1].ToString());
            Assert.Equal(new[] { 4, 3.2, 2.4, 1.6, 0.8, 0, 0, 0, 0, 0, 0 }, x.FrameData.Select(v => System.Math.Round(v, 3)).ToArray());

            // remove it
            Assert.True(keyer.RemoveFrameKey(action, new List<int> { 5 }, true));
            x = TransLine(action).TimeLines[0];
            Assert.Equal(new[] { 0 }, x.FrameKeys.Select(k => k.nFrame).ToArray());
            Assert.All(x.FrameData, v => Assert.Equal(4.0, v));
            Assert.Empty(Dialogs);
        }

        /// <summary>
        /// A child with a 10-frame key track whose X line holds these keys and samples, packed under a parent
        /// (world to local: the engine stand-in hands the child's own values back as local ones); its action after.
        /// </summary>
        KAction PackChildWithXKeys(double[] frameData, params KFrameKey[] keys)
        {
            KElement parent = AddElement(EnumObjectType.MOT_ACTOR, "父", 0);
            KElement child = AddElement(EnumObjectType.MOT_DOODAD, "子", 0);
            KTimeLineXYZ trans = new KTimeLineXYZ();
            foreach (KFrameKey key in keys)
                trans.TimeLines[0].AddFrameKey(key);
            trans.TimeLines[0].FrameData = frameData;
            KAction action = Manager.AddAction(child.ID, EnumActionType.EAT_KeyTrack, new List<KValue>
            {
                new KValue(EnumPropertyType.EPT_TEXT, Helper.ActionTextAppendIndex("Transform", child.ID)),
                new KValue(EnumPropertyType.EPT_ActionStartFrame, 0),
                new KValue(EnumPropertyType.EPT_ActionLength, 10f),
                new KValue(EnumPropertyType.EPT_Action_Track_TransTimeLine, trans),
            }, false, null, true);
            Manager.PackObject(null, parent.MovieObject.ID, child.MovieObject.ID, true, true);
            return action;
        }

        [Fact]
        public void PackObject_RewritesKeysAndSamplesThroughTheUnshownCurveEditor()
        {
            // X keys stored out of frame order; the sampled data (frame squared) disagrees with them
            KFrameTimeLine packed = TransLine(PackChildWithXKeys(Enumerable.Range(0, 11).Select(f => (double)(f * f)).ToArray(),
                new KFrameKey { Frame = 10, Y = -1, lineType = LineType.intra }, new KFrameKey { Frame = 0, Y = -1, lineType = LineType.intra })).TimeLines[0];

            Assert.Equal(new[] { 10, 0 }, packed.FrameKeys.Select(k => k.nFrame).ToArray());
            Assert.Equal(new[] { 100.0, 0.0 }, packed.FrameKeys.Select(k => k.Y).ToArray());
            // resampled from the new keys: straight from 0 to 100 over frames 0..10
            Assert.Equal(Enumerable.Range(0, 11).Select(f => f * 10.0), packed.FrameData.Select(v => System.Math.Round(v, 3)));
            Assert.Empty(Dialogs);
        }

        [Fact]
        public void PackObject_ReadsTangentHandlesRelativeToTheirKey()
        {
            // two curved keys, 0 at frame 0 and 10 at frame 10, handles 50 logical units (5 frames) from their key
            KFrameTimeLine packed = TransLine(PackChildWithXKeys(Enumerable.Range(0, 11).Select(f => (double)f).ToArray(),
                KFrameKey.Parse("0,0,-50,0,50,0,Curve"), KFrameKey.Parse("10,10,-50,10,50,10,Curve"))).TimeLines[0];

            // the symmetric S-curve passes the middle at frame 5
            Assert.Equal(5.0, packed.FrameData[5], 3);
            Assert.Empty(Dialogs);
        }

        [Fact]
        public void UnPackObject_ConvertsAKeyAddedSinceThePack()
        {
            KAction action = PackChildWithXKeys(Enumerable.Range(0, 11).Select(f => (double)f).ToArray(),
                new KFrameKey { Frame = 0, Y = 0, lineType = LineType.intra }, new KFrameKey { Frame = 10, Y = 10, lineType = LineType.intra });
            Assert.True(new ActionFrameKeyer(null).SetFrameKey(action, 5));
            KElement child = Manager.PlotData.GetElementByObjectId(action.ObjectID);

            Manager.UnPackObject(null, Manager.PlotData.GetElement(child.ParentID).MovieObject.ID, action.ObjectID, true, true);

            Assert.Equal(new[] { 0, 5, 10 }, TransLine(action).TimeLines[0].FrameKeys.Select(k => k.nFrame).OrderBy(f => f).ToArray());
            Assert.Equal(uint.MaxValue, child.ParentID);
            Assert.Empty(Dialogs);
        }
    }
}
