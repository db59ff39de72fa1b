using UnityEngine;

public class DestroyEyes : MonoBehaviour
{
    void Start()
    {
        // The object removes itself half a second after it first starts.
        Destroy(this.gameObject, 0.5f);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
