/*
 * Each frame, keeps the object's local y at or below -150 by snapping it back to -150, leaving x
 * and z unchanged.
 */
using UnityEngine;

public class ForGermCleanerToolRestrictionsInMovement : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (this.gameObject.transform.localPosition.y >= -150)
        {
            this.gameObject.transform.localPosition = new Vector3(this.gameObject.transform.localPosition.x, -150, this.gameObject.transform.localPosition.z);
        }
    }
}
