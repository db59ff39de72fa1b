using UnityEngine;

public class GameOverScriptChar1 : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so it refers to the most recently started instance.
    /// </summary>
    public static GameOverScriptChar1 instance;
    public GameObject gameOverThings;
    public GameObject tools;
    public GameObject characterAndItsProbs;
    public int countProblems;
    void Start()
    {
        instance = this;
        // Win UI stays hidden until Gameovering runs.
        gameOverThings.SetActive(false);
    }
    public void IncreaseCountByOne()
    {
        countProblems = countProblems + 1;
    }
    // Update is called once per frame
    public void Update()
    {
        // Eight fixed problems end this level. The count is raised to 9 at once so the win
        // sequence is scheduled only once.
        if(countProblems == 8)
        {
            Invoke("Gameovering", 1f);
            countProblems = countProblems + 1;
        }
    }

    void InterstitialClosed()//called when interstial ad closes. call this function mostly at last, since interstial ad closure resumes the game
    {
        Debug.Log("Interstitial closed -> Resume Game ");
    }
    void Gameovering()
    {
        tools.SetActive(false);
        gameOverThings.SetActive(true);
        characterAndItsProbs.SetActive(false);
        SoundManager.instance.WinningSound();
        // The ad is shown last, after the win screen and sound are already in place.
        Advertisements.Instance.ShowInterstitial(InterstitialClosed);
    }
}
