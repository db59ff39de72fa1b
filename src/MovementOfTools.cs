/*
 * Moves a draggable tool sprite. It remembers the tool's resting spot when the scene starts and
 * raises its draw order while it is dragged. On release it tweens the tool back to that spot over
 * 0.7 seconds and stops the shared tool channel on SoundManager, except for two tools picked out
 * by name. Half a second after release it restores the lower draw order, while the return move is
 * still running.
 */
using UnityEngine;

public class MovementOfTools : MonoBehaviour
{
    /// <summary>
    /// Local position captured in Start; every return tween ends here.
    /// </summary>
    private Vector3 initialPos;
    private Vector3 finalPos;

    private float MousePositionOffsetZ;

    private bool checkForReleaseOfTouch;
    private TheActualGameplayOnTools toolOfGameplay;
    private int countCheckForInstantiatingTutorialOnceOnly;

    private int countForOnlyOneTUT;
    public GameObject holeCleanerTut, brushTut, chocolatePluckerTUT, foulCleanerTUT, germCleanerTUT, bracesTUT, FungusCleanerTUT,
        salivaCleanerTUT, blackTeethRemoverTUT;

    private GameObject holeCleanerTutProp, brushTutProp, chocolatePluckerTutProp, foulCleanerTUTProp, germCleanerTUTProp, bracesTUTProp,
        FungusCleanerTUTProp, salivaCleanerTUTProp, blackTeethRemoverTUTProp;

    private GameObject ToothHoleCleanerCollider;
    private GameObject ToothBrushCollider;
    private GameObject ToothChocolatePluckerCollider;
    private GameObject FoulCleanerCollider;
    private GameObject GermCleanerCollider;
    private GameObject BracesCollider;
    private GameObject FungusCleanerCollider;
    private GameObject SalivaCleanerCollider;
    private GameObject BlackTeethRemoverCollider;

    private int countForSound = 0;

    private bool anotherCheck;



    // Use this for initialization
    void Start()
    {

        initialPos = gameObject.transform.localPosition; //for initial position

    }

    public void whenDraggingThisGameobject()
    {
        // Marks that a drag has begun; the block in OnTriggerStayDontUSE needs this set before it
        // runs.
        checkForReleaseOfTouch = true;
    }



    // Update is called once per frame
    void Update()
    {

    }


    void OnTriggerStayDontUSE()
    {
        // The body runs only after a drag has started, and only once per instance, because the
        // counter is raised at its end and never reset.
        if ((checkForReleaseOfTouch == true) && (countCheckForInstantiatingTutorialOnceOnly == 0))
        {

            anotherCheck = false;
					Debug.Log (gameObject.name);
            if (gameObject.name == "ToothHoleCleaner")
            {
												
            }
            else if (gameObject.name == "ToothBrush")
            {
                
            }
            else if (gameObject.name == "ToothChocolatePlucker")
            {
                
            }
            else if (gameObject.name == "FoulCleaner")
            {
                
            }
            else if (gameObject.name == "GermCleaner")
            {
							anotherCheck = false;

            }
            else if (gameObject.name == "Braces")
            {
                
            }
            else if (gameObject.name == "FungusCleaner")
            {
                
            }
            else if (gameObject.name == "SalivaCleaner")
            {
                
            }
            else if (gameObject.name == "BlackTeethRemover")
            {
                
            }

            countCheckForInstantiatingTutorialOnceOnly++;


        }
    }

    /// <summary>
    /// A second stop of audioSource2, scheduled 0.2 seconds after release, which also cuts a sound
    /// started between the two stops.
    /// </summary>
    void stopSoundAgainIfNotStoppedBefore(){
					
					SoundManager.instance.audioSource2.clip = null;
					SoundManager.instance.audioSource2.Stop ();
			}


    public void ReleaseAndReposition()
    {
			anotherCheck = true;

			// These two tools keep their sound after release; every other tool name clears and
			// stops audioSource2 at once and again 0.2 seconds later.
			if (gameObject.name == "FungusCleaner" || gameObject.name=="ToothChocolatePlucker") {
				
			} else {
				SoundManager.instance.audioSource2.clip = null;
				SoundManager.instance.audioSource2.Stop ();
				Invoke ("stopSoundAgainIfNotStoppedBefore", 0.2f);
			}
			// The order drops back to 5 at 0.5 seconds, before the 0.7-second return tween
			// finishes.
			Invoke ("RefreshSortingOrderLikePreviousItUsedToBe", 0.5f);
        // The tween starts from wherever the drag left the tool.
        finalPos = gameObject.transform.localPosition; //final position
        gameObject.GetComponent<TweenPosition>().duration = 0.7f;
        gameObject.GetComponent<TweenPosition>().ResetToBeginning(); 
        gameObject.GetComponent<TweenPosition>().from = finalPos;
        gameObject.GetComponent<TweenPosition>().to = initialPos;
        gameObject.GetComponent<TweenPosition>().Play();

        
    }

    public void ReleaseAndRepositionAfterTime()
    {
    }

    public void IncreaseTheLayerSortingOrder()
    {
        // Draws the dragged tool above sprites at order 5, the value restored after release.
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = 8;
    }

		void RefreshSortingOrderLikePreviousItUsedToBe(){
			gameObject.GetComponent<SpriteRenderer>().sortingOrder = 5;
		}
}
