namespace LBIK
{
    /// <summary>
    /// IK animation data of a dog limb (Dog.LeftIk / ReftIk). Nothing in the game reads it yet.
    /// </summary>
    public class IKAnim
    {
    }
}
