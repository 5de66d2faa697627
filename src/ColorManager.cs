/*
 * Hands out food colors from a serialized list through a static instance set in Awake, so Instance
 * is null until this component has woken.
 */
using UnityEngine;
using System.Collections.Generic;

public class ColorManager : MonoBehaviour
{
    private static ColorManager mInstance;
    public static ColorManager Instance
    {
        get { return mInstance; }
    }
    [SerializeField]
    private List<Color> foodColor=new List<Color>();

    void Awake()
    {
        mInstance = this;
    }

    public Color GetFoodColor(int index)
    {
        // Any index at or past Count falls back to the first color, so index 5 with three colors
        // returns foodColor[0].
        if (index < foodColor.Count)
        {
            return foodColor[index];
        }
        else
        {
            return foodColor[0];
        }
    }
}
