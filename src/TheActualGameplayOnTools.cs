/*
 * Runs one dental-care tool tip: the name of this object's own collider decides which problems it
 * can treat and how, and the other collider's name must match one of that tool's targets. While
 * the tip overlaps a matching problem, OnTriggerStay plays the tool's sound at most once per touch
 * and spawns effect prefabs. It then fades the problem's alpha toward zero, slides the problem
 * away with a position tween, attaches an injection graphic or switches on braces. When a fade
 * reaches 0.2 or below, or a slide or injection starts, the shared count field goes to 1 so the
 * finish runs once. HideGameobjectAfterItsDone then credits the active character's game-over
 * tally, waits, deactivates the problem and puts count back to 0. OnTriggerExit ends the touch and
 * freezes any fade at its current alpha, while the air-pressure tool uses delayed Invoke calls
 * against the fourth character's panel instead.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

/// <summary>
/// Every branch reads transform.parent, so this object must sit under a parent tool object that has
/// a SpriteRenderer. Unity sends the trigger messages handled here only when one of the two
/// colliders is a trigger and at least one object has a Rigidbody.
/// </summary>
public class TheActualGameplayOnTools : MonoBehaviour
{
    /// <summary>
    /// Public, so it shows in the Inspector, but the fade and slide branches overwrite it with the
    /// problem being treated on each step they run. Any Inspector value therefore holds only until
    /// the first such touch.
    /// </summary>
    public GameObject problemToBeSolvedByRemovingAlpha;
    /// <summary>
    /// Finishing effect, spawned once per completed problem and parented to that problem with an
    /// offset chosen by the problem's name. The air-pressure path also spawns it, under the fourth
    /// character's panel.
    /// </summary>
    public GameObject particleEffectOnTeeth;


    /// <summary>
    /// Switched on, and never off in this script, when the braces tip touches top-teeth-braces or
    /// bottom-teeth-braces respectively.
    /// </summary>
    public GameObject topBraces;
    public GameObject bottomBraces;

    /// <summary>
    /// Tool graphics copied onto a problem while it is treated: the injection for fungus-1 and
    /// fungus-2, the plucker for the two black teeth and the needle for the three candy targets.
    /// Each copy is parented to its problem, so it is deactivated along with it.
    /// </summary>
    public GameObject injectionForFungus;
    public GameObject pluckerForBlackTeeth;
    public GameObject needleForChocolateRemoving;

    /// <summary>
    /// Spray effect created under this tool's parent on every stay step by the foul, germ and
    /// air-pressure branches.
    /// </summary>
    public GameObject sprayParticle;

    /// <summary>
    /// Smoke belongs to the hole cleaner and fog to the brush, and both are spawned every stay
    /// step. Whitegoo belongs to the whitener and is spawned only on the first step of a touch.
    /// </summary>
    public GameObject smokeParticle;
    public GameObject brushFogParticle;
    public GameObject whitegoo;
    /// <summary>
    /// The parent tool's starting local position, captured in Start.
    /// </summary>
    Vector3 initialPosOfPlucker;
    Vector3 finalPosOfPlucker;

    /// <summary>
    /// Each field holds the most recently spawned instance of its prefab. Every spawn overwrites
    /// the previous value, so earlier instances cannot be reached through these fields.
    /// </summary>
    GameObject particleSystemPositioningGameobject;
    GameObject topBracesPositioning;
    GameObject bottomBracesPositioning;

    GameObject injectionForFungusPositioning;
    GameObject pluckerForBlackTeethPositioning;
    GameObject needleForChocolateRemovingPositioning;

    GameObject sprayParticlePositioning;
    GameObject smokeParticlePositioning;
    GameObject brushFogParticlePositioning;
    /// <summary>
    /// Completion gate shared by all tool branches: 0 means the current problem may still finish.
    /// It goes to 1 when finishing starts, so the repeated OnTriggerStay calls cannot start a
    /// second coroutine or spawn a second tool copy. HideGameobjectAfterItsDone sets it back to 0
    /// after its wait. The air-pressure path never calls that coroutine and keeps raising count,
    /// which limits its particles to three.
    /// </summary>
    int count = 0;
    bool checkForReleaseOfTouch;

    int countCheckForInstantiatingTutorialOnceOnly = 0;
    /// <summary>
    /// Number of stay steps in the current touch. OnTriggerExit clears it, so the check
    /// countForSound == 1 is true only on the first step of each new touch. That check is what
    /// makes sounds, whitener goo and air-pressure timers start once per touch.
    /// </summary>
    int countForSound = 0;

    GameObject needleWithChocolate;

    void Update()
    {
    }

    /// <summary>
    /// Runs before the first frame. This object needs a parent here, or transform.parent is null
    /// and reading its position throws.
    /// </summary>
    void Start()
    {
        initialPosOfPlucker = transform.parent.localPosition;
    }

    /// <summary>
    /// Called when the tip leaves another collider. It ends the touch for sound purposes and, for
    /// the fading tools, pins the target's fade where it stopped.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        // After this reset, the next overlap counts as a new touch and may start the tool sound
        // again.
        countForSound = 0;

        // Only the fungus tool leaves audioSource2 looping on exit. Every other tool clears the
        // loop flag, so a looping sound such as the brush stops repeating after its current play.
        if (GetComponent<Collider>().name == "FungusCleanerPartToBeUsed")
        {
            //do nothing
        }
        else
        {
            SoundManager.instance.audioSource2.loop = false;
        }

        if (GetComponent<Collider>().name == "ToothHoleCleanerPartToBeUsed")
        {
            if (other.GetComponent<Collider>().name == "teeth-hole-top-left" || other.GetComponent<Collider>().name == "teeth-hole-top" || other.GetComponent<Collider>().name == "teeth-hole-bottom-left" || other.GetComponent<Collider>().name == "teeth-hole-bottom")
            {
                // With from and to both equal to the current alpha, any remaining tween progress
                // interpolates between equal values, so the fade halts here. The next
                // OnTriggerStay sets to back to 0 and resumes from this alpha. Example: lift the
                // drill at alpha 0.6 and the hole stays at 0.6 until it is touched again.
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().from = other.GetComponent<SpriteRenderer>().color.a;
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().to = other.GetComponent<SpriteRenderer>().color.a;
            }
        }
        else if (GetComponent<Collider>().name == "ToothBrushPartToBeUsed")
        {
            // Same freeze as the hole cleaner, applied to the two plaque targets of the brush.
            if (other.GetComponent<Collider>().name == "rigth-plaque" || other.GetComponent<Collider>().name == "left-plaque")
            {
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().from = other.GetComponent<SpriteRenderer>().color.a;
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().to = other.GetComponent<SpriteRenderer>().color.a;
            }
        }
        else if (GetComponent<Collider>().name == "ToothWhitenerPartToBeUsed")
        {
            // Same freeze for the three bad teeth; the whitegoo already spawned under the tooth's
            // parent is left in place.
            if (other.GetComponent<Collider>().name == "top-teethBAD" || other.GetComponent<Collider>().name == "bottom-right-teethBAD" || other.GetComponent<Collider>().name == "bottom-left-teethBAD")
            {
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().from = other.GetComponent<SpriteRenderer>().color.a;
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().to = other.GetComponent<SpriteRenderer>().color.a;
            }
        }
        else if (GetComponent<Collider>().name == "ToothChocolatePluckerPartToBeUsed")
        {
            // The candy targets are moved with a position tween, and nothing in these branches
            // interrupts it, so leaving a candy lets its slide run on.
            if (other.GetComponent<Collider>().name == "candy-top-teeth")
            {

            }
            else if (other.GetComponent<Collider>().name == "candy-bottom-teeth")
            {

            }
            else if (other.GetComponent<Collider>().name == "candy-bottom-teeth-2")
            {

            }
        }
        else if (GetComponent<Collider>().name == "FoulCleanerPartToBeUsed")
        {
            // Same freeze for the single green-foul target.
            if (other.GetComponent<Collider>().name == "green-foul")
            {
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().from = other.GetComponent<SpriteRenderer>().color.a;
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().to = other.GetComponent<SpriteRenderer>().color.a;
            }
        }

        else if (GetComponent<Collider>().name == "GermCleanerPartToBeUsed")
        {
            // Same freeze for both germ targets.
            if (other.GetComponent<Collider>().name == "Germ1" || other.GetComponent<Collider>().name == "Germ2")
            {
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().from = other.GetComponent<SpriteRenderer>().color.a;
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().to = other.GetComponent<SpriteRenderer>().color.a;
            }
        }

        else if (GetComponent<Collider>().name == "BracesPartToBeUsed")
        {
            // Each braces target has its collider disabled on its first stay step, so there is no
            // fade or tween to undo on exit.
            if (other.GetComponent<Collider>().name == "top-teeth-braces")
            {

            }
            else if (other.GetComponent<Collider>().name == "bottom-teeth-braces")
            {

            }
        }

        else if (GetComponent<Collider>().name == "SalivaCleanerPartToBeUsed")
        {
            // Same freeze for the saliva target.
            if (other.GetComponent<Collider>().name == "saliva")
            {
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().from = other.GetComponent<SpriteRenderer>().color.a;
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().to = other.GetComponent<SpriteRenderer>().color.a;
            }
        }

    }

    /// <summary>
    /// Coroutine that finishes one problem: it credits the tally, waits, deactivates toBeDisabled
    /// and reopens the count gate. The wait is 1 second for the chocolate plucker and the
    /// black-teeth remover, and 2 seconds for every other tool that calls it. During the wait count
    /// stays at 1, so this tip cannot finish another problem.
    /// </summary>
    IEnumerator HideGameobjectAfterItsDone(GameObject toBeDisabled)
    {


        // The three tools that attach a copy of their graphic to the problem hide the parent
        // tool's sprite for the wait and show it again at the end.
        if (GetComponent<Collider>().name == "FungusCleanerPartToBeUsed" || GetComponent<Collider>().name == "BlackTeethRemoverPartToBeUsed" || GetComponent<Collider>().name == "ToothChocolatePluckerPartToBeUsed")
        {
            transform.parent.GetComponent<SpriteRenderer>().enabled = false;
        }


        if (GetComponent<Collider>().name == "ToothChocolatePluckerPartToBeUsed" || GetComponent<Collider>().name == "BlackTeethRemoverPartToBeUsed")
        {
            // Each check runs on its own, so every character panel clone that GameObject.Find
            // locates gets one point. If more than one panel is found, each of their tallies goes
            // up.
            if (GameObject.Find("MainGamePlayPanelForCharacter1(Clone)") != null)
            {
                GameOverScriptChar1.instance.IncreaseCountByOne();
            }
            if (GameObject.Find("MainGamePlayPanelForCharacter2(Clone)") != null)
            {
                GameOverScriptChar2.instance.IncreaseCountByOne();
            }
            if (GameObject.Find("MainGamePlayPanelForCharacter3(Clone)") != null)
            {
                GameOverScriptChar3.instance.IncreaseCountByOne();
            }
            if (GameObject.Find("MainGamePlayPanelForCharacter4(Clone)") != null)
            {
                GameOverScriptChar4.instance.IncreaseCountByOne();
            }
            // The problem is switched off only after the wait. The tween can play out meanwhile,
            // and children spawned on the problem, such as the needle, plucker or finishing
            // particle, vanish together with it.
            yield return new WaitForSeconds(1f);
            toBeDisabled.SetActive(false);
            // The gate reopens only here, so this tip cannot complete a second problem until the
            // first one has been deactivated.
            count = 0;
        }
        else
        {
            if (GameObject.Find("MainGamePlayPanelForCharacter1(Clone)") != null)
            {
                GameOverScriptChar1.instance.IncreaseCountByOne();
            }
            if (GameObject.Find("MainGamePlayPanelForCharacter2(Clone)") != null)
            {
                GameOverScriptChar2.instance.IncreaseCountByOne();
            }
            if (GameObject.Find("MainGamePlayPanelForCharacter3(Clone)") != null)
            {
                GameOverScriptChar3.instance.IncreaseCountByOne();
            }
            if (GameObject.Find("MainGamePlayPanelForCharacter4(Clone)") != null)
            {
                GameOverScriptChar4.instance.IncreaseCountByOne();
            }
            // Fade, spray, saliva and fungus tools keep the problem visible for 2 seconds before
            // it is switched off.
            yield return new WaitForSeconds(2f);
            toBeDisabled.SetActive(false);
            count = 0;
        }

        // Runs only after the wait. If this object is deactivated or destroyed meanwhile, Unity
        // stops the coroutine and the tool sprite stays hidden.
        if (GetComponent<Collider>().name == "FungusCleanerPartToBeUsed" || GetComponent<Collider>().name == "BlackTeethRemoverPartToBeUsed" || GetComponent<Collider>().name == "ToothChocolatePluckerPartToBeUsed")
        {
            transform.parent.GetComponent<SpriteRenderer>().enabled = true;
        }
    }

    /// <summary>
    /// Turns the BoxCollider back on for both this tip and its parent tool, so both objects must
    /// carry a BoxCollider.
    /// </summary>
    void ReEnableTheColliderOfPlucker()
    {
        gameObject.GetComponent<BoxCollider>().enabled = true;
        gameObject.transform.parent.GetComponent<BoxCollider>().enabled = true;
    }

    /// <summary>
    /// Called on every physics step while the tip overlaps another collider. Because it repeats,
    /// work inside a branch is either gated by countForSound == 1 (once per touch), gated by count
    /// == 0 (once per problem), or done on every step, like the particle spawns. The tool branches
    /// form one else-if chain keyed on the tip's name.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (GetComponent<Collider>().name == "ToothHoleCleanerPartToBeUsed")
        {
            if (other.GetComponent<Collider>().name == "teeth-hole-top-left" || other.GetComponent<Collider>().name == "teeth-hole-top" || other.GetComponent<Collider>().name == "teeth-hole-bottom-left" || other.GetComponent<Collider>().name == "teeth-hole-bottom")
            {
                // The first step of a touch starts the drill sound only if audioSource2 is idle,
                // so a clip still playing from an earlier touch is not restarted.
                countForSound++;
                if (countForSound == 1)
                {
                    if (!SoundManager.instance.audioSource2.isPlaying)
                    {
                        SoundManager.instance.MedicalDrillSound();
                    }

                }

                // A new smoke instance is created under the tool on every stay step while a hole
                // is touched.
                smokeParticlePositioning = GameObject.Instantiate(smokeParticle);
                smokeParticlePositioning.transform.parent = transform.parent;
                smokeParticlePositioning.transform.localScale = new Vector3(1f, 1f, 1f);
                smokeParticlePositioning.transform.localPosition = new Vector3(0.5f, 1.5f, 0f);
                // The tween is restarted from the current alpha on each step, so the fade
                // continues toward 0 instead of jumping back to full. Example: at alpha 0.5 the
                // restarted tween runs from 0.5 to 0.
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().from = other.GetComponent<SpriteRenderer>().color.a;
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().to = 0f;
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().ResetToBeginning();
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().Play();
                problemToBeSolvedByRemovingAlpha = other.gameObject;

                // Finishing depends on the sprite's actual alpha, so the fade must reach 0.2 or
                // less while the tip is still touching. Example: alpha 0.19 with count 0 finishes
                // the hole, count becomes 1, and later steps only keep restarting the fade.
                if (other.GetComponent<Collider>().GetComponent<SpriteRenderer>().color.a <= 0.2f && count == 0)
                {

                    // The drill loop is cancelled at completion instead of waiting for
                    // OnTriggerExit.
                    SoundManager.instance.loopingCancel();
                    SoundManager.instance.audioSource2.loop = false;
                    count++;
                    particleSystemPositioningGameobject = GameObject.Instantiate(particleEffectOnTeeth);
                    particleSystemPositioningGameobject.transform.parent = other.transform;
                    // The finishing particle is parented to the hole itself, so its local offset
                    // depends on which of the four holes was treated.
                    if (other.GetComponent<Collider>().name == "teeth-hole-top")
                    {
                        particleSystemPositioningGameobject.transform.localPosition = new Vector3(1.255513f, 0.2433203f, 7.602535e-06f);
                    }
                    else if (other.GetComponent<Collider>().name == "teeth-hole-top-left")
                    {
                        particleSystemPositioningGameobject.transform.localPosition = new Vector3(-0.7992844f, 0.03049622f, 8.842079e-06f);
                    }
                    else if (other.GetComponent<Collider>().name == "teeth-hole-bottom-left")
                    {
                        particleSystemPositioningGameobject.transform.localPosition = new Vector3(-1.758216f, -1.298144f, 1.834525e-05f);
                    }
                    else if (other.GetComponent<Collider>().name == "teeth-hole-bottom")
                    {
                        particleSystemPositioningGameobject.transform.localPosition = new Vector3(0.9107714f, -1.737174f, 2.148542e-05f);
                    }

                    // The coroutine credits the tally, waits 2 seconds and deactivates the hole
                    // together with its particle.
                    StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));
                }
            }
        }
        else if (GetComponent<Collider>().name == "ToothBrushPartToBeUsed")
        {
            if (other.GetComponent<Collider>().name == "rigth-plaque" || other.GetComponent<Collider>().name == "left-plaque")
            {
                // The brush is the one tool that sets audioSource2 to loop here. OnTriggerExit
                // later clears the flag, so the sound runs as long as the brush stays on the
                // plaque.
                countForSound++;
                if (countForSound == 1)
                {
                    if (!SoundManager.instance.audioSource2.isPlaying)
                    {
                        SoundManager.instance.BrushSound();
                        SoundManager.instance.audioSource2.loop = true;
                    }

                }
                else
                {

                }

                // Fog is spawned under the tool on every step, like the drill smoke.
                brushFogParticlePositioning = GameObject.Instantiate(brushFogParticle);
                brushFogParticlePositioning.transform.parent = transform.parent;
                brushFogParticlePositioning.transform.localScale = new Vector3(1f, 1f, 1f);
                brushFogParticlePositioning.transform.localPosition = new Vector3(-0f, 1.65f, 0f);
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().from = other.GetComponent<SpriteRenderer>().color.a;
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().to = 0f;
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().ResetToBeginning();
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().Play();
                problemToBeSolvedByRemovingAlpha = other.gameObject;

                // Same 0.2 threshold and count gate as the hole cleaner, but the brush sound is
                // not cut here; it stops looping only on exit.
                if (other.GetComponent<Collider>().GetComponent<SpriteRenderer>().color.a <= 0.2f && count == 0)
                {
                    count++;
                    particleSystemPositioningGameobject = GameObject.Instantiate(particleEffectOnTeeth);
                    particleSystemPositioningGameobject.transform.parent = other.transform;
                    if (other.GetComponent<Collider>().name == "rigth-plaque")
                    {
                        particleSystemPositioningGameobject.transform.localPosition = new Vector3(0.01447146f, -0.06212182f, 2.148542e-05f);
                    }
                    else if (other.GetComponent<Collider>().name == "left-plaque")
                    {
                        particleSystemPositioningGameobject.transform.localPosition = new Vector3(0.01926539f, 0.009999906f, 2.148542e-05f);
                    }

                    StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));
                }
            }
        }
        else if (GetComponent<Collider>().name == "ToothWhitenerPartToBeUsed")
        {
            // The whitener treats the three bad teeth with the usual fade, and on the first step
            // of each touch it also lays down goo.
            if (other.GetComponent<Collider>().name == "top-teethBAD" || other.GetComponent<Collider>().name == "bottom-right-teethBAD" || other.GetComponent<Collider>().name == "bottom-left-teethBAD")
            {
                countForSound++;
                if (countForSound == 1)
                {
                    if (!SoundManager.instance.audioSource2.isPlaying)
                    {
                        // The whitener reuses the braces-applying sound.
                        SoundManager.instance.BracesApplying();
                    }


                    // The goo is parented to the tooth's parent rather than the tooth, so it stays
                    // visible after the tooth is deactivated at completion.
                    if (other.GetComponent<Collider>().name == "top-teethBAD")
                    {
                        brushFogParticlePositioning = GameObject.Instantiate(whitegoo);
                        brushFogParticlePositioning.transform.parent = other.GetComponent<Collider>().transform.parent;
                        brushFogParticlePositioning.transform.localScale = new Vector3(30f, 30f, 1f);

                        // The name of the tip's great-grandparent selects the layout. Under
                        // forCharacter3 the goo sits lower, for example y -100.6 instead of
                        // -49.69488 for the top tooth, while x stays the same.
                        if (GetComponent<Collider>().transform.parent.parent.parent.name == "forCharacter3")
                        {
                            brushFogParticlePositioning.transform.localPosition = new Vector3(-14.61022f, -100.6f, 0);
                        }
                        else
                        {
                            brushFogParticlePositioning.transform.localPosition = new Vector3(-14.61022f, -49.69488f, 0);
                        }
                        brushFogParticlePositioning.transform.localRotation = Quaternion.Euler(0, 0, 0);

                    }
                    else if (other.GetComponent<Collider>().name == "bottom-right-teethBAD")
                    {
                        brushFogParticlePositioning = GameObject.Instantiate(whitegoo);
                        brushFogParticlePositioning.transform.parent = other.GetComponent<Collider>().transform.parent;
                        brushFogParticlePositioning.transform.localScale = new Vector3(30f, 30f, 1f);

                        // Same layout switch for the bottom-right tooth: y -195.1902 under
                        // forCharacter3, otherwise -148.1872.
                        if (GetComponent<Collider>().transform.parent.parent.parent.name == "forCharacter3")
                        {
                            brushFogParticlePositioning.transform.localPosition = new Vector3(117.2887f, -195.1902f, 0);
                        }
                        else
                        {
                            brushFogParticlePositioning.transform.localPosition = new Vector3(117.2887f, -148.1872f, 0);
                        }

                        brushFogParticlePositioning.transform.localRotation = Quaternion.Euler(0, 0, 0);

                    }
                    else if (other.GetComponent<Collider>().name == "bottom-left-teethBAD")
                    {
                        brushFogParticlePositioning = GameObject.Instantiate(whitegoo);
                        brushFogParticlePositioning.transform.parent = other.GetComponent<Collider>().transform.parent;
                        brushFogParticlePositioning.transform.localScale = new Vector3(30f, 30f, 1f);

                        // Same layout switch for the bottom-left tooth: y -213.94 under
                        // forCharacter3, otherwise -163.9054.
                        if (GetComponent<Collider>().transform.parent.parent.parent.name == "forCharacter3")
                        {
                            brushFogParticlePositioning.transform.localPosition = new Vector3(-77.95206f, -213.94f, 0);
                        }
                        else
                        {
                            brushFogParticlePositioning.transform.localPosition = new Vector3(-77.95206f, -163.9054f, 0);
                        }
                        brushFogParticlePositioning.transform.localRotation = Quaternion.Euler(0, 0, 0);
                    }

                }
                else
                {

                }
                // The fade runs on every step of the touch, after the once-per-touch goo spawn
                // above.
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().from = other.GetComponent<SpriteRenderer>().color.a;
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().to = 0f;
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().ResetToBeginning();
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().Play();
                problemToBeSolvedByRemovingAlpha = other.gameObject;

                // Same completion rule as the other fading tools: alpha at or below 0.2 with count
                // at 0.
                if (other.GetComponent<Collider>().GetComponent<SpriteRenderer>().color.a <= 0.2f && count == 0)
                {
                    count++;
                    particleSystemPositioningGameobject = GameObject.Instantiate(particleEffectOnTeeth);
                    particleSystemPositioningGameobject.transform.parent = other.transform;
                    if (other.GetComponent<Collider>().name == "top-teethBAD")
                    {
                        particleSystemPositioningGameobject.transform.localPosition = new Vector3(0.1359912f, -0.09630153f, 8.817115e-06f);
                    }
                    else if (other.GetComponent<Collider>().name == "bottom-right-teethBAD")
                    {
                        particleSystemPositioningGameobject.transform.localPosition = new Vector3(0.02854284f, 0.0304952f, 8.842079e-06f);
                    }
                    else if (other.GetComponent<Collider>().name == "bottom-left-teethBAD")
                    {
                        particleSystemPositioningGameobject.transform.localPosition = new Vector3(-0.03888448f, 0.2726029f, 1.272782e-05f);
                    }

                    StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));
                }

            }
        }
        else if (GetComponent<Collider>().name == "ToothChocolatePluckerPartToBeUsed")
        {
            // Plucking has no fade. The first stay step with count 0 finishes the candy at once,
            // and the count == 0 test in the condition keeps later steps from spawning more
            // needles until the coroutine reopens the gate 1 second later.
            if (other.GetComponent<Collider>().name == "candy-top-teeth" && count == 0)
            {
                countForSound++;
                if (countForSound == 1)
                {
                    if (!SoundManager.instance.audioSource2.isPlaying)
                    {
                        SoundManager.instance.RemovingChocolate();
                    }
                }
                // Only the y of the tween target is changed. Restarting the tween slides the candy
                // from the tween's start value to y -400.
                other.GetComponent<Collider>().GetComponent<TweenPosition>().to.y = -400;
                other.GetComponent<Collider>().GetComponent<TweenPosition>().ResetToBeginning();
                other.GetComponent<Collider>().GetComponent<TweenPosition>().Play();
                problemToBeSolvedByRemovingAlpha = other.gameObject;
                count++;
                needleForChocolateRemovingPositioning = GameObject.Instantiate(needleForChocolateRemoving);
                // The needle is parented to the candy, so it moves with the slide and is
                // deactivated together with the candy.
                needleForChocolateRemovingPositioning.transform.parent = other.GetComponent<Collider>().transform;
                needleForChocolateRemovingPositioning.transform.localScale = new Vector3(1f, 1f, 1f);
                needleForChocolateRemovingPositioning.transform.localPosition = new Vector3(-1.75f, 0.13f, 1f);
                needleForChocolateRemovingPositioning.transform.localRotation = Quaternion.Euler(0, 0, -70.58002f);
                // Sorting order 8 draws the needle above sprites with lower orders in the same
                // sorting layer.
                needleForChocolateRemovingPositioning.GetComponent<SpriteRenderer>().sortingOrder = 8;
                StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));

            }
            else if (other.GetComponent<Collider>().name == "candy-bottom-teeth" && count == 0)
            {
                // Same plucking sequence as the top candy; only the needle's position and rotation
                // differ.
                countForSound++;
                if (countForSound == 1)
                {
                    if (!SoundManager.instance.audioSource2.isPlaying)
                    {
                        SoundManager.instance.RemovingChocolate();
                    }
                }
                other.GetComponent<Collider>().GetComponent<TweenPosition>().to.y = -400;
                other.GetComponent<Collider>().GetComponent<TweenPosition>().ResetToBeginning();
                other.GetComponent<Collider>().GetComponent<TweenPosition>().Play();
                problemToBeSolvedByRemovingAlpha = other.gameObject;
                count++;
                needleForChocolateRemovingPositioning = GameObject.Instantiate(needleForChocolateRemoving);
                needleForChocolateRemovingPositioning.transform.parent = other.GetComponent<Collider>().transform;
                needleForChocolateRemovingPositioning.transform.localScale = new Vector3(1f, 1f, 1f);
                needleForChocolateRemovingPositioning.transform.localPosition = new Vector3(1.7f, -0.7f, 0f);
                needleForChocolateRemovingPositioning.transform.localRotation = Quaternion.Euler(-0.00001866952f, -179.9988f, -133f);
                needleForChocolateRemovingPositioning.GetComponent<SpriteRenderer>().sortingOrder = 8;
                StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));

            }
            else if (other.GetComponent<Collider>().name == "candy-bottom-teeth-2" && count == 0)
            {
                // Same plucking sequence again, with its own needle placement.
                countForSound++;
                if (countForSound == 1)
                {
                    if (!SoundManager.instance.audioSource2.isPlaying)
                    {
                        SoundManager.instance.RemovingChocolate();
                    }
                }
                other.GetComponent<Collider>().GetComponent<TweenPosition>().to.y = -400f;
                other.GetComponent<Collider>().GetComponent<TweenPosition>().ResetToBeginning();
                other.GetComponent<Collider>().GetComponent<TweenPosition>().Play();
                problemToBeSolvedByRemovingAlpha = other.gameObject;
                count++;
                needleForChocolateRemovingPositioning = GameObject.Instantiate(needleForChocolateRemoving);
                needleForChocolateRemovingPositioning.transform.parent = other.GetComponent<Collider>().transform;
                needleForChocolateRemovingPositioning.transform.localScale = new Vector3(1f, 1f, 1f);
                needleForChocolateRemovingPositioning.transform.localPosition = new Vector3(3.51f, -1.31f, 1f);
                needleForChocolateRemovingPositioning.transform.localRotation = Quaternion.Euler(-0.00001866934f, -180f, -67.19003f);
                needleForChocolateRemovingPositioning.GetComponent<SpriteRenderer>().sortingOrder = 8;
                StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));

            }
        }
        else if (GetComponent<Collider>().name == "FoulCleanerPartToBeUsed")
        {
            if (other.GetComponent<Collider>().name == "green-foul")
            {
                // On later steps of the touch, if the spray sound has ended, its loop flag is
                // cleared.
                countForSound++;
                if (countForSound == 1)
                {
                    if (!SoundManager.instance.audioSource2.isPlaying)
                    {
                        SoundManager.instance.SprayingOnProblems();
                    }
                }
                else
                {
                    if (!SoundManager.instance.audioSource2.isPlaying)
                    {
                        SoundManager.instance.audioSource2.loop = false;
                    }
                }

                // The spray is created under the tool on every step, at the same offset as the
                // drill smoke.
                sprayParticlePositioning = GameObject.Instantiate(sprayParticle);
                sprayParticlePositioning.transform.parent = transform.parent;
                sprayParticlePositioning.transform.localScale = new Vector3(1f, 1f, 1f);
                sprayParticlePositioning.transform.localPosition = new Vector3(0.5f, 1.5f, 0f);



                other.GetComponent<Collider>().GetComponent<TweenAlpha>().from = other.GetComponent<SpriteRenderer>().color.a;
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().to = 0f;
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().ResetToBeginning();
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().Play();
                problemToBeSolvedByRemovingAlpha = other.gameObject;

                // The foul has a single target, so its finishing particle uses one fixed offset.
                if (other.GetComponent<Collider>().GetComponent<SpriteRenderer>().color.a <= 0.2f && count == 0)
                {
                    count++;
                    particleSystemPositioningGameobject = GameObject.Instantiate(particleEffectOnTeeth);
                    particleSystemPositioningGameobject.transform.parent = other.transform;
                    particleSystemPositioningGameobject.transform.localPosition = new Vector3(0.1359912f, -0.74f, 8.817115e-06f);
                    StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));
                }
            }
        }

        else if (GetComponent<Collider>().name == "GermCleanerPartToBeUsed")
        {
            if (other.GetComponent<Collider>().name == "Germ1" || other.GetComponent<Collider>().name == "Germ2")
            {
                // Both germs are treated by one tool, and the finishing particle offset below is
                // chosen by germ name.
                countForSound++;
                if (countForSound == 1)
                {
                    if (!SoundManager.instance.audioSource2.isPlaying)
                    {
                        SoundManager.instance.SprayingOnProblemsFromwhitener();
                    }

                }
                sprayParticlePositioning = GameObject.Instantiate(sprayParticle);
                sprayParticlePositioning.transform.parent = transform.parent;
                sprayParticlePositioning.transform.localScale = new Vector3(1f, 1f, 1f);
                sprayParticlePositioning.transform.localPosition = new Vector3(-0.5f, 1.75f, 0f);
                // The germ spray is turned 90 degrees about z, unlike the unrotated foul spray.
                sprayParticlePositioning.transform.localRotation = Quaternion.Euler(0, 1.5f, 90);

                other.GetComponent<Collider>().GetComponent<TweenAlpha>().from = other.GetComponent<SpriteRenderer>().color.a;
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().to = 0f;
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().ResetToBeginning();
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().Play();
                problemToBeSolvedByRemovingAlpha = other.gameObject;



                if (other.GetComponent<Collider>().GetComponent<SpriteRenderer>().color.a <= 0.2f && count == 0)
                {
                    count++;
                    particleSystemPositioningGameobject = GameObject.Instantiate(particleEffectOnTeeth);
                    particleSystemPositioningGameobject.transform.parent = other.transform;
                    if (other.GetComponent<Collider>().name == "Germ1")
                    {
                        particleSystemPositioningGameobject.transform.localPosition = new Vector3(-1.54f, -0.84f, 8.817115e-06f);
                    }
                    if (other.GetComponent<Collider>().name == "Germ2")
                    {
                        particleSystemPositioningGameobject.transform.localPosition = new Vector3(1.5f, -0.74f, 8.817115e-06f);
                    }
                    StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));
                }


            }
        }

        else if (GetComponent<Collider>().name == "BracesPartToBeUsed")
        {
            // Braces use no count gate and no fade. The first stay step turns on the top braces
            // and disables the target's collider, so this branch is not reached again for that
            // target. It also credits the tally directly instead of through the coroutine.
            if (other.GetComponent<Collider>().name == "top-teeth-braces")
            {
                countForSound++;
                if (countForSound == 1)
                {
                    // Played without the isPlaying check that most other tools use.
                    SoundManager.instance.BracesApplying();
                }


                topBraces.SetActive(true);
                other.GetComponent<Collider>().enabled = false;
                if (GameObject.Find("MainGamePlayPanelForCharacter1(Clone)") != null)
                {
                    GameOverScriptChar1.instance.IncreaseCountByOne();
                }
                if (GameObject.Find("MainGamePlayPanelForCharacter2(Clone)") != null)
                {
                    GameOverScriptChar2.instance.IncreaseCountByOne();
                }
                if (GameObject.Find("MainGamePlayPanelForCharacter3(Clone)") != null)
                {
                    GameOverScriptChar3.instance.IncreaseCountByOne();
                }
                if (GameObject.Find("MainGamePlayPanelForCharacter4(Clone)") != null)
                {
                    GameOverScriptChar4.instance.IncreaseCountByOne();
                }
            }
            else if (other.GetComponent<Collider>().name == "bottom-teeth-braces")
            {
                countForSound++;
                if (countForSound == 1)
                {
                    SoundManager.instance.BracesApplying();
                }

                // Same as the top braces: switch on the bottom braces, disable the target collider
                // and credit the active panel once.
                bottomBraces.SetActive(true);
                other.GetComponent<Collider>().enabled = false;
                if (GameObject.Find("MainGamePlayPanelForCharacter1(Clone)") != null)
                {
                    GameOverScriptChar1.instance.IncreaseCountByOne();
                }
                if (GameObject.Find("MainGamePlayPanelForCharacter2(Clone)") != null)
                {
                    GameOverScriptChar2.instance.IncreaseCountByOne();
                }
                if (GameObject.Find("MainGamePlayPanelForCharacter3(Clone)") != null)
                {
                    GameOverScriptChar3.instance.IncreaseCountByOne();
                }
                if (GameObject.Find("MainGamePlayPanelForCharacter4(Clone)") != null)
                {
                    GameOverScriptChar4.instance.IncreaseCountByOne();
                }
            }
        }

        else if (GetComponent<Collider>().name == "SalivaCleanerPartToBeUsed")
        {
            // Saliva follows the fade pattern with a single target and a fixed particle offset.
            if (other.GetComponent<Collider>().name == "saliva")
            {
                countForSound++;
                if (countForSound == 1)
                {
                    if (!SoundManager.instance.audioSource2.isPlaying)
                    {
                        SoundManager.instance.SalivaCleaning();
                    }

                }
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().from = other.GetComponent<SpriteRenderer>().color.a;
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().to = 0f;
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().ResetToBeginning();
                other.GetComponent<Collider>().GetComponent<TweenAlpha>().Play();
                problemToBeSolvedByRemovingAlpha = other.gameObject;

                if (other.GetComponent<Collider>().GetComponent<SpriteRenderer>().color.a <= 0.2f && count == 0)
                {
                    count++;
                    particleSystemPositioningGameobject = GameObject.Instantiate(particleEffectOnTeeth);
                    particleSystemPositioningGameobject.transform.parent = other.transform;
                    particleSystemPositioningGameobject.transform.localPosition = new Vector3(-0.2730655f, 0.3467484f, 3.288288e-07f);
                    StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));
                }
            }
        }

        else if (GetComponent<Collider>().name == "FungusCleanerPartToBeUsed")
        {
            // Injection finishes on the first stay step with count 0. The injection copy is
            // attached to the fungus and its sound plays. The coroutine then hides the tool
            // sprite, waits 2 seconds and deactivates the fungus together with the attached
            // injection.
            if (other.GetComponent<Collider>().name == "fungus-1" && count == 0)
            {
                countForSound++;
                if (countForSound == 1)
                {

                }

                count++;
                injectionForFungusPositioning = GameObject.Instantiate(injectionForFungus);
                injectionForFungusPositioning.transform.parent = other.GetComponent<Collider>().transform;
                injectionForFungusPositioning.transform.localScale = new Vector3(1f, 1f, 1f);
                injectionForFungusPositioning.transform.localPosition = new Vector3(-2.43f, -0.15f, 1f);
                injectionForFungusPositioning.transform.localRotation = Quaternion.Euler(0, 0, -70.58002f);
                // The injection sound plays here at completion, while this tool's countForSound
                // block is empty.
                SoundManager.instance.FungusSolvingByInjection();
                StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));

            }

            else if (other.GetComponent<Collider>().name == "fungus-2" && count == 0)
            {
                // Same injection sequence for the second fungus, with its own placement and
                // rotation.
                countForSound++;
                if (countForSound == 1)
                {

                }

                count++;
                injectionForFungusPositioning = GameObject.Instantiate(injectionForFungus);
                injectionForFungusPositioning.transform.parent = other.GetComponent<Collider>().transform;
                injectionForFungusPositioning.transform.localScale = new Vector3(1f, 1f, 1f);
                injectionForFungusPositioning.transform.localPosition = new Vector3(1.763336f, 1.080756f, 1f);
                injectionForFungusPositioning.transform.localRotation = Quaternion.Euler(0, 0, 135.67f);
                SoundManager.instance.FungusSolvingByInjection();
                StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));

            }
        }

        else if (GetComponent<Collider>().name == "BlackTeethRemoverPartToBeUsed")
        {
            // Same plucking pattern as the candy: the tooth slides to y -537.2, and the plucker
            // copy is drawn at sorting order 7. The coroutine hides the tool sprite and waits 1
            // second.
            if (other.GetComponent<Collider>().name == "top-black-teeth" && count == 0)
            {
                countForSound++;
                if (countForSound == 1)
                {
                    SoundManager.instance.RemovingBlackTeeth();
                }

                other.GetComponent<Collider>().GetComponent<TweenPosition>().to.y = -537.2f;
                other.GetComponent<Collider>().GetComponent<TweenPosition>().ResetToBeginning();
                other.GetComponent<Collider>().GetComponent<TweenPosition>().Play();
                problemToBeSolvedByRemovingAlpha = other.gameObject;
                count++;
                pluckerForBlackTeethPositioning = GameObject.Instantiate(pluckerForBlackTeeth);
                pluckerForBlackTeethPositioning.transform.parent = other.GetComponent<Collider>().transform;
                pluckerForBlackTeethPositioning.transform.localScale = new Vector3(1f, 1f, 1f);
                pluckerForBlackTeethPositioning.transform.localPosition = new Vector3(-0.62f, -1.38f, 1f);
                pluckerForBlackTeethPositioning.transform.localRotation = Quaternion.Euler(0, 0, -25.56003f);
                pluckerForBlackTeethPositioning.GetComponent<SpriteRenderer>().sortingOrder = 7;
                StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));

            }

            else if (other.GetComponent<Collider>().name == "bottom-black-teeth" && count == 0)
            {
                // Same sequence for the bottom black tooth, with the plucker turned the other way.
                countForSound++;
                if (countForSound == 1)
                {
                    SoundManager.instance.RemovingBlackTeeth();
                }

                other.GetComponent<Collider>().GetComponent<TweenPosition>().to.y = -537.2f;
                other.GetComponent<Collider>().GetComponent<TweenPosition>().ResetToBeginning();
                other.GetComponent<Collider>().GetComponent<TweenPosition>().Play();
                problemToBeSolvedByRemovingAlpha = other.gameObject;
                count++;
                pluckerForBlackTeethPositioning = GameObject.Instantiate(pluckerForBlackTeeth);
                pluckerForBlackTeethPositioning.transform.parent = other.GetComponent<Collider>().transform;
                pluckerForBlackTeethPositioning.transform.localScale = new Vector3(1f, 1f, 1f);
                pluckerForBlackTeethPositioning.transform.localPosition = new Vector3(0.8f, 1.5f, 1f);
                pluckerForBlackTeethPositioning.transform.localRotation = Quaternion.Euler(0, 0, 151.12f);
                pluckerForBlackTeethPositioning.GetComponent<SpriteRenderer>().sortingOrder = 7;
                StartCoroutine(HideGameobjectAfterItsDone(other.gameObject));

            }
        }


        // Checked on its own after the chain. Its target collider is the fourth character's panel
        // clone itself, not a single problem on it.
        if (GetComponent<Collider>().name == "AirPressurePartToBeUsed")
        {
            if (other.GetComponent<Collider>().name == "MainGamePlayPanelForCharacter4(Clone)")
            {
                countForSound++;
                if (countForSound == 1)
                {
                    if (!SoundManager.instance.audioSource2.isPlaying)
                    {
                        SoundManager.instance.SprayingOnProblemsFromwhitener();
                    }

                }
                else
                {
                    if (!SoundManager.instance.audioSource2.isPlaying)
                    {
                        SoundManager.instance.audioSource2.loop = false;
                    }
                }

                // A spray instance is created on every step of the touch, tilted by its own
                // rotation.
                sprayParticlePositioning = GameObject.Instantiate(sprayParticle);
                sprayParticlePositioning.transform.parent = transform.parent;
                sprayParticlePositioning.transform.localScale = new Vector3(1f, 1f, 1f);

                sprayParticlePositioning.transform.localPosition = new Vector3(-1.034988f, 1.162008f, -0.7305492f);
                sprayParticlePositioning.transform.localRotation = Quaternion.Euler(0, 1.5f, 109.8f);

                // Only the first step of each touch schedules the timers:
                // increaseTimeForAirPressureBy1 after 2 seconds and increaseCountBy1 after 4
                // seconds. Leaving and touching again clears countForSound and schedules another
                // pair, even while earlier ones are pending. Invoke finds the methods by these
                // strings, so renaming either method keeps it from being called.
                if (countForSound == 1)
                {
                    Invoke("increaseTimeForAirPressureBy1", 2);
                    Invoke("increaseCountBy1", 4);
                }
            }


        }
    }

    /// <summary>
    /// Raises count on every call, and because this path never runs the coroutine, count is not
    /// reset. The particle therefore appears only for the first three calls; the fourth call takes
    /// count from 3 to 4 and spawns nothing. The panel clone must still exist when the call runs,
    /// since it is looked up by name.
    /// </summary>
    void increaseTimeForAirPressureBy1()
    {
        count++;
        if (count <= 3)
        {
            particleSystemPositioningGameobject = GameObject.Instantiate(particleEffectOnTeeth);
            particleSystemPositioningGameobject.transform.parent = GameObject.Find("MainGamePlayPanelForCharacter4(Clone)").transform;
            particleSystemPositioningGameobject.transform.localPosition = new Vector3(-0.2730655f, -39.47188f, 3.288288e-07f);
        }
    }

    /// <summary>
    /// Each scheduled call credits the fourth character with one point and stops audioSource2
    /// outright, rather than only clearing its loop.
    /// </summary>
    void increaseCountBy1()
    {
        GameOverScriptChar4.instance.IncreaseCountByOne();
        SoundManager.instance.audioSource2.Stop();
    }

}
