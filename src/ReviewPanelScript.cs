/*
 * Swaps a send-review control with the level's navigation buttons. ActiveReviewPanel looks up and
 * caches the back, replay, play, KingDEMO and help objects, hides them and shows SendReview.
 * DeactivatateReviewButtonsFromDialogueBox, called from RateMe.OnDismiss, reverses this using the
 * cached references. It therefore needs ActiveReviewPanel to have run first; otherwise those
 * fields are null and only SendReview and toggleReview change.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReviewPanelScript : MonoBehaviour
{
    private GameObject BackButton;
    private GameObject RetryButton;
    private GameObject NextLevelButton;
    private GameObject stars;
    private GameObject KingDEMO;
    private GameObject help;
    private GameObject reviewStar1;
    private GameObject reviewStar2;
    private GameObject reviewStar3;
    private GameObject reviewStar4;
    private GameObject reviewStar5;
    private GameObject SendReviewButton;
    private GameObject dialogueBG;

    private void mainReviewButtonToggle()
    {

    }

    public GameObject toggleReview;
    
    private void Awake()
    {
        // GameObject.Find returns only active objects, so SendReview is looked up here while still
        // visible and kept for later reactivation.
        SendReviewButton = GameObject.Find("SendReview");
        if(SendReviewButton != null)
        {
            SendReviewButton.SetActive(false);
        }
    }
    
    public void DeactivatateReviewButtons()
    {
    }

    public void DeactivatateReviewButtonsFromDialogueBox()
    {
        // Requires SendReview to have been found in Awake.
        SendReviewButton.SetActive(false);

        if (BackButton != null)
        {
            BackButton.SetActive(true);
        }
        if (RetryButton != null)
        {
            RetryButton.SetActive(true);
        }

        if (NextLevelButton != null)
        {
            NextLevelButton.SetActive(true);
        }
        if (stars != null)
        {
            stars.SetActive(true);
        }
        if (KingDEMO != null)
        {
            KingDEMO.SetActive(true);
        }
        if (help != null)
        {
            help.SetActive(true);
        }
        // toggleReview comes from the inspector, or from ActiveReviewPanel when
        // googleReviewMainButton was active.
        toggleReview.SetActive(true);
    }

    public void ActiveReviewPanel()
    {
        Debug.Log("avtivated");

        SendReviewButton.SetActive(true);
        // References are cached before hiding because Find could not locate these objects once
        // they are inactive.
        BackButton = GameObject.Find("LevelFailPanelLayout/BackButton");
        RetryButton = GameObject.Find("LevelFailPanelLayout/ReplayButton");
        NextLevelButton = GameObject.Find("Play");
        KingDEMO = GameObject.Find("KingDEMO");
        help = GameObject.Find("Help");


        if (BackButton != null)
        {
            BackButton.SetActive(false);
        }
        if (RetryButton != null)
        {
            RetryButton.SetActive(false);
        }

        if (NextLevelButton != null)
        {
            NextLevelButton.SetActive(false);
        }
        if (stars != null)
        {
            stars.SetActive(false);
        }
        if (KingDEMO != null)
        {
            KingDEMO.SetActive(false);
        }
        if (help != null)
        {
            help.SetActive(false);
        }
        // Looked up only while it is active; otherwise the previous toggleReview value is kept.
        if (GameObject.Find("googleReviewMainButton") != null)
        {
            toggleReview = GameObject.Find("googleReviewMainButton");
            toggleReview.SetActive(false);
        }
    }

    public void reactiveReviewDialogue()
    {
        if(SendReviewButton != null)
        {
            SendReviewButton.SetActive(true);
        }
        
    }
}
