using UnityEngine;

public class SortingOrderOfText : MonoBehaviour {

    public  int sortingOrder = 1;


	// Use this for initialization
	void Start () {
        gameObject.GetComponent<Renderer>().sortingOrder = sortingOrder;
        gameObject.GetComponent<Renderer>().sortingLayerName = "new2";
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
