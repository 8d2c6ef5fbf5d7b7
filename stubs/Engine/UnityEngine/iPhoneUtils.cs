// Stand-in for UnityEngine.iPhoneUtils (the Unity engine can't be had here): no video plays, the movie's name is logged.
namespace UnityEngine
{
    public static class iPhoneUtils
    {
        public static void PlayMovie(string path, Color bgColor, iPhoneMovieControlMode controlMode, iPhoneMovieScalingMode scalingMode)
        {
            Debug.Log("[movie] " + path);
        }
    }

    public enum iPhoneMovieControlMode { Full, Minimal, CancelOnTouch, Hidden }
    public enum iPhoneMovieScalingMode { None, AspectFit, AspectFill, Fill }
}
