using System;
using System.Collections.Generic;
using AnimationTimeShaftControlLib.Utils;
using Xunit;

namespace Tests.Timeline
{
    /// <summary>
    /// WPF does not run under Mono: the timeline controls, elements and GraphManager cannot be created here.
    /// These tests cover the rules they rest on that need no WPF type at run time, and the sequence pane
    /// that MovieEditor2005 creates in its designer.
    /// </summary>
    public class TimelineTests
    {
        [Fact]
        public void SequencePaneIsCreatedWithoutWpfAndShowsItsTitle()
        {
            using (var pane = new SequenceManageWinFormControlLib.SequenceManageControl())
            {
                pane.HeaderName = "演员";
                Assert.Equal("演员", pane.Controls[0].Text);
            }
        }

        [Fact]
        public void PointSnapsToTheNearestFrameAtTheCurrentZoom()
        {
            // 1 frame = 10 logical px; at zoom 2 a frame is 20 px wide
            double grid = Helper.GetGridXOffset(2.0);
            Assert.Equal(20, grid);
            Assert.Equal(2, Helper.RenderValue2Frame(47, grid));
            Assert.Equal(3, Helper.RenderValue2Frame(55, grid));
            Assert.Equal(-1, Helper.RenderValue2Frame(-21, grid));
            Assert.Equal(9, Helper.RenderValue2Frame(47, Helper.GetGridXOffset(0.5)));
        }

        [Fact]
        public void RulerLabelsAreAtLeast50PxApart()
        {
            Assert.Equal(5, Helper.GetXValueQuotiety(Helper.GetGridXOffset(1.0)));
            Assert.Equal(50, Helper.GetXValueQuotiety(1));
            Assert.Equal(1, Helper.GetXValueQuotiety(200));
            // beyond the largest step the largest is kept
            Assert.Equal(1000, Helper.GetXValueQuotiety(0.001));
        }

        [Fact]
        public void SavedTimelineReadsBackAndNewIdsStartAfterTheLargestSaved()
        {
            // the shape GraphManager.SaveData writes: player groups > sequence groups > sequences > nodes > key frames
            object point = Activator.CreateInstance(Type.GetType("System.Windows.Point, WindowsBase, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35", true), 12.0, 3.0);
            var frameControlerData = new Dictionary<int, Dictionary<string, object>>
            {
                [55] = new Dictionary<string, object> { ["id"] = 55, ["relevateFrame"] = 2 },
            };
            var node = new Dictionary<string, object> { ["id"] = 40, ["centerPosition"] = point, ["beginFrame"] = 4, ["frameControlerData"] = frameControlerData };
            var sequence = new Dictionary<string, object> { ["id"] = 12, ["typeID"] = 3, ["nodeData"] = new Dictionary<int, object> { [40] = node } };
            var group = new Dictionary<string, object> { ["id"] = 7, ["name"] = "镜头", ["sequenceData"] = new Dictionary<int, object> { [12] = sequence } };
            var playerGroup = new Dictionary<string, object> { ["id"] = 3, ["name"] = "演员组3", ["expanded"] = false, ["sequenceGroupData"] = new Dictionary<int, object> { [7] = group } };
            var saved = new Dictionary<int, object> { [3] = playerGroup };

            var loaded = Helper.DeserializeData(Helper.SerializeData(saved)) as Dictionary<int, object>;

            var loadedPlayerGroup = (Dictionary<string, object>)loaded[3];
            Assert.Equal("演员组3", loadedPlayerGroup["name"]);
            Assert.Equal(false, loadedPlayerGroup["expanded"]);
            var loadedGroup = (Dictionary<string, object>)((Dictionary<int, object>)loadedPlayerGroup["sequenceGroupData"])[7];
            var loadedSequence = (Dictionary<string, object>)((Dictionary<int, object>)loadedGroup["sequenceData"])[12];
            var loadedNode = (Dictionary<string, object>)((Dictionary<int, object>)loadedSequence["nodeData"])[40];
            Assert.Equal(point, loadedNode["centerPosition"]);
            var loadedKeys = (Dictionary<int, Dictionary<string, object>>)loadedNode["frameControlerData"];
            Assert.Equal(2, loadedKeys[55]["relevateFrame"]);
            Assert.Equal(55, Helper.GetMaxID(loaded));
        }
    }
}
