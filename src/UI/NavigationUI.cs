/*
 * Keeps a back stack of screens as a chain of PreviousUI links running from currentUI down to
 * rootUI. A null currentUI means only the root is up, so the first push links to the root. Popping
 * walks the chain back, hiding the top screen and showing the one it covered.
 */
using UnityEngine;

namespace UI
{
    public class NavigationUI : MonoBehaviour
    {
        public BaseUI rootUI;

        private BaseUI currentUI;

        void Awake()
        {
            if (null != this.rootUI)
            {
                this.rootUI.NavigationUI = this;
            }
        }

        public void PushUI(BaseUI ui, bool hiddenPrevious)
        {
            // Pushing the current screen again does nothing, so a screen never links to itself.
            if (this.currentUI == ui)
            {
                return;
            }

            ui.NavigationUI = this;
            ui.Show();

            if (null == this.currentUI)
            {
                // With hiddenPrevious false, the lower screen stays visible beneath the new one.
                if (hiddenPrevious)
                {
                    this.rootUI.Hide();
                }

                this.currentUI = ui;
                this.currentUI.PreviousUI = this.rootUI;
            }
            else
            {
                if(hiddenPrevious)
                {
                    this.currentUI.Hide();
                }

                ui.PreviousUI = this.currentUI;
                this.currentUI = ui;
            }
        }

        public BaseUI PopUI()
        {
            // The popped screen loses its navigator here; PopToRootUI leaves it set on the screens
            // it unwinds.
            this.currentUI.NavigationUI = null;
            this.currentUI.Hide();
            // After popping back to the root, currentUI equals rootUI rather than null, and a
            // later push still links to the root through the else branch.
            this.currentUI = this.currentUI.PreviousUI;
            this.currentUI.Show();

            return this.currentUI;
        }

        public BaseUI PopToRootUI()
        {
            // Before any push there is nothing to unwind, and the root is returned unchanged.
            if (null != this.currentUI)
            {
                // Hides each screen above the root, ending with the root shown as currentUI.
                while (this.currentUI != this.rootUI)
                {
                    this.currentUI.Hide();
                    this.currentUI = this.currentUI.PreviousUI;
                    this.currentUI.Show();
                }
            }

            return this.rootUI;
        }
    }
}
