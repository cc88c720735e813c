using UnityEngine;

public class GameManager : MonoBehaviour
{
    public enum SoundState
    {
        MENUSOUND,
        GAMEPLAYSOUND,
        BABYCRYINGSOUND,
        BUSENGINESOUND
    }
}
