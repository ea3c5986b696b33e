/*
 * Steps through six targets in a fixed order, so that only one can be hit at a time. Start enables
 * the collider of target1 alone. Each frame, Update turns the static TargetAnimScriptS.hitted flag
 * into a hit count, clears the flag, then applies the state for that count: the target just hit
 * rotates to x 90 over 0.5 s, the next one springs to x 0 after a 0.3 s delay, and only the next
 * one's collider is enabled. After the sixth hit every collider is off.
 */
using UnityEngine;

public class TargetAnimL6 : MonoBehaviour {

    
    public GameObject target1, target2, target3, target4, target5, target6;
    /// <summary>
    /// Number of hits seen so far; it is never reset, so it only goes up.
    /// </summary>
    int hitCount;
    /// <summary>
    /// Set to this instance in Start; it stays unset until then.
    /// </summary>
    public static TargetAnimL6 mee;

	// Use this for initialization
	void Start () {
        mee = this;
        // Only the first target can be hit at the start, because a disabled collider cannot
        // register hits.
        target1.GetComponent<BoxCollider>().enabled = true;
        target2.GetComponent<BoxCollider>().enabled = false;
        target3.GetComponent<BoxCollider>().enabled = false;
        target4.GetComponent<BoxCollider>().enabled = false;
        target5.GetComponent<BoxCollider>().enabled = false;
        target6.GetComponent<BoxCollider>().enabled = false;
    }

    public void HitCount1()
    {
    }

    // Update is called once per frame
    void Update () {
        // The flag is read once per frame, so any number of sets within one frame counts as a
        // single hit.
        if (TargetAnimScriptS.hitted)
        {
            hitCount++;
        }
        TargetAnimScriptS.hitted = false;
        // The checks test for equality, so the matching block is applied again on every frame
        // until the next hit raises hitCount. Example: after the first hit, target1 goes to x 90,
        // target2 springs to x 0, and only target2's collider is enabled.
        if (hitCount == 1)
        {
            Debug.Log("Hit count 1");
            iTween.RotateTo(target1, iTween.Hash("x", 90, "time", 0.5));
            iTween.RotateTo(target2, iTween.Hash("x", 0, "delay", 0.3, "easetype", iTween.EaseType.spring));
            target1.GetComponent<BoxCollider>().enabled = false;
            target2.GetComponent<BoxCollider>().enabled = true;
            target3.GetComponent<BoxCollider>().enabled = false;
            target4.GetComponent<BoxCollider>().enabled = false;
            target5.GetComponent<BoxCollider>().enabled = false;
            target6.GetComponent<BoxCollider>().enabled = false;
        }
        if (hitCount == 2)
        {
            iTween.RotateTo(target2, iTween.Hash("x", 90, "time", 0.5));
            iTween.RotateTo(target3, iTween.Hash("x", 0, "delay", 0.3, "easetype", iTween.EaseType.spring));
            target1.GetComponent<BoxCollider>().enabled = false;
            target2.GetComponent<BoxCollider>().enabled = false;
            target3.GetComponent<BoxCollider>().enabled = true;
            target4.GetComponent<BoxCollider>().enabled = false;
            target5.GetComponent<BoxCollider>().enabled = false;
            target6.GetComponent<BoxCollider>().enabled = false;
        }
        if (hitCount == 3)
        {
            iTween.RotateTo(target3, iTween.Hash("x", 90, "time", 0.5));
            iTween.RotateTo(target4, iTween.Hash("x", 0, "delay", 0.3, "easetype", iTween.EaseType.spring));
            target1.GetComponent<BoxCollider>().enabled = false;
            target2.GetComponent<BoxCollider>().enabled = false;
            target3.GetComponent<BoxCollider>().enabled = false;
            target4.GetComponent<BoxCollider>().enabled = true;
            target5.GetComponent<BoxCollider>().enabled = false;
            target6.GetComponent<BoxCollider>().enabled = false;
        }
        if (hitCount == 4)
        {
            iTween.RotateTo(target4, iTween.Hash("x", 90, "time", 0.5));
            iTween.RotateTo(target5, iTween.Hash("x", 0, "delay", 0.3, "easetype", iTween.EaseType.spring));
            target1.GetComponent<BoxCollider>().enabled = false;
            target2.GetComponent<BoxCollider>().enabled = false;
            target3.GetComponent<BoxCollider>().enabled = false;
            target4.GetComponent<BoxCollider>().enabled = false;
            target5.GetComponent<BoxCollider>().enabled = true;
            target6.GetComponent<BoxCollider>().enabled = false;
        }
        if (hitCount == 5)
        {
            iTween.RotateTo(target5, iTween.Hash("x", 90, "time", 0.5));
            iTween.RotateTo(target6, iTween.Hash("x", 0, "delay", 0.3, "easetype", iTween.EaseType.spring));
            target1.GetComponent<BoxCollider>().enabled = false;
            target2.GetComponent<BoxCollider>().enabled = false;
            target3.GetComponent<BoxCollider>().enabled = false;
            target4.GetComponent<BoxCollider>().enabled = false;
            target5.GetComponent<BoxCollider>().enabled = false;
            target6.GetComponent<BoxCollider>().enabled = true;
        }
        // The sixth hit has no next target to raise; all colliders are disabled. If the count goes
        // past 6, no block matches and this last state remains.
        if (hitCount == 6)
        {
            iTween.RotateTo(target6, iTween.Hash("x", 90, "time", 0.5));
            target1.GetComponent<BoxCollider>().enabled = false;
            target2.GetComponent<BoxCollider>().enabled = false;
            target3.GetComponent<BoxCollider>().enabled = false;
            target4.GetComponent<BoxCollider>().enabled = false;
            target5.GetComponent<BoxCollider>().enabled = false;
            target6.GetComponent<BoxCollider>().enabled = false;
        }
    }

}
