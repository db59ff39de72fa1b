/*
 * Schedules the object's own destruction on start, with the delay chosen by its exact name: 1.2 s,
 * 2.7 s, or 0.7 s for any other name.
 */
using UnityEngine;

public class DestroyGameObjects : MonoBehaviour
{
    void Start()
    {
        if(this.gameObject.name == "ToothHoleCleanerPartToBeUsed")
        {
            Destroy(this.gameObject, 1.2f);
        }
        else if(this.gameObject.name == "ToothBrushPartToBeUsed")
        {
            Destroy(this.gameObject, 2.7f);
        }
        else
        {
            Destroy(this.gameObject, 0.7f);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
