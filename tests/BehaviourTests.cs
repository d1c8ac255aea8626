/*
 * Checks single gameplay behaviours in the GamePlay scene: the two sound managers, the swim
 * buttons, the compass, camera fade, exit hint and arrow, the extinguisher nozzle and wheels, boat
 * wake rings, the traffic car's waypoint loop and stops, root motion, the animator override and
 * two scene helpers. Each test opens a level through the Play harness, drives it with Do steps
 * such as tap, wait, touch and leave or with single Host.Step frames, then checks positions,
 * component states and printed sound lines. EachPlays serves both sound tests: it clears output,
 * then requires each action to print exactly its paired line.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class BehaviourTests : Play
{
    [Fact]
    public void AudioManagerPlaysEachClipAtItsVolumeAndTogglesMusic()
    {
        Open("GamePlay", ("levelno", 1));
        var audio = AudioManager._Instance;
        // Each action is paired with the one sound line it must print: the text and fail sounds
        // play at volume 0.1, the rest at 1, and a null clip must print nothing.
        EachPlays(new (Action, string)[]
        {
            (audio.txtWriteeSound, "textSound on AudioManager at volume 0.1"),
            (audio.levelFailSound, "LevelFialSound on AudioManager at volume 0.1"),
            (audio.buttonSound, "ButtonClick on AudioManager at volume 1"),
            (audio.buttonSound1, "ButtonClick1 on AudioManager at volume 1"),
            (audio.levelCompleteSound, "LevelCompleteSound on AudioManager at volume 1"),
            (audio.EnemyDeath, "enemyDiedSound on AudioManager at volume 1"),
            (audio.OnRingCollectSound, "ringCollectSound on AudioManager at volume 1"),
            (audio.BottleBreakSound, "bottleBreak on AudioManager at volume 1"),
            (() => audio._PlayClip(audio._audioMenSaving), "_audioMenSaving on AudioManager at volume 1"),
            (() => audio.OnHuntingFishSound(audio._audioMenThanks), "_audioMenThanks on AudioManager at volume 1"),
            (() => audio.OnClipPlay(null), ""),
        });
        // Music is judged only by whether the "Music" object is shown: stopBgMusic hides it and
        // PlayBgMusic shows it again.
        audio.stopBgMusic();
        Assert.False(Shown("Music"));
        audio.PlayBgMusic();
        Assert.True(Shown("Music"));
    }

    [Fact]
    public void SoundManagerPlaysEachClipOnItsSource()
    {
        Open("GamePlay", ("levelno", 1));
        var sound = SoundManager.instance;
        // The general button clip and _OnObjectAduio play on the ButtonSound source, not on
        // SoundManager, so the source name in each line tells which AudioSource was used.
        EachPlays(new (Action, string)[]
        {
            (sound.playTypeWriter, "typewriter on SoundManager at volume 0.3"),
            (sound.playHumanHitButtonSound, "humanHit on SoundManager at volume 1"),
            (sound.playHumenDeath, "humanDeath on SoundManager at volume 1"),
            (sound.playPickup, "pickup on SoundManager at volume 1"),
            (sound.playLevelSuccess, "success on SoundManager at volume 1"),
            (sound.playLevelFail, "fail on SoundManager at volume 1"),
            (sound.playGenralButtonSound, "generalButtonClip on ButtonSound at volume 1"),
            (() => sound._OnObjectAduio(sound.pickup), "pickup on ButtonSound at volume 1"),
        });
    }

    /// <summary>Each call, in turn, plays exactly the sound given beside it.</summary>
    void EachPlays((Action play, string line)[] cases)
    {
        // Clears earlier output so the first case sees only its own line.
        Said();
        foreach (var (play, line) in cases)
        {
            play();
            // Removing "sound: " and trimming leaves "clip on source at volume v", or "" when
            // nothing played.
            Assert.Equal(line, Said().Replace("sound: ", "").Trim());
        }
    }

    [Fact]
    public void SwimButtonsRaiseAndSinkTheSwimmer()
    {
        Open("GamePlay", ("levelno", 1));
        float y = Find("beachboy").transform.position.y;
        // Half a second after swimUp the swimmer must be higher; one swimDown tap must bring it
        // below that height with no wait.
        Do("tap SwimmingUpDown.swimUp", "wait 0.5");
        float up = Find("beachboy").transform.position.y;
        Assert.True(up > y);
        Do("tap SwimmingUpDown.swimDown");
        Assert.True(Find("beachboy").transform.position.y < up);
    }

    [Fact]
    public void CompassCameraFadeBillboardArrowNozzleAndWheels()
    {
        Open("GamePlay", ("levelno", 1));
        Vector3 start = Find("arrowtext").transform.position;
        Transform compass = Find("Compass").transform;
        Vector3 toGirl = (LookingTarget._instance.target.transform.position - compass.position).normalized;
        // A dot product above 0.999 keeps the compass within about 2.6 degrees of the direction to
        // the look target.
        Assert.True(Vector3.Dot(compass.forward, toGirl) > 0.999f);

        var fade = Find("Main Camera").GetComponent<CameraFade>();
        // Over the fade started here, alpha is near half after 0.25 s, the image is still on at
        // 0.75 s and off by 1.25 s.
        fade.StartCoroutine("ScreenFadeInOut", 2f);
        Do("wait 0.25");
        Assert.InRange(fade.screenFade.color.a, 0.4f, 0.6f);
        Do("wait 0.5");
        Assert.True(fade.screenFade.enabled);
        Do("wait 0.5");
        Assert.False(fade.screenFade.enabled);

        Do("touch beachboy ExitWater", "wait 0.1");
        Transform hint = Find("ExitHint").transform, cam = Find("Main Camera").transform;
        // A dot below -0.999 means the hint faces back toward the camera.
        Assert.True(Vector3.Dot(hint.forward, cam.forward) < -0.999f);

        Vector3 moved = Find("arrowtext").transform.position;
        // By now 1.35 s have passed since opening and the arrow must have dropped 0.85 to 1.01;
        // two seconds later it must not have moved at all.
        Assert.InRange(start.y - moved.y, 0.85f, 1.01f);
        Do("wait 2");
        Assert.Equal(moved, Find("arrowtext").transform.position);

        // Level 3: after one second of spraying, the nozzle aims at the Fire and the front wheel
        // rotation changes within 0.1 s.
        Open("GamePlay", ("levelno", 3));
        Do("tap FireExtinguisher.buttonDown", "wait 1");
        Transform nozzle = Find("SprayEmitter").transform;
        Vector3 toFire = (Find("Fire").transform.position - nozzle.position).normalized;
        Assert.True(Vector3.Dot(nozzle.forward, toFire) > 0.999f);
        Quaternion wheel = Find("FrontWheel").transform.rotation;
        Do("wait 0.1");
        Assert.NotEqual(wheel, Find("FrontWheel").transform.rotation);
    }

    [Fact]
    public void BoatWakesFollowSpeedAndSideCollidersFollowKinematic()
    {
        Open("GamePlay", ("levelno", 2));
        // Level 2: SideColliders start shown, and a boat at rest keeps only 1 or 2 wake rings
        // alive.
        Assert.True(Shown("SideColliders"));
        Do("wait 2");
        Assert.InRange(Rings(), 1, 2);
        GameObject boat = Find("boat");
        // Moving the boat 0.2 along z per frame for 50 frames (10 units) must raise the ring count
        // to 9 to 11; 1.1 s at rest then brings it back to 1 or 2, so rings are spawned by speed
        // and gone within that time.
        for (int i = 0; i < 50; i++)
        {
            boat.transform.position = boat.transform.position + new Vector3(0, 0, 0.2f);
            Host.Step();
        }
        Assert.InRange(Rings(), 9, 11);
        Do("wait 1.1");
        Assert.InRange(Rings(), 1, 2);
        // Catching the boat at BoatPoint hides SideColliders within 1.1 s.
        Do("touch beachboy BoatPoint", "wait 1.1");
        Assert.False(Shown("SideColliders"));
    }

    /// <summary>
    /// Counts live wake rings by the name Instantiate gives a clone.
    /// </summary>
    static int Rings() => EngineHost.Objects.Count(g => g.name == "waterRingEffect(Clone)");

    [Fact]
    public void TrafficCarLoopsItsWaypointsAndStopsForThePlayer()
    {
        Open("GamePlay", ("levelno", 1));
        GameObject car = Find("TrafficCar");
        var traffic = car.GetComponent<NavMeshTrafficAI>();
        // The car heads first for waypoint 1; over 1500 frames each change of target is recorded,
        // and the first eight must wrap from 4 to 0, a loop of five waypoints.
        Assert.Equal(1, traffic.nextWayPointIndex);
        var seen = new System.Collections.Generic.List<int> { 1 };
        for (int i = 0; i < 1500; i++)
        {
            Host.Step();
            if (traffic.nextWayPointIndex != seen.Last()) seen.Add(traffic.nextWayPointIndex);
        }
        Assert.Equal(new[] { 1, 2, 3, 4, 0, 1, 2, 3 }, seen.Take(8));
        // Two copies give a pair of cars that touch each other, so the stop below can be told to
        // come from the player and not from any contact.
        GameObject other = UnityEngine.Object.Instantiate(car, Vector3.zero, Quaternion.identity);
        other.name = "OtherCar";
        UnityEngine.Object.Instantiate(car, Vector3.zero, Quaternion.identity).name = "ThirdCar";
        // Touching the player stops the car: it holds position for a second, its NavMeshAgent is
        // off and every wheel rotation in it is disabled.
        Do("touch TrafficCar beachboy");
        Vector3 stopped = car.transform.position;
        Do("wait 1");
        Assert.Equal(stopped, car.transform.position);
        Assert.False(car.GetComponent<NavMeshAgent>().enabled);
        Assert.All(car.GetComponentsInChildren<SWSWheelRotation>(), w => Assert.False(w.enabled));
        // Cars touching only each other keep moving.
        Do("touch OtherCar ThirdCar", "wait 0.1");
        Vector3 passing = other.transform.position;
        Do("wait 0.5");
        Assert.NotEqual(passing, other.transform.position);
        // Leaving the player lets the car drive on and turns the wheel rotation back on.
        Do("leave TrafficCar beachboy", "wait 0.5");
        Assert.NotEqual(stopped, car.transform.position);
        Assert.True(Find("FrontWheel").GetComponent<SWSWheelRotation>().enabled);
    }

    [Fact]
    public void RootMotionTreadingWaterOverrideClipAndSceneHelpers()
    {
        Open("GamePlay", ("levelno", 1));
        // The girl starts treading water as soon as level 1 opens.
        Assert.True(Find("girl").GetComponent<Animator>().GetBool("isTreadingWater"));
        GameObject runner = Find("Runner");
        runner.GetComponent<Animator>().SetFloat("Running", 2);
        float z = runner.transform.position.z;
        Do("wait 1");
        // With Running at 2 the runner must move forward 2 units along z in one second, to two
        // decimals.
        Assert.Equal(z + 2, runner.transform.position.z, 2);

        // The runner's animator holds an override whose base controller is RunnerController;
        // ChangeClip must put the given clip in its "Idle" slot.
        var controller = Assert.IsType<AnimatorOverrideController>(runner.GetComponent<Animator>().runtimeAnimatorController);
        Assert.Equal("RunnerController", controller.runtimeAnimatorController.name);
        var clip = new AnimationClip { name = "Wave" };
        runner.GetComponent<SaveOrRestoreState>().ChangeClip(clip, "Idle");
        Assert.Same(clip, controller["Idle"]);

        Said();
        Constant.ShowHideObject(Find("beachwall"), true);
        Assert.True(Shown("beachwall"));
        // ShowHideObject logs the object's name and value in this exact wording, spelling
        // included.
        Assert.Contains("Object: beachwall Valaue: True", Said());
        Constant.ShowHideObject(Find("beachwall"), false);
        Assert.False(Shown("beachwall"));
        Constant.LoadSceneName("GamePromtion");
        // LoadSceneName only requests the change; the scene becomes GamePromtion after the next
        // frame.
        Host.Step();
        Assert.Equal("GamePromtion", Scene);
    }
}
