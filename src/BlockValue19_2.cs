/*
 * A serializable pair of an int and a sprite for blocks.
 */
using System;
using UnityEngine;

[Serializable]
public class BlockValue19_2
{
    public int index;
    public Sprite sprite;
}
