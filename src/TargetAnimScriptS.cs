using UnityEngine;

/// <summary>
/// Sits on each target; an arrow hit raises the shared flag that TargetAnimL6 counts.
/// </summary>
public class TargetAnimScriptS : MonoBehaviour {
    public static bool hitted;

    void OnCollisionEnter (Collision col)
    {
        if (col.gameObject.name == "arr(Clone)")
        {
            hitted = true;
        }
    }
}
