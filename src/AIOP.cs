/*
 * Keeps this trigger object active while switching its original parent on and off: the parent is
 * hidden shortly after load and again after the camera controller leaves, and it is shown whenever
 * that controller enters.
 */
using UnityEngine;

public class AIOP : MonoBehaviour {
    public GameObject sparent;

	void Awake () {
        sparent = transform.parent.gameObject;
        Invoke("Init", 0.1f);
    }       
    void Init()
    {
        transform.parent = transform.parent.parent;
        sparent.SetActive(false);

        
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "CameraCtrl")
        {
            // Cancels any pending hide, so the parent stays shown.
            CancelInvoke();
            transform.parent = sparent.transform;
            sparent.SetActive(true);
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "CameraCtrl")
        {
            // The integer overload gives a whole-second delay from 0 to 19.
            Invoke("SetNoActive", Random.Range(0, 20));
        }
    }
    void SetNoActive()
    {
        transform.parent = transform.parent.parent;
        sparent.SetActive(false);
    }
}
