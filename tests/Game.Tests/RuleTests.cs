/*
 * Drives the game's scenes through the shared Host helpers and checks the rules behind menus, the
 * HUD digits, the boss, falls, weather, hits, the battery and the dragon. Each test first rebuilds
 * its scene with Scenes.Start, Fresh or GamePlay, so the static flags it reads start from that
 * state. It then sends messages, moves objects and advances frames, and asserts on sprites,
 * positions, flags and PlayerPrefs. Some methods rebuild the scene halfway through so that a
 * second case starts clean.
 */
using DragonBones;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static Host;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void StartMenuKeepsSavedSettingsAndClosesOnlyAShownPanel()
    {
        // Clearing PlayerPrefs first means the only stored key is the sound setting written next,
        // so any other key found later was written by the menu.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("sound", 0);
        Scenes.Start();
        Do("frames 1");
        Assert.Equal("soundOFF", Sprite("Sound"));
        // Starting the menu must not create a volume key by itself.
        Assert.False(PlayerPrefs.HasKey("volume"));
        // Closing a panel that was never shown must not play its sound.
        Do("send StartGame OnClose");
        Assert.False(Get<AudioSource>("StartGame").isPlaying);
        Do("send StartGame OnSet", "frames 1");
        // OnSet stores the slider position 1.49 and also places the Volume handle there, so the
        // saved value and the handle agree.
        Assert.Equal(1.49f, PlayerPrefs.GetFloat("volumePosition"));
        Assert.Equal(1.49f, Position("Volume").x);
    }

    [Fact]
    public void SliderBeginDragMovesWithoutClampingOrSaving()
    {
        Fresh();
        Do("send StartGame OnSet", "frames 1");
        // A press at screen point (1080, 960) puts the handle at x 2.8125, while the saved volume
        // (1) and position (1.49) stay unchanged.
        Get<UGUIDrag>("Volume").OnBeginDrag(new PointerEventData { position = new Vector2(1080, 960), pressEventCamera = Camera.main });
        Assert.Equal(2.8125f, Position("Volume").x, 3);
        Assert.Equal(1f, PlayerPrefs.GetFloat("volume"));
        Assert.Equal(1.49f, PlayerPrefs.GetFloat("volumePosition"));
    }

    [Fact]
    public void PickupsTurnToLifeAboutOnceInEleven()
    {
        GamePlay();
        GameObject[] pickups = new GameObject[330];
        // Each pickup gets LifeIsRandom and an Animator, and after one frame it is tagged either
        // Life or Gold.
        for (int i = 0; i < pickups.Length; i++) pickups[i] = new GameObject("Pickup", typeof(LifeIsRandom), typeof(Animator));
        Do("frames 1");
        int lives = System.Array.FindAll(pickups, p => p.tag == "Life").Length;
        // 330 / 11 = 30 expected lives, and the range 15 to 45 allows 15 either way for the
        // randomness.
        Assert.InRange(lives, 15, 45);
        // Every pickup that is not a life must become gold, so the two counts add up to 330.
        Assert.Equal(pickups.Length - lives, System.Array.FindAll(pickups, p => p.tag == "Gold").Length);
    }

    [Fact]
    public void CoinDigitsSplitAndMoveAndStopAt9999()
    {
        GamePlay();
        glold coins = Get<glold>("Property (1)");
        glold.gold = 9;
        coins.OnImg();
        Assert.False(Active("CoinTen"));
        // The ones digit shifts right as digits are added: 277 for one digit, 318 for two, 358 for
        // three, 398 for four.
        Assert.Equal(277f, Obj("CoinAone").transform.localPosition.x);
        glold.gold = 10;
        coins.OnImg();
        Assert.True(Active("CoinTen"));
        Assert.Equal(new[] { "1", "0" }, new[] { Sprite("CoinTen"), Sprite("CoinAone") });
        Assert.Equal(318f, Obj("CoinAone").transform.localPosition.x);
        glold.gold = 345;
        coins.OnImg();
        Assert.Equal(358f, Obj("CoinAone").transform.localPosition.x);
        // At 345 only the hundreds, tens and ones digits are used, so the thousands digit stays
        // hidden.
        Assert.False(Active("Coinqian"));
        glold.gold = 9998;
        coins.OnImg();
        Assert.Equal(new[] { "9", "9", "9", "8" }, new[] { Sprite("Coinqian"), Sprite("CoinHundred"), Sprite("CoinTen"), Sprite("CoinAone") });
        Assert.Equal(398f, Obj("CoinAone").transform.localPosition.x);
        // At 9999 both the display and coinValue stay at 9998.
        glold.gold = 9999;
        coins.OnImg();
        Assert.Equal("8", Sprite("CoinAone"));
        Assert.Equal(9998, glold.coinValue);
    }

    [Fact]
    public void LifeShowsItsOnesDigitAndScoreGrowsOnlyUntilTheFall()
    {
        GamePlay();
        glold.life = 12;
        Do("frames 1");
        // Life 12 shows only its ones digit, 2, and life -3 shows 3 with no sign.
        Assert.Equal("2", Sprite("Life_1"));
        glold.life = -3;
        Do("frames 1");
        Assert.Equal("3", Sprite("Life_1"));

        // The climb height becomes the score: at y -12345.6 the four digits read 2,3,4,5, and the
        // ones digit sits at x 74.
        Do("move Property (1) 0 -12345.6", "frames 1");
        Assert.Equal(new[] { "2", "3", "4", "5" }, new[] { Sprite("Scoreqian"), Sprite("ScoreHundred"), Sprite("ScoreTen"), Sprite("ScoreAone") });
        Assert.Equal(74f, Obj("ScoreAone").transform.localPosition.x);
        // A smaller height afterwards leaves the thousands digit shown, so the score display does
        // not shrink.
        Do("move Property (1) 0 -5", "frames 1");
        Assert.Equal("5", Sprite("ScoreAone"));
        Assert.True(Active("Scoreqian"));

        // Once the fall flag is set, a deeper move no longer changes the score and touching gold
        // adds no coins.
        Player.fallingDistanceBool = true;
        Do("move Property (1) 0 -20000", "frames 1");
        Assert.Equal("5", Sprite("ScoreAone"));
        Obj("Gold").tag = "Gold";
        Do("send Property (1) OnTriggerEnter2D Gold");
        Assert.Equal(0, glold.gold);
    }

    [Fact]
    public void BossSpeedRampsAfterEachTenSecondsThenByATenth()
    {
        GamePlay();
        Boss boss = Get<Boss>("Boss");
        // Speed trace: 1 after 10 runs, then 0.25 more every 11 runs (1.25, 1.5, 1.75, 2 at 44,
        // 2.25 at 55), and then only 0.1 more (2.35 at 66).
        Frames.Run(10, 1);
        Assert.Equal(1f, boss.speed);
        Frames.Run(1, 1);
        Assert.Equal(1.25f, boss.speed);
        Frames.Run(33, 1);
        Assert.Equal(2f, boss.speed);
        Frames.Run(11, 1);
        Assert.Equal(2.25f, boss.speed);
        Frames.Run(11, 1);
        Assert.Equal(2.35f, boss.speed, 3);
    }

    [Fact]
    public void BossStonesHideTwoSecondsAfterShowingAndTheCycleRestarts()
    {
        GamePlay();
        // After 369 frames of Boss2 only the last stone is shown, and 55 frames later the first
        // stone shows again.
        Do("play BossAnim Boss2", "frames 369");
        Assert.True(Active("stone_6"));
        Assert.False(Active("stone_5"));
        Assert.False(Active("stone"));
        Do("frames 55");
        Assert.True(Active("stone"));
    }

    [Fact]
    public void FallIsFatalOnlyFromTheGaugesLastStepAndItsSoundWaitsUntilFiveBelowTheCamera()
    {
        GamePlay();
        // A fall to -27 straight below the platform leaves the camera, the collider and both flags
        // untouched.
        Do("send Player OnCollisionEnter2D CommonPlatform", "move Player 0 -19.5", "frames 1", "move Player 0 -21", "frames 1", "move Player 0 -27", "frames 1");
        Assert.True(Get<CameraScript>("Main Camera").enabled);
        Assert.True(Get<CapsuleCollider2D>("Player").enabled);
        Assert.False(Boss.stopBool);
        Assert.False(Player.fallingDistanceBool);

        GamePlay();
        Do("send Player OnCollisionEnter2D CommonPlatform", "move Player 2.5 0", "frames 1");
        // The gauge pointer moves down 96 units (368 to 272) for a 5.5 drop.
        Assert.Equal(368f, Get<RectTransform>("Pointer").anchoredPosition.y);
        Do("move Player 2.5 -5.5", "frames 1");
        Assert.Equal(272f, Get<RectTransform>("Pointer").anchoredPosition.y);
        // At -21 the boss stops and the collider is disabled, but the fall flag and its sound only
        // come at -27.
        Do("move Player 2.5 -19.5", "frames 1", "move Player 2.5 -21", "frames 1");
        Assert.True(Boss.stopBool);
        Assert.False(Get<CapsuleCollider2D>("Player").enabled);
        Assert.False(Player.fallingDistanceBool);
        Do("move Player 2.5 -27", "frames 1");
        Assert.True(Player.fallingDistanceBool);
        Assert.True(Get<AudioSource>("Player").isPlaying);
    }

    [Fact]
    public void WeatherKeepsFlagsSpriteAndMirrorInStep()
    {
        // Seed 7 makes the wind sequence repeatable, so the 600-frame run is certain to see calm,
        // left and right.
        GamePlay(seed: 7);
        bool calm = false, left = false, right = false;
        for (int i = 0; i < 600; i++)
        {
            Frames.Run(1, 1);
            Assert.False(Weather.leftWind && Weather.rightWind);
            Assert.Equal(Weather.leftWind || Weather.rightWind, Active("Wind"));
            // The Wind sprite is mirrored to match the direction: 0.53 for left wind, -0.53 for
            // right wind.
            if (Weather.leftWind) Assert.Equal(0.53f, Obj("Wind").transform.localScale.x);
            if (Weather.rightWind) Assert.Equal(-0.53f, Obj("Wind").transform.localScale.x);
            calm |= !Weather.leftWind && !Weather.rightWind;
            left |= Weather.leftWind;
            right |= Weather.rightWind;
        }
        Assert.True(calm && left && right);
    }

    [Fact]
    public void WindPushesThePlayerStandingOrWalking()
    {
        GamePlay();
        Weather.rightWind = true;
        Do("frames 60");
        // 60 frames of right wind alone move a standing player to x 0.2.
        Assert.Equal(0.2f, Position("Player").x, 2);
        Weather.rightWind = false;
        Weather.leftWind = true;
        Do("send Player OnCollisionEnter2D CommonPlatform", "press RightButton", "frames 30");
        // Walking right against a left wind for 30 frames still ends up 1.6 further left.
        Assert.Equal(0.2f - 1.6f, Position("Player").x, 2);
    }

    [Fact]
    public void HitsWhileInvincibleOrOnMonstersFollowTheirOwnBranches()
    {
        GamePlay();
        // The first flame hit only disables the Property collider, and the second hit kills
        // neither the player nor any lives beyond 0.
        Do("send Property OnTriggerEnter2D FlamePlatform");
        Assert.False(Get<BoxCollider2D>("Property").enabled);
        Do("send Property OnTriggerEnter2D FlamePlatform");
        Assert.True(Active("Player"));
        Assert.Equal(0, glold.life);

        GamePlay();
        Do("send Property OnTriggerEnter2D Monster", "frames 1");
        Assert.Equal("hit", Anim("Player"));
        Assert.False(PropertyManagement.hitBool);
        // The first monster hit plays "hit", and after 200 frames a second hit plays "death",
        // shows Ove and stops the boss.
        Do("frames 200", "send Property OnTriggerEnter2D Monster", "frames 1");
        Assert.Equal("death", Anim("Player"));
        Assert.True(Active("Ove"));
        Assert.True(Boss.stopBool);
        Assert.True(Get<BoxCollider2D>("Property").enabled);
        // 50 frames after the death the collider is switched off and Property is moved to x 1000.
        Do("frames 50");
        Assert.False(Get<BoxCollider2D>("Property").enabled);
        Assert.Equal(1000f, Obj("Property").transform.localPosition.x);
    }

    [Fact]
    public void DeathOnAPlatformBurnsAndTheBossKillsWhateverTheLives()
    {
        GamePlay();
        glold.life = 0;
        // With no lives left, a hit while on a platform shows burn instead of Aerial.
        Do("send Player OnCollisionEnter2D CommonPlatform", "send Property OnTriggerEnter2D Reddragon");
        Assert.True(Active("burn"));
        Assert.False(Active("Aerial"));

        GamePlay();
        glold.life = 5;
        // The boss zeroes any number of lives and puts Mosaic at the player's position (1, -3, 0)
        // while hiding the player, whose tag stays Player.
        Do("move Player 1 -3", "send Property OnTriggerEnter2D Boss");
        Assert.Equal(0, glold.life);
        Assert.True(Active("Mosaic"));
        Assert.Equal(new Vector3(1, -3, 0).ToString(), Position("Mosaic").ToString());
        Assert.False(Active("Player"));
        Assert.Equal("Player", Obj("Player").tag);
        Assert.True(PropertyManagement.bossBool);
    }

    [Fact]
    public void BatteryWaitsForTwoCoins()
    {
        GamePlay();
        glold.gold = 1;
        // With one coin the battery's paotai_1 animation runs 40 frames without spending a coin or
        // firing shells.
        Do("send Battery OnTriggerEnter2D Property (1)", "play Battery paotai_1", "frames 40");
        Assert.Equal(1, glold.gold);
        Assert.False(Active("Shells"));
        glold.gold = 2;
        // With two coins both are spent and Shells is shown.
        Do("send Battery OnTriggerEnter2D Property (1)", "frames 1", "play Battery paotai_1", "frames 40");
        Assert.Equal(0, glold.gold);
        Assert.True(Active("Shells"));
    }

    [Fact]
    public void DragonAttacksAgainAfterItsReload()
    {
        GamePlay();
        // The huwu1 event hides the Bocca flame.
        Do("frames 241", "event Reddragon huwu", "frames 60", "event Reddragon huwu1");
        Assert.False(Active("Bocca"));
        // 115 frames later the dragon flies, 10 more frames bring its attack, and a new huwu event
        // shows Bocca again.
        Do("frames 115");
        Assert.Equal("fly", Anim("Reddragon"));
        Do("frames 10");
        Assert.Equal("attack", Anim("Reddragon"));
        Do("event Reddragon huwu", "frames 15");
        Assert.True(Active("Bocca"));
    }
}
