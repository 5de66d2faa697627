/*
 * Shows server-pushed announcements one at a time as text scrolling right to left across a
 * 500-unit banner. Each message is queued in a list, and a scroll starts only when the text object
 * is not active in the hierarchy. Each finished scroll's callback pulls the next message, or hides
 * the container when the list is empty. Messages arrive from UserManager once Start has
 * subscribed.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ToastAnnouncementUI : SingletonMonoBehavior<ToastAnnouncementUI>
{
    [SerializeField]
    private GameObject container;

    [SerializeField]
    private Text contentText;

    private List<string> announcements;

    private RectTransform contentTransform;

    private float bgWidth = 500f;
    private float moveSpeed = 60f;

    void Start()
    {
        this.RegisterEvents();
    }

    private void RegisterEvents()
    {
        UserManager.Instance.onAnnouncementEvent += this.OnUMAnnouncementEvent;
    }

    private void OnUMAnnouncementEvent(com.solvenor.snake.network.ResultCode result, com.solvenor.snake.network.AnnouncementPush push)
    {
        // A failed push only logs and queues nothing.
        if (result == com.solvenor.snake.network.ResultCode.RESULT_SUCCESS)
        {
            LogUtility.Log("OnUMAnnouncementEvent : " + push.content);
            this.MakeAnnouncement(push.content);
        }
        else
        {
            LogUtility.Log("NoticePush Error");
        }
    }

    public void MakeAnnouncement(string content)
    {
        if (!string.IsNullOrEmpty(content))
        {
            if (null == this.announcements)
            {
                this.announcements = new List<string>();
            }

            this.announcements.Add(content);
            // While a scroll is running, a new message waits in the list until OnTextHide reaches
            // it.
            if (false == this.contentText.gameObject.activeInHierarchy)
            {
                this.ShowAnnouncement();
            }
        }
    }

    private void ShowAnnouncement()
    {
        this.container.gameObject.SetActive(true);
        this.contentText.text = this.announcements[0];
        if (null == this.contentTransform)
        {
            this.contentTransform = this.contentText.rectTransform;
        }

        // The preferred width is read right after the text is assigned, so it measures the new
        // message.
        float preferredWidth = this.contentText.preferredWidth;
        // Half the banner plus half the text puts the text just past the right edge, and its
        // negative puts it just past the left edge. With a preferredWidth of 300, posx is 400, and
        // the 800 units at 60 per second take about 13.3 s.
        float posx = (this.bgWidth + preferredWidth) / 2;
        this.contentTransform.localPosition = new Vector3(posx, 0, 0);
        // SetSpeedBased turns moveSpeed into units per second instead of a duration, so longer
        // messages scroll for longer at the same pace.
        this.contentTransform.DOLocalMoveX(-posx, this.moveSpeed).SetSpeedBased(true).SetEase(Ease.Linear).OnComplete(this.OnTextHide);
        
        // The message is removed only after its text is shown, so the list holds only messages
        // still waiting.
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
