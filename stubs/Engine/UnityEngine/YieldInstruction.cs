// Stand-in for UnityEngine.YieldInstruction and WaitForSeconds (the Unity engine can't be had here).
namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
