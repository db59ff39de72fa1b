/*
 * Plays each of the four patients' levels through Game's commands and checks how the tools unlock
 * in turn. A locked tool is half transparent with its collider off until the problems before it
 * are treated. A tool treats only its own problems, and the last problem brings the win screen.
 * Open reaches a patient's play screen, Treat finishes problems one at a time, and the Assert
 * helpers check the unlocked and won states. All steps run in order on one shared scene, so each
 * depends on the state the one before left.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class LevelTests
{
    /// <summary>
    /// The 4 s wait lets the patient's play screen open before the given commands run. The patient
    /// number picks both the char button and the panel names used later.
    /// </summary>
    static string Open(int patient, params string[] commands) =>
        New(new[] { "tap MainMenu/MainPlayButton", "tap char" + patient, "wait 4" }.Concat(commands).ToArray());

    // Treats each problem with the tool, the drag held 3 s, then a second for the problem to go.
    static string Treat(string tool, params string[] problems) =>
        Play(problems.SelectMany(p => new[] { $"drag {tool} {p}", "wait 1" }).ToArray());

    /// <summary>
    /// Locked tools show alpha 0.5 and unlocked ones 1. A problem being worked fades below 1.
    /// </summary>
    static float Alpha(string path) => Find(path).GetComponent<SpriteRenderer>().color.a;

    /// <summary>
    /// An unlocked tool has its collider on, full alpha and a hint object for it under the
    /// patient's panel.
    /// </summary>
    static void AssertUnlocked(int patient, string tool)
    {
        Assert.True(Find(tool).GetComponent<BoxCollider>().enabled);
        Assert.Equal(1f, Alpha(tool));
        Assert.NotNull(Find($"MainGamePlayPanelForCharacter{patient}(Clone)/Hint{tool}(Clone)"));
    }

    /// <summary>
    /// The win removes the Tools and Character objects, switches the music to the completion clip,
    /// and shows an interstitial that closes again.
    /// </summary>
    static void AssertWon(int patient, string output)
    {
        string panel = $"MainGamePlayPanelForCharacter{patient}(Clone)";
        Assert.NotNull(Find(panel + "/GameOver/CompleteNotification"));
        Assert.Null(Find(panel + "/forCharacter" + patient + "/Tools"));
        Assert.Null(Find(panel + "/forCharacter" + patient + "/Character"));
        Assert.Equal("gameCompleteSound", Find("SoundManager/Music").GetComponent<AudioSource>().clip.name);
        Assert.Contains("Interstitial shown", output);
        Assert.Contains("Interstitial closed -> Resume Game ", output);
    }

    [Fact]
    public void LockedToolsCannotBeDraggedAndAToolLeavesOtherProblemsAlone()
    {
        // Both drags are refused and reported, since only GermCleaner is unlocked at the start of
        // level one.
        string output = Open(1, "drag ToothBrush left-plaque", "drag FoulCleaner green-foul");
        Assert.Contains("cannot drag ToothBrush", output);
        Assert.Contains("cannot drag FoulCleaner", output);
        Assert.Equal(0.5f, Alpha("ToothBrush"));
        AssertUnlocked(1, "GermCleaner");

        Treat("GermCleaner", "Germ1", "Germ2");
        // ToothBrush, unlocked by the two germs, leaves green-foul at full alpha. FoulCleaner
        // stays locked because the plaque is still there.
        Treat("ToothBrush", "green-foul");
        Assert.Equal(1f, Alpha("green-foul"));
        Assert.False(Find("FoulCleaner").GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void LevelOnePlaysToTheWinScreen()
    {
        // This is a short drag onto a problem the germ cleaner does not treat. The tool is checked
        // mid-way at local y -150.
        Open(1, "drag GermCleaner green-foul 0.2");
        Assert.Equal(-150f, Find("GermCleaner").transform.localPosition.y);
        // The wait lets the earlier drag end. A 2 s drag on Germ1 then fades it below 0.2 and adds
        // a sparkle while the germ is still there.
        Play("wait 1", "drag GermCleaner Germ1 2");
        Assert.True(Alpha("Germ1") < 0.2f);
        Assert.NotNull(Find("Germ1/Sparkle(Clone)"));
        Assert.True(Find("GermCleaner").transform.localPosition.y <= -150f);
        // After 2 s more the germ is gone, and the tool is back at (-225, -300) with sorting order
        // 5 and no spray left.
        Play("wait 2");
        Assert.Null(Find("Germ1"));
        var cleaner = Find("GermCleaner");
        Assert.Equal(new Vector3(-225, -300, 0), cleaner.transform.localPosition);
        Assert.Equal(5, cleaner.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Null(Find("Spray(Clone)"));

        Treat("GermCleaner", "Germ2");
        AssertUnlocked(1, "ToothBrush");
        // The germ cleaner's hint goes once the toothbrush is unlocked.
        Assert.Null(Find("HintGermCleaner(Clone)"));
        Treat("ToothBrush", "left-plaque", "rigth-plaque");
        AssertUnlocked(1, "FoulCleaner");
        Treat("FoulCleaner", "green-foul");
        AssertUnlocked(1, "ToothChocolatePlucker");
        // Half a second on the top candy starts its tween down to y -400, and 0.6 s later the
        // candy is gone.
        Play("drag ToothChocolatePlucker candy-top-teeth 0.5");
        Assert.True(Find("candy-top-teeth").transform.localPosition.y < 0);
        Assert.Equal(-400f, Find("candy-top-teeth").GetComponent<TweenPosition>().to.y);
        Play("wait 0.6");
        Assert.Null(Find("candy-top-teeth"));
        string output = Treat("ToothChocolatePlucker", "candy-bottom-teeth", "candy-bottom-teeth-2");
        // Eight problems were treated (two germs, two plaques, the foul and three candies), and
        // the win adds one more, giving 9.
        Assert.Equal(9, GameOverScriptChar1.instance.countProblems);
        AssertWon(1, output);
    }

    [Fact]
    public void LevelThreePlaysToTheWinScreen()
    {
        Open(3);
        Treat("GermCleaner", "Germ1", "Germ2");
        AssertUnlocked(3, "ToothWhitener");
        Play("drag ToothWhitener top-teethBAD 0.2");
        // 0.2 s of whitening puts a WhiteGoo under the character at this spot, and it goes within
        // the next second.
        Assert.Equal(new Vector3(-14.61022f, -100.6f, 0), Find("forCharacter3/Character/WhiteGoo(Clone)").transform.localPosition);
        Play("wait 1");
        Assert.Null(Find("WhiteGoo(Clone)"));
        Treat("ToothWhitener", "top-teethBAD", "bottom-right-teethBAD", "bottom-left-teethBAD");
        AssertUnlocked(3, "FoulCleaner");
        Treat("FoulCleaner", "green-foul");
        AssertUnlocked(3, "SalivaCleaner");
        string output = Treat("SalivaCleaner", "saliva");
        // Seven problems (two germs, three teeth, the foul and the saliva) plus the one the win
        // adds give 8.
        Assert.Equal(8, GameOverScriptChar3.instance.countProblems);
        AssertWon(3, output);
    }

    [Fact]
    public void LevelTwoPlaysToTheWinScreen()
    {
        // During the injection the tool's own sprite is hidden. 1.6 s later the fungus is gone and
        // the sprite shows again.
        Open(2, "drag FungusCleaner fungus-1 0.5");
        Assert.NotNull(Find("fungus-1/Injection(Clone)"));
        Assert.False(Find("FungusCleaner").GetComponent<SpriteRenderer>().enabled);
        Play("wait 1.6");
        Assert.Null(Find("fungus-1"));
        Assert.True(Find("FungusCleaner").GetComponent<SpriteRenderer>().enabled);
        Treat("FungusCleaner", "fungus-2");
        AssertUnlocked(2, "BlackTeethRemover");
        Play("drag BlackTeethRemover top-black-teeth 0.5");
        // The black tooth tweens down to y -537.2, with the plucker drawn over it at sorting order
        // 7.
        Assert.Equal(-537.2f, Find("top-black-teeth").GetComponent<TweenPosition>().to.y);
        Assert.True(Find("top-black-teeth").transform.localPosition.y < 0);
        Assert.Equal(7, Find("top-black-teeth/Plucker(Clone)").GetComponent<SpriteRenderer>().sortingOrder);
        Play("wait 0.6");
        Assert.Null(Find("top-black-teeth"));
        Treat("BlackTeethRemover", "bottom-black-teeth");
        AssertUnlocked(2, "Braces");
        // Unlocking the braces also brings bracesImage2 to full alpha.
        Assert.Equal(1f, Alpha("bracesImage2"));
        Treat("Braces", "top-teeth-braces");
        Assert.NotNull(Find("TopBrace"));
        // Once the top brace is placed, its target's collider is turned off so it cannot take a
        // brace again.
        Assert.False(Find("top-teeth-braces").GetComponent<BoxCollider>().enabled);
        Treat("Braces", "bottom-teeth-braces");
        Assert.NotNull(Find("BottomBrace"));
        AssertUnlocked(2, "SalivaCleaner");
        string output = Treat("SalivaCleaner", "saliva");
        // Two fungi, two black teeth, two braces and the saliva make seven, and the win adds one
        // for 8.
        Assert.Equal(8, GameOverScriptChar2.instance.countProblems);
        AssertWon(2, output);
    }

    [Fact]
    public void LevelFourPlaysToTheWinScreen()
    {
        Open(4);
        Treat("ToothBrush", "left-plaque", "rigth-plaque");
        AssertUnlocked(4, "ToothHoleCleaner");

        // Held by hand for a moment, to hear the drill while the tool is on the hole.
        var holeCleaner = Find("ToothHoleCleaner");
        // The drag handler is called directly and the tool placed by hand on the top-left hole,
        // instead of through a drag command. Engine.Run then lets half a second pass with the tool
        // held there.
        holeCleaner.GetComponent<MovementOfTools>().whenDraggingThisGameobject();
        holeCleaner.transform.localPosition = new Vector3(-100, 20, 0);
        Engine.Run(0.5f);
        var effects = Find("SoundManager/Effects").GetComponent<AudioSource>();
        Assert.True(effects.isPlaying && effects.loop && effects.clip.name == "drill");
        Assert.NotNull(Find("ToothHoleCleaner/Smoke(Clone)"));
        Assert.True(Alpha("teeth-hole-top-left") < 1f);
        // The tool is let go before the hole is done. The second that follows lets it return
        // before all four holes are treated in full.
        holeCleaner.GetComponent<MovementOfTools>().ReleaseAndReposition();
        Play("wait 1");

        Treat("ToothHoleCleaner", "teeth-hole-top-left", "teeth-hole-top", "teeth-hole-bottom-left", "teeth-hole-bottom");
        AssertUnlocked(4, "ToothWhitener");
        Treat("ToothWhitener", "top-teethBAD", "bottom-right-teethBAD", "bottom-left-teethBAD");
        AssertUnlocked(4, "AirPressure");
        // AirPressure is sprayed onto the panel itself for 1 s. The count is still 9 (two plaques,
        // four holes, three teeth) then, and again after 2.9 s more. The win comes within the 2.5
        // s after that, 6.4 s after the spray began.
        string output = Play("drag AirPressure MainGamePlayPanelForCharacter4(Clone) 1");
        Assert.NotNull(Find("AirPressure/Spray(Clone)"));
        Assert.Equal(9, GameOverScriptChar4.instance.countProblems);
        output += Play("wait 2.9");
        Assert.Equal(9, GameOverScriptChar4.instance.countProblems);
        output += Play("wait 2.5");
        AssertWon(4, output);
        // One spray counts once: the tenth problem, then the one the win adds.
        Assert.Equal(11, GameOverScriptChar4.instance.countProblems);
        // The hint goes 8 s after it came, though the script asks again every frame.
        Assert.NotNull(Find("HintAirPressure(Clone)"));
        Play("wait 2");
        Assert.Null(Find("HintAirPressure(Clone)"));
    }
}
