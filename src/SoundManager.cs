/*
 * Plays all game audio and is reached by other scripts through the static instance. audioSource1
 * carries the looping background music and the win sound. audioSource2 carries tool and button
 * effects, so each new effect replaces the clip already there, and audioSource3 carries the
 * gorilla sound. Every playing method checks isSounPlay first. Update applies the flag each frame
 * by setting the first two sources to full or zero volume and showing the mute button only while
 * sound is off.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so callers need this object's Start to have run before they use it.
    /// </summary>
    public static SoundManager instance;

    public AudioClip backGroundMusic , buttonClick, brushSound,drill,chocolateRemoval,sprinkle,applyBraces,salivaCleaner, injectionOnFungus,removingBlackTeeth,
        gameCompleteSound,lightSwitch, gorillaSound,button,click ;
    public AudioSource audioSource1,audioSource2,audioSource3;

    public GameObject muteBtn;
    /// <summary>
    /// Turning this off does not stop playback: Update mutes audioSource1 and audioSource2 by
    /// volume, leaves audioSource3 alone, and the play methods skip their clips.
    /// </summary>
    public  bool isSounPlay = true; 
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        backGroundMusicPlay();
    }

    public void backGroundMusicPlay()
    {
        // If sound is off at Start, the music does not begin until this method is called again.
        if (isSounPlay)
        {
            audioSource1.clip = backGroundMusic;                                                                        //play backGroundMusic
            audioSource1.Play();
            audioSource1.loop = true;
        }
    }

    public void PlayClickSound()
    {
        if (isSounPlay)
        {
            audioSource2.clip = click;
            audioSource2.Play();
            audioSource2.loop = false;
        }
    }

    public void GorillaSoundOnAudioSpurce3()
    {
        if (isSounPlay)
        {
            audioSource3.clip = gorillaSound;
            audioSource3.Play();
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (isSounPlay)
        {
            audioSource1.volume = 1f;
            audioSource2.volume = 1f;
            muteBtn.SetActive(false);
        }
        else
        {
            audioSource1.volume = 0f;
            audioSource2.volume = 0f;
            muteBtn.SetActive(true);
        }
         
    }

    public void BrushSound()
    {
        if (isSounPlay)
        {
            audioSource2.clip = brushSound;
            audioSource2.loop = false;
            audioSource2.Play();
        }
    }

    public void ButtonSound()
    {
        if (isSounPlay)
        {
            audioSource2.clip = button;
            audioSource2.loop = false;
            audioSource2.Play();
        }
    }

    public void LightSwitchSound()
    {
        if (isSounPlay)
        {
            audioSource2.clip = lightSwitch;
            audioSource2.loop = false;
            audioSource2.Play();
        }
    }
    public void MedicalDrillSound()
    {
        if (isSounPlay)
        {
            audioSource2.clip = drill;
            // The drill is the only audioSource2 effect set to loop; loopingCancel or
            // StopSoundOnTools clear the flag so it ends after the current pass.
            audioSource2.loop = true;
            audioSource2.Play();
        }
    }

		public void loopingCancel(){
				audioSource2.loop = false;
		}
    public void RemovingChocolate()
    {
        if (isSounPlay)
        {
            audioSource2.clip = chocolateRemoval;
            audioSource2.loop = false;
            audioSource2.Play();
        }
    }

    public void SprayingOnProblems()
    {
        if (isSounPlay)
        {
            audioSource2.clip = sprinkle;
            audioSource2.loop = false;
            audioSource2.Play();
        }
    }

    /// <summary>
    /// Plays the same sprinkle clip as SprayingOnProblems.
    /// </summary>
    public void SprayingOnProblemsFromwhitener()
    {
        if (isSounPlay)
        {
            audioSource2.clip = sprinkle;
            audioSource2.loop = false;
            audioSource2.Play();
        }
    }

    public void BracesApplying()
    {
        if (isSounPlay)
        {
            audioSource2.clip = applyBraces;
            audioSource2.loop = false;
            audioSource2.Play();
        }
    }

    public void SalivaCleaning()
    {
        if (isSounPlay)
        {
            audioSource2.clip = salivaCleaner;
            audioSource2.loop = false;
            audioSource2.Play();
        }
    }

    public void FungusSolvingByInjection()
    {
        if (isSounPlay)
        {
            audioSource2.clip = injectionOnFungus;
            audioSource2.loop = false;
            audioSource2.Play();
        }
    }

    public void RemovingBlackTeeth()
    {
        if (isSounPlay)
        {
            audioSource2.clip = removingBlackTeeth;
            audioSource2.loop = false;
            audioSource2.Play();
        }
    }

    public void WinningSound()
    {
        if (isSounPlay)
        {
						// The music stops first because the win clip reuses audioSource1 and does
						// not loop, so the music stays off afterwards.
						audioSource1.Stop ();
            audioSource1.clip = gameCompleteSound;
            audioSource1.loop = false;
            audioSource1.Play();
        }
    }

    /// <summary>
    /// Like loopingCancel, it only clears looping, and the current clip plays to its end.
    /// </summary>
    public void StopSoundOnTools() {
        audioSource2.loop = false;

    }
		public void ButtonClick()
		{
				if (isSounPlay)
				{
						// PlayOneShot on this object's AudioSource does not change that source's
						// assigned clip, so a click can overlap the effect already playing there.
						gameObject.GetComponent<AudioSource>().PlayOneShot(buttonClick);
				}
		}
}
