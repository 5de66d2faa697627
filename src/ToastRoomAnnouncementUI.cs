/*
 * Runs the same queued right-to-left scroll as ToastAnnouncementUI, but over a 370-unit
 * background. It is fed only by direct MakeAnnouncement calls, and ClearData drops the queue, the
 * running scroll and the banner at once.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ToastRoomAnnouncementUI : MonoBehaviour
{
    [SerializeField]
    private GameObject container;

    [SerializeField]
    private Text contentText;

    private List<string> announcements;

    private RectTransform contentTransform;

    private float bgWidth = 370f;
    private float moveSpeed = 60f;

    public void MakeAnnouncement(string content)
    {
        if (!string.IsNullOrEmpty(content))
        {
            if (null == this.announcements)
            {
                this.announcements = new List<string>();
            }

            this.announcements.Add(content);
            if (false == this.contentText.gameObject.activeInHierarchy)
            {
                this.ShowAnnouncement();
            }
        }
    }

    /// <summary>
    /// Empties the queue, stops the scroll and hides the banner.
    /// </summary>
    public void ClearData()
    {
        // Killing the tween without completing it also skips its OnComplete, so OnTextHide cannot
        // start another scroll after the clear.
        this.contentText.rectTransform.DOKill();

        // The list stays null until the first announcement, so it is checked before clearing.
        if (null != this.announcements)
        {
            this.announcements.Clear();
        }

        this.contentText.text = string.Empty;
        this.container.gameObject.SetActive(false);
    }

    private void ShowAnnouncement()
    {
        this.container.gameObject.SetActive(true);
        this.contentText.text = this.announcements[0];
        if (null == this.contentTransform)
        {
            this.contentTransform = this.contentText.rectTransform;
        }

        float preferredWidth = this.contentText.preferredWidth;
        // For example, a preferredWidth of 230 gives posx 300: 600 units at 60 per second, which
        // is 10 s on screen.
        float posx = (this.bgWidth + preferredWidth) / 2;
        this.contentTransform.localPosition = new Vector3(posx, 0, 0);
        this.contentTransform.DOLocalMoveX(-posx, this.moveSpeed).SetSpeedBased(true).SetEase(Ease.Linear).OnComplete(this.OnTextHide);

        this.announcements.RemoveAt(0);
    }

    private void OnTextHide()
    {
        if (this.announcements.Count > 0)
        {
            this.ShowAnnouncement();
        }
        else
        {
            this.container.gameObject.SetActive(false);
        }
    }
}
