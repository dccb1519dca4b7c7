namespace EditorBase
{
    /// <summary>
    /// Drop-down for animation names; it behaves as the model drop-down does.
    /// </summary>
    public class AnimationConverter : ModelConverter
    {
    }
}
