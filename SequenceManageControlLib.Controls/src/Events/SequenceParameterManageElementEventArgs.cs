/*
 * Carries the parameter row that a sequence control raised an event for. The sequence row reads
 * the row's node to select that node on the timeline.
 */
using System;
using SequenceManageControlLib.Elements;

namespace SequenceManageControlLib.Events
{
    public class SequenceParameterManageElementEventArgs : EventArgs
    {
        private readonly SequenceParameterManageElement currentElement;

        public SequenceParameterManageElementEventArgs(SequenceParameterManageElement sequenceParameterManageElement)
        {
            currentElement = sequenceParameterManageElement;
        }

        public SequenceParameterManageElement SequenceParameterManageElement { get { return currentElement; } }
    }
}
