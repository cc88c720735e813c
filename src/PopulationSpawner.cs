/*
 * Hands out stored positions at random, removing each one so it is used only once; it needs an
 * entry for every call.
 */
using System.Collections.Generic;
using UnityEngine;

public class PopulationSpawner : MonoBehaviour
{
    public List<Transform> targetPositions = new List<Transform>();
    
    public Vector3 GetSpawnPosition()
    {
        int index = Random.Range(0, targetPositions.Count);
        Vector3 pos = targetPositions[index].position;
        targetPositions.RemoveAt(index);
        return pos;
    }
}
