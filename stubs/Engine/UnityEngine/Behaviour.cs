// Stand-in for UnityEngine.Behaviour (the Unity engine can't be had here).
namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool en = true;

        public bool enabled
        {
            get { return en; }
            set
            {
                if (en == value) return;
                en = value;
                if (this is MonoBehaviour b && b.awoken && go.activeInHierarchy) PlayerLoop.Msg(b, value ? "OnEnable" : "OnDisable");
            }
        }
    }
}
