/*
 * Opens and closes a review panel over the main menu. The first call to DisplayingPanelOnScreen
 * hides the play button and any completion-notification objects found by name, then shows the
 * panel. The next call, or cancelBtn, shows those objects again and hides the panel. The hidden
 * objects are kept in fields because GameObject.Find returns only active objects, so once hidden
 * they could not be found by name again.
 */
using UnityEngine;

public class RatingPurposeScript : MonoBehaviour {

    /// <summary>
    /// Each of these stays null if its object was not active when it was looked up; null ones are
    /// skipped when restoring.
    /// </summary>
    private GameObject playButton,notificationText1, notificationText2,notificationText3, notificationImage , photoOfCharacter;
    public GameObject panelForReview;


    /// <summary>
    /// True while the panel is open; it decides whether the next DisplayingPanelOnScreen call opens
    /// or closes it.
    /// </summary>
    private bool toggleReviewButton;

	// Use this for initialization
	void Start () {

        // Looked up once in Start, so the play button has to be active at that moment to be hidden
        // and restored later.
        playButton = GameObject.Find("MainMenu/MainPlayButton");
        panelForReview.SetActive(false);

	}
	
	public void DisplayingPanelOnScreen() {

        if (!toggleReviewButton)
        {
            if (playButton != null)
            {
                playButton.SetActive(false);
            }
            // These lookups repeat on every opening; if an object is not found now, its field
            // keeps the reference from an earlier opening.
            if (GameObject.Find("CompleteNotification") != null)
            {
                notificationImage = GameObject.Find("CompleteNotification");
                notificationImage.SetActive(false);
            }
            if (GameObject.Find("CompleteNotificationText") != null)
            {
                notificationText1 = GameObject.Find("CompleteNotificationText");
                notificationText1.SetActive(false);
            }
            if (GameObject.Find("CompleteNotificationText2") != null)
            {
                notificationText2 = GameObject.Find("CompleteNotificationText2");
                notificationText2.SetActive(false);
            }
            if (GameObject.Find("CompleteNotificationText3") != null)
            {
                notificationText3 = GameObject.Find("CompleteNotificationText3");
                notificationText3.SetActive(false);
            }
            if (GameObject.Find("PhotoOfBoyFrame") != null)
            {
                photoOfCharacter = GameObject.Find("PhotoOfBoyFrame");
                photoOfCharacter.SetActive(false);
            }
            panelForReview.SetActive(true);
            toggleReviewButton = true;
        }

        else if (toggleReviewButton)
        {
            if (playButton != null)
            {
                playButton.SetActive(true);
            }
            if (notificationImage != null)
            {
                notificationImage.SetActive(true);
            }
            if (notificationText1 != null)
            {
                notificationText1.SetActive(true);
            }
            if (notificationText2 != null)
            {
                notificationText2.SetActive(true);
            }
            if (notificationText3 != null)
            {
                notificationText3.SetActive(true);
            }
            if (photoOfCharacter != null)
            {
                photoOfCharacter.SetActive(true);
            }
            panelForReview.SetActive(false);
            toggleReviewButton = false;
        }

    }

    /// <summary>
    /// Closes the panel like the second branch above and clears the toggle, so the next
    /// DisplayingPanelOnScreen call opens it; if the panel is already closed, it only re-activates
    /// the stored objects.
    /// </summary>
    public void cancelBtn() {

        if (playButton != null)
        {
            playButton.SetActive(true);
        }
        if (notificationImage != null)
        {
            notificationImage.SetActive(true);
        }
        if (notificationText1 != null)
        {
            notificationText1.SetActive(true);
        }
        if (notificationText2 != null)
        {
            notificationText2.SetActive(true);
        }
        if (notificationText3 != null)
        {
            notificationText3.SetActive(true);
        }
        if (photoOfCharacter != null)
        {
            photoOfCharacter.SetActive(true);
        }

        panelForReview.SetActive(false);
        toggleReviewButton = false;
    }


}
