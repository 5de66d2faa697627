/*
 * Samples the frame rate over half-second windows of unscaled time. It writes that rate, the
 * target frame rate and the heartbeat ping in milliseconds into a label, colored green above 20
 * FPS and red otherwise. One StringBuilder, created in Start, is reused for every update.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class ShowFPS : MonoBehaviour 
{
	[SerializeField]
	private Text label;
	private float updateInterval = 0.5F;  

    private float targetFPS = 20;

	private float timer;
    private int frames;
	private int curFPS;

	private StringBuilder stringBuilder;

	private void Start() 
    {  
		this.stringBuilder = new StringBuilder(100);
	}  

	private void Update() 
    {  
        frames++;  
        // Unscaled time keeps the measurement real-time even when Time.timeScale is changed.
        timer += Time.unscaledDeltaTime;  
    
        if (timer > updateInterval)  
        {  
            // For example, 31 frames over 0.52 s gives 59.6, truncated to 59; both counters then
            // reset to open a fresh window.
            curFPS = (int)(frames / timer);
            frames = 0;
            timer = 0;

			if (null != this.label)
            {
                // The comparison is strict, so exactly 20 FPS shows red.
                if (curFPS > this.targetFPS)
                {
                    this.label.color = Color.green;
                }
                else
                {
                    this.label.color = Color.red;
                }

				this.Clear(this.stringBuilder);
				this.stringBuilder.Append(" FPS : ");
				this.stringBuilder.Append(curFPS);
				this.stringBuilder.Append(".");
				this.stringBuilder.Append(Application.targetFrameRate);
				this.stringBuilder.Append(".");
                // The ping is held in seconds and truncated to whole milliseconds, so 0.0456
                // becomes 45.
                this.stringBuilder.Append((int)(HeartBeatManager.Instance.pingDeley * 1000));
				this.label.text = this.stringBuilder.ToString();
            }
        }  
	}

	public void Clear(StringBuilder string_builder)
	{
		// The builder is emptied, padded with spaces up to its Capacity, then emptied again, so it
		// always ends with Length 0.
		string_builder.Length = 0;
		for (int count = 0; count < string_builder.Capacity; count++)
		{
			string_builder.Append(' ');
		}
		string_builder.Length = 0;
	}
}
