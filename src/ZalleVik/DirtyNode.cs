using UnityEngine;

namespace ZalleVik
{
    /// <summary>
    /// A UI node that redraws itself in OnReset when marked dirty: at once with Dirty(true),
    /// otherwise on its next Update.
    /// </summary>
    public class DirtyNode : MonoBehaviour
    {
        private bool mDirty = false;

        public void Dirty()
        {
            Dirty(false);
        }

        public void Dirty(bool immediately)
        {
            if (immediately)
            {
                mDirty = false;
                OnReset();
            }
            else
            {
                mDirty = true;
            }
        }

        protected virtual void OnReset()
        {
        }

        protected virtual void Update()
        {
            if (mDirty)
            {
                mDirty = false;
                OnReset();
            }
        }
    }
}
