/*
 * Plays one background clip picked by index from an inspector list, starting with the first in
 * Start. Each time the clip or the setting changes, it starts or stops playback to match the
 * global music switch.
 */
using UnityEngine;
using System.Collections.Generic;

public class BgmManager : SingletonMonoBehavior<BgmManager>
{
    public List<AudioClip> bgms = new List<AudioClip>();
    private AudioSource bgm;

    void Start()
    {
        bgm = GetComponent<AudioSource>();
        OnSelectBGM(0);
    }

    public void OnSelectBGM(int value)
    {
        // An index outside bgms throws from the list indexer before playback is touched.
        bgm.clip = bgms[value];
        if (GlobalSetting.IsOpenMusic)
        {
            bgm.Play();
        }
        else
        {
            bgm.Stop();
        }
    }

    public void OnSettingChange()
    {
        if (GlobalSetting.IsOpenMusic)
        {
            bgm.Play();
        }
        else
        {
            bgm.Stop();
        }
    }

    public void SetVolume(float v)
    {
        bgm.volume = v;
    }
}
