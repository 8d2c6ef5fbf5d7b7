// Stand-in for UnityEngine.Animation and AnimationClip (the Unity engine can't be had here): it keeps the clip's name.
namespace UnityEngine
{
    public class Animation : Behaviour
    {
        public AnimationClip clip;

        public bool Play(string animation) { clip = new AnimationClip { name = animation }; return true; }
        public void CrossFade(string animation, float fadeLength = 0.3f) { Play(animation); }
    }

    public class AnimationClip : Object { }
}
