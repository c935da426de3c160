/*
 * Keeps the editor's list of movie actors, which actor is active, and the listeners to notify.
 * Creating an actor and changing the active one call into CommandHelper first. Setting the active
 * actor also broadcasts a ChangeActiveMovieActor event to every registered listener. Saving writes
 * only the active actor.
 */
using System.Collections.Generic;
using System.Linq;
using ATLKGEngineProxyLib;
using System.Windows.Forms;

namespace IXMEREN.ModelEditor
{
    public class KMovieActorTable
    {
        /// <summary>
        /// One shared table reached through this static field.
        /// </summary>
        public static KMovieActorTable Instance = new KMovieActorTable();
        public KMovieActor ActiveMovieActor
        {
            set
            {
                // The field is set before the CommandHelper call and the broadcast, so listeners
                // that read ActiveMovieActor see the new value; null is broadcast too.
                m_ActiveMovieActor = value;
                CommandHelper.SetActiveMovieActor(m_ActiveMovieActor);
                KEventAgrs Event = new KEventAgrs();
                Event.m_EventType = EventType.ChangeActiveMovieActor;
                Event.m_Value = m_ActiveMovieActor;
                BroadCastEvent(Event);

            }
            get
            {
                return m_ActiveMovieActor;
            }
        }

        public KMovieActor GetMovieActor(int nMovieActorId)
        {
            // Returns the first actor with this id, or null if there is none.
            return m_ActorList.Find(e => e.MovieActorID == nMovieActorId);
        }

        public int AddNewMovieActor()
        {
            // The id comes from CommandHelper, and the new local actor is stored under that id.
            int nJustCreatedId = CommandHelper.CreateNewMovieActor();
            KMovieActor NewActor = new KMovieActor(nJustCreatedId);
            NewActor.Init();
            m_ActorList.Add(NewActor);
            return nJustCreatedId;
        }

        public void RemoveMovieActor(int nMovieActorID)
        {
            KMovieActor Actor = GetMovieActor(nMovieActorID);
            if (Actor == null)
                return;
            m_ActorList.Remove(Actor);
            // Going through the property, not the field, tells CommandHelper and listeners that no
            // actor is active.
            if (Actor == m_ActiveMovieActor)
            {
                ActiveMovieActor = null;
            }
        }
        public KMovieActor[] GetMovieActors()
        {
            // Returns a copy, so callers cannot change the internal list.
            return m_ActorList.ToArray();
        }

        public void RegisterListener(KEventListener _Listener)
        {
            m_EventBroadcast.Add(_Listener);
        }
        public void BroadCastEvent(KEventAgrs _Args)
        {
            foreach (KEventListener Listener in m_EventBroadcast)
            {
                Listener.AcceptEvent(_Args);
            }
        }
        public void SaveToFile(string strFileName)
        {
            // With no active actor, only a message box is shown and nothing is saved.
            if (ActiveMovieActor == null)
            {
                MessageBox.Show("没有角色被选中 ?");
                return;
            }
            CommandHelper.SaveToFile(ActiveMovieActor, strFileName);
        }
        private KMovieActor m_ActiveMovieActor = null;
        List<KMovieActor> m_ActorList = new List<KMovieActor>();
        private List<KEventListener> m_EventBroadcast = new List<KEventListener>();
    }
}
