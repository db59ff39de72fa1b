/*
 * Runs a four-stage tutorial that unlocks tools one at a time, based on whether named scene
 * objects exist. Start disables the colliders of the black-teeth remover, the saliva cleaner and
 * the braces, then shows the fungus hint. Each frame, Update checks the current stage's condition
 * with GameObject.Find. When the condition holds, it enables the next tool's collider, sets its
 * sprite to opaque white, replaces the hint prop and moves the step flags forward. Most stages
 * wait for objects to disappear, but the braces stage waits for objects to appear.
 */
using UnityEngine;

public class ToolColliderEnableDisableScriptForCharacter2 : MonoBehaviour
{
		
		public GameObject fungusRemover;
		public GameObject salivaCleaner;
		public GameObject braces;
		public GameObject blackTeethRemover;
		/// <summary>
		/// Only one of step1–step3 is true at a time, and step4 is never reset, so the saliva check
		/// keeps running once it is reached.
		/// </summary>
		private bool step1;
		private bool step2;
		private bool step3;
		private bool step4;
		
		public GameObject bracesTUT;
		public GameObject FungusCleanerTUT;
		public GameObject salivaCleanerTUT;
		public GameObject blackTeethRemoverTUT;
		
		private GameObject bracesTUTProp;
		private GameObject FungusCleanerTUTProp;
		private GameObject salivaCleanerTUTProp;
		private GameObject blackTeethRemoverTUTProp;
		

		private int count;
		
		
		// Use this for initialization
		void Start () {
				// fungusRemover's collider is left as configured, which makes it the starting
				// tool.
				blackTeethRemover.GetComponent<BoxCollider>().enabled=false;
				salivaCleaner.GetComponent<BoxCollider>().enabled=false;
				braces.GetComponent<BoxCollider>().enabled=false;
				step1=true;
				step4=false;
				FungusCleanerTUTProp=Instantiate(FungusCleanerTUT);
				FungusCleanerTUTProp.transform.parent = this.gameObject.transform;
				// All hints share this local position and scale under this object, so each one
				// replaces the previous hint in the same spot.
				FungusCleanerTUTProp.transform.localPosition = new Vector3(-150.4f,137.47f,0f);
				FungusCleanerTUTProp.transform.localScale = new Vector3(60,60,1);
				
				
		}
		
		// Update is called once per frame
		void Update () {
		
				// The checks run in sequence within one frame, so a stage whose targets are
				// already absent can advance right after the one before it.
				if(step1 && GameObject.Find("fungus-1")==null && GameObject.Find("fungus-2")==null) {
						blackTeethRemover.GetComponent<BoxCollider>().enabled=true;
						blackTeethRemover.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
						
						blackTeethRemoverTUTProp=Instantiate(blackTeethRemoverTUT);
						blackTeethRemoverTUTProp.transform.parent = this.gameObject.transform;
						blackTeethRemoverTUTProp.transform.localPosition = new Vector3(-150.4f,137.47f,0f);
						blackTeethRemoverTUTProp.transform.localScale = new Vector3(60,60,1);
						
						
						Destroy(FungusCleanerTUTProp);
						step2=true;
						step1=false;
				}
				
				if(step2 && GameObject.Find("top-black-teeth")==null && GameObject.Find("bottom-black-teeth")==null) {
						braces.GetComponent<BoxCollider>().enabled=true;
						braces.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
						// The second braces image is looked up by name and is set to opaque white
						// together with the braces tool.
						GameObject.Find ("bracesImage2").GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
						
						
						bracesTUTProp=Instantiate(bracesTUT);
						bracesTUTProp.transform.parent = this.gameObject.transform;
						bracesTUTProp.transform.localPosition = new Vector3(-150.4f,137.47f,0f);
						bracesTUTProp.transform.localScale = new Vector3(60,60,1);
						
						Destroy(blackTeethRemoverTUTProp);
						step3=true;
						step2=false;
				}
				
				
				// This condition uses != null, unlike the others, so it advances only once both
				// brace objects exist in the scene.
				if (step3 && GameObject.Find("BottomBrace")!=null && GameObject.Find("TopBrace")!=null) {
						salivaCleaner.GetComponent<BoxCollider>().enabled=true;
						salivaCleaner.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
						
						salivaCleanerTUTProp=Instantiate(salivaCleanerTUT);
						salivaCleanerTUTProp.transform.parent = this.gameObject.transform;
						salivaCleanerTUTProp.transform.localPosition = new Vector3(-150.4f,137.47f,0f);
						salivaCleanerTUTProp.transform.localScale = new Vector3(60,60,1);
						
						Destroy(bracesTUTProp);
						step4=true;
						step3=false;
				}
				
				
				
				
				
				
				// The final stage enables no tool; it only removes the saliva hint once the saliva
				// object is gone.
				if (step4 && GameObject.Find("saliva")==null){
						
						
						Destroy(salivaCleanerTUTProp);
				}
				
		}
		
}
