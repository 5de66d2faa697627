/*
 * Settings screen that loads GlobalSetting values into its controls in Start and writes each
 * control change straight back. Music, voice and joystick-side changes notify their managers at
 * once, while sensitivity reaches OperationManager only when the screen closes. The joystick and
 * boost images preview the chosen side by trading the -240 and +240 positions.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class SettingUI : BaseUI
    {
        [SerializeField]
        private Slider mouseSlider;
        [SerializeField]
        private Toggle musicToggle;
        [SerializeField]
        private Toggle normalQualityToggle;
        [SerializeField]
        private Toggle highQualityToggle;
        [SerializeField]
        private Dropdown voiceDropDown;
        [SerializeField]
        private Text mouseText;
        [SerializeField]
        private Dropdown operationDropDown;
        [SerializeField]
        private Dropdown rockerStateDropDown;

        public Image rocker;
        public Image speedUp;

        private Vector3 rocker_start;
        private Vector3 speedUp_start;

        public void Start()
        {
            // Sensitivity is stored as an integer and shown on the slider divided by 100, so 75
            // becomes 0.75.
            this.mouseSlider.value = GlobalSetting.OperationSensitivity / 100.0f;
            this.mouseText.text = GlobalSetting.OperationSensitivity.ToString();
            this.musicToggle.isOn = GlobalSetting.IsOpenMusic;
            this.normalQualityToggle.isOn = !GlobalSetting.IsOpenHighQuality;
            this.highQualityToggle.isOn = GlobalSetting.IsOpenHighQuality;
            // The dropdown indices are enum values cast to int, so the option order must match the
            // enum order.
            this.voiceDropDown.value = (int)GlobalSetting.OpenVoiceState;
            this.rockerStateDropDown.value = (int)GlobalSetting.RockerState;

            // For the right-hand setting the joystick sits at +240 and the boost button at -240.
            if(GlobalSetting.RockerState == ERockerState.Right)
            {
                rocker.transform.localPosition = new Vector3(240, 0, 0);
                speedUp.transform.localPosition = new Vector3(-240, 0, 0);
            }else
            {
                rocker.transform.localPosition = new Vector3(-240, 0, 0);
                speedUp.transform.localPosition = new Vector3(240, 0, 0);
            }

            // These are the default left-hand slots, which OnRockerStateSelect swaps between the
            // two images.
            this.rocker_start = new Vector3(-240, 0,0);
            this.speedUp_start = new Vector3(240, 0,0);
        }

        public void OnCloseClick()
        {
            // Sensitivity changes are sent here once, rather than on each slider move.
            this.SendSettingChangeEvents();
            if (null != this.NavigationUI) this.NavigationUI.PopUI();
        }

        public void OnMusicClick()
        {
            GlobalSetting.IsOpenMusic = this.musicToggle.isOn;
            BgmManager.Instance.OnSettingChange();
        }

        public void OnNormalQualityToggled(bool value)
        {
            // The bool argument is ignored and the toggle's own state is read instead; the two
            // quality handlers write opposite views of the same flag.
            GlobalSetting.IsOpenHighQuality = !this.normalQualityToggle.isOn;
        }

        public void OnHighQualityToggled(bool value)
        {
            GlobalSetting.IsOpenHighQuality = this.highQualityToggle.isOn;
        }

        public void OnMouseSliderValueChange()
        {
            // The value is truncated, so 0.567 stores 56.
            GlobalSetting.OperationSensitivity = (int)(this.mouseSlider.value * 100);
            this.mouseText.text = GlobalSetting.OperationSensitivity.ToString();
        }

        public void OnVoiceSelect()
        {
            GlobalSetting.OpenVoiceState = (EVoiceState)this.voiceDropDown.value;
            IMManager.Instance.OnSettingChange();
        }

        public void OnRockerStateSelect()
        {
            GlobalSetting.RockerState = (ERockerState)this.rockerStateDropDown.value;
            OperationManager.Instance.OnRockerStateChange();

            // Value 1 produces the same swapped layout that Start uses for ERockerState.Right, so
            // for the two to agree that member must equal 1.
            if (rockerStateDropDown.value == 0)
            {
                rocker.enabled = true;
                speedUp.enabled = true;
                rocker.transform.localPosition = rocker_start;
                speedUp.transform.localPosition = speedUp_start;
            }
            else if(rockerStateDropDown.value == 1)
            {
                rocker.enabled = true;
                speedUp.enabled = true;
                rocker.transform.localPosition = speedUp_start;
                speedUp.transform.localPosition = rocker_start;
            }
            else
            {
                // Any other value hides the joystick image and keeps the boost button in its
                // default right slot.
                rocker.enabled = false;
                speedUp.transform.localPosition = speedUp_start;
            }
        }

        private void SendSettingChangeEvents()
        {
            OperationManager.Instance.OnSensitivityChange();
        }
    }
}
