using UnityEngine;

public class SortingOrderOfParticleSystem : MonoBehaviour {

	// Use this for initialization
	void Start () {
        gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 5;
        gameObject.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = "new";

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
