/*
 * A form that plays an optional enter animation when opened and holds off closing until an
 * optional exit animation ends. PlayAnimation starts IE_PlayAnimation, whose completion callback
 * CallFinishedBack ends whichever phase is pending. For a close, it runs OnClose and removes the
 * form from FormManager. For an open, it runs OnEnterAnimationOver and enables the child
 * UIAnchors. Close skips the animation and removes the form at once when FormManager is clearing
 * everything, mCloseImmediately is set, or no exit clip can play.
 */
using System.Collections;
using UnityEngine;

namespace ZalleVik
{
    public class AnimationForm : Form
    {
        public string mEnterAnimation = string.Empty;

        public string mExitAnimation = string.Empty;

        /// <summary>
        /// True while the exit clip plays; IsClosed reports true meanwhile, so a second Close does
        /// nothing.
        /// </summary>
        private bool mIsClosing = false;

        private bool mIsOpening = false;

        /// <summary>
        /// One-shot: it makes the next Close skip the exit animation and is reset by that Close.
        /// </summary>
        protected bool mCloseImmediately = false;

        private string mCurAnimationName = string.Empty;

        public Animation m_Animation = null;

        /// <summary>
        /// Set when a clip starts and cleared in CallFinishedBack.
        /// </summary>
        private bool m_IsInPlayingAnim = false;

        public override bool IsClosed()
        {
            return base.IsClosed() || mIsClosing;
        }

        public virtual bool IsPlayingAnimation()
        {
            return m_IsInPlayingAnim;
        }

        protected override void Awake()
        {
            base.Awake();

            if (m_Animation == null)
            {
                m_Animation = this.gameObject.GetComponent<Animation>();

                // Falls back to the second child's Animation when the form itself has none.
                if (m_Animation == null && this.gameObject.transform.childCount >= 2)
                {
                    m_Animation = gameObject.transform.GetChild(1).GetComponent<Animation>();
                }
            }

            if (m_Animation != null)
            {
                // Clips then only play when PlayAnimation starts them.
                m_Animation.playAutomatically = false;
            }
        }

        protected void SetAnimation(string enterAnimation, string exitAnimation)
        {
            mEnterAnimation = enterAnimation;
            mExitAnimation = exitAnimation;
            Debug.Log("enter: " + mEnterAnimation + "  exit: " + mExitAnimation);
        }

        private bool IsPlayingAnimation(string name)
        {
            bool result = false;

            if (this.m_Animation != null)
            {
                result = this.m_Animation.IsPlaying(name);
            }

            return result;
        }

        private IEnumerator IE_PlayAnimation(string name)
        {
            if (this.m_Animation != null && !string.IsNullOrEmpty(name) && m_Animation[name] != null)
            {
                m_IsInPlayingAnim = true;

                // The coroutine yields on the play call, which is given CallFinishedBack as its
                // completion callback.
                yield return m_Animation.Play(name, true, CallFinishedBack);
            }

            yield return null;
        }

        private bool PlayAnimation(string name)
        {
            if (this.m_Animation != null && !string.IsNullOrEmpty(name) && m_Animation[name] != null)
            {
                m_Animation.Stop();
                m_Animation[name].speed = 1;

                // StopCoroutine(string) only finds coroutines started by name, so the string form
                // is used for both calls, which keeps a single run alive.
                StopCoroutine("IE_PlayAnimation");
                StartCoroutine("IE_PlayAnimation", name);

                mCurAnimationName = name;
               

                return true;
            }

            return false;
        }
        

        private void CallFinishedBack()
        {
            // The close branch only runs once the exit clip has stopped; otherwise an opening form
            // ends its open phase once the enter clip has stopped.
            if (this.mIsClosing && !this.IsPlayingAnimation(this.mExitAnimation))
            {

                this.OnClose();
               


                this.mIsClosing = false;
                FormManager.Instance.RemoveForm(this);

            }
            else if (mIsOpening && !IsPlayingAnimation(mEnterAnimation))
            {
                this.OnEnterAnimationOver();

                this.mIsOpening = false;

                // Child UIAnchors are switched on here, at the end of the enter animation.
                var uiAnchors = this.GetComponentsInChildren<UIAnchor>();
                for (int i = 0; i < uiAnchors.Length; ++i)
                {
                    uiAnchors[i].enabled = true;
                }
            }

            
            
            m_IsInPlayingAnim = false;
            if (Hero.MyHero!=null && Hero.MyHero.Controller!=null)
            {
                Hero.MyHero.Controller.m_TutorialComponent.CheckForm();
            }
        }
        
        protected virtual void OnEnterAnimationOver()
        {
            
        }

        public override void Open()
        {
            // Reopening during an exit animation finishes that close first, so OnClose still runs
            // exactly once and before the open.
            if (this.mIsClosing && this.IsPlayingAnimation(this.mExitAnimation))
            {
                this.OnClose();
            }

            base.Open();

            mIsOpening = true;
        }

        protected override void OnOpen()
        {
            base.OnOpen();


            mCurAnimationName = string.Empty;
            // Opening clears any pending close, so a late exit callback no longer removes the
            // form.
            mIsClosing = false;

            if (!string.IsNullOrEmpty(mEnterAnimation))
            {
                this.PlayAnimation(mEnterAnimation);
            }
        }

        protected override void OnClose()
        {
            mCurAnimationName = string.Empty;
            base.OnClose();
        }

        public override void Close()
        {
            // Calls on a form that is already closed or still closing do nothing.
            if (!IsClosed())
            {
                PreClose();
                // 播放退出动画，并将退出登记设置为真时，播放退出动画后再退出form
                if (!FormManager.Instance.IsClearingAll && !mCloseImmediately && !string.IsNullOrEmpty(mExitAnimation) && this.PlayAnimation(mExitAnimation))
                {
                    this.mIsClosing = true;
                    mIsOpening = false;
                }
                else
                {
                    this.mCloseImmediately = false;
                    this.mIsClosing = false;
                    mIsOpening = false;
                    this.OnClose();
                    FormManager.Instance.RemoveForm(this);
                }
            }
        }

        public virtual void PreClose()
        {
            
        }
    }
}
