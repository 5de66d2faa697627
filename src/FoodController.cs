/*
 * Places a food item from network bean data, with its size and colour. When eaten, it shrinks
 * while flying to the snake head. Reset then hides it and clears its id and flags so the object
 * can be reused.
 */
using DG.Tweening;
using UnityEngine;

public class FoodController : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer normalSprRender;

    public uint id;
    public bool isVisible;
    public bool isMarkedAsEaten;
    public int areaID;

    private float objScale;
    private float totalSmallTime = 0.6f;
    
    public float ObjectScale
    {
        get{return objScale;}
        set{objScale = value;}
    }

    public void Init(com.solvenor.snake.network.Bean beanData)
    {
        // The root is put back to full size because GetEaten tweened it to zero.
        transform.localScale = Vector3.one;

        transform.localPosition = new Vector3(beanData.position.x, beanData.position.y,0);

        ObjectScale = beanData.radius;

        // The radius scales only the sprite child, so the root stays free for the eat tween.
        normalSprRender.transform.localScale = new Vector3(ObjectScale, ObjectScale, 1);
        
        id = beanData.id;

        areaID = beanData.areaId;
        
        Color foodColor = ColorManager.Instance.GetFoodColor(beanData.colorId);
        
        normalSprRender.color = foodColor;
    }

    public void GetEaten(Vector3 snakeHeadPosition)
    {
        // Both tweens last 0.6 seconds, so the food reaches the head just as it vanishes. Reset is
        // tied to the scale tween finishing.
        transform.DOScale(Vector3.zero, totalSmallTime).OnComplete(Reset);
        transform.DOMove(snakeHeadPosition, totalSmallTime);
    }

    public void Reset()
    {
        isVisible = false;
        
        this.gameObject.SetActive(false);
        
        id = 0;

        isMarkedAsEaten = false;

        areaID = 0;
    }
}
