namespace MovieEditor.ResourceFile
{
    /// <summary>
    /// Model actions handed to KGSceneCLR.ExecAction. A_MOVESTOP is the stop action that
    /// FaceAniBrower sends as 1001 at the same place.
    /// </summary>
    public enum ModelAction
    {
        A_MOVESTOP = 1001,
    }
}
