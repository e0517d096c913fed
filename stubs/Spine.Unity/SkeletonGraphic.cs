// Stand-in for the Spine runtime's UI skeleton (Spine.Unity.SkeletonGraphic, Spine.AnimationState):
// nothing is drawn; the animation state records the current and the queued animation names.
using UnityEngine;

namespace Spine
{
    public class AnimationState
    {
        public string Current { get; private set; }
        public string Queued { get; private set; }

        public void SetAnimation(int trackIndex, string animationName, bool loop)
        {
            Current = animationName;
            Queued = null;
        }

        public void AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            Queued = animationName;
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonGraphic : MonoBehaviour
    {
        readonly Spine.AnimationState animationState = new Spine.AnimationState();

        public Spine.AnimationState AnimationState
        {
            get { return animationState; }
        }
    }
}
