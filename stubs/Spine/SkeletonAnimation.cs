// Stand-in for the Spine runtime's SkeletonAnimation: it keeps which animation plays and whether
// it loops; nothing is drawn.
using UnityEngine;

namespace Spine
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public bool loop;

        public string AnimationName { get; private set; }

        public void PlayAnimation(int trackIndex, string animationName, bool loop)
        {
            AnimationName = animationName;
            this.loop = loop;
        }
    }
}
