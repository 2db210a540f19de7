/*
 * Scene-level sound player. It registers itself as the static Instance in Awake and owns two child
 * AudioSources, one for hint sounds and one for pet sounds. Callers either pass a clip directly or
 * choose a channel and an index into the clip lists filled in the inspector. Each play call first
 * stops that channel's source.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 声音播放管理
/// </summary>
public class AudioController : MonoBehaviour
{
    public static AudioController Instance { get; private set; }

    /// <summary>
    /// 提示音声
    /// </summary>
    private AudioSource hintAudio;

    /// <summary>
    /// 宠物声音
    /// </summary>
    private AudioSource petAudio;

    /// <summary>
    /// 提示音声
    /// </summary>
    public List<AudioClip> audioClips = new List<AudioClip>();

    //宠物音效
    public List<AudioClip> petAudioClips = new List<AudioClip>();

    /// <summary>
    /// 休息结束提示
    /// </summary>
    public AudioClip TakeARestOverAC;

    private AudioController()
    {
    }

    private void Awake()
    {
        // Instance stays null until this Awake runs; a later AudioController's Awake would replace
        // it.
        AudioController.Instance = this;

        // Requires children named HintAudio and PetAudio, or the GetComponent call throws.
        hintAudio = transform.Find("HintAudio").GetComponent<AudioSource>();
        petAudio = transform.Find("PetAudio").GetComponent<AudioSource>();
    }


    public void PlayAudio(AudioClip ac)
    {
        hintAudio.Stop();

        // A null clip still stops the hint channel before the error is logged.
        if (ac != null)
        {
            hintAudio.PlayOneShot(ac);
        }
        else
        {
            Debug.LogError("PlayAudio ac==null");
        }
    }

    public void StopAudio()
    {
        hintAudio.Stop();
    }
    

    public enum AudioType
    {
        HintAudio, // 提示
        PetAudio, // 宠物
    }

    //播放声音
    public void PlayAudio(AudioType type, int index, bool isOpen = true)
    {
        // An index outside the chosen list makes the List indexer throw
        // ArgumentOutOfRangeException; with isOpen false the channel is only stopped.
        switch (type)
        {
            case AudioType.HintAudio:
                hintAudio.Stop();
                if (isOpen)
                    hintAudio.PlayOneShot(audioClips[index]);
                else
                    hintAudio.Stop();
                break;
            case AudioType.PetAudio:
                petAudio.Stop();
                if (isOpen)
                    petAudio.PlayOneShot(petAudioClips[index]);
                else
                    petAudio.Stop();
                break;
        }
    }
}
