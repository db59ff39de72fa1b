/*
 * Checks the extras around the levels through Game's commands: the sound toggle and the volumes it
 * sets, the lamp, the eye blink, the outbound links, the ad consent popup and the fitted viewport
 * camera. Each test loads a scene with New and continues it with Play. It then checks objects
 * found by path and the printed output.
 */
using System.Reflection;
using UnityEngine;
using Xunit;
using static Game;

public class ExtrasTests
{
    /// <summary>
    /// Reads the volume of the AudioSource on the named child of SoundManager. Muted shows as 0 and
    /// sound on as 1 in the checks below.
    /// </summary>
    static float Volume(string source) => Find("SoundManager/" + source).GetComponent<AudioSource>().volume;

    [Fact]
    public void SoundButtonMutesAndUnmutesAndMutedSoundsDoNotStart()
    {
        New("tap MainMenu/SoundButton");
        Assert.NotNull(Find("MainMenu/MuteIcon"));
        Assert.Equal(0f, Volume("Music"));
        Assert.Equal(0f, Volume("Effects"));
        Play("tap MainMenu/MainPlayButton");
        // While muted, starting a game leaves the effects source silent, not merely quiet.
        Assert.False(Find("SoundManager/Effects").GetComponent<AudioSource>().isPlaying);

        // PreviousButton leads back to the main menu, so its sound button can be tapped again.
        Play("tap PreviousButton", "tap MainMenu/SoundButton");
        Assert.Null(Find("MainMenu/MuteIcon"));
        Assert.Equal(1f, Volume("Music"));
        Assert.Equal(1f, Volume("Effects"));
    }

    [Fact]
    public void LampSwitchesOffAndOnWithItsSound()
    {
        New("tap MainMenu/MainPlayButton", "tap char1", "wait 4.2", "tap MainGamePlayPanelForCharacter1(Clone)/Lamp");
        Assert.Null(Find("Lamp/Light"));
        Assert.NotNull(Find("Lamp/LampOff"));
        var effects = Find("SoundManager/Effects").GetComponent<AudioSource>();
        Assert.True(effects.isPlaying && effects.clip.name == "lightSwitch");
        Play("tap MainGamePlayPanelForCharacter1(Clone)/Lamp");
        Assert.NotNull(Find("Lamp/Light"));
        Assert.Null(Find("Lamp/LampOff"));
    }

    [Fact]
    public void EyesBlinkTwoSecondsAfterThePlayScreenOpens()
    {
        // 4.2 s bring up the play screen and 1.9 s more reach the blink. At that point exactly one
        // closed or half-open eye child must be under Eyes, and none 0.6 s later.
        New("tap MainMenu/MainPlayButton", "tap char4", "wait 4.2", "wait 1.9");
        var eyes = Find("forCharacter4/Eyes");
        Assert.Equal(1, eyes.transform.childCount);
        var blink = eyes.transform.GetChild(0);
        Assert.Contains(blink.name, new[] { "EyesClosed(Clone)", "EyesHalf(Clone)" });
        Assert.Equal(new Vector3(-0.001696887f, 1.35f, 0f), blink.localPosition);
        Play("wait 0.6");
        Assert.Equal(0, eyes.transform.childCount);
    }

    [Fact]
    public void FacebookAndPromoButtonsOpenTheirLinks()
    {
        string output = New("tap MainMenu/Facebook", "tap MainMenu/MoreApp1", "tap MainMenu/MoreApp2",
            "tap MainMenu/MoreApp3", "tap MainMenu/MoreApp4", "tap MainMenu/MoreApp5");
        Assert.Contains("OpenURL: https://sites.google.com/view/samplestudio", output);
        // Carriage returns are stripped so the newline after each link fixes where the match ends.
        // A printed link that only starts with the expected text, such as link10 for link1, would
        // not pass.
        for (int i = 1; i <= 5; i++) Assert.Contains("OpenURL: http://apps-portal.example/links/link" + i + "\n", output.Replace("\r", ""));
    }

    [Fact]
    public void ConsentPopupShowsWhenConsentWasNeverGiven()
    {
        // Clearing the private static instance field through reflection, then resetting the engine
        // and building only the consent scene, starts the consent check with no Advertisements
        // instance left from earlier tests.
        typeof(Advertisements).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Engine.Reset();
        Scene.Consent();
        string output = Play("wait 0.1");
        Assert.NotNull(Find("Consent/GDPRPopup"));
        Assert.DoesNotContain("Ads initialised", output);

        // A normal scene load afterwards initialises ads and shows no popup.
        Assert.Contains("Ads initialised", New());
        Assert.Null(Find("Consent/GDPRPopup"));
    }

    [Fact]
    public void ViewportCameraIsFittedToItsMarkers()
    {
        try
        {
            // Both x ranges are centred: 0.422 + 0.156/2 and 0.292 + 0.417/2 each give 0.5, while
            // the width follows the 400 by 600 screen. The finally block puts back 1280 by 720
            // because Screen is shared by all tests.
            string output = New("show ViewportCamera", "screen 400 600", "show ViewportCamera");
            Assert.Contains("ViewportCamera pos=(0, 0, 0) scale=(1, 1, 1) rot=0 rect=(0.422, 0.361, 0.156, 0.417) size=0.417", output);
            Assert.Contains("ViewportCamera pos=(0, 0, 0) scale=(1, 1, 1) rot=0 rect=(0.292, 0.361, 0.417, 0.417) size=0.417", output);
        }
        finally { Play("screen 1280 720"); }
    }
}
