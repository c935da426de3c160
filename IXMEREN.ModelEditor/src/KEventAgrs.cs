/*
 * Carries an event's kind together with an untyped payload value.
 */
namespace IXMEREN.ModelEditor
{
    public class KEventAgrs
    {
        public EventType m_EventType;
        public object m_Value;
    }
}
