/*
 * Base for UI panels that fade in and out through a CanvasGroup on the same object and pass push
 * and pop requests to an assigned NavigationUI. Show and Hide set a shared target alpha and start
 * a coroutine that eases the group's alpha toward it each frame. Hide's loop deactivates the
 * object once it is nearly transparent.
 */
using UnityEngine;
using System.Collections;

namespace UI
{
    public class BaseUI : MonoBehaviour
    {
        private CanvasGroup group;
        private float toAlpha;
        private BaseUI previousUI;
        private NavigationUI navigationUI;

        protected virtual void Awake()
        {
            // The CanvasGroup is fetched here, so a subclass that overrides Awake must call
            // base.Awake before Show or Hide run.
            group = GetComponent<CanvasGroup>();
        }

        public BaseUI PreviousUI
        {
            get { return previousUI; }  
            set { previousUI = value; }
        }

        public NavigationUI NavigationUI
        {
            get { return navigationUI; }
            set { navigationUI = value; }
        }

        /// <summary>
        /// Push and Pop do nothing while no NavigationUI is assigned.
        /// </summary>
        public void Push(BaseUI ui, bool hiddenPrevious)
        {
            if (null != navigationUI)
            {
                navigationUI.PushUI(ui, hiddenPrevious);
            }
        }

        public void Pop()
        {
            if (null != navigationUI)
            {
                navigationUI.PopUI();
            }
        }

        public virtual void Show()
        {
			LogUtility.Log("BaseUI Show");
            // Returns early when the panel is already shown or showing. Both coroutine loops read
            // toAlpha, so changing it retargets any fade still running.
            if (gameObject.activeInHierarchy && toAlpha == 1f)
                return;

            gameObject.SetActive(true);
            toAlpha = 1f;
            StartCoroutine(AlphaShowCoroutine());
        }

        IEnumerator AlphaShowCoroutine()
        {
            yield return null;

            while (group.alpha != toAlpha)
            {
                // Each frame closes the fraction deltaTime * 4 of the remaining gap. At 60 fps
                // that is about 0.067, so alpha rises from 0 to about 0.067 after the first step.
                float tmp = Mathf.Lerp(group.alpha, toAlpha, Time.deltaTime * 4);

                group.alpha = Mathf.Clamp(tmp, 0f, 1f);

                if (group.alpha >= 0.99 && !gameObject.activeInHierarchy)
                {
                    group.alpha = 1;

                    gameObject.SetActive(true);
                }
                yield return null;
            }
        }

        public virtual void Hide()
        {
            if (!gameObject.activeInHierarchy && toAlpha == 0f)
                return;

            toAlpha = 0f;
            // A coroutine cannot start on an inactive object, so when the object is already
            // inactive only the target is set.
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(AlphaHideCoroutine());
            }
        }

        IEnumerator AlphaHideCoroutine()
        {
            yield return null;

            while (group.alpha != toAlpha)
            {
                float tmp = Mathf.Lerp(group.alpha, toAlpha, Time.deltaTime * 4);

                group.alpha = Mathf.Clamp(tmp, 0f, 1f);

                // Deactivating the object also stops this coroutine, which ends the loop right
                // after alpha is snapped to 0.
                if (group.alpha <= 0.01 && gameObject.activeInHierarchy)
                {
                    group.alpha = 0f;
                    gameObject.SetActive(false);
                }
                yield return null;
            }
        }
    }
}
