/*
 * Arena panel holding four button objects assigned in the inspector; the close button asks the
 * navigation UI to pop this panel through BaseUI.Pop.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UI
{
    public class ArenaUI : BaseUI
    {
        public GameObject beforeBtn;
        public GameObject goingBtn;
        public GameObject behindBtn;
        public GameObject waitBtn;

        public ArenaUI() : base()
        {
            
        }

        public void OnCloseBtnClick()
        {
            Pop();
        }

        public void OnGoingBtnClick()
        {
        }
    }
}
