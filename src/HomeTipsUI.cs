/*
 * Cycles through tip objects: on every 200th frame the current tip slides to local x -200 over one
 * second, while the next tip slides to x 0, wrapping back to index 0 after the last.
 */
using UnityEngine;
using DG.Tweening;
using DG;

public class HomeTipsUI : MonoBehaviour
{
    public Transform[] tipsObjs;
    private int currentTips;

    // Update is called once per frame
    void Update()
    {
        if (tipsObjs != null && tipsObjs.Length > 0 && Time.frameCount % 200 == 0)
        {
            tipsObjs[currentTips].DOLocalMoveX(-200, 1);
            currentTips++;
            if (currentTips >= tipsObjs.Length)
            {
                currentTips = 0;
            }
            tipsObjs[currentTips].DOLocalMoveX(0, 1);
        }
    }
}
