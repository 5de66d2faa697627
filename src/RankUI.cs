/*
 * Shows the top five leaderboard rows. Init clones the template into five items once, and on later
 * calls only clears them; RefreshRankInfo fills rows from the list and clears the rest.
 */
using UnityEngine;
using Proto = com.solvenor.snake.network;
using System.Collections.Generic;

public class RankUI : MonoBehaviour 
{
    public RankItem itemTemplate;
    public Color[] colorArray;
    public Sprite[] numSigns;

    int rankItemCount = 5;
    List<RankItem> itemList = new List<RankItem>();

    public void Init()
    {
        if (itemList.Count == 0)
        {
            itemTemplate.gameObject.SetActive(false);

            for (int i = 0; i < rankItemCount; ++i)
            {
                RankItem item = GameObject.Instantiate(itemTemplate);

                item.transform.SetParent(this.transform);
                item.transform.localScale = Vector3.one;
                item.transform.localPosition = Vector3.zero;

                int rank = i + 1;
                // Ranks past the end of colorArray reuse its last color: with three colors, ranks
                // 4 and 5 take the third; colorArray must not be empty.
                Color nameColor = (i >= colorArray.Length) ? colorArray[colorArray.Length - 1] : colorArray[i];

                Sprite signSprite = (i >= numSigns.Length) ? null : numSigns[i];

                item.Init(rank, nameColor, signSprite);

                item.gameObject.SetActive(true);
                itemList.Add(item);
            }
        }
        else
        {
            for (int i = 0; i < itemList.Count; ++i)
            {
                RankItem item = itemList[i];
                item.ClearData();
            }
        }
    }

    public void RefreshRankInfo(List<Proto.PlayerScore> rankList)
    {
        for (int i = 0; i < rankList.Count && i < itemList.Count; ++i)
        {
            Proto.PlayerScore info = rankList[i];
            int rank = i + 1;

            itemList[i].SetData(info, rank);
        }

		// This loop indexes itemList up to rankItemCount, so Init must have built the items first;
		// a list of five or more skips it.
		for(int i = rankList.Count; i < rankItemCount; ++i)
		{
			itemList[i].ClearData();
		}
    }
}
