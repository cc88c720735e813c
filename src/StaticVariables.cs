using UnityEngine;

public class StaticVariables : MonoBehaviour
{

    /// <summary>
    /// These are static, so values are shared by every instance and survive scene loads.
    /// </summary>
    public static int SystemMemorySize;
    public static int videoGraphicsMemorySize;
    public static bool supportShadows;
    public static bool onlyOnce;
    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {

    }
}
