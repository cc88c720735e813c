using System.Collections.Generic;
using UnityEngine;

public class PopulationManager : MonoBehaviour
{
    [SerializeField] [Range(5, 100)] private int populationCount = 5;
    private int count;
    public PopulationObject[] populationObject;
    public List<int> objectsCount = new List<int>();
    public PopulationSpawner spawner;
    public Transform player;

    private void Awake()
    {
        // Runs in Awake so the per-type counts exist before Start spawns anything.
        CalculatePopulationPercentage();
    }

    private void Start()
    {
        InstantiatePopulation();
    }

    void InstantiatePopulation()
    {
        if (populationObject.Length == 0) return;
        List<PopulationObject> remaining = new List<PopulationObject>(populationObject);
        // Each spawn consumes one spawner point, so the spawner needs at least populationCount
        // points.
        for (int i = 0; i < populationCount; i++)
        {
            PopulationObject _object;
            if (populationObject.Length == 1)
            {
                _object = populationObject[0];
            }
            else
            {
                int index = Random.Range(0, objectsCount.Count);
                // Each spawn uses up one unit of that type's quota. A type whose quota reaches
                // zero is dropped from the draw, from remaining too, so that index keeps naming
                // the same type in both lists.
                objectsCount[index] -= 1;
                _object = remaining[index];
                if (objectsCount[index] <= 0)
                {
                    objectsCount.RemoveAt(index);
                    remaining.RemoveAt(index);
                }
            }

            GameObject npc = Instantiate(_object.NPC, spawner.GetSpawnPosition(), Quaternion.identity);
            npc.transform.parent = transform;
        }
    }

    void CalculatePopulationPercentage()
    {
        float total = 0;
        for (int i = 0; i < populationObject.Length; i++)
        {
            total += populationObject[i].Frequency;
        }

        if (total <= 0)
        {
            total = 1;
        }

        int assigned = 0;
        for (int i = 0; i < populationObject.Length; i++)
        {
            // Each count is truncated. For frequencies 30 and 70 with populationCount 10, the
            // counts are 3 and 7. If all frequencies are zero, every count is 0.
            objectsCount.Add((int) (populationObject[i].Frequency * populationCount / total));
            assigned += objectsCount[i];
        }

        // What truncation leaves short of populationCount goes one to each type in turn, so the
        // quotas last for every spawn.
        for (int i = 0; populationObject.Length > 0 && assigned < populationCount; i++, assigned++)
        {
            objectsCount[i % populationObject.Length] += 1;
        }
    }
}
