/*
 * Enums for item effects, camera modes, attack and melee types, hit box kinds and human bones.
 */
using System;

public enum ItemEffect
{
    Pulsing,
    Fade,
    None,
}

public enum TPCameraMode
{
    FreeDirectional,
    FixedAngle,
    FixedPoint,
}

public enum vAttackType
{
    Unarmed,
    MeleeWeapon,
}

[Flags]
public enum vHitBoxType
{
    /// <summary>
    /// Flag bits combine: Damage | Recoil is 3.
    /// </summary>
    Damage = 1,
    Recoil = 2,
}

/// <summary>
/// Members are numbered from 0 in declaration order, so Head is 15.
/// </summary>
public enum vHumanBones
{
    RightHand,
    RightLowerArm,
    RightUpperArm,
    RightShoulder,
    LeftHand,
    LeftLowerArm,
    LetfUpperArm,
    LeftShoulder,
    RightFoot,
    RightLowerLeg,
    RightUpperLeg,
    LeftFoot,
    LeftLowerLeg,
    LeftUpperLeg,
    Chest,
    Head,
}

public enum vMeleeType
{
    OnlyDefense,
    OnlyAttack,
    AttackAndDefense,
}
