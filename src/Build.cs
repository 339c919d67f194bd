/*
 * Serializable record of one placed building: its item type, its position (x, y, z) and its Euler
 * rotation (a, b, c).
 */
using UnityEngine;

[System.Serializable]
public class Build {
    public ItemType it;
    public float x;
    public float y;
    public float z;

    public float a;
    public float b;
    public float c;


}
