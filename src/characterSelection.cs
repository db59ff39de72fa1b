/*
 * Drives the character-select screen, where objects named char1 to char4 carry this component.
 * ZoomCharacter, run on one of them, disables every character's collider to lock out further
 * picks. It then raises the chosen sprite and its background above the rest and tweens it from its
 * grid spot to a centered, larger, upright pose. Four seconds later StartGameplay hands off to
 * gameplayProperties.instance, which opens that character's gameplay panel; gameplayProperties'
 * back handling later restores the sprite's pose and the colliders. Every branch is chosen by the
 * GameObject's own name.
 */
using UnityEngine;
using AnimationOrTween;

public class characterSelection : MonoBehaviour {

	/// <summary>
	/// Set in Start; if several objects carry this script, the one whose Start runs last is the one
	/// stored.
	/// </summary>
	public static characterSelection instance;
	public GameObject char1 , char2 , char3 , char4;

	/// <summary>
	/// Caption objects, one per character; Start hides all four and ZoomCharacter shows only the
	/// chosen one's.
	/// </summary>
	public GameObject text1 , text2 , text3 , text4;
	private GameObject char1gameplayMenu , char2gameplayMenu , char3gameplayMenu , char4gameplayMenu;
	bool checkForClick = false;


	void Start () {
		instance = this;

		char1gameplayMenu = GameObject.Find ("MainGamePlayPanelForCharacter1");
		char2gameplayMenu = GameObject.Find ("MainGamePlayPanelForCharacter2");
		char3gameplayMenu = GameObject.Find ("MainGamePlayPanelForCharacter3");
		char4gameplayMenu = GameObject.Find ("MainGamePlayPanelForCharacter4");

		// Captions start hidden so none shows until a character is picked.
		text1.SetActive(false);
		text2.SetActive(false);
		text3.SetActive(false);
		text4.SetActive(false);
	}
	
	void Update () {
		
	}

	/// <summary>
	/// Picks its branch by this object's own name, so the collider, caption and sorting steps act
	/// only for char1 to char4; any other name skips straight to the tweens. Siblings are looked up
	/// with GameObject.Find, which only sees active objects, so all four characters must be active
	/// when this runs.
	/// </summary>
	public void ZoomCharacter(){
     
        if (gameObject.name == "char1") {
			text1.SetActive (true);
			// Disabling every character's collider, this one included, stops a second pick during
			// the zoom and the four-second delay; gameplayProperties turns them back on when the
			// player goes back.
			GetComponent<BoxCollider> ().enabled = false;
            GameObject.Find ("char2").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("char3").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("char4").GetComponent<BoxCollider> ().enabled = false;

			// Draw order after a pick: chosen sprite 4, its background 3, other sprites 2, other
			// backgrounds -2, so the chosen pair sits on top and the other backgrounds fall behind
			// everything.
			GetComponent<SpriteRenderer>().sortingOrder = 4;
			GameObject.Find ("char2").GetComponent<SpriteRenderer>().sortingOrder = 2;
			GameObject.Find ("char3").GetComponent<SpriteRenderer>().sortingOrder = 2;
			GameObject.Find ("char4").GetComponent<SpriteRenderer>().sortingOrder = 2;

			// The background is a child found by path, here char1/char1bg, built from this
			// object's name.
			GameObject.Find(gameObject.name + "/char1bg").GetComponent<SpriteRenderer>().sortingOrder =3;
			GameObject.Find ("char2/char2bg").GetComponent<SpriteRenderer>().sortingOrder =-2;
			GameObject.Find ("char3/char3bg").GetComponent<SpriteRenderer>().sortingOrder =-2;
			GameObject.Find ("char4/char4bg").GetComponent<SpriteRenderer>().sortingOrder =-2;


		} else if(gameObject.name == "char2") {
			// Same steps as the char1 branch, with char2 as the chosen one.
			text2.SetActive(true);
			GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("char1").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("char3").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("char4").GetComponent<BoxCollider> ().enabled = false;

			GetComponent<SpriteRenderer>().sortingOrder = 4;
			GameObject.Find ("char1").GetComponent<SpriteRenderer>().sortingOrder = 2;
			GameObject.Find ("char3").GetComponent<SpriteRenderer>().sortingOrder = 2;
			GameObject.Find ("char4").GetComponent<SpriteRenderer>().sortingOrder = 2;

			GameObject.Find(gameObject.name + "/char2bg").GetComponent<SpriteRenderer>().sortingOrder =3;
			GameObject.Find ("char1/char1bg").GetComponent<SpriteRenderer>().sortingOrder =-2;
			GameObject.Find ("char3/char3bg").GetComponent<SpriteRenderer>().sortingOrder =-2;
			GameObject.Find ("char4/char4bg").GetComponent<SpriteRenderer>().sortingOrder =-2;

		}else if(gameObject.name == "char3") {
			text3.SetActive(true);
			// Only this branch also plays a sound, through SoundManager.
			SoundManager.instance.GorillaSoundOnAudioSpurce3();
			GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("char1").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("char2").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("char4").GetComponent<BoxCollider> ().enabled = false;

			GetComponent<SpriteRenderer>().sortingOrder = 4;
			GameObject.Find ("char1").GetComponent<SpriteRenderer>().sortingOrder = 2;
			GameObject.Find ("char2").GetComponent<SpriteRenderer>().sortingOrder = 2;
			GameObject.Find ("char4").GetComponent<SpriteRenderer>().sortingOrder = 2;

			GameObject.Find(gameObject.name + "/char3bg").GetComponent<SpriteRenderer>().sortingOrder =3;
			GameObject.Find ("char1/char1bg").GetComponent<SpriteRenderer>().sortingOrder =-2;
			GameObject.Find ("char2/char2bg").GetComponent<SpriteRenderer>().sortingOrder =-2;
			GameObject.Find ("char4/char4bg").GetComponent<SpriteRenderer>().sortingOrder =-2;

		}else if(gameObject.name == "char4") {
			// Same steps again, with char4 as the chosen one.
			text4.SetActive(true);
			GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("char1").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("char2").GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("char3").GetComponent<BoxCollider> ().enabled = false;

			GetComponent<SpriteRenderer>().sortingOrder = 4;
			GameObject.Find ("char1").GetComponent<SpriteRenderer>().sortingOrder = 2;
			GameObject.Find ("char2").GetComponent<SpriteRenderer>().sortingOrder = 2;
			GameObject.Find ("char3").GetComponent<SpriteRenderer>().sortingOrder = 2;

			GameObject.Find(gameObject.name + "/char4bg").GetComponent<SpriteRenderer>().sortingOrder =3;
			GameObject.Find ("char1/char1bg").GetComponent<SpriteRenderer>().sortingOrder =-2;
			GameObject.Find ("char2/char2bg").GetComponent<SpriteRenderer>().sortingOrder =-2;
			GameObject.Find ("char3/char3bg").GetComponent<SpriteRenderer>().sortingOrder =-2;

		}

		// Each tween is reset before its from and to values change, so every pick replays from the
		// start. Scale grows from 25 to 55 on x and y, about 2.2 times, with z kept at 1.
		GetComponent<TweenScale> ().ResetToBeginning ();
		GetComponent<TweenScale> ().from = new Vector3 (25 , 25 , 1); 
		GetComponent<TweenScale> ().to = new Vector3 (55 , 55 , 1); 
		GetComponent<TweenScale> ().PlayForward ();

		GetComponent<TweenPosition> ().ResetToBeginning ();
        // The start point matches this character's grid spot, which gameplayProperties also
        // restores on back: char1 (-100,100), char2 (100,100), char3 (-100,-140), char4
        // (100,-140). All four end at (0,-65).
        if (gameObject.name == "char1")
        {
            GetComponent<TweenPosition>().from = new Vector3(-100, 100, 0);
        }
        else if (gameObject.name == "char2")
        {
            GetComponent<TweenPosition>().from = new Vector3(100, 100, 0);
        }
        else if (gameObject.name == "char3")
        {
            GetComponent<TweenPosition>().from = new Vector3(-100, -140, 0);
        }
        else if (gameObject.name == "char4")
        {
            GetComponent<TweenPosition>().from = new Vector3(100, -140, 0);
        }
        GetComponent<TweenPosition> ().to = new Vector3 (0 , -65 , 0); 
		GetComponent<TweenPosition> ().PlayForward ();

		GetComponent<TweenRotation> ().ResetToBeginning ();
		// Rotation eases from an 8 degree tilt about z to upright.
		GetComponent<TweenRotation> ().from = new Vector3 (0 , 0 , 8); 
		GetComponent<TweenRotation> ().to = new Vector3 (0 , 0 , 0); 
		GetComponent<TweenRotation> ().PlayForward ();

		checkForClick = true;
        // Invoke finds StartGameplay by its name string, so renaming that method stops the
        // hand-off without any compile error.
        Invoke ("StartGameplay", 4f);

	}

	/// <summary>
	/// Maps this object's name to the matching gameplayProperties start method; an unmatched name
	/// does nothing. Needs gameplayProperties.instance, which stays null until that script's Start
	/// runs.
	/// </summary>
	public void StartGameplay(){
		if (gameObject.name == "char1") {
			gameplayProperties.instance.StartChar1 ();
		} else if (gameObject.name == "char2") {
			gameplayProperties.instance.StartChar2 ();
		} else if (gameObject.name == "char3") {
			gameplayProperties.instance.StartChar3 ();
		} else if (gameObject.name == "char4") {
			gameplayProperties.instance.StartChar4 ();
		}
	}

}
