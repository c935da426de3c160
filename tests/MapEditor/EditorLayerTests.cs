/*
 * Exercises the editor's command queue and event manager through their shared singletons. The
 * first test queues a terrain-building scene command with a counting command behind it, then
 * enables the main window's timer and pumps messages until the counter runs. It then shows that a
 * scene command with a null scene holds back the command queued after it. The second test
 * registers recorders by event type, changes the data layer's edit state, sends a view event
 * directly, and checks which recorders got what. Both tests reset the singleton state they touch
 * in finally blocks, because KCommandManager and KDataLayer are reached through static Instance
 * properties and outlive a single test.
 */
using System.Collections.Generic;
using System.Reflection;
using AppFramework;
using CyneDor;
using EngineInterop;
using Xunit;

namespace MapEditorTests
{
    /// <summary>
    /// Receiver that keeps every event it gets, in arrival order, so tests can count and inspect
    /// them.
    /// </summary>
    class Recorder : IReceiver
    {
        public List<KEventArg> Events = new List<KEventArg>();
        public void ReceiveEvent(object pSender, KEventArg e) { Events.Add(e); }
    }

    /// <summary>
    /// Command that only counts how often the queue runs it; it always returns true, so the queue
    /// treats each run as a success.
    /// </summary>
    class CountingCommand : KCommandBase
    {
        public int Runs;
        public override bool OnProcessCommands(object cmdArg) { Runs++; return true; }
    }

    public class EditorLayerTests
    {
        // Command queue: the main window's frame timer runs the queue; a command leaves it once it succeeds;
        // BulidTerrain builds the terrain and sends DE_TerrainCreated, and waits at the head with no scene.
        [Fact]
        public void FrameTimer_RunsCommands_SceneCommandBuildsTerrainOrWaitsForAScene()
        {
            // Installs an engine object on the static EngineLayer before any command is queued; it
            // stays set after the test.
            EngineLayer.EngineCLR = new KGEngineCLR();
            KEventManager events = new KEventManager();
            Recorder recorder = new Recorder();
            // Only data events are recorded, so DE_TerrainCreated lands here and view events would
            // not.
            events.AddReceiver(EnumEventType.ET_DataEvent, recorder);
            CountingCommand behind = new CountingCommand();
            MainWindow window = new MainWindow();
            try
            {
                // A scene must exist before the first command is built, because KSceneCommand is
                // handed KDataLayer.Instance.Scene here; the finally block releases it.
                KDataLayer.Instance.NewScene();
                KCommandManager.Instance.AddCommand(new KCommand(new KSceneCommand(KDataLayer.Instance.Scene, events),
                    new KScneneCommandArg(ScneneCommandId.BulidTerrain, 4)));
                // Queued second, so its run count shows whether the queue moved past the scene
                // command.
                KCommandManager.Instance.AddCommand(new KCommand(behind, null));
                window.EnableTimer(true);
                // Waits up to 5000 ms for the counter's first run. PumpUntil returns at the
                // deadline without failing, so a timeout shows up in the asserts below.
                TestPlugins.PumpUntil(() => behind.Runs > 0, 5000);
                // The condition is never true, so this always pumps the full 200 ms, giving the
                // timer extra ticks in which a succeeded command must not run again.
                TestPlugins.PumpUntil(() => false, 200);
                Assert.Equal(1, behind.Runs);
                // 4 is the value passed in KScneneCommandArg, read back as the scene's terrain
                // block count.
                Assert.Equal(4, KDataLayer.Instance.Scene.TerrainBlocks);
                // Exactly one data event: the build sent DE_TerrainCreated once and nothing else
                // reached the recorder.
                Assert.Single(recorder.Events);
                Assert.Equal(EnumDataEvent.DE_TerrainCreated, recorder.Events[0].EventId);

                CountingCommand blocked = new CountingCommand();
                // With a null scene, this command is expected to stay at the head of the queue and
                // block the command behind it.
                KCommandManager.Instance.AddCommand(new KCommand(new KSceneCommand(null, events),
                    new KScneneCommandArg(ScneneCommandId.BulidTerrain, 4)));
                KCommandManager.Instance.AddCommand(new KCommand(blocked, null));
                // A fixed 300 ms of ticks: during it the blocked command must never run, and no
                // second DE_TerrainCreated may arrive.
                TestPlugins.PumpUntil(() => false, 300);
                Assert.Equal(0, blocked.Runs);
                Assert.Single(recorder.Events);
            }
            finally
            {
                // The timer is stopped first, so no tick runs the queue while the window is
                // disposed and the scene released.
                window.EnableTimer(false);
                window.Dispose();
                // The null-scene command and the one behind it never leave the queue on their own,
                // so after the scene is released the private m_listCommand is emptied by
                // reflection.
                KDataLayer.Instance.ReleaseScene();
                ((List<KCommand>)typeof(KCommandManager).GetField("m_listCommand", BindingFlags.NonPublic | BindingFlags.Instance)
                    .GetValue(KCommandManager.Instance)).Clear();
            }
        }

        // Engine events: an event reaches each receiver registered for its type, and no other; a removed
        // receiver gets no more.
        [Fact]
        public void Events_ReachEachReceiverOfTheirType()
        {
            KEventManager events = new KEventManager();
            Recorder data1 = new Recorder(), data2 = new Recorder(), view = new Recorder();
            events.AddReceiver(EnumEventType.ET_DataEvent, data1);
            events.AddReceiver(EnumEventType.ET_ViewEvent, view);
            events.AddReceiver(EnumEventType.ET_DataEvent, data2);
            // SetEditState is expected to send through KDataLayer.Instance.EvenManager, so this
            // manager is installed first; finally puts null back.
            KDataLayer.Instance.EvenManager = events;
            SCENESTATE before = KDataLayer.Instance.EditState;
            // Picks a state different from the current one: MOVE gives ROTATE, and anything else
            // gives MOVE. This makes the change real, so an event is sent.
            SCENESTATE next = before == SCENESTATE.MOVE ? SCENESTATE.ROTATE : SCENESTATE.MOVE;
            try
            {
                KDataLayer.Instance.SetEditState(next);
                foreach (Recorder r in new[] { data1, data2 })
                {
                    Assert.Single(r.Events);
                    Assert.Equal(EnumDataEvent.DE_StateChanged, r.Events[0].EventId);
                    // Param1 carries the new state and Param2 the old one.
                    Assert.Equal(next, r.Events[0].Param1);
                    Assert.Equal(before, r.Events[0].Param2);
                }
                Assert.Empty(view.Events);

                // data1 is removed before the state is set back, so it keeps its one event while
                // data2 gets a second.
                events.RemoveReceiver(data1);
                KDataLayer.Instance.SetEditState(before);
                // Sent directly as a view event: only the view recorder should get it, and the
                // data recorders keep their counts.
                events.SendEvent(this, new KEventArg(EnumEventType.ET_ViewEvent, EnumViewEvent.VE_NewMap, null));
                Assert.Single(data1.Events);
                Assert.Equal(2, data2.Events.Count);
                Assert.Equal(EnumViewEvent.VE_NewMap, Assert.Single(view.Events).EventId);
            }
            finally
            {
                KDataLayer.Instance.EvenManager = null;
            }
        }
    }
}
