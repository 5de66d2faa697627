/*
 * Sets up one snake body segment's sprite, halo colour and draw order, then changes its look as
 * the snake changes. SetSnakeState shows the shadow in normal state and the halo while dashing,
 * and Die is final. SetHaloState dims or lights the halo by the segment's index. After OnDead,
 * Update fades the body out a little each frame.
 */
using Framework;
using UnityEngine;

public class BodyController : MonoBehaviour
{
	public int index;
	public uint snakeID;
	public float lastMoveDis;
    public BodyController prevBody;
    public Vector3 curPos;
	public Vector3 curDir;
	public bool isStopped;
	public float gap;

	[SerializeField]
	private SpriteRenderer bodySpr;

	[SerializeField]
	private SpriteRenderer shadowSprRenderer;

	[SerializeField]
	private SpriteRenderer haloSpriteRenderer;
	
	private float originAlpha;
	
	private bool isDead;

	private Color curSprColor = Color.white;

	private float fadeSpeed = 1;

	private SnakeState curSnakeState = SnakeState.Normal;

	public void Init(Sprite spr, string dashColor, int order)
	{
		bodySpr.sprite = spr;

		haloSpriteRenderer.color = ColorTranslateTool.HexToColor(dashColor);

		// Keep the halo's alpha from the hex colour so SetHaloState can put it back after dimming.
		originAlpha = haloSpriteRenderer.color.a;

		SetOrder(order);
	}

	public void SetOrder(int order)
	{
		bodySpr.sortingOrder = order;
		
		// The shadow sits five sorting orders below its body, so it always draws behind it.
		shadowSprRenderer.sortingOrder = order - 5;
	}
	public void OnDead(float speed)
	{
		isDead = true;
		fadeSpeed = speed;
	}
	
	private void Update()
	{
		if (isDead && gameObject.activeInHierarchy)
		{
			// Each frame closes a deltaTime*fadeSpeed fraction of the gap to zero. The alpha nears
			// zero but never quite reaches it, and the colour starts from opaque white.
			curSprColor.a = Mathf.Lerp(curSprColor.a, 0, Time.deltaTime * fadeSpeed);
			bodySpr.color = curSprColor;
		}
	}

	public void SetHaloState(int totalBodyCount, int count)
	{
		Color fc = haloSpriteRenderer.color;

		if (ShowFunc(index, count) == 0)
		{
			fc.a = 0.1f;
		}
		else
		{
			fc.a = originAlpha;
		}
		haloSpriteRenderer.color = fc;
	}

	/// <summary>
	/// Splits indices into repeating groups of ten, shifted by N: offsets 0–4 give 1 (lit) and
	/// offsets 5–9 give 0 (dimmed). For example, index 3 and N 5 give -2, then (10-2)%10 = 8, so
	/// the result is 0. Index 7 and N 5 give 2, so the result is 1.
	/// </summary>
	private int ShowFunc(int index ,int N)
	{
		int num = 0;
		if (index - N < 0)
		{
			num = (10 - Mathf.Abs((Mathf.Abs(index - N) % 10))) % 10;
		}
		else
		{
			num = (index - N) % 10;
		}
		if (num > 4)
		{
			return 0;
		}
		return 1;		
	}

	public void SetSnakeState(uint state)
	{
		// Once dead, later calls can't revive the segment's shadow or halo.
		if (curSnakeState == SnakeState.Die)
		{
			return;
		}

		curSnakeState = (SnakeState)state;

		bool isShadowActive = false;
		bool isHaloActive = false;

		switch (curSnakeState)
		{
		case SnakeState.Normal:
			isShadowActive = true;
			isHaloActive = false;
			break;
		case SnakeState.Dash:
			isShadowActive = false;
			isHaloActive = true;
			break;
		case SnakeState.Die:
			isShadowActive = false;
			isHaloActive = false;
			break;
		}
		
		if (null != shadowSprRenderer)
		{
			shadowSprRenderer.gameObject.SetActive(isShadowActive);
		}
		if (null != haloSpriteRenderer)
		{
			haloSpriteRenderer.gameObject.SetActive(isHaloActive);
		}
	}
}
