using UnityEngine;

/// <summary>
/// Moves the exit screen to closepos, which must be set first.
/// </summary>
public class ExitUI : MonoBehaviour
{
    public Vector3 closepos;

    public void setclosepos()
    {
        transform.localPosition = closepos;
    }
}
