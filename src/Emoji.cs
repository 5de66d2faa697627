/*
 * Pooled emoji bubble that follows a target transform with an offset. SetData places it on the
 * target, shows it and restarts its tween; Hide deactivates it after displayDuration seconds,
 * which makes it reusable by EmojiUI.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Emoji : MonoBehaviour {

    [SerializeField]
    private UnityEngine.UI.Image img;
    [SerializeField]
    private DOTweenAnimation tweener;

    private Transform targetTrans;
    //起始缩放值
    private Vector3 initScale = new Vector3(0f, 0f, 1f);
    //位置偏移
    private Vector3 offset = new Vector3(25,25,0);

    private float displayDuration = 2.5f;

    private void Update()
    {
        // A Transform compares equal to null once destroyed, so a vanished target makes the emoji
        // hide itself.
        if (null != targetTrans && this.gameObject.activeInHierarchy)
        {
            // Moving 10% of the remaining distance per frame eases toward the target: 100 units
            // away becomes 90 after one frame and 81 after two.
            this.transform.position = Vector3.Lerp(this.transform.position, targetTrans.position + offset, 0.1f);
        }
        else
        {
            StopCoroutine(OnHide());

            this.gameObject.SetActive(false);
        }
    }

    public void SetData(Transform trans, Sprite spr)
    {
        targetTrans = trans;
        img.sprite = spr;

        this.transform.position = targetTrans.position;
        this.gameObject.SetActive(true);

        StopCoroutine(OnHide());
        tweener.DORestart();
    }

    public void Hide()
    {
        if (this.gameObject.activeInHierarchy)
        {
            StartCoroutine(OnHide());
        }
    }

    IEnumerator OnHide()
    {
        yield return new WaitForSeconds(displayDuration);

        this.gameObject.SetActive(false);
    }
}
