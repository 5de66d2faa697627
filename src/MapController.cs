using UnityEngine;
    
public class MapController : MonoBehaviour
{
    [SerializeField]
    private RectTransform cornerTopLeft;
    [SerializeField]
    private RectTransform cornerTopRight;
    [SerializeField]
    private RectTransform cornerBottomLeft;
    [SerializeField]
    private RectTransform cornerBottomRight;
    [SerializeField]
    private RectTransform lineTop;
    [SerializeField]
    private RectTransform lineLeft;
    [SerializeField]
    private RectTransform lineRight;
    [SerializeField]
    private RectTransform lineBottom;

    public void Init(uint width, uint height)
    {
        float topY = height * 0.5f;
        // Unary minus on a uint gives a long in C#, so leftX comes out negative.
        float leftX = -width * 0.5f;
        float bottomY = -height * 0.5f;
        float rightX = width * 0.5f;

        float horizontalLength = width - 200;
        float verticalLength = height - 200;

        cornerTopLeft.localPosition = new Vector3(leftX, topY, 0);
        cornerTopRight.localPosition = new Vector3(rightX, topY, 0);
        cornerBottomLeft.localPosition = new Vector3(leftX, bottomY, 0);
        cornerBottomRight.localPosition = new Vector3(rightX, bottomY, 0);

        lineTop.localPosition = new Vector3(0, topY, 0);
        lineLeft.localPosition = new Vector3(leftX, 0, 0);
        lineRight.localPosition = new Vector3(rightX, 0, 0);
        lineBottom.localPosition = new Vector3(0, bottomY, 0);

        lineTop.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, horizontalLength);
        lineBottom.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, horizontalLength);
        lineLeft.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, verticalLength);
        lineRight.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, verticalLength);
    }
}
