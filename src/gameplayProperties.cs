/*
 * Runs the menu flow: on start it sets ad consent, initializes ads and hides the four gameplay
 * templates. MainCharacterScreen clones the selection panel and hides the main menu.
 * characterSelection later calls one of StartChar1 to StartChar4, which clones that character's
 * gameplay panel and hides the selection panel. BackFunctionality, and Escape in Update with the
 * same steps, undo one level: from selection back to the main menu, or from gameplay back to
 * selection with the character's pose and all colliders restored. Screens are found by name, so
 * scene and prefab names are part of the contract.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class gameplayProperties : MonoBehaviour {

	/// <summary>
	/// Set in Start so characterSelection can reach this object; stays null until then.
	/// </summary>
	public static gameplayProperties instance;
	/// <summary>
	/// Templates for the per-character gameplay panels; Start deactivates them, and each StartChar
	/// call works on a clone.
	/// </summary>
	public GameObject char1Gameplay , char2Gameplay , char3Gameplay , char4Gameplay;
	public GameObject selectionMenu;
	public GameObject mainMenu;
	/// <summary>
	/// Live clones; a non-null value marks that character's gameplay panel as open, which is how
	/// back handling knows what to undo.
	/// </summary>
	GameObject char1GameplayProp , char2GameplayProp , char3GameplayProp , char4GameplayProp;
	GameObject selectionMenuProp , mainMenuProp;

	// Use this for initialization
	void Start () {
        // Consent is set before Initialize, so the ads layer starts with consent already given.
        Advertisements.Instance.SetUserConsent(true);
        Advertisements.Instance.Initialize();
        instance = this;
		// Clones copy the template's active state, so deactivating the templates here is why each
		// StartChar must activate its clone.
		char1Gameplay.SetActive (false);
		char2Gameplay.SetActive (false);
		char3Gameplay.SetActive (false);
		char4Gameplay.SetActive (false);
	}
	
	/// <summary>
	/// Flips isSounPlay; the else-if re-reads the flag but covers the only other case, so each call
	/// toggles it exactly once.
	/// </summary>
	public void SoundButtonOnOff(){
		if (!SoundManager.instance.isSounPlay) {
			SoundManager.instance.isSounPlay = true;
		} else if (SoundManager.instance.isSounPlay) {
			SoundManager.instance.isSounPlay = false;
		}
	}

	public void MainCharacterScreen()
	{
		// Stored so back handling can tell whether the selection panel is showing.
		selectionMenuProp = Instantiate (selectionMenu);
		// Setting transform.parent keeps the world scale, so localScale is reset to 1 right after
		// to give the clone unit scale under this object.
		selectionMenuProp.transform.parent = gameObject.transform;
		selectionMenuProp.transform.localScale = new Vector3 (1 , 1 , 1);
		selectionMenuProp.SetActive (true);
		// Wires the panel's back button to BackFunctionality each time the panel is built; Find
		// takes the first active object with that name.
		GameObject.Find ("PreviousButton").GetComponent<UIEventTrigger> ().onClick.Add (new EventDelegate (BackFunctionality));
		// Kept in a field because once hidden, Find can no longer reach the main menu; back
		// handling reactivates it through this reference.
		mainMenu = GameObject.Find ("MainMenu");
		mainMenu.SetActive (false);
		SoundManager.instance.ButtonSound ();
	}
		
	public void StartChar1(){
		char1GameplayProp = Instantiate (char1Gameplay);
		char1GameplayProp.transform.parent = gameObject.transform;
		char1GameplayProp.transform.localScale = new Vector3 (1 , 1 , 1);
		char1GameplayProp.SetActive (true);
		// Instantiate names the clone after its template plus (Clone), so this path depends on the
		// template being named MainGamePlayPanelForCharacter1.
		GameObject.Find ("MainGamePlayPanelForCharacter1(Clone)/PreviousButton").GetComponent<UIEventTrigger> ().onClick.Add (new EventDelegate (BackFunctionality));
		// Looked up again by its clone name, then hidden; back handling later reactivates it
		// through this stored reference.
		selectionMenuProp = GameObject.Find ("MainCharacterSelectionPanel(Clone)");
		selectionMenuProp.SetActive (false);
	}

	/// <summary>
	/// Same steps as StartChar1, for the second character's panel.
	/// </summary>
	public void StartChar2(){
		char2GameplayProp = Instantiate (char2Gameplay);
		char2GameplayProp.transform.parent = gameObject.transform;
		char2GameplayProp.transform.localScale = new Vector3 (1 , 1 , 1);
		char2GameplayProp.SetActive (true);
		GameObject.Find ("MainGamePlayPanelForCharacter2(Clone)/PreviousButton").GetComponent<UIEventTrigger> ().onClick.Add (new EventDelegate (BackFunctionality));
		selectionMenuProp = GameObject.Find ("MainCharacterSelectionPanel(Clone)");
		selectionMenuProp.SetActive (false);
	}

	/// <summary>
	/// Same steps as StartChar1, for the third character's panel.
	/// </summary>
	public void StartChar3(){
		char3GameplayProp = Instantiate (char3Gameplay);
		char3GameplayProp.transform.parent = gameObject.transform;
		char3GameplayProp.transform.localScale = new Vector3 (1 , 1 , 1);
		char3GameplayProp.SetActive (true);
		GameObject.Find ("MainGamePlayPanelForCharacter3(Clone)/PreviousButton").GetComponent<UIEventTrigger> ().onClick.Add (new EventDelegate (BackFunctionality));
		selectionMenuProp = GameObject.Find ("MainCharacterSelectionPanel(Clone)");
		selectionMenuProp.SetActive (false);
	}

	/// <summary>
	/// Same steps as StartChar1, for the fourth character's panel.
	/// </summary>
	public void StartChar4(){
		char4GameplayProp = Instantiate (char4Gameplay);
		char4GameplayProp.transform.parent = gameObject.transform;
		char4GameplayProp.transform.localScale = new Vector3 (1 , 1 , 1);
		char4GameplayProp.SetActive (true);
		GameObject.Find ("MainGamePlayPanelForCharacter4(Clone)/PreviousButton").GetComponent<UIEventTrigger> ().onClick.Add (new EventDelegate (BackFunctionality));
		selectionMenuProp = GameObject.Find ("MainCharacterSelectionPanel(Clone)");
		selectionMenuProp.SetActive (false);
	}

	void Update(){
		// Escape runs the same steps as BackFunctionality, written out a second time here; keep
		// the two in step when changing either.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			SoundManager.instance.audioSource3.Stop ();
			SoundManager.instance.ButtonClick ();
			SoundManager.instance.audioSource2.Stop ();
			// While a gameplay panel is open the selection panel is inactive, so this block only
			// acts on the selection screen, where it returns to the main menu and destroys the
			// selection clone.
			if (selectionMenuProp != null && selectionMenuProp.activeSelf) {
				SoundManager.instance.backGroundMusicPlay ();
				mainMenu.SetActive (true);
				Destroy (selectionMenuProp);
			}
			if (char1GameplayProp != null) {
				// The selection panel is reactivated first because GameObject.Find only sees
				// active objects, and the character lookups below would find nothing otherwise.
				selectionMenuProp.SetActive (true);
				// Puts char1 back at the pose its zoom tween started from: position (-100,100),
				// scale 25, 8 degree tilt.
				GameObject.Find ("char1").transform.localPosition = new Vector3 (-100 , 100 , 0);
				GameObject.Find ("char1").transform.localScale = new Vector3 (25 , 25 , 0);
				GameObject.Find ("char1").transform.localRotation = Quaternion.Euler (new Vector3 (0 , 0 , 8));
				// All four colliders are re-enabled, undoing the lock ZoomCharacter set, so a
				// character can be picked again.
				GameObject.Find ("char1").GetComponent<BoxCollider>().enabled = true;
				GameObject.Find ("char2").GetComponent<BoxCollider>().enabled = true;
				GameObject.Find ("char3").GetComponent<BoxCollider>().enabled = true;
				GameObject.Find ("char4").GetComponent<BoxCollider>().enabled = true;
				Destroy (char1GameplayProp);
			}

			if(char2GameplayProp != null){
				selectionMenuProp.SetActive (true);
				GameObject.Find ("char2").transform.localPosition = new Vector3 (100 , 100 , 0);
				GameObject.Find ("char2").transform.localScale = new Vector3 (25 , 25 , 0);
				GameObject.Find ("char2").transform.localRotation = Quaternion.Euler (new Vector3 (0 , 0 , 8));
				GameObject.Find ("char1").GetComponent<BoxCollider>().enabled = true;
				GameObject.Find ("char2").GetComponent<BoxCollider>().enabled = true;
				GameObject.Find ("char3").GetComponent<BoxCollider>().enabled = true;
				GameObject.Find ("char4").GetComponent<BoxCollider>().enabled = true;
				Destroy (char2GameplayProp);
			}

			if(char3GameplayProp != null){
				selectionMenuProp.SetActive (true);
				GameObject.Find ("char3").transform.localPosition = new Vector3 (-100 , -140 , 0);
				GameObject.Find ("char3").transform.localScale = new Vector3 (25 , 25 , 0);
				GameObject.Find ("char3").transform.localRotation = Quaternion.Euler (new Vector3 (0 , 0 , 8));
				GameObject.Find ("char1").GetComponent<BoxCollider>().enabled = true;
				GameObject.Find ("char2").GetComponent<BoxCollider>().enabled = true;
				GameObject.Find ("char3").GetComponent<BoxCollider>().enabled = true;
				GameObject.Find ("char4").GetComponent<BoxCollider>().enabled = true;
				Destroy (char3GameplayProp);
			}

			if(char4GameplayProp != null){
				selectionMenuProp.SetActive (true);
				GameObject.Find ("char4").transform.localPosition = new Vector3 (100 , -140 , 0);
				GameObject.Find ("char4").transform.localScale = new Vector3 (25 , 25 , 0);
				GameObject.Find ("char4").transform.localRotation = Quaternion.Euler (new Vector3 (0 , 0 , 8));
				GameObject.Find ("char1").GetComponent<BoxCollider>().enabled = true;
				GameObject.Find ("char2").GetComponent<BoxCollider>().enabled = true;
				GameObject.Find ("char3").GetComponent<BoxCollider>().enabled = true;
				GameObject.Find ("char4").GetComponent<BoxCollider>().enabled = true;
				Destroy (char4GameplayProp);
			}
		}
	}

	/// <summary>
	/// Bound to each panel's PreviousButton; its steps match the Escape branch of Update.
	/// </summary>
	public void BackFunctionality(){
		SoundManager.instance.audioSource3.Stop ();
		SoundManager.instance.ButtonClick ();
		SoundManager.instance.audioSource2.Stop ();
		// Skipped while a gameplay panel is open, since StartChar hid the selection panel; then
		// only the character block below acts.
		if (selectionMenuProp != null && selectionMenuProp.activeSelf) {
			SoundManager.instance.backGroundMusicPlay ();
			mainMenu.SetActive (true);
			Destroy (selectionMenuProp);
		}
		// Each character block runs only if that character's gameplay clone is open, and resets
		// that character to its grid spot before destroying the clone.
		if (char1GameplayProp != null) {
			selectionMenuProp.SetActive (true);
			GameObject.Find ("char1").transform.localPosition = new Vector3 (-100 , 100 , 0);
			GameObject.Find ("char1").transform.localScale = new Vector3 (25 , 25 , 0);
			GameObject.Find ("char1").transform.localRotation = Quaternion.Euler (new Vector3 (0 , 0 , 8));
			GameObject.Find ("char1").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find ("char2").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find ("char3").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find ("char4").GetComponent<BoxCollider>().enabled = true;
			Destroy (char1GameplayProp);
		}

		// The second character's start pose is (100,100), scale 25, 8 degree tilt.
		if(char2GameplayProp != null){
			selectionMenuProp.SetActive (true);
			GameObject.Find ("char2").transform.localPosition = new Vector3 (100 , 100 , 0);
			GameObject.Find ("char2").transform.localScale = new Vector3 (25 , 25 , 0);
			GameObject.Find ("char2").transform.localRotation = Quaternion.Euler (new Vector3 (0 , 0 , 8));
			GameObject.Find ("char1").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find ("char2").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find ("char3").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find ("char4").GetComponent<BoxCollider>().enabled = true;
			Destroy (char2GameplayProp);
		}

		// The third character's start pose is (-100,-140).
		if(char3GameplayProp != null){
			selectionMenuProp.SetActive (true);
			GameObject.Find ("char3").transform.localPosition = new Vector3 (-100 , -140 , 0);
			GameObject.Find ("char3").transform.localScale = new Vector3 (25 , 25 , 0);
			GameObject.Find ("char3").transform.localRotation = Quaternion.Euler (new Vector3 (0 , 0 , 8));
			GameObject.Find ("char1").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find ("char2").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find ("char3").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find ("char4").GetComponent<BoxCollider>().enabled = true;
			Destroy (char3GameplayProp);
		}

		// The fourth character's start pose is (100,-140).
		if(char4GameplayProp != null){
			selectionMenuProp.SetActive (true);
			GameObject.Find ("char4").transform.localPosition = new Vector3 (100 , -140 , 0);
			GameObject.Find ("char4").transform.localScale = new Vector3 (25 , 25 , 0);
			GameObject.Find ("char4").transform.localRotation = Quaternion.Euler (new Vector3 (0 , 0 , 8));
			GameObject.Find ("char1").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find ("char2").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find ("char3").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find ("char4").GetComponent<BoxCollider>().enabled = true;
			Destroy (char4GameplayProp);
		}
	}

	/// <summary>
	/// Opens a fixed external page through Application.OpenURL.
	/// </summary>
	public void facebook(){
		Application.OpenURL("https://sites.google.com/view/samplestudio");
	}

	/// <summary>
	/// Each moreapp method opens its own fixed link; they differ only in the address.
	/// </summary>
	public void moreapp1(){
		Application.OpenURL ("http://apps-portal.example/links/link1");
	}

	public void moreapp2(){
		Application.OpenURL ("http://apps-portal.example/links/link2");
	}

	public void moreapp3(){
		Application.OpenURL ("http://apps-portal.example/links/link3");
	}

	public void moreapp4(){
		Application.OpenURL ("http://apps-portal.example/links/link4");
	}

	public void moreapp5(){
		Application.OpenURL ("http://apps-portal.example/links/link5");
	}
}
