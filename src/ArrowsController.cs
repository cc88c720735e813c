using UnityEngine;

public class ArrowsController : MonoBehaviour
{
    public GameObject[] Arrows;
    public int current = 0;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Hides the current arrow and shows the next one; once current reaches Arrows.Length, further
    /// calls do nothing.
    /// </summary>
    public void ActivateNextArrows()
    {
        // This guard keeps the index in range, so an empty array or a call after the last arrow
        // never throws.
        if (current < Arrows.Length)
        {
            Arrows[current].SetActive(false);
            current++;
        }

        if (current < Arrows.Length)
        {
            Arrows[current].SetActive(true);
        }
    }
}
