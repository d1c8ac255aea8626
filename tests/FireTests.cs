/*
 * Checks the fireman levels 3, 5 and 6: the extinguisher button switches spray objects and the
 * fireman's isSpray flag, spraying shrinks and then puts out each fire, and the look target moves
 * on from fire to victim, drop point, ambulance or final point. Target reads the name of
 * LookingTarget's current target and Fireman is the second entry of GamePlaymanager's player list;
 * both read shared singletons set up by Open. Spray steps in Do name a fire, the emitter and an
 * amount, and wait steps advance time.
 */
using UnityEngine;
using Xunit;

public class FireTests : Play
{
    /// <summary>
    /// Null-conditional access gives null when no target is set, which the tests assert once every
    /// fire is out or the victim is dropped.
    /// </summary>
    static string Target => LookingTarget._instance.target?.name;
    static GameObject Fireman => GamePlaymanager._instance.players[1];

    [Fact]
    public void ExtinguisherButtonSpraysWhileHeld()
    {
        Open("GamePlay", ("levelno", 3));
        // buttonDown shows the spray sound, emitter and spraying pose, hides the carrying pose and
        // sets isSpray; buttonUp reverses each of these.
        Do("tap FireExtinguisher.buttonDown");
        Assert.True(Shown("waterSpraySound") && Shown("SprayEmitter") && Shown("feAction"));
        Assert.False(Shown("feCarrying"));
        Assert.True(Fireman.GetComponent<Animator>().GetBool("isSpray"));
        Do("tap FireExtinguisher.buttonUp");
        Assert.False(Shown("waterSpraySound") || Shown("SprayEmitter") || Shown("feAction"));
        Assert.True(Shown("feCarrying"));
        Assert.False(Fireman.GetComponent<Animator>().GetBool("isSpray"));
    }

    [Fact]
    public void SprayShrinksTheFireUntilItIsOutThenTheNextFireUntilComplete()
    {
        Open("GamePlay", ("levelno", 5));
        GameObject fire = Find("Fire1");
        Do("tap FireExtinguisher.buttonDown", "spray Fire1 SprayEmitter 2");
        // After a spray of 2 Fire1's start size is down to 0.002, it keeps its "fire" tag and
        // stays the target.
        Assert.Equal(0.002f, fire.GetComponent<ParticleSystem>().main.startSize.constant, 4);
        Assert.Equal("fire", fire.tag);
        Assert.Equal("Fire1", Target);
        Do("spray Fire1 SprayEmitter 5");
        // Five more put it out: the fire is untagged, its BoxCollider removed, start size at
        // -0.003, both child animators idle and the target moved to Fire2.
        Assert.True(fire.GetComponent<ParicleColliderDetection>().isfireExtinguished);
        Assert.Equal("Untagged", fire.tag);
        Assert.Null(fire.GetComponent<BoxCollider>());
        Assert.Equal(-0.003f, fire.GetComponent<ParticleSystem>().main.startSize.constant, 4);
        Assert.True(fire.transform.GetChild(0).GetComponent<Animator>().GetBool("isIdle"));
        Assert.True(fire.transform.GetChild(1).GetComponent<Animator>().GetBool("isIdle"));
        Assert.Equal("Fire2", Target);
        Do("wait 3");
        // Level 5 needs every fire out: with Fire2 burning, 3 s pass with no success panel, while
        // putting it out clears the target and shows success within 2.5 s.
        Assert.False(Shown("SuccessPanel"));
        Do("spray Fire2 SprayEmitter 3", "tap FireExtinguisher.buttonUp");
        Assert.Null(Target);
        Do("wait 2.5");
        Assert.True(Shown("SuccessPanel"));
    }

    [Fact]
    public void LevelThreeCarriesTheFireVictimToThePickPointAndCompletes()
    {
        Open("GamePlay", ("levelno", 3));
        Said();
        // Putting out level 3's only fire reveals the victim and plays _audioLeve3_1.
        Do("tap FireExtinguisher.buttonDown", "spray Fire SprayEmitter 3", "tap FireExtinguisher.buttonUp");
        GameObject victim = Find("firevictim");
        Assert.True(victim.activeSelf);
        Assert.Contains("sound: _audioLeve3_1", Said());
        // Picking the victim up plays pickup, sets isCarried, parents it to CarryBone, swaps the
        // fireman's controller to FiremanModified, hides the carrying pose and removes its capsule
        // collider; half a second later it sits at (0, -1.5, 0.21) and DropPoint is shown and
        // targeted.
        Do("touch fireman firevictim");
        Assert.Contains("sound: pickup", Said());
        Assert.True(victim.GetComponent<Animator>().GetBool("isCarried"));
        Assert.Same(Find("CarryBone").transform, victim.transform.parent);
        Assert.Equal("FiremanModified", Fireman.GetComponent<Animator>().runtimeAnimatorController.name);
        Assert.False(Shown("feCarrying"));
        Assert.Null(victim.GetComponent<CapsuleCollider>());
        Do("wait 0.5");
        Assert.Equal(new Vector3(0f, -1.5f, 0.21f), victim.transform.localPosition);
        Assert.True(Shown("DropPoint"));
        Assert.Equal("DropPoint", Target);
        // Dropping unparents the victim, clears isCarried, restores MeleeFireman, clears the
        // target and plays _audioLeve3_2; FinalPoint then brings success within 2.5 s.
        Do("touch fireman DropPoint");
        Assert.Null(victim.transform.parent);
        Assert.False(victim.GetComponent<Animator>().GetBool("isCarried"));
        Assert.Equal("MeleeFireman", Fireman.GetComponent<Animator>().runtimeAnimatorController.name);
        Assert.Null(Target);
        Assert.Contains("sound: _audioLeve3_2", Said());
        Do("touch fireman FinalPoint", "wait 2.5");
        Assert.True(Shown("SuccessPanel"));
    }

    [Fact]
    public void LevelSixHandsTheFireVictimToTheAmbulance()
    {
        Open("GamePlay", ("levelno", 6));
        Said();
        Do("tap FireExtinguisher.buttonDown", "spray Fire SprayEmitter 3", "tap FireExtinguisher.buttonUp");
        // Level 6 targets PickPoint once the fire is out, with the same _audioLeve3_1 line as
        // level 3.
        Assert.Equal("PickPoint", Target);
        Assert.Contains("sound: _audioLeve3_1", Said());
        Do("touch fireman firevictim");
        // Picking up the victim places the ambulance at AmbulanceTarget, which becomes the target
        // half a second later.
        Assert.True(Shown("ambulance"));
        Assert.Equal(Find("AmbulanceTarget").transform.position, Find("ambulance").transform.position);
        Assert.Equal("FiremanModified", Fireman.GetComponent<Animator>().runtimeAnimatorController.name);
        Do("wait 0.5");
        Assert.Equal("AmbulanceTarget", Target);
        // Touching PickPoint starts the screen fade; one second later the fireman is hidden, the
        // vehicle panel shown, FinalPoint targeted and the RCC camera following the ambulance.
        Do("touch fireman PickPoint");
        Assert.True(Find("ScreenFade").GetComponent<UnityEngine.UI.Image>().enabled);
        Do("wait 1");
        Assert.True(Shown("VehiclePanel"));
        Assert.False(Shown("fireman"));
        Assert.True(Shown("FinalPoint"));
        Assert.Equal("FinalPoint", Target);
        Assert.True(Find("Main Camera").GetComponent<RCC_Camera>().enabled);
        Assert.Same(Find("ambulance").transform, Find("Main Camera").GetComponent<RCC_Camera>().playerCar);
        Assert.Contains("sound: _audioLeve6_1", Said());
        // The ambulance is moved 60 back along x before touching FinalPoint; success follows
        // within 2.5 s.
        Do("move ambulance -60 0 0", "touch ambulance FinalPoint", "wait 2.5");
        Assert.True(Shown("SuccessPanel"));
    }
}
