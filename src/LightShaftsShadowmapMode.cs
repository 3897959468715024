/*
 * Declares a two-member enum, Dynamic or Static, with no logic.
 */
using UnityEngine;

public enum LightShaftsShadowmapMode
{
    Dynamic,
    Static
}
