/*
 * Walks the menu flow through command scripts: the main menu at start, the character selection it
 * opens, the zoom into one of four patients and that patient's play screen, and the way back by
 * previous buttons or the Escape key. Tests check objects with Find, the text returned by New and
 * Play, and the clips on the SoundManager audio sources. AssertBackAtTheSelection is shared by
 * both return tests.
 */
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
    // The selection screen is back with the patient in its slot, every patient tappable, and the play screen gone.
    static void AssertBackAtTheSelection(int patient, string slot)
    {
        Assert.Null(Find("MainGamePlayPanelForCharacter" + patient + "(Clone)"));
        Assert.Null(Find("MainMenu"));
        // A returned patient must have its slot position, scale (25, 25, 0) and rotation 8, the
        // pose char2 shows on first entry.
        Assert.Contains($"char{patient} pos={slot} scale=(25, 25, 0) rot=8 ", Play("show char" + patient));
        for (int i = 1; i <= 4; i++) Assert.True(Find("char" + i).GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void StartShowsTheMainMenuWithMusicAndAdsInitialised()
    {
        string output = New("show MainMenu", "show Consent");
        Assert.Contains("Ads initialised", output);
        foreach (var button in new[] { "MainPlayButton", "SoundButton", "Facebook", "MoreApp1", "MoreApp5", "RateUs", "googleReviewMainButton", "Help" })
            Assert.Contains("  " + button + " pos=", output);
        Assert.Contains("MuteIcon inactive", output);
        Assert.Contains("GDPRPopup inactive", output);
        var music = Find("SoundManager/Music").GetComponent<AudioSource>();
        Assert.Equal("backGroundMusic", music.clip.name);
        Assert.True(music.isPlaying && music.loop);
        Assert.Null(Find("ReviewPanel"));
        Assert.Null(Find("SendReview"));
    }

    [Fact]
    public void PlayOpensTheCharacterSelectionWithTheButtonSound()
    {
        // The second tap on MainPlayButton comes after the menu is gone, so the output must report
        // it as cannot tap.
        string output = New("tap MainMenu/MainPlayButton", "show char2", "tap MainMenu/MainPlayButton");
        Assert.Null(Find("MainMenu"));
        Assert.NotNull(Find("UI Root/MainCharacterSelectionPanel(Clone)"));
        Assert.Contains("char2 pos=(100, 100, 0) scale=(25, 25, 0) rot=8", output);
        var effects = Find("SoundManager/Effects").GetComponent<AudioSource>();
        Assert.Equal("button", effects.clip.name);
        Assert.True(effects.isPlaying);
        Assert.Contains("cannot tap MainMenu/MainPlayButton", output);
    }

    [Fact]
    public void PickingTheThirdPatientZoomsItWithItsSoundAndOpensItsPlayScreen()
    {
        // Tapping char1 after choosing char3 is refused, since picking a patient disables every
        // collider, as checked below.
        string output = New("tap MainMenu/MainPlayButton", "tap char3", "tap char1");
        Assert.Contains("cannot tap char1", output);
        Assert.NotNull(Find("Caption3"));
        Assert.Null(Find("Caption1"));
        for (int i = 1; i <= 4; i++)
        {
            Assert.False(Find("char" + i).GetComponent<BoxCollider>().enabled);
            // The chosen patient and its background are drawn at orders 4 and 3, above the others
            // at 2 and -2.
            Assert.Equal(i == 3 ? 4 : 2, Find("char" + i).GetComponent<SpriteRenderer>().sortingOrder);
            Assert.Equal(i == 3 ? 3 : -2, Find("char" + i + "/char" + i + "bg").GetComponent<SpriteRenderer>().sortingOrder);
        }
        var voice = Find("SoundManager/Voice").GetComponent<AudioSource>();
        Assert.True(voice.isPlaying && voice.clip.name == "gorillaSound");
        // After 1.1 seconds char3 sits at (0, -65, 0) with scale 55; three more seconds, 4.1 in
        // all, bring up its play screen.
        Assert.Contains("char3 pos=(0, -65, 0) scale=(55, 55, 1) rot=0 ", Play("wait 1.1", "show char3"));
        Play("wait 3");
        Assert.NotNull(Find("UI Root/MainGamePlayPanelForCharacter3(Clone)"));
        Assert.Null(Find("MainCharacterSelectionPanel(Clone)"));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(4)]
    public void PickingAnotherPatientOpensItsOwnPlayScreenSilently(int patient)
    {
        New("tap MainMenu/MainPlayButton", "tap char" + patient, "wait 4.2");
        Assert.NotNull(Find("MainGamePlayPanelForCharacter" + patient + "(Clone)"));
        // Exactly one of the four play screens exists, so a pick opens only that patient's screen.
        Assert.Single(new[] { 1, 2, 3, 4 }, n => Find("MainGamePlayPanelForCharacter" + n + "(Clone)") != null);
        // Unlike char3, these patients leave the Voice source silent.
        Assert.False(Find("SoundManager/Voice").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void PreviousButtonReturnsToTheMainMenuFromSelectionAndToTheSelectionFromPlay()
    {
        New("tap MainMenu/MainPlayButton", "tap PreviousButton");
        Assert.NotNull(Find("MainMenu"));
        Assert.Null(Find("MainCharacterSelectionPanel(Clone)"));

        Play("tap MainMenu/MainPlayButton", "tap char1", "wait 4.2", "tap MainGamePlayPanelForCharacter1(Clone)/PreviousButton");
        // char1 must come back to its own slot at (-100, 100, 0), not to the spot it zoomed to.
        AssertBackAtTheSelection(1, "(-100, 100, 0)");
        Play("tap char4", "wait 4.2");
        Assert.NotNull(Find("MainGamePlayPanelForCharacter4(Clone)"));

        // Each selection panel copy has its own button list, so one tap goes back once.
        Play("tap MainGamePlayPanelForCharacter4(Clone)/PreviousButton", "tap PreviousButton", "tap MainMenu/MainPlayButton");
        // One onClick entry shows the panel rebuilt from the main menu did not pick up handlers
        // from earlier visits.
        Assert.Single(Find("PreviousButton").GetComponent<UIEventTrigger>().onClick);
        Play("tap PreviousButton");
        Assert.NotNull(Find("MainMenu"));
        var music = Find("SoundManager/Music").GetComponent<AudioSource>();
        // Going back to the main menu leaves the background music playing.
        Assert.True(music.isPlaying && music.clip.name == "backGroundMusic");
    }

    [Fact]
    public void EscapeReturnsToTheMainMenuFromSelectionAndToTheSelectionFromPlay()
    {
        New("tap MainMenu/MainPlayButton", "key Escape");
        Assert.NotNull(Find("MainMenu"));
        Assert.Null(Find("MainCharacterSelectionPanel(Clone)"));

        Play("tap MainMenu/MainPlayButton", "tap char2", "wait 4.2", "key Escape");
        AssertBackAtTheSelection(2, "(100, 100, 0)");
        // A second Escape from the selection goes on to the main menu.
        Play("key Escape");
        Assert.NotNull(Find("MainMenu"));
        Assert.Null(Find("MainCharacterSelectionPanel(Clone)"));
    }
}
