/*
 * Walks the player through four tools in a fixed order and unlocks each tool only after the scene
 * objects the previous tool removes are gone. Start disables the colliders of the three later
 * tools and shows the first hint prop. Update then polls GameObject.Find every frame; Find returns
 * null once no active object has that name. The step flags form a one-way chain: each block runs
 * only while its flag is set, then clears it and sets the next. Each step enables the next tool's
 * collider, sets its sprite colour and swaps hint props, and the last step only removes the final
 * hint.
 */
using UnityEngine;

public class ToolColliderEnableDisableScriptForCharacter1 : MonoBehaviour
{
		
		public GameObject germCleaner;
		public GameObject toothBrush;
		public GameObject foulCleaner;
		public GameObject chocolateRemover;
		
		
		/// <summary>
		/// Only one of step1–step3 is true at a time, and step4 is never cleared once set, so the
		/// last check in Update is evaluated on every later frame.
		/// </summary>
		private bool step1;
		private bool step2;
		private bool step3;
		private bool step4;
		
		
		
		
		public GameObject brushTut;
		public GameObject chocolatePluckerTUT;
		public GameObject foulCleanerTUT;
		public GameObject germCleanerTUT;
		
		/// <summary>
		/// These are live instances of the hint prefabs, and each is destroyed when the next one is
		/// created, so only one hint is on screen at a time.
		/// </summary>
		private GameObject brushTutProp;
		private GameObject chocolatePluckerTutProp;
		private GameObject foulCleanerTUTProp;
		private GameObject germCleanerTUTProp;
		

	private int count;
		
		
		// Use this for initialization
		void Start () {
				// The germCleaner collider is not changed here, so the first tool keeps the state
				// it was given in the scene.
				toothBrush.GetComponent<BoxCollider>().enabled=false;
				foulCleaner.GetComponent<BoxCollider>().enabled=false;
				chocolateRemover.GetComponent<BoxCollider>().enabled=false;
				step1=true;
				germCleanerTUTProp=Instantiate(germCleanerTUT);
				germCleanerTUTProp.transform.parent = this.gameObject.transform;
				// Every hint gets this same local position and scale under this object, so each
				// new hint appears where the previous one stood.
				germCleanerTUTProp.transform.localPosition = new Vector3(-150.4f,137.47f,0f);
				germCleanerTUTProp.transform.localScale = new Vector3(60,60,1);
				
				
				
		}
		
		// Update is called once per frame
		void Update () {
		
				
				
				
				// The blocks run in sequence within one frame, so if the next step's targets are
				// already gone, several steps can advance in the same Update.
				if(step1 && GameObject.Find("Germ1")==null && GameObject.Find("Germ2")==null) {
						toothBrush.GetComponent<BoxCollider>().enabled=true;
						// Opaque white leaves the sprite's own colours unchanged and fully
						// visible, marking the tool as usable.
						toothBrush.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
						
						brushTutProp=Instantiate(brushTut);
						brushTutProp.transform.parent = this.gameObject.transform;
						brushTutProp.transform.localPosition = new Vector3(-150.4f,137.47f,0f);
						brushTutProp.transform.localScale = new Vector3(60,60,1);
						
						
						Destroy(germCleanerTUTProp);
						step2=true;
						step1=false;
				}
				
				if (step2 && GameObject.Find("top-teethBAD")==null && GameObject.Find("bottom-left-teethBAD")==null && GameObject.Find("bottom-right-teethBAD")==null && GameObject.Find("left-plaque")==null && GameObject.Find("rigth-plaque")==null){
						foulCleaner.GetComponent<BoxCollider>().enabled=true;
						foulCleaner.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
						
						foulCleanerTUTProp=Instantiate(foulCleanerTUT);
						foulCleanerTUTProp.transform.parent = this.gameObject.transform;
						foulCleanerTUTProp.transform.localPosition = new Vector3(-150.4f,137.47f,0f);
						foulCleanerTUTProp.transform.localScale = new Vector3(60,60,1);
						
						Destroy(brushTutProp);
						step3=true;
						step2=false;
				}
				
				
				if (step3 && GameObject.Find("green-foul")==null){
						chocolateRemover.GetComponent<BoxCollider>().enabled=true;
						chocolateRemover.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
						
						chocolatePluckerTutProp=Instantiate(chocolatePluckerTUT);
						chocolatePluckerTutProp.transform.parent = this.gameObject.transform;
						chocolatePluckerTutProp.transform.localPosition = new Vector3(-150.4f,137.47f,0f);
						chocolatePluckerTutProp.transform.localScale = new Vector3(60,60,1);
						
						Destroy(foulCleanerTUTProp);
						step4=true;
						step3=false;
				}
				
				
				
				
				
				// This is the last stage, so no further tool is enabled here and only the
				// chocolate hint is removed.
				if (step4 && GameObject.Find("candy-top-teeth")==null && GameObject.Find("candy-bottom-teeth")==null && GameObject.Find("candy-bottom-teeth-2")==null){
						
						
						Destroy(chocolatePluckerTutProp);
				}
				
		}
}
