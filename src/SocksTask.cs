using UnityEngine;

public class SocksTask : MonoBehaviour
{
}
