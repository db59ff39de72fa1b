/*
 * Counts a character's solved problems reported through IncreaseCountByOne. When the count reaches
 * seven it ends the level one second later: it hides the tools and the character, shows the
 * game-over objects, plays the win sound and shows an interstitial ad.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using TMPro;
using UnityEngine.Advertisements;

public class GameOverScriptChar3 : MonoBehaviour {

	public static GameOverScriptChar3 instance;
	public GameObject gameOverThings;
	public GameObject tools;
    public GameObject characterAndItsProbs;
	public int countProblems=0;
	// Use this for initialization
	void Start ()
    {
		instance = this;
		gameOverThings.SetActive (false);


	} 

	public void IncreaseCountByOne(){
		countProblems++;
	}

	public void Update(){


		// Raising the count to 8 right after scheduling stops this test from matching again, so
		// Gameovering is scheduled only once.
		if (countProblems == 7) {
			Invoke ("Gameovering", 1f);
			countProblems++;
		}
	}

	void InterstitialClosed()
	{
		Debug.Log ("Interstitial closed -> Resume Game ");
	}

    void Gameovering() {
        tools.SetActive(false);
        gameOverThings.SetActive(true);
        characterAndItsProbs.SetActive(false);
		SoundManager.instance.WinningSound ();
		Advertisements.Instance.ShowInterstitial(InterstitialClosed);
	}

}
