/*
 * Pairs an NPC prefab with its weight in the population split.
 */
using System;
using UnityEngine;

[Serializable]
public class PopulationObject
{
    public GameObject NPC;
    [Range(0f, 100f)] public int Frequency;
}
