/*
 * Tests of the main menu and of what the world does behind it: saved scores on the labels, the
 * camera and ground moving on their own, skin browsing, the sound toggles and the tutorial window.
 * Each test starts from the scene that LoadScene builds. Two parts re-register the scene with
 * SceneManager.RegisterScene so that the next load builds an altered scene.
 */
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuShowsScoresAndWorldRuns()
    {
        PlayerPrefs.SetInt("HighScore", 7);
        PlayerPrefs.SetInt("LastScore", 4);
        LoadScene();
        Assert.True(Shows("text HighestScoreLabel: 最高分: 7"));
        Assert.True(Shows("text LastScoreLabel: 最终得分: 4"));

        var camera = CameraFollow.Instance.transform;
        float cameraY = camera.position.y;
        var ground = GroundManager.Instance;
        // The first ground piece is switched off once the world has moved past it, which can take
        // up to 180 frames. After 60 more frames the camera must have climbed more than 5 units,
        // and the pooled pieces must span from above BottomLimitPH up to UpperLimitPH.
        FramesUntil(() => !ground.FirstGround.activeInHierarchy, 180);
        Frames(60);
        Assert.True(camera.position.y > cameraY + 5f);
        var pieces = Object.FindObjectsOfType<GroundPiece>().Select(p => p.transform.position.y).ToList();
        Assert.True(pieces.Max() >= ground.UpperLimitPH.position.y);
        Assert.True(pieces.Min() > ground.BottomLimitPH.position.y);

        // loading the menu again leaves one follow routine, so the camera keeps its speed cap
        CameraFollow.Instance.MaxCameraSpeed = 1f;
        MMSceneManager.Instance.LoadScene(SceneEnum.MainMenu);
        Frames(60);
        cameraY = camera.position.y;
        Frames(60);
        // A camera moved by two follow routines would cover about twice the distance and fall
        // outside the 0.9 to 1.1 range.
        Assert.InRange(camera.position.y - cameraY, 0.9f, 1.1f);

        // a pool too small to reach the upper limit fills what it can and goes on
        SceneManager.RegisterScene(SceneBuilder.SCENE_NAME, () =>
        {
            SceneBuilder.Build();
            var limit = new GameObject("FarLimit");
            limit.transform.position = new Vector3(0f, 30f);
            Object.FindObjectsOfType<GroundManager>()[0].UpperLimitPH = limit.transform;
        });
        SceneManager.LoadScene(0);
        // The frames run on a worker task, so a spawn loop that never ends makes Wait return false
        // after 10 seconds and the assertion fails instead of the test stalling.
        Assert.True(Task.Run(() => Frames(240)).Wait(10000), "the ground's spawn loop hangs");
        Assert.True(Object.FindObjectsOfType<GroundPiece>().Max(p => p.transform.position.y) >= 30f);
    }

    [Fact]
    public void SkinsBrowseUnlockAndDimAtEnds()
    {
        // With 3 coins, Samurai can be selected and the skin after it cannot. That next skin is
        // also the last one, so reaching it dims NextButton.
        PlayerPrefs.SetInt("TotalCoins", 3);
        LoadScene();
        Assert.True(Shows("image Content/Ninja"));
        Assert.True(Shows("image PrevButton/DeactiveButton"));

        Click("NextButton");
        Assert.True(Shows("image Content/Samurai"));
        Assert.Equal("Samurai", CharacterSkinManager.Instance.ActiveCharacterSkin.SkinName);
        Assert.Equal("Samurai", PlayerPrefs.GetString("ActiveSkin"));
        Assert.False(Shows("DeactiveButton"));

        Click("NextButton");
        // A locked skin is shown but never saved: the play button is hidden and ActiveSkin stays
        // Samurai.
        Assert.True(Shows("text NotEnoughGoldText: 没有足够的黄金"));
        Assert.False(Shows("button PlayButton"));
        Assert.True(Shows("image NextButton/DeactiveButton"));
        Assert.Equal("Samurai", PlayerPrefs.GetString("ActiveSkin"));

        Click("PrevButton");
        Assert.True(Shows("button PlayButton"));
        Assert.False(Shows("NotEnoughGoldText"));
        Assert.False(Shows("DeactiveButton"));
    }

    [Fact]
    public void SoundTogglesMuteAndPersist()
    {
        LoadScene();
        Click("SfxButton");
        Click("MusicButton");
        // The first pass checks the state the two clicks left. The second pass checks it again
        // after the scene is reloaded, so the mute must survive the reload for the test to pass.
        for (int load = 0; load < 2; load++)
        {
            var sound = Object.FindObjectsOfType<SoundManager>()[0];
            Assert.False(Shows("image SFXController/ActiveImage"));
            Assert.False(Shows("image MusicController/ActiveImage"));
            Assert.True(SoundManager.IsSoundMuted);
            Assert.All(sound.SoundEffects, s => Assert.True(s.mute));
            Assert.True(sound.Music.mute);
            LoadScene();
        }
    }

    [Fact]
    public void TutorialPassesOnCloseFreezesFirstRoundOnly()
    {
        LoadScene();
        Click("HowToPlayButton");
        Frames(1);
        Click("CloseButton");
        Assert.False(Shows("button CloseButton"));
        Assert.True(TutorialManager.Instance.IsTutorialPassed);
        Assert.True(PlayerPrefs.HasKey("TutorialPassed"));

        // Clearing PlayerPrefs forgets that the tutorial was passed, so the next first round opens
        // the window about 3 seconds after it starts and freezes time until it is closed.
        PlayerPrefs.DeleteAll();
        LoadScene();
        StartRound();
        float started = Time.time;
        FramesUntil(() => Shows("button CloseButton"));
        Assert.InRange(Time.time - started, 2.9f, 3.1f);
        Assert.True(Time.timeScale < 0.001f);
        Frames(1);
        Click("CloseButton");
        Assert.Equal(1f, Time.timeScale);

        // TutorialPassed is still saved from the close, so this round runs 240 frames without the
        // window and at full speed.
        LoadScene();
        StartRound();
        Frames(240);
        Assert.False(Shows("button CloseButton"));
        Assert.Equal(1f, Time.timeScale);
    }
}
