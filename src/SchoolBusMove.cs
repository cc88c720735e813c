using UnityEngine;

public class SchoolBusMove : MonoBehaviour
{
    public bool BusMove;
    public float speed = 10f;

    void Update()
    {
        if (BusMove)
        {
            transform.position = transform.position + transform.forward * speed * Time.deltaTime;
        }
    }
}
