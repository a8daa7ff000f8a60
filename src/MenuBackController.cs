using UnityEngine;

public class MenuBackController : MonoBehaviour
{
    /// <summary>
    /// Holds the last awakened controller and its current menu state.
    /// </summary>
    public static MenuBackController instance;
    public MenuUIState curstate;

    void Awake()
    {
        instance = this;
    }
}
