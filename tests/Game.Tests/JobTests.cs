/*
 * Xunit tests that each begin with Host.Fresh or Host.GamePlay, act through Host's actions or
 * straight calls on components, and then assert on the active scene, objects, PlayerPrefs, game
 * statics, files and the log. The stub SceneManager switches scenes only in
 * SceneManager.EndOfFrame, at the end of a frame. For that reason, scene checks follow a frames
 * action. Each switch destroys the old scene's objects, so a test that leaves GamePlay calls
 * Host.GamePlay again before using it. PlayerPrefs, Time.timeScale and the game's static flags are
 * shared by all tests, and the assembly turns off parallel test runs.
 */
using System.IO;
using DragonBones;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Host;

/// <summary>One test for each job of the game, run from the start as the example runs it.</summary>
public class JobTests
{
    [Fact]
    public void StartMenuWritesFirstRunSettingsAndLoadsIntroOnce()
    {
        Fresh();
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("volume"));
        Assert.Equal("soundON", Sprite("Sound"));
        Do("send StartGame OnStartGame");
        AudioSource music = Get<AudioSource>("StartGame");
        // The music is stopped by hand, so a second OnStartGame that played it again would leave
        // isPlaying true; the assert shows the second press does nothing.
        music.Stop();
        Do("send StartGame OnStartGame");
        Assert.False(music.isPlaying);
        // LoadScene only records the name and the switch happens in SceneManager.EndOfFrame, so
        // the scene reads Intro only after a frame.
        Do("frames 1");
        Assert.Equal("Intro", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SettingsPanelTogglesSoundClosesAndQuits()
    {
        Fresh();
        Do("send StartGame OnSet");
        Assert.True(Active("Set"));
        Assert.Equal(0, Get<Animator>("Set").GetInteger("anim"));
        Do("send StartGame OnSound", "frames 1");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Equal("soundOFF", Sprite("Sound"));
        Assert.Equal(0f, Get<AudioSource>("StartGame").volume);
        Do("send StartGame OnSound", "frames 1");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal("soundON", Sprite("Sound"));
        Assert.Equal(1f, Get<AudioSource>("StartGame").volume);
        Do("send StartGame OnClose");
        Assert.Equal(1, Get<Animator>("Set").GetInteger("anim"));
        Do("send StartGame OnQuit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void VolumeSliderSavesClampedVolumeRestoresItAndGamePlayAppliesIt()
    {
        Fresh();
        // Pointer (540, 960) puts the knob at x 0 with volume 0.4, and (1080, 960) gives x 1.5
        // with volume 1; both pairs fit volume = (x + 1) / 2.5.
        Do("send StartGame OnSet", "drag Volume 540 960", "frames 1");
        Assert.Equal(0f, Position("Volume").x, 3);
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("volume"), 3);
        Assert.Equal(0.4f, Get<AudioSource>("StartGame").volume, 3);
        UGUIDrag slider = Get<UGUIDrag>("Volume");
        // Builds the pointer event by hand, varying only x, so the drag handlers can be called in
        // a chosen order.
        PointerEventData At(float x) => new PointerEventData { position = new Vector2(x, 960), pressEventCamera = Camera.main };
        slider.OnBeginDrag(At(540));
        slider.OnDrag(At(1080));
        // Going out to the right edge and back to 540 within one drag must leave the knob where it
        // began, at x 0.
        slider.OnDrag(At(540));
        Assert.Equal(0f, Position("Volume").x, 3);
        Do("drag Volume 1080 960");
        Assert.Equal(1.5f, Position("Volume").x, 3);
        Assert.Equal(1f, PlayerPrefs.GetFloat("volume"), 3);
        Do("drag Volume 0 960");
        Assert.Equal(-1f, Position("Volume").x, 3);
        Assert.Equal(-1f, PlayerPrefs.GetFloat("volumePosition"), 3);
        Do("drag Volume 540 960");
        // The knob is dragged back to 540 first, so after the restart the slider must reopen at x
        // 0 from saved settings and GamePlay's music must use the saved 0.4.
        Scenes.Start();
        Do("send StartGame OnSet", "frames 1");
        Assert.Equal(0f, Position("Volume").x, 3);
        Do("send StartGame OnStartGame", "frames 1", "send Intro OnTriggerEnter2D Character", "frames 4");
        Assert.Equal(0.4f, Get<AudioSource>("GameManager").volume, 3);
    }

    [Fact]
    public void IntroTriggerLoadsLoadingWhichLoadsGamePlayAsynchronously()
    {
        Fresh();
        Do("send StartGame OnStartGame", "frames 1");
        string log = Logged(() =>
        {
            // The Loading scene is active a frame after the trigger. The stub's async load then
            // needs two ends of frame, the first only raising progress to 0.9 and the second
            // switching, hence frames 2.
            Do("send Intro OnTriggerEnter2D Character", "frames 1");
            Assert.Equal("Loading", SceneManager.GetActiveScene().name);
            Do("frames 2");
        });
        Assert.Contains("sampleuser0", log);
        Assert.Contains("sampleuser90", log);
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void GamePlayStartsFrozenUntilTheNewbieGuideIsClosed()
    {
        // With the guide left open Time.timeScale stays 0, so Frames.Step sets deltaTime to 0 and
        // nothing scaled by it moves.
        GamePlay(closeGuide: false);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Active("NewbieGuide"));
        Assert.False(Get<AudioSource>("GameManager").isPlaying);
        Do("send GameManager OnNewbieGuide");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("NewbieGuide"));
        Assert.True(Get<AudioSource>("GameManager").isPlaying);
        Assert.True(Get<AudioSource>("Music").isPlaying);
    }

    [Fact]
    public void PauseMenuAndFocusFreezeAndResumeTime()
    {
        GamePlay();
        Do("send Suspended OnSuspended");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Active("SuspendedPanel"));
        float y = Position("Boss").y;
        // Frames.Step sets deltaTime = seconds * timeScale = 0 here, so the boss must not move
        // over these 30 frames.
        Do("frames 30");
        Assert.Equal(y, Position("Boss").y);
        Do("send Suspended OnRestore");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("SuspendedPanel"));
        Do("send Boss OnApplicationFocus false");
        Assert.Equal(0f, Time.timeScale);
        Do("send Boss OnApplicationFocus true");
        Assert.Equal(1f, Time.timeScale);
        Do("send Boss OnApplicationPause true");
        Assert.Equal(0f, Time.timeScale);
        // The pause menu's OnStart leaves for the Start scene, which the stub switches to at the
        // end of the next frame.
        Do("send Suspended OnStart", "frames 1");
        Assert.Equal("Start", SceneManager.GetActiveScene().name);
        // The scene switch destroyed every earlier object, so GamePlay is rebuilt before OnQuit is
        // sent.
        GamePlay();
        Do("send Suspended OnQuit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void ButtonsMoveThePlayerWhichLandsWalksAndFallsToItsDeath()
    {
        GamePlay();
        // Landing on a platform shows jump2. Holding RightButton then takes the player toward
        // negative x with the armature flipped, as the asserts record.
        Do("send Player OnCollisionEnter2D CommonPlatform");
        Assert.Equal("jump2", Anim("Player"));
        Do("press RightButton", "frames 30");
        Assert.Equal(-1.5f, Position("Player").x, 1);
        Assert.Equal("walk16", Anim("Player"));
        Assert.True(Get<UnityArmatureComponent>("Player").armature.flipX);
        Do("release RightButton", "frames 1");
        Assert.Equal("idle", Anim("Player"));
        Assert.Equal(-1.5f, Position("Player").x, 1);
        Do("press LeftButton", "frames 120");
        // 120 frames on LeftButton end at x 2.8125, the same bound that a move to x 3.5 on a chain
        // is held to later.
        Assert.Equal(2.8125f, Position("Player").x, 3);
        Assert.False(Get<UnityArmatureComponent>("Player").armature.flipX);
        // A drop of 2.5 below the platform gives jump1. A drop of 30 counts as a fatal fall, which
        // disables CameraScript and sets Boss.stopBool and Player.fallingDistanceBool.
        Do("release LeftButton", "move Player 0 -2.5", "frames 1");
        Assert.Equal("jump1", Anim("Player"));
        Do("move Player 0 -30", "frames 1");
        Assert.False(Get<CameraScript>("Main Camera").enabled);
        Assert.True(Boss.stopBool);
        Assert.True(Player.fallingDistanceBool);
        AudioSource fall = Get<AudioSource>("Player");
        Assert.True(fall.isPlaying);
        // The fall sound is stopped by hand, so the further frame shows it is not started again.
        fall.Stop();
        Do("frames 1");
        Assert.False(fall.isPlaying);
        Assert.True(Active("Ove"));
    }

    [Fact]
    public void CameraFollowsThePlayerDownOnly()
    {
        GamePlay();
        Do("move Player 0 -5", "frames 1");
        Assert.Equal(-7f, Position("Main Camera").y, 3);
        Do("move Player 0 -1", "frames 1");
        Assert.Equal(-7f, Position("Main Camera").y, 3);
    }

    [Fact]
    public void WindSwingsChainsAndChainsCarryThePlayer()
    {
        GamePlay();
        // Frames.Run(1, 1) steps one frame of one second times timeScale, so each loop waits at
        // most 1000 such frames for the wind flag.
        for (int i = 0; i < 1000 && !Weather.leftWind; i++) Frames.Run(1, 1);
        Assert.True(Weather.leftWind);
        Assert.True(Active("Wind"));
        Assert.Equal(2, Get<Animator>("Chain").GetInteger("anim"));
        for (int i = 0; i < 1000 && !Weather.rightWind; i++) Frames.Run(1, 1);
        Assert.Equal(1, Get<Animator>("Chain").GetInteger("anim"));
        Assert.Equal(-0.53f, Obj("Wind").transform.localScale.x);
        for (int i = 0; i < 1000 && (Weather.rightWind || Weather.leftWind); i++) Frames.Run(1, 1);
        Assert.Equal(0, Get<Animator>("Chain").GetInteger("anim"));
        Assert.False(Active("Wind"));

        GamePlay();
        // Both objects are placed and both sides of the contact are sent by hand, since the stub
        // has no physics to deliver contacts.
        Do("move ChainPlatform 1 -7", "move Player 0 -6.4", "send ChainPlatform OnCollisionEnter2D Player", "send Player OnCollisionEnter2D ChainPlatform");
        // The player becomes the chain platform's child; the stub's parent setter keeps the world
        // position, so the player stays where it was placed.
        Assert.Same(Obj("ChainPlatform").transform, Obj("Player").transform.parent);
        Assert.True(PlatformManager.chainBool);
        // Euler(0, 0, 10) gives z = sin 5° ≈ 0.0872, so a z of 0 after the stay messages shows the
        // player's rotation was reset.
        Obj("ChainPlatform").transform.rotation = Quaternion.Euler(0, 0, 10);
        Obj("Player").transform.rotation = Quaternion.Euler(0, 0, 10);
        Do("send ChainPlatform OnCollisionStay2D Player", "send Player OnCollisionStay2D ChainPlatform", "frames 1");
        Assert.Equal(0f, Obj("Player").transform.rotation.z);
        Assert.True(Position("Player").x < 0);
        // Moved to x 3.5 while on the chain, the player is held at 2.8125, the bound that walking
        // reaches.
        Do("move Player 3.5 -6.4", "frames 1");
        Assert.Equal(2.8125f, Position("Player").x, 3);
        Do("send ChainPlatform OnCollisionExit2D Player");
        Assert.Null(Obj("Player").transform.parent);
        Assert.False(PlatformManager.chainBool);
    }

    [Fact]
    public void DisappearingMonsterAndDragonPlatformsRunTheirCycles()
    {
        GamePlay();
        // Counted from the first touch, the collider is still on after 30 frames and off by 45.
        // Twenty frames later, at 65, Disappear is inactive and the collider is back on.
        Do("send DisappearPlatform OnCollisionEnter2D Player", "frames 30");
        BoxCollider2D crumble = Get<BoxCollider2D>("DisappearPlatform");
        Assert.True(crumble.enabled);
        Do("frames 15");
        Assert.False(crumble.enabled);
        AudioSource crumbling = Get<AudioSource>("碎落平台音效");
        Assert.True(crumbling.isPlaying);
        crumbling.Stop();
        Do("frames 1");
        Assert.False(crumbling.isPlaying);
        Do("frames 19");
        Assert.False(Active("Disappear"));
        Assert.True(crumble.enabled);

        Assert.Equal("walk18", Anim("Monster"));
        Do("frames 240");
        Assert.InRange(Position("Monster").x, -1.5f, 1.5f);
        Do("send Monster OnTriggerStay2D Property");
        Assert.Equal("attack", Anim("Monster"));
        Do("send Monster OnTriggerExit2D Property");
        Assert.Equal("walk18", Anim("Monster"));

        Do("frames 241");
        Assert.Equal("attack", Anim("Reddragon"));
        Assert.False(Active("Bocca"));
        Do("event Reddragon huwu", "frames 15");
        Assert.True(Active("Bocca"));
        Assert.True(Active("BoccaCollider_2"));
        Do("frames 30");
        Assert.False(Active("BoccaCollider_2"));
        Do("frames 15");
        Assert.False(Active("Bocca"));
        Do("event Reddragon huwu1");
        Assert.Equal("fly", Anim("Reddragon"));
    }

    [Fact]
    public void PickupsAddCoinsAndLivesAndTheDepthScoreFollowsThePlayer()
    {
        GamePlay();
        // The same Gold object is reused as the second pickup by changing its tag from Gold to
        // Life.
        Obj("Gold").tag = "Gold";
        Do("send Property (1) OnTriggerEnter2D Gold");
        Assert.Equal(1, glold.gold);
        Assert.Equal("1", Sprite("CoinAone"));
        Assert.True(Get<AudioSource>("Property (1)").isPlaying);
        Obj("Gold").tag = "Life";
        Do("send Property (1) OnTriggerEnter2D Gold", "frames 1");
        Assert.Equal(2, glold.life);
        Assert.False(Active("Gold"));
        Assert.Equal("2", Sprite("Life_1"));

        Do("move Property (1) 0 -123.4", "frames 1");
        // Depth 123.4 reads as digits 1, 2, 3 for hundreds, tens and ones, with the thousands
        // digit object hidden.
        Assert.Equal(new[] { "1", "2", "3" }, new[] { Sprite("ScoreHundred"), Sprite("ScoreTen"), Sprite("ScoreAone") });
        Assert.False(Active("Scoreqian"));

        // Coin's animation is played by hand. Coin must stay active with anim 1 for 118 frames and
        // be hidden within 5 more.
        Do("send Coin OnTriggerEnter2D Property (1)", "frames 1", "play Coin Gold_1 2", "frames 118");
        Assert.Equal(1, Get<Animator>("Coin").GetInteger("anim"));
        Assert.True(Active("Coin"));
        Do("frames 5");
        Assert.False(Active("Coin"));

        Do("send ScoreUI OnTriggerEnter2D Property (1)");
        // Each ScoreUI trigger adds one to CoinValue: 101 shows as digit sprites 1, 0, 1, and the
        // next trigger gives 102.
        Assert.Equal("101", Get<Text>("CoinValue").text);
        Assert.Equal(new[] { "1", "0", "1" }, new[] { Sprite("ScoreUIHundred"), Sprite("ScoreUITen"), Sprite("ScoreUIAone") });
        Do("send ScoreUI OnTriggerEnter2D Property (1)");
        Assert.Equal("102", Get<Text>("CoinValue").text);
        Assert.Equal("2", Sprite("ScoreUIAone"));
    }

    [Fact]
    public void BatterySpendsTwoCoinsAndFiresShellsThatSlowTheBoss()
    {
        GamePlay();
        glold.gold = 3;
        Do("send Battery OnTriggerEnter2D Property (1)", "frames 1");
        Assert.Equal(1, glold.gold);
        Assert.Equal("1", Sprite("CoinAone"));
        Assert.Equal(1, Get<Animator>("Battery").GetInteger("anim"));
        Do("play Battery paotai_1", "frames 20");
        Assert.False(Active("Shells"));
        Do("frames 10");
        Assert.True(Active("Shells"));
        Assert.True(Active("Kaipao"));
        Do("frames 1");
        Assert.StartsWith("shell_", Get<SpriteRenderer>("Shells").sprite.name);
        float y = Position("Shells").y;
        Do("frames 1");
        Assert.Equal(y + 0.2f, Position("Shells").y, 3);
        Do("send Shells OnTriggerEnter2D Boss", "frames 1", "play Shells beiji_1", "frames 60");
        Assert.True(Active("Shells"));
        Do("frames 1");
        Assert.False(Active("Shells"));

        float boss = Position("Boss").y;
        // A shell hit holds the boss still for 30 frames. It then sinks 0.25 over the next 30,
        // half its unhindered one unit per 60 frames.
        Do("send Boss OnTriggerEnter2D Shells", "frames 30");
        Assert.Equal(boss, Position("Boss").y, 3);
        Do("frames 30");
        Assert.Equal(boss - 0.25f, Position("Boss").y, 2);
    }

    [Fact]
    public void BossDescendsShowsStonesAndStopsOnThePlayer()
    {
        GamePlay();
        Assert.Equal(10.5f, Position("Boss").y, 1);
        // The boss descends from 10.5 to 9.5 over these 60 frames, one unit per 60 frames.
        Do("frames 60");
        Assert.Equal(9.5f, Position("Boss").y, 1);
        Do("play BossAnim Boss2", "frames 10");
        Assert.True(Active("stone"));
        Assert.False(Active("stone_1"));
        Do("frames 48");
        Assert.True(Active("stone_1"));
        Do("frames 62");
        Assert.False(Active("stone"));
        // Once the player is touched, the boss's y is unchanged 30 frames later.
        Do("send Boss OnTriggerEnter2D Player");
        float y = Position("Boss").y;
        Do("frames 30");
        Assert.Equal(y, Position("Boss").y);
    }

    [Fact]
    public void HitsSpendLivesThenKillAndGameOverReturnsToIntro()
    {
        GamePlay();
        Do("send Property OnTriggerEnter2D Reddragon");
        Assert.Equal(0, glold.life);
        Assert.True(PropertyManagement.allBool);
        Do("frames 30");
        Assert.True(Active("Invincible"));
        Assert.NotEqual(Color.white, Get<Renderer>("身体").material.color);
        Assert.True(Get<BoxCollider2D>("Property").enabled);
        // Between 30 and 60 frames after the hit, the Property collider goes off and the object
        // moves to local x 1000. Both are restored 130 frames later, along with Invincible being
        // hidden.
        Do("frames 30");
        Assert.False(Get<BoxCollider2D>("Property").enabled);
        Assert.Equal(1000f, Obj("Property").transform.localPosition.x);
        Do("frames 130");
        Assert.True(Get<BoxCollider2D>("Property").enabled);
        Assert.Equal(0f, Obj("Property").transform.localPosition.x);
        Assert.False(Active("Invincible"));

        // A second hit with no life left ends the game: Aerial and Ove show, the player is hidden
        // and the boss stops.
        Do("send Property OnTriggerEnter2D FlamePlatform");
        Assert.True(Active("Aerial"));
        Assert.True(Active("Ove"));
        Assert.False(Active("Player"));
        Assert.True(Boss.stopBool);
        float y = Position("Aerial").y;
        // Aerial, played from fall, stays put for 54 frames and has moved down two frames later.
        Do("play Aerial fall", "frames 54");
        Assert.Equal(y, Position("Aerial").y);
        Do("frames 2");
        Assert.True(Position("Aerial").y < y);

        Do("send Property OnOve", "frames 1");
        Assert.Equal("Intro", SceneManager.GetActiveScene().name);

        GamePlay();
        glold.life = 2;
        // With two lives, two Monster hits 200 frames apart leave hitBool false and the player
        // still able to move.
        Do("send Property OnTriggerEnter2D Monster", "frames 200", "send Property OnTriggerEnter2D Monster", "frames 1");
        Assert.False(PropertyManagement.hitBool);
        Do("press RightButton", "frames 6");
        Assert.True(Position("Player").x < 0);
    }

    [Fact]
    public void LevelFileIsWrittenOnceAndReadBack()
    {
        string path = Application.dataPath + "/my.xml";
        // The file is deleted first, so the first GamePlay must write it anew.
        File.Delete(path);
        string log = Logged(() => GamePlay());
        string xml = File.ReadAllText(path);
        // Positions are written through the stub's Vector3.ToString, F1 in invariant culture, such
        // as (0.0, -1.0, 0.0).
        Assert.Contains("CommonPlatform||(0.0, -1.0, 0.0)__", xml);
        Assert.Contains("<Reddragon>Axle||(0.0, -20.0, 0.0)__</Reddragon>", xml);
        Assert.DoesNotContain("Reddragon||", xml);
        // Host.Logged strips carriage returns, so these newline-based checks hold whatever line
        // ending the console writes.
        Assert.Contains("\nXML\n0CommonPlatform||(0.0, -1.0, 0.0)__", log);
        Assert.Contains("\nChain||(0.0, -7.0, 0.0)__\n", log);
        // Editing the file and loading GamePlay again shows the level is read back from it and not
        // rewritten with its first values.
        File.WriteAllText(path, xml.Replace("-1.0", "-9.0"));
        GamePlay();
        Assert.Contains("CommonPlatform||(0.0, -9.0, 0.0)__", File.ReadAllText(path));
    }

    [Fact]
    public void BackgroundsFillTheViewCollectorsHideAndSoundSettingMutes()
    {
        GamePlay();
        Assert.Equal(2.25f, Obj("BG").transform.localScale.x, 3);
        Assert.Equal(2f, Obj("BG").transform.localScale.y, 3);
        // Setting Player.toward and showing burn must mirror it to localScale.x -2.25.
        Player.toward = true;
        Obj("burn").SetActive(true);
        Do("frames 1");
        Assert.Equal(-2.25f, Obj("burn").transform.localScale.x, 3);
        Do("send BGCollector OnTriggerEnter2D Coin");
        Assert.False(Active("Coin"));
        Assert.Equal(1f, Get<AudioSource>("FlamePlatform").volume);

        Fresh();
        // OnSound before starting turns sound off, so every listed AudioSource in GamePlay must
        // have volume 0.
        Do("send StartGame OnSound", "send StartGame OnStartGame", "frames 1", "send Intro OnTriggerEnter2D Character", "frames 4");
        // Bocca starts inactive and Frames.StartPending starts only behaviours of active objects,
        // so it is activated and given a frame before its volume is read.
        Obj("Bocca").SetActive(true);
        Do("frames 1");
        foreach (string name in new[] { "FlamePlatform", "Bocca", "Player", "Property", "Property (1)", "Suspended", "Boss", "碎落平台音效" })
        {
            Assert.True(Get<AudioSource>(name).volume == 0, name);
        }
    }

    [Fact]
    public void UguiDisplayUsesItsTextureAndPushesItsSharedMesh()
    {
        GamePlay();
        UnityUGUIDisplay display = Get<UnityUGUIDisplay>("UIArmature");
        display.material.mainTexture = new Texture2D { name = "atlas" };
        Assert.Equal("atlas", display.mainTexture.name);
        Texture custom = new Texture2D { name = "custom" };
        // A new texture becomes mainTexture and marks the material dirty; setting the same texture
        // again leaves materialDirty false.
        display.texture = custom;
        Assert.Same(custom, display.mainTexture);
        Assert.True(display.materialDirty);
        display.materialDirty = false;
        display.texture = custom;
        Assert.False(display.materialDirty);

        Do("frames 1");
        // After a frame the canvas renderer holds the shared mesh named armature. A PreRender
        // rebuild pushes it again after it is cleared, but not while cull is set.
        Assert.Equal("armature", display.canvasRenderer.mesh.name);
        display.canvasRenderer.SetMesh(null);
        display.Rebuild(CanvasUpdate.PreRender);
        Assert.Equal("armature", display.canvasRenderer.mesh.name);
        display.canvasRenderer.SetMesh(null);
        display.canvasRenderer.cull = true;
        display.Rebuild(CanvasUpdate.PreRender);
        Assert.Null(display.canvasRenderer.mesh);

        VertexHelper vh = new VertexHelper();
        vh.AddVert(new Vector3(1, 1, 0), new Color32(255, 255, 255, 255), new Vector2(0, 0));
        // OnPopulateMesh is non-public, so it is called by reflection; it must clear the one
        // vertex added above.
        typeof(UnityUGUIDisplay).GetMethod("OnPopulateMesh", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(display, new object[] { vh });
        Assert.Equal(0, vh.currentVertCount);
    }
}
