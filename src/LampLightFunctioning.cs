/*
 * Each call to TurnOffLight switches between the lit light object and the switched-off lamp
 * object, and plays the switch sound on every change.
 */
using UnityEngine;

public class LampLightFunctioning : MonoBehaviour {

    public GameObject light;
    public GameObject lampOff;

    /// <summary>
    /// False while the light is showing, which is the state Start sets up.
    /// </summary>
    private bool toggleLight;

	// Use this for initialization
	void Start () {
        light.SetActive(true);
        lampOff.SetActive(false);
	}

    public void TurnOffLight() {
        if (!toggleLight)
        {


            light.SetActive(false);
            toggleLight = true;
            lampOff.SetActive(true);
				SoundManager.instance.LightSwitchSound ();
        }
        else if (toggleLight) {
            light.SetActive(true);
            toggleLight = false;
            lampOff.SetActive(false);
				SoundManager.instance.LightSwitchSound ();
        }
    }
}
