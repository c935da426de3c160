/*
 * Declares the callback signatures for hotkey handling, a predicate over sequence groups, and
 * click handlers for node, sequence and sequence-group menu items.
 */
using AnimationTimeShaftControlLib.Elements;

namespace AnimationTimeShaftControlLib.Utils
{
    internal delegate void HandleHotkeyInvoked();

    public delegate bool FindSequenceGroupElement(SequenceGroupElement sequenceGroupElement);

    public delegate void HandleNodeMenuItemClicked(NodeElement nodeElement);

    public delegate void HandleSequenceMenuItemClicked(SequenceElement sequenceElement);

    public delegate void HandleSequenceGroupMenuItemClicked(SequenceGroupElement sequenceGroupElement);
}
