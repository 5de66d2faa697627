/*
 * Maps world x and y onto a minimap by scaling each axis by minimap size over map size, placing
 * the player's marker and, for 15 seconds, a death marker.
 */
using UnityEngine;

public class MinimapUI : MonoBehaviour 
{
    public Transform myPointTransform;
    public Transform deadPointTransform;

    Vector2 miniMapSize;

    float xScale = 1f;
    float yScale = 1f;

    public void Init(uint mapWidth, uint mapHeight, bool hasDeadPos, Vector3 deadPos)
    {
        miniMapSize = (transform as RectTransform).sizeDelta;

        // For a 200-wide minimap and a 4000-wide map the scale is 0.05, so world x 1000 lands at
        // local x 50.
        xScale = miniMapSize.x / mapWidth;
        yScale = miniMapSize.y / mapHeight;

		myPointTransform.localPosition = Vector2.zero;

        deadPointTransform.gameObject.SetActive(false);
        if(hasDeadPos)
        {
            deadPointTransform.gameObject.SetActive(true);
            deadPointTransform.localPosition = WorldToMapPosition(deadPos);

            // Cancelling first restarts the 15-second timer when Init runs again with a new death
            // position.
            CancelInvoke("HideDeadPoint");
            Invoke("HideDeadPoint", 15f);
        }
    }

    public void RefreshMyPosition(Vector3 myPos)
    {
        myPointTransform.localPosition = WorldToMapPosition(myPos);
    }

    Vector3 WorldToMapPosition(Vector3 worldPos)
    {
        //首先转换坐标系
        float x = worldPos.x * xScale;
        float y = worldPos.y * yScale;

        Vector3 mapPos = new Vector3(x, y);
        return mapPos;
    }

    private void HideDeadPoint()
    {
        deadPointTransform.gameObject.SetActive(false);
    }
}
