using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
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
        string output = New("tap MainMenu/MainPlayButton", "show char2", "tap MainMenu/MainPlayButton");
        Assert.Null(Find("MainMenu"));
        Assert.NotNull(Find("UI Root/MainCharacterSelectionPanel(Clone)"));
        Assert.Contains("char2 pos=(100, 100, 0) scale=(25, 25, 0) rot=8", output);
        var effects = Find("SoundManager/Effects").GetComponent<AudioSource>();
        Assert.Equal("button", effects.clip.name);
        Assert.True(effects.isPlaying);
        Assert.Contains("cannot tap MainMenu/MainPlayButton", output);
    }
}
