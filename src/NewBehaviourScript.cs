using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
    [SerializeField]
    GameObject GDPRPopup;

    // Start is called before the first frame update
    void Start()
    {
        // Ads are initialized only once consent has been recorded; otherwise the consent popup is
        // shown instead.
        if (Advertisements.Instance.UserConsentWasSet() == false)
        {
            GDPRPopup.SetActive(true);
        }
        else
        {
            Advertisements.Instance.Initialize();

            GDPRPopup.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
