/*
 * Shows connection quality as one of three signal sprites, with a separate bad-connection image
 * for the worst band. The sprite set depends on reachability: net1Sprites is used when Unity
 * reports ReachableViaLocalAreaNetwork, and net2Sprites is used otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleNetStateUI : MonoBehaviour
{
    [SerializeField]
    private Image net1Image;
    [SerializeField]
    private Image badImage;

    public Sprite[] net1Sprites;
    public Sprite[] net2Sprites;

	/// <summary>
	/// Bands are: below 100 uses index 0; 100 to 199 uses index 1; 200 and above uses index 2 and
	/// also shows badImage. For example, 150 on a local network picks net1Sprites[1]. Each array
	/// needs at least three sprites.
	/// </summary>
	public void RefreshState(int deley)
    {
        if (deley < 100)
        {
            badImage.gameObject.SetActive(false);
            if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                net1Image.sprite = net1Sprites[0];
			}
            else
            {
				net1Image.sprite = net2Sprites[0];
            }
        }
        else if (deley < 200)
        {
            badImage.gameObject.SetActive(false);
            if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                net1Image.sprite = net1Sprites[1];
			}
            else
            {
				net1Image.sprite = net2Sprites[1];
            }
        }
        else 
        {
            badImage.gameObject.SetActive(true);
            if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                net1Image.sprite = net1Sprites[2];
			}
            else
            {
				net1Image.sprite = net2Sprites[2];
            }
        }
    }
}
