/*
 * Picks a random sprite from the happy or sad group and shows it over a target transform, reusing
 * the first inactive Emoji in the pool or cloning the hidden template when every pooled one is in
 * use.
 */
using UnityEngine;
using System.Collections.Generic;

public class EmojiUI : MonoBehaviour
{
    [SerializeField]
    private Emoji template;

    [SerializeField]
    private Sprite[] happyEmojiGroup;

    [SerializeField]
    private Sprite[] sadEmojiGroup;

    private List<Emoji> emojiPool = new List<Emoji>();

    private void Start()
    {
        template.gameObject.SetActive(false);
    }

    public void Show(Transform trans, EmojiType type)
    {
        bool hasEmoji = false;
        Sprite spr = GetRandomSpr(type);
        for (int i = 0; i < emojiPool.Count; i++)
        {
            Emoji emoji = emojiPool[i];
            // An emoji still waiting out its hide delay stays active, so it is not taken here.
            if (!emoji.gameObject.activeSelf)
            {
                hasEmoji = true;

                emoji.SetData(trans, spr);
                break;
            }
        }

        if (!hasEmoji)
        {
            Emoji newOne = GameObject.Instantiate(template);
            newOne.transform.SetParent(this.transform);
            newOne.transform.localScale = template.transform.localScale;
            newOne.SetData(trans, spr);
            emojiPool.Add(newOne);
        }
    }

    private Sprite GetRandomSpr(EmojiType type)
    {
        Sprite[] sprGroup;
        switch(type)
        {
            case EmojiType.Happy:
                sprGroup = happyEmojiGroup;
                break;
            case EmojiType.Sad:
                sprGroup = sadEmojiGroup;
                break;
            default:
                sprGroup = happyEmojiGroup;
                break;
        }

        // The integer overload excludes the upper bound, so a group of 4 gives indices 0 to 3; the
        // chosen group must not be empty.
        int index = Random.Range(0, sprGroup.Length);
        return sprGroup[index];
    }
}
