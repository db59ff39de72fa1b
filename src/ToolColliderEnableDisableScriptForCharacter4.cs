/*
 * Guides the player through brush, hole cleaner, whitener and air pressure in that order,
 * advancing each time a stage's named scene objects can no longer be found. Start disables the
 * colliders of the last three tools and shows the brush hint. Update checks the active stage every
 * frame. On success it enables the next tool's collider, sets its sprite to opaque white, swaps
 * the hint prop at a fixed spot under this object and moves the flags forward. The final stage
 * waits on no object and removes its hint after a delay.
 */
using UnityEngine;

public class ToolColliderEnableDisableScriptForCharacter4 : MonoBehaviour
{
		
		public GameObject brush;
		public GameObject holeCleaner;
		public GameObject whitener;
		public GameObject airPressure;
		/// <summary>
		/// The flags advance one way, step1 through step4, and step4 is never cleared.
		/// </summary>
		private bool step1;
		private bool step2;
		private bool step3;
		private bool step4;
		
		public GameObject brushTUT;
		public GameObject holeCleanerTUT;
		public GameObject whitenerTUT;
		public GameObject airPressureTUT;
		
		private GameObject brushTUTProp;
		private GameObject holeCleanerTUTProp;
		private GameObject whitenerTUTProp;
		private GameObject airPressureTUTProp;
		
		
		private int count;
		
		
		// Use this for initialization
		void Start () {
				// brush is not disabled, so it is the first usable tool.
				airPressure.GetComponent<BoxCollider>().enabled=false;
				holeCleaner.GetComponent<BoxCollider>().enabled=false;
				whitener.GetComponent<BoxCollider>().enabled=false;
				step1=true;
				step4=false;
				brushTUTProp=Instantiate(brushTUT);
				brushTUTProp.transform.parent = this.gameObject.transform;
				brushTUTProp.transform.localPosition = new Vector3(-150.4f,137.47f,0f);
				// Each hint uses this position and scale, so hints replace one another in the same
				// place.
				brushTUTProp.transform.localScale = new Vector3(60,60,1);
				
				
				
		}
		
		// Update is called once per frame
		void Update () {
		
				
				// Both plaque objects must be gone; names are matched exactly as written here.
				if (step1 && GameObject.Find("left-plaque")==null && GameObject.Find("rigth-plaque")==null) {
						
						holeCleaner.GetComponent<BoxCollider>().enabled=true;
						holeCleaner.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
						
						holeCleanerTUTProp=Instantiate(holeCleanerTUT);
						holeCleanerTUTProp.transform.parent = this.gameObject.transform;
						holeCleanerTUTProp.transform.localPosition = new Vector3(-150.4f,137.47f,0f);
						holeCleanerTUTProp.transform.localScale = new Vector3(60,60,1);
						
						Destroy(brushTUTProp);
						step2=true;
						step1=false;
				}
				// All four hole objects must be absent before the whitener unlocks.
				if(step2  && GameObject.Find("teeth-hole-top-left")==null && GameObject.Find("teeth-hole-top")==null && GameObject.Find("teeth-hole-bottom-left")==null && GameObject.Find("teeth-hole-bottom")==null) {
						whitener.GetComponent<BoxCollider>().enabled=true;
						whitener.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
						
						whitenerTUTProp=Instantiate(whitenerTUT);
						whitenerTUTProp.transform.parent = this.gameObject.transform;
						whitenerTUTProp.transform.localPosition = new Vector3(-150.4f,137.47f,0f);
						whitenerTUTProp.transform.localScale = new Vector3(60,60,1);
						
						Destroy(holeCleanerTUTProp);
						step3=true;
						step2=false;
				}
				
				// The stages run in order within one frame, so if the bad-teeth objects are
				// already gone, this can trigger in the same Update as the hole stage.
				if (step3 && GameObject.Find("bottom-left-teethBAD")==null && GameObject.Find("bottom-right-teethBAD")==null && GameObject.Find("top-teethBAD")==null) {
						airPressure.GetComponent<BoxCollider>().enabled=true;
						airPressure.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
						
						airPressureTUTProp=Instantiate(airPressureTUT);
						airPressureTUTProp.transform.parent = this.gameObject.transform;
						airPressureTUTProp.transform.localPosition = new Vector3(-150.4f,137.47f,0f);
						airPressureTUTProp.transform.localScale = new Vector3(60,60,1);
						
						Destroy(whitenerTUTProp);
						step4=true;
						step3=false;
				}
				
				
				if (step4){
						// The second argument delays destruction by 8 seconds, so the air-pressure
						// hint stays visible for that long after the stage is reached.
						Destroy(airPressureTUTProp,8);
				}
				
				
				
		}
		
}
