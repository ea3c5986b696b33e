/*
 * When an object named arr(Clone) enters the trigger, stops every running iTween, turns the ring
 * into a solid falling body and freezes the arrow in place.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RingTween : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "arr(Clone)")
        {
            iTween.Stop();
            gameObject.GetComponent<MeshCollider>().isTrigger = false;
            gameObject.GetComponent<Rigidbody>().useGravity = true;
            col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
        }
    }

}
