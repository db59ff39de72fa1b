/*
 * Drives a star-rating prompt. Hovering a star lights that many stars and picks a button sprite.
 * Rating sends scores of two or fewer to a prefilled feedback email. Dismissing hands control back
 * to ReviewPanelScript, which restores the hidden level buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class RateMe : MonoBehaviour
{
    public SpriteRenderer BTSprite;

    public Sprite[] ButtonSpries;
    public SpriteRenderer[] StarSprites;
    public Sprite[] StarButtonSpries;

    public GameObject RateButton;

    public string BundleId;

    private int Starval;
    string email = "feedback@example.com";
    public string subject = "Crazy Dentist Feedback";
    public string body = "Please share your valuable feedback and suggestions so that we can improve the game.";

    /// <summary>
    /// The button sprite and the rate button stay hidden until the first star hover.
    /// </summary>
    void Start()
    {
        BTSprite.sprite = null;
        RateButton.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnStar(GameObject button)
    {
    }

    public void OnStarHover()
    {
        RateButton.SetActive(true);
        // The hovered star's object name must be its number, or int.Parse throws; hovering "3"
        // lights stars 0 to 2 and unlights star 3 onward.
        Starval = int.Parse(UIEventTrigger.current.name);
        if (Starval <= 2)
        {
            BTSprite.sprite = ButtonSpries[0];
        }
        else
        {
            BTSprite.sprite = ButtonSpries[1];
        }

        for (int i = 0; i < Starval; i++)
        {
            StarSprites[i].sprite = StarButtonSpries[1];
        }
        for (int i = Starval; i < StarSprites.Length; i++)
        {
            StarSprites[i].sprite = StarButtonSpries[0];
        }
    }

    public void OnRate()
    {
        // Starval is still 0 if no star was ever hovered, so that case also takes the email
        // branch.
        if (Starval <= 2)
        {
            subject = "Crazy Dentist Feedback";
            subject = WWW.EscapeURL(subject);

            body = "Please share your valuable feedback and suggestions so that we can improve the game.";
            body = WWW.EscapeURL(body);

            Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
        }
        else
        {
            Application.OpenURL("");
        }
    }

    public void OnDismiss()
    {
        FindObjectOfType<ReviewPanelScript>().DeactivatateReviewButtonsFromDialogueBox();
    }
}
