/*
 * Checks level flow in the GamePlay scene: per-level setup, the typed narration, victims carried
 * on foot, by boat or to an ambulance, the completion payout and saved progress, failing on the
 * timer, the burning fire, the exit hint and enemy helpers. CatchAndParkTheBoat and RescueBoth are
 * shared by levels 2 and 4 and must run in that order, since RescueBoth begins from the girl
 * target that parking leaves. Target and Player read the LookingTarget and GamePlaymanager
 * singletons that Open sets up.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : Play
{
    static string Target => LookingTarget._instance.target?.name;
    /// <summary>
    /// As the tests use them, index 0 is the swimmer, 1 the fireman, 2 the boat victims get
    /// parented to and 3 the vehicle the camera follows in level 7.
    /// </summary>
    static GameObject Player(int i) => GamePlaymanager._instance.players[i];

    [Fact]
    public void EachLevelSetsUpItsRootPlayerCompassAndTimer()
    {
        // Tables indexed by level 1 to 10, slot 0 unused: the player object, the first look target
        // and the timer minutes; level 5, say, gives fireman, Fire1 and 5.
        string[] player = { "", "beachboy", "beachboy", "fireman", "beachboy", "fireman", "fireman", "beachboy", "fireman", "fireman", "beachboy" };
        string[] target = { "", "girl", "BoatPoint", "Fire", "BoatPoint", "Fire1", "Fire", "girl", "Fire1", "Fire1", "BoatPoint" };
        float[] minutes = { 0, 1, 3, 2, 5, 5, 5, 5, 5, 5, 5 };
        for (int n = 1; n <= 10; n++)
        {
            Open("GamePlay", ("levelno", n));
            bool fire = player[n] == "fireman";
            Assert.True(Shown("Level" + n));
            // n % 10 + 1 is the next level, wrapping 10 to 1, and its root must be hidden.
            Assert.False(Shown("Level" + (n % 10 + 1)));
            Assert.True(Shown(player[n]));
            // The player must start exactly at that level's Spawn marker.
            Assert.Equal(Find("Spawn" + n).transform.position, Find(player[n]).transform.position);
            Assert.Equal(target[n], Target);
            // Fire levels show the extinguisher button and others both swim buttons; only levels
            // 2, 4 and 10 show the boat.
            Assert.Equal(fire, Shown("FireExtinguisherButton"));
            Assert.Equal(!fire, Shown("SwimUp") && Shown("SwimDown"));
            Assert.Equal(n == 2 || n == 4 || n == 10, Shown("boat"));
            Assert.Equal(minutes[n], Find("Timer").GetComponent<Timer>().minutes);
        }
        Open("GamePlay", ("levelno", 1));
        // The level 1 arrow is shown at open and gone within 5 s.
        Assert.True(Shown("arrowtext"));
        Do("wait 5");
        Assert.False(Shown("arrowtext"));
    }

    [Fact]
    public void NarrationTypesTheLevelsLineThenOkShowsTheGame()
    {
        Open("GamePlay", ("levelno", 3));
        // The fade image starts nearly opaque and is clear after 1 s; the story panel stays hidden
        // until between 2.35 and 2.45 s.
        Assert.True(Find("iTween Camera Fade").GetComponent<Image>().color.a > 0.8f);
        Do("wait 1");
        Assert.Equal(0, Find("iTween Camera Fade").GetComponent<Image>().color.a);
        Do("wait 1.35");
        Assert.False(Shown("StoryPanel"));
        Said();
        Do("wait 0.1");
        Assert.True(Shown("StoryPanel"));
        // Narration starts with _clip3 and the first letter; about ten letters appear per second,
        // and the full sentence is compared as written, spelling included.
        Assert.StartsWith("sound: _clip3 on AudioManager", Said());
        Assert.Equal("F", Find("StoryPanel").GetComponent<Text>().text);
        Do("wait 1");
        Assert.InRange(Find("StoryPanel").GetComponent<Text>().text.Length, 10, 12);
        Do("wait 7");
        Assert.Equal("Fire on the beach, you must save the victim to beacome a rescue hero", Find("StoryPanel").GetComponent<Text>().text);
        Said();
        // OK swaps cutscene camera 3 for 2, shows the HUD, hides the typewriter and starts music
        // on the Music source.
        Do("tap UITextTypeWriter.OkButton");
        Assert.False(Shown("CutsceneCamera3"));
        Assert.True(Shown("CutsceneCamera2"));
        Assert.True(Shown("HUD"));
        Assert.False(Shown("TypeWriter"));
        Assert.Contains("sound: music on Music", Said());
    }

    [Fact]
    public void LevelOneCarriesTheGirlToTheDropPointAndCompletes()
    {
        Open("GamePlay", ("levelno", 1));
        // Touching the girl shows victimGirl, hides the third child of Level1's first child, and
        // shows and targets DropPoint.
        Do("touch beachboy girl");
        Assert.True(Shown("victimGirl"));
        Assert.False(Find("Level1").transform.GetChild(0).GetChild(2).gameObject.activeSelf);
        Assert.True(Shown("DropPoint"));
        Assert.Equal("DropPoint", Target);
        Said();
        // Dropping unparents the girl at height -36, sets isHumanRescued, restores MeleeFireman
        // and plays the thanks clip; success appears between 4.4 and 4.6 s, and level 1 shows no
        // rate panel.
        Do("touch beachboy DropPoint");
        GameObject girl = Find("victimGirl");
        Assert.Null(girl.transform.parent);
        Assert.Equal(-36, girl.transform.position.y);
        Assert.True(girl.GetComponent<Animator>().GetBool("isHumanRescued"));
        Assert.Equal("MeleeFireman", Player(0).GetComponent<Animator>().runtimeAnimatorController.name);
        Assert.Contains("sound: _audioWomenThanks", Said());
        Do("wait 4.4");
        Assert.False(Shown("SuccessPanel"));
        Do("wait 0.2");
        Assert.True(Shown("SuccessPanel"));
        Assert.False(Shown("RateUsPanel"));
    }

    /// <summary>
    /// Touching BoatPoint starts the fade; after 1 s vehicle controls replace character ones, Step2
    /// is shown and ParkPoint targeted, the RCC camera and minimap follow the boat, boatDriver
    /// replaces beachboy and the water collider turns solid.
    /// </summary>
    static void CatchAndParkTheBoat()
    {
        Do("touch beachboy BoatPoint");
        Assert.True(Find("ScreenFade").GetComponent<Image>().enabled);
        Do("wait 1");
        Assert.True(Shown("VehiclePanel"));
        Assert.False(Shown("CharacterPanel"));
        Assert.True(Shown("Step2"));
        Assert.Equal("ParkPoint", Target);
        Assert.True(Find("Main Camera").GetComponent<RCC_Camera>().enabled);
        Assert.False(Find("Main Camera").GetComponent<vThirdPersonCamera>().enabled);
        Assert.Same(Player(2), Find("MiniMap").GetComponent<bl_MiniMap>().m_Target);
        Assert.False(Shown("beachboy"));
        Assert.True(Shown("boatDriver"));
        Assert.False(GamePlaymanager._instance.waterCollider.isTrigger);
        // The boat is moved 30 along z and parked; within 1 s beachboy returns at the driver's
        // spot, the third-person camera and minimap return to him and the girl is targeted.
        Do("move boat 0 0 30", "touch boat ParkPoint", "wait 1");
        Assert.False(Shown("ParkPoint"));
        Assert.True(Shown("beachboy"));
        Assert.False(Shown("boatDriver"));
        Assert.Equal(Find("boatDriver").transform.position, Find("beachboy").transform.position);
        Assert.True(Find("Main Camera").GetComponent<vThirdPersonCamera>().enabled);
        Assert.Same(Player(0), Find("MiniMap").GetComponent<bl_MiniMap>().m_Target);
        Assert.Equal("girl", Target);
    }

    /// <summary>
    /// Each victim is carried on foot to boatpickpoint, then parented to the boat at its seat
    /// marker: the girl at boatfvp, the man at boatsvp; the target runs girl, boatpickpoint, man.
    /// </summary>
    static void RescueBoth()
    {
        Do("touch beachboy girl");
        Assert.True(Shown("victimGirl"));
        Assert.Equal("boatpickpoint", Target);
        Do("touch beachboy boatpickpoint");
        Assert.Same(Player(2).transform, Find("victimGirl").transform.parent);
        Assert.Equal(Find("boatfvp").transform.position, Find("victimGirl").transform.position);
        Assert.Equal("man", Target);
        Do("touch beachboy man", "touch beachboy boatpickpoint");
        Assert.Same(Player(2).transform, Find("victimMan").transform.parent);
        Assert.Equal(Find("boatsvp").transform.position, Find("victimMan").transform.position);
    }

    [Fact]
    public void LevelTwoRescuesBothVictimsByBoatAndCompletes()
    {
        Open("GamePlay", ("levelno", 2));
        CatchAndParkTheBoat();
        RescueBoth();
        Assert.Null(Target);
        // With both aboard, no target is left; moving the boat carries the girl along as its
        // child, and success with the rate panel comes between 3.9 and 4.1 s.
        Do("move boat 5 0 5", "wait 3.9");
        Assert.False(Shown("SuccessPanel"));
        Assert.Equal(new Vector3(5, 1, 6), Find("victimGirl").transform.position);
        Do("wait 0.2");
        Assert.True(Shown("SuccessPanel"));
        Assert.True(Shown("RateUsPanel"));
    }

    [Fact]
    public void LevelFourTakesTheBoatOnToItsFinalPoint()
    {
        Open("GamePlay", ("levelno", 4));
        CatchAndParkTheBoat();
        RescueBoth();
        // Level 4 goes on: 1 s after the rescue Step3 replaces Step2 and FinalPoint is targeted
        // with the boat still driven; reaching it completes and saves levelno as 5.
        Do("wait 1");
        Assert.False(Shown("Step2"));
        Assert.True(Shown("Step3"));
        Assert.Equal("FinalPoint", Target);
        Assert.False(Shown("beachboy"));
        Assert.True(Shown("VehiclePanel"));
        Do("touch boat FinalPoint", "wait 2.5");
        Assert.True(Shown("SuccessPanel"));
        Assert.Equal(5, PlayerPrefs.GetInt("levelno"));
    }

    [Fact]
    public void LevelSevenHandsTheGirlToTheAmbulance()
    {
        // Level 7: picking up the girl brings the ambulance to AmbulanceTarget and targets
        // DropPoint; dropping there hides girl and swimmer and hands driving and the camera to the
        // ambulance.
        Open("GamePlay", ("levelno", 7));
        Do("touch beachboy girl");
        Assert.True(Shown("ambulance"));
        Assert.Equal(Find("AmbulanceTarget").transform.position, Find("ambulance").transform.position);
        Assert.Equal("DropPoint", Target);
        Do("touch beachboy DropPoint", "wait 1");
        Assert.False(Shown("victimGirl"));
        Assert.False(Shown("beachboy"));
        Assert.True(Shown("VehiclePanel"));
        Assert.Equal("FinalPoint", Target);
        Assert.Same(Player(3).transform, Find("Main Camera").GetComponent<RCC_Camera>().playerCar);
        Do("touch ambulance FinalPoint", "wait 2.5");
        Assert.True(Shown("SuccessPanel"));
    }

    [Fact]
    public void CompletionPaysOnTheDeathThatReachesTheEnemyLimitAndFreezesTime()
    {
        // With two enemy deaths the first call does not complete; the second pays 550 cash (1070
        // from the 520 the store tests start at), raises levelno and totallevels to 3, almost
        // freezes time and shows an ad.
        Open("GamePlay", ("levelno", 2), ("totallevels", 2));
        Do("tap GamePlaymanager.checkEnemyTotalDeath", "wait 3");
        Assert.False(Shown("SuccessPanel"));
        Said();
        Do("tap GamePlaymanager.checkEnemyTotalDeath", "wait 2.6");
        Assert.True(Shown("SuccessPanel"));
        Assert.True(Shown("RateUsPanel"));
        Assert.Equal(1070, PlayerPrefs.GetFloat(Constant._Cash));
        Assert.Equal(3, PlayerPrefs.GetInt("levelno"));
        Assert.Equal(3, PlayerPrefs.GetInt("totallevels"));
        Assert.True(Time.timeScale < 0.001f);
        Assert.Contains("ad shown", Said());
        // A third death after completion pays nothing more.
        Do("tap GamePlaymanager.checkEnemyTotalDeath");
        Assert.Equal(1070, PlayerPrefs.GetFloat(Constant._Cash));
    }

    [Fact]
    public void TimerAtZeroFailsTheLevelOnceAndShowsAnAdLater()
    {
        Open("GamePlay", ("levelno", 1));
        // Skipping the objective shows the timer at 1:59; the fail panel appears between 118.9 and
        // 119.1 s with the timer at "0:0", unpadded.
        Do("tap GamePlayUI.skipObjective");
        Assert.False(Shown("ObjectivePanel"));
        Assert.True(Shown("Timer"));
        Assert.Equal("1:59", Find("Timer").GetComponent<Text>().text);
        Do("wait 118.9");
        Assert.False(Shown("FailPanel"));
        Said();
        Do("wait 0.2");
        Assert.True(Shown("FailPanel"));
        Assert.Equal("0:0", Find("Timer").GetComponent<Text>().text);
        Do("wait 2.9");
        // Exactly one fail log in the next 2.9 s and no ad yet; the ad comes 0.2 s later, and the
        // timer stays at "0:0".
        string said = Said();
        Assert.Single(Regex.Matches(said, "log: fail"));
        Assert.DoesNotContain("ad shown", said);
        Do("wait 0.2");
        Assert.Contains("ad shown", Said());
        Do("wait 2");
        Assert.Equal("0:0", Find("Timer").GetComponent<Text>().text);

        Open("GamePlay", ("levelno", 3));
        // Level 3 with seconds forced to 0 still shows 1:59 after the skip and fails by 119.1 s.
        Find("Timer").GetComponent<Timer>().seconds = 0;
        Do("tap GamePlayUI.skipObjective");
        Assert.Equal("1:59", Find("Timer").GetComponent<Text>().text);
        Do("wait 119.1");
        Assert.True(Shown("FailPanel"));
    }

    [Fact]
    public void BurningFireKillsAndExitHintAndCarriedGirlFollowTheWater()
    {
        Open("GamePlay", ("levelno", 5));
        Do("tap FireExtinguisher.buttonDown", "spray Fire1 SprayEmitter 5", "hit fireman Fire1");
        // A fire already put out does no harm at full health 100, while the burning Fire2 takes
        // health to 0 in one hit.
        Assert.Equal(100, Player(1).GetComponent<vThirdPersonController>().currentHealth);
        Do("hit fireman Fire2");
        Assert.Equal(0, Player(1).GetComponent<vThirdPersonController>().currentHealth);

        Open("GamePlay", ("levelno", 1));
        // The exit hint follows touching and leaving ExitWater.
        Do("touch beachboy ExitWater");
        Assert.True(Shown("ExitHint"));
        Do("leave beachboy ExitWater");
        Assert.False(Shown("ExitHint"));
        // Carrying the girl out of the water puts her at bcpos, sets isCarried and swaps the
        // swimmer to FiremanModified; back inside the water she moves to hbpos and isCarried
        // clears.
        Do("touch beachboy girl", "move beachboy 3 0 3", "tap ActivityManager.carriedVictimOutOfWater");
        GameObject girl = Find("victimGirl");
        Assert.Equal(Find("bcpos").transform.position, girl.transform.position);
        Assert.True(girl.GetComponent<Animator>().GetBool("isCarried"));
        Assert.Equal("FiremanModified", Player(0).GetComponent<Animator>().runtimeAnimatorController.name);
        Do("tap ActivityManager.carriedVictimInsideWater");
        Assert.Equal(Find("hbpos").transform.position, girl.transform.position);
        Assert.False(girl.GetComponent<Animator>().GetBool("isCarried"));
    }

    [Fact]
    public void EnemyHealthBarAndPatrolLoop()
    {
        Open("GamePlay", ("levelno", 1));
        Do("tap EnemyHealth.showCurrentHealth 50 200");
        // 50 of 200 health fills the bar to 0.25.
        Assert.Equal(0.25f, Find("HealthBar").GetComponent<Image>().fillAmount);
        Said();
        Do("wait 25");
        // Over 25 s the patrol logs one waypoint digit per line, with \r allowed at line ends;
        // there must be at least six, each the previous plus one mod 4, as in 2, 3, 0, 1.
        int[] order = Regex.Matches(Said(), @"^log: (\d)\r?$", RegexOptions.Multiline).Select(m => int.Parse(m.Groups[1].Value)).ToArray();
        Assert.True(order.Length >= 6);
        for (int i = 1; i < order.Length; i++) Assert.Equal((order[i - 1] + 1) % 4, order[i]);
    }
}
