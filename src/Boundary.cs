/*
 * Serializable set of minimum and maximum limits on y and z.
 */
using System;
using UnityEngine;

[Serializable]
public class Boundary {
    public float yMin, yMax, zMin, zMax;
}
