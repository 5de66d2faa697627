/*
 * Shows a snake head sprite and builds its eyes by cloning a hidden template. It turns the pupils
 * toward a given angle and fades the head and eyes together after OnDead. SetEyes must run before
 * the fade or pupil code has any eyes to act on.
 */
using Framework;
using System.Collections.Generic;
using UnityEngine;

public class HeadController : MonoBehaviour
{
    public GameObject eyeTemplate;
    [SerializeField]
    private SpriteRenderer headSpr;
    [SerializeField]
    private GameObject shadowObj;
    private List<GameObject> eyesObjs = new List<GameObject>();
    private List<SpriteRenderer> eyesSprs = new List<SpriteRenderer>();
    private bool isDead;
    private float timer;
    private Color curSprColor = Color.white;
    private float fadeSpeed = 1;

    void Start()
    {
        eyeTemplate.SetActive(false);
    }

    public void SetPupilPos(float degree)
    {
        for (int i = 0; i < eyesObjs.Count; i++)
        {
            // Takes away the head's own z rotation, so the pupils point at the given angle and not
            // relative to the head. For example, an angle of 90 on a head turned 30 gives the eye
            // a local 60.
            eyesObjs[i].transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, degree - transform.localRotation.eulerAngles.z));
        }
    }

    public float GetRadis(float degress)
    {
        // Changes degrees to radians: 180 gives π.
        return degress * Mathf.PI / 180;
    }

	public void SetSprite(Sprite spr)
	{
		headSpr.sprite = spr;
	}

	public void OnDead(float speed)
	{
		isDead = true;
		fadeSpeed = speed;
        shadowObj.SetActive(false);
	}
	
	private void Update()
	{
		if (isDead)
		{
			curSprColor.a = Mathf.Lerp(curSprColor.a, 0, Time.deltaTime * fadeSpeed);

			headSpr.color = curSprColor;

			for (int i = 0; i < eyesSprs.Count; i++)
			{
				eyesSprs[i].color = curSprColor;
			}
		}
	}
	
	public void SetEyes(SkinModel skin, int skinID)
	{
		// Each call adds more eyes and does not remove earlier ones.
		for(int i=0;i < skin.eyesPosList.Count ; i ++)
		{
			GameObject eyeObj = Object.Instantiate(eyeTemplate);
			
			eyeObj.transform.SetParent(eyeTemplate.transform.parent);
			
			eyeObj.transform.localPosition = skin.eyesPosList[i];
			
			SpriteRenderer spr = eyeObj.GetComponentInChildren<SpriteRenderer>();
			
			spr.sprite = skin.eyeSpr;
			
			// Moves the pupil sprite out by eyeRadius on local x. Turning the eye object then
			// swings the pupil round a circle of that radius.
			spr.transform.localPosition = new Vector3(skin.eyeRadius, 0f, 0f);

			eyesSprs.Add(spr);
			
			// The clone copies the template's inactive state from Start, so it must be turned on
			// here.
			eyeObj.SetActive(true);
			
			eyesObjs.Add(eyeObj);
		}
	}
}
