// Stand-in for the haptics device plug-in: there is no device here, so an impact is printed.
namespace TapticPlugin
{
    public enum ImpactFeedback
    {
        Light,
        Medium,
        Heavy
    }

    public static class TapticManager
    {
        public static void Impact(ImpactFeedback feedback) => System.Console.WriteLine("haptic " + feedback);
    }
}
