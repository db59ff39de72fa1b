/*
 * Unlocks four tools in sequence by polling the scene for named objects and advancing once those
 * objects are absent. Start disables the colliders of the whitener, foul cleaner and saliva
 * cleaner and shows the germ-cleaner hint. Update evaluates each stage in order every frame. A
 * satisfied stage enables the next tool's collider, sets its sprite to opaque white, spawns that
 * tool's hint under this object, destroys the old hint and passes the flag on. The flags move one
 * way only: germs, then bad teeth, then green foul, then saliva.
 */
using UnityEngine;

public class ToolColliderEnableDisableScriptForCharacter3 : MonoBehaviour
{
		public GameObject toothWhitener;
		public GameObject germCleaner;
		public GameObject foulCleaner;
		public GameObject salivaCleaner;
		
		/// <summary>
		/// At most one of step1–step3 is set at a time, while step4 stays true after it is reached.
		/// </summary>
		private bool step1;
		private bool step2;
		private bool step3;
		private bool step4;
		
		public GameObject toothWhitenerTUT;
		public GameObject germCleanerTUT;
		public GameObject foulCleanerTUT;
		public GameObject salivaCleanerTUT;
		
		private GameObject toothWhitenerTUTProp;
		private GameObject germCleanerTUTProp;
		private GameObject foulCleanerTUTProp;
		private GameObject salivaCleanerTUTProp;
		

		private int count;
		
		
		// Use this for initialization
		void Start () {
				// germCleaner is not disabled, so it is the tool the player begins with.
				toothWhitener.GetComponent<BoxCollider>().enabled=false;
				foulCleaner.GetComponent<BoxCollider>().enabled=false;
				salivaCleaner.GetComponent<BoxCollider>().enabled=false;
				step1=true;
				step4=false;
				germCleanerTUTProp=Instantiate(germCleanerTUT);
				germCleanerTUTProp.transform.parent = this.gameObject.transform;
				// This is the shared hint position and scale, so each new hint takes the old
				// hint's place under this object.
				germCleanerTUTProp.transform.localPosition = new Vector3(-150.4f,137.47f,0f);
				germCleanerTUTProp.transform.localScale = new Vector3(60,60,1);
				
				
				
		}
		
		// Update is called once per frame
		void Update () {
		
				
				
				
				// GameObject.Find returns null for destroyed or inactive objects, so a stage also
				// counts as done if its targets are merely deactivated.
				if(step1  && GameObject.Find("Germ1")==null && GameObject.Find("Germ2")==null) {
						toothWhitener.GetComponent<BoxCollider>().enabled=true;
						toothWhitener.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
						
						toothWhitenerTUTProp=Instantiate(toothWhitenerTUT);
						toothWhitenerTUTProp.transform.parent = this.gameObject.transform;
						toothWhitenerTUTProp.transform.localPosition = new Vector3(-150.4f,137.47f,0f);
						toothWhitenerTUTProp.transform.localScale = new Vector3(60,60,1);
						
						Destroy(germCleanerTUTProp);
						step2=true;
						step1=false;
				}
				
				// These three objects are the whitener's targets, and all three must be gone
				// before the foul cleaner unlocks.
				if (step2 && GameObject.Find("bottom-left-teethBAD")==null && GameObject.Find("bottom-right-teethBAD")==null && GameObject.Find("top-teethBAD")==null) {
						foulCleaner.GetComponent<BoxCollider>().enabled=true;
						foulCleaner.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
						
						foulCleanerTUTProp=Instantiate(foulCleanerTUT);
						foulCleanerTUTProp.transform.parent = this.gameObject.transform;
						foulCleanerTUTProp.transform.localPosition = new Vector3(-150.4f,137.47f,0f);
						foulCleanerTUTProp.transform.localScale = new Vector3(60,60,1);
						
						Destroy(toothWhitenerTUTProp);
						step3=true;
						step2=false;
				}
				
				
				// Because the blocks run in order, this stage can fire in the same frame as the
				// previous one if green-foul is already absent.
				if (step3 && GameObject.Find("green-foul")==null){
						salivaCleaner.GetComponent<BoxCollider>().enabled=true;
						salivaCleaner.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
						
						salivaCleanerTUTProp=Instantiate(salivaCleanerTUT);
						salivaCleanerTUTProp.transform.parent = this.gameObject.transform;
						salivaCleanerTUTProp.transform.localPosition = new Vector3(-150.4f,137.47f,0f);
						salivaCleanerTUTProp.transform.localScale = new Vector3(60,60,1);
						
						
						Destroy(foulCleanerTUTProp);
						step4=true;
						step3=false;
				}
				
				
				
				
				
				// This last stage unlocks nothing and only clears the saliva-cleaner hint.
				if (step4 && GameObject.Find("saliva")==null){
						
						
						Destroy(salivaCleanerTUTProp);
				}
				
				
		}
}
