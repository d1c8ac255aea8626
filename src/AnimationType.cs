/*
 * Two-value enum that tells humanoid and generic animation setups apart.
 */
using UnityEngine;

public enum AnimationType
{
    Humanoid,
    Generic,
}
