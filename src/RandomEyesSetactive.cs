/*
 * Repeatedly spawns a new copy of one of the first two eye prefabs as a child of this object,
 * starting two seconds after Start. Each copy is placed and scaled by the name of this object's
 * parent, so it sits on the matching character.
 */
using UnityEngine;

public class RandomEyesSetactive : MonoBehaviour {

    public GameObject[] eyes;

    private GameObject eyesProp;
	// Use this for initialization
	void Start () {
        // The integer Random.Range gives a repeat interval of 2 to 14 seconds, chosen once here
        // and kept for every later spawn.
        InvokeRepeating("InstantiatingEyes",2f,Random.Range(2,15));
	}

    private void InstantiatingEyes() {

        // The index is 0 or 1 because the integer upper bound is exclusive, so eyes needs at least
        // two entries.
        eyesProp = Instantiate(eyes[Random.Range(0, 2)]);
        eyesProp.transform.parent = gameObject.transform;

        // A parent name that matches none of the four cases leaves the copy where parenting put
        // it.
        if (gameObject.transform.parent.name == "forCharacter1")
        {
            eyesProp.transform.localPosition = new Vector3(0f, 1.371112f, 0f);
            eyesProp.transform.localScale = new Vector3(0.999f, 1.107692f, 360f);
        }
        else if (gameObject.transform.parent.name == "forCharacter2")
        {
            eyesProp.transform.localPosition = new Vector3(0.01111227f, 1.14f, 0f);
            eyesProp.transform.localScale = new Vector3(0.999f, 1.107692f, 360f);
        }
        else if (gameObject.transform.parent.name == "forCharacter3")
        {
            eyesProp.transform.localPosition = new Vector3(-0.02979472f, 1.14f, 0f);
            eyesProp.transform.localScale = new Vector3(0.999f, 1.107692f, 360f);
        }
        else if (gameObject.transform.parent.name == "forCharacter4")
        {
            eyesProp.transform.localPosition = new Vector3(-0.001696887f, 1.35f, 0f);
            eyesProp.transform.localScale = new Vector3(0.999f, 1f, 360f);
        }

    }
}
