namespace Guna.UI2.Material.Animation
{
    public class AnimationManager
    {

    }
}
