using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using MovieEditor2005;
using MovieEditor2005.DataLayer;
using Xunit;

namespace Tests.MovieAnimation
{
    [Collection("Movie")]
    public class AinmationControlTests : AnimationTestBase
    {
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        // Playback: the transport bar drives the plot state; the play button follows the state
        [Fact]
        public void Transport_PlayPauseStopRange_DriveThePlotState()
        {
            // under Mono the WPF timeline and curve panel fail to load: the control still constructs
            AinmationControl control = new AinmationControl();
            Form host = new Form();
            host.Controls.Add(control);
            host.Show();
            Manager.AddView(control);
            try
            {
                Manager.ChangeTimeShaft(null, 25, false);
                Field<ButtonItem>(control, "buttonItemPlay").RaiseClick();
                Assert.Equal(EnumMovieEditorState.MES_PLAY, Manager.EditorState);
                Assert.Equal("暂停", Field<ButtonItem>(control, "buttonItemPlay").Tooltip);

                Field<ButtonItem>(control, "buttonItemPlay").RaiseClick();
                Assert.Equal(EnumMovieEditorState.MES_PAUSE, Manager.EditorState);
                Assert.Equal("播放", Field<ButtonItem>(control, "buttonItemPlay").Tooltip);

                Field<ButtonItem>(control, "buttonItemReSet").RaiseClick();
                Assert.Equal(EnumMovieEditorState.MES_STOP, Manager.EditorState);
                Assert.Equal(0, Manager.TimeShaft);

                Field<CheckBoxItem>(control, "checkBoxItemRangePlay").Checked = true;
                Assert.True(Manager.EnableRangePlay);

                // what the main window calls before New and Open
                control.ClearData();
            }
            finally
            {
                Manager.EnableRangePlay = false;
                Manager.RemoveView(control);
                host.Close();
            }
        }

        // Script actions: 跟随, 群组 and 透明渐变 load their shipped scripts from Scripts\action
        [Fact]
        public void ActionScripts_LoadAndGiveTheirParameters()
        {
            // the path as AinmationControl builds it
            string dir = Path.GetDirectoryName(typeof(KScript).Assembly.Location) + "\\Scripts\\action\\";
            foreach (string[] expected in new[]
            {
                new[] { "MovieActionFollow.lua", "nFollowObj", "nKeepDis" },
                new[] { "MovieActionGroup.lua", "nGroupID" },
                new[] { "MovieActionAlpha.lua", "nEndAlpha", "nStartAlpha" },
            })
            {
                KScript script = new KScript();
                script.AttchLuaFile(dir + expected[0]);
                Assert.Equal(expected.Skip(1), script.Params.Keys.OrderBy(k => k, StringComparer.Ordinal));
            }
            Assert.Empty(Dialogs);

            // with no sequence group selected a script button adds nothing
            using (AinmationControl control = new AinmationControl())
            {
                Field<ButtonItem>(control, "buttonItemGroupScript").RaiseClick();
            }
            Assert.Empty(View.Of(ViewEventId.ActionAdded));
        }
    }
}
