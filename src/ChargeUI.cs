/*
 * Marks the game ads-free through Platform.SetAdsFree when called.
 */
using UnityEngine;

public class ChargeUI : MonoBehaviour
{
    public void setAdfree()
    {
        Platform.SetAdsFree();
    }
}
