/*
 * Checks the rating flow from the main menu: RateUs toggling the review panel, the review prompt
 * that hides parts of the menu until Later is tapped, and how the chosen star count picks between
 * a feedback mail and the store link. Star reads the sprite of star n so a whole row can be
 * compared at once.
 */
using UnityEngine;
using Xunit;
using static Game;

public class ReviewTests
{
    [Fact]
    public void RateUsTogglesTheReviewPanelAndCancelClosesIt()
    {
        New("tap MainMenu/RateUs");
        Assert.Null(Find("MainMenu/MainPlayButton"));
        Assert.NotNull(Find("UI Root/ReviewPanel"));
        // The rate button stays hidden until a star is picked.
        Assert.Null(Find("ReviewPanel/RateButton"));
        Play("tap ReviewPanel/Cancel");
        Assert.NotNull(Find("MainMenu/MainPlayButton"));
        Assert.Null(Find("ReviewPanel"));
        // Cancel leaves the SendReview prompt on screen.
        Assert.NotNull(Find("SendReview"));

        Play("tap MainMenu/RateUs");
        Assert.NotNull(Find("ReviewPanel"));
        Play("tap MainMenu/RateUs");
        Assert.Null(Find("ReviewPanel"));
        Assert.NotNull(Find("MainMenu/MainPlayButton"));
    }

    [Fact]
    public void ReviewPromptOpensThePanelAndLaterPutsTheMenuBack()
    {
        Assert.Contains("avtivated", New("tap MainMenu/googleReviewMainButton"));
        Assert.NotNull(Find("SendReview"));
        Assert.Null(Find("MainMenu/Help"));
        Assert.Null(Find("MainMenu/googleReviewMainButton"));
        Play("tap SendReview");
        Assert.NotNull(Find("ReviewPanel"));
        Play("tap ReviewPanel/Later");
        Assert.Null(Find("SendReview"));
        Assert.Null(Find("ReviewPanel"));
        Assert.NotNull(Find("MainMenu/Help"));
        Assert.NotNull(Find("MainMenu/googleReviewMainButton"));
        Assert.NotNull(Find("MainMenu/MainPlayButton"));
    }

    static string Star(int n) => Find("ReviewPanel/" + n).GetComponent<SpriteRenderer>().sprite.name;

    [Fact]
    public void LowRatingMailsFeedbackAndHighRatingOpensTheStoreLink()
    {
        New("tap MainMenu/RateUs", "tap ReviewPanel/2");
        Assert.Equal("button-feedback", Find("ReviewPanel/RateButton").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(new[] { "star-on", "star-on", "star-off", "star-off", "star-off" }, new[] { Star(1), Star(2), Star(3), Star(4), Star(5) });
        // Carriage returns are stripped so splitting on line feeds works for any line ending;
        // indexes 1 and 3 hold the URLs of the two taps, which must match.
        string[] mails = Play("tap ReviewPanel/RateButton", "tap ReviewPanel/RateButton").Replace("\r", "").Split('\n');
        Assert.StartsWith("OpenURL: mailto:feedback@example.com?subject=", mails[1]);
        Assert.Contains("&body=Please+share+your+valuable+feedback", mails[1]);
        // No raw space may appear in the URL, so subject and body are form encoded, with spaces as
        // plus signs.
        Assert.DoesNotContain(" ", mails[1].Substring("OpenURL: ".Length));
        Assert.Equal(mails[1], mails[3]);

        // Four stars switch the button to the rate sprite and turn stars 1 to 4 on.
        Play("tap ReviewPanel/4");
        Assert.Equal("button-rate", Find("ReviewPanel/RateButton").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(new[] { "star-on", "star-on", "star-on", "star-on", "star-off" }, new[] { Star(1), Star(2), Star(3), Star(4), Star(5) });
        Assert.Contains("OpenURL: \n", Play("tap ReviewPanel/RateButton").Replace("\r", ""));
    }
}
