/*
 * Drives a side-scrolling runner character that stays at a fixed horizontal column while Unity 2D
 * physics handles its vertical motion. Each frame Update snapshots the limb transforms into
 * bodyInfo, casts three short rays to find ground and obstacles, reads jump input and advances
 * jumpState through two jumps and a wing flight that drains Globals.wingsBar. A wall or head hit,
 * or a call to one of the public Kill methods, replaces the character with a ragdoll prefab seeded
 * from that snapshot, hides and freezes the original, and starts the controller's GameOver
 * coroutine. Jump sounds use jumpAsrc, while footsteps use this object's own audio source.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Player : MonoBehaviour
{
    public GUIText gText;
    public ContactPoint2D[] points;

    //scene objects
    public GameObject wings;

    public GameObject ass;
    public GameObject spine;
    public GameObject neck;
    public GameObject head;
    public GameObject shoulderL;
    public GameObject shoulderR;
    public GameObject forearmL;
    public GameObject forearmR;
    public GameObject thighL;
    public GameObject thighR;
    public GameObject legL;
    public GameObject legR;
    public GameObject footL;
    public GameObject footR;

    /// <summary>
    /// Layers the ground, side and head rays can hit; anything outside the mask is ignored both for
    /// landing and for crashes.
    /// </summary>
    public LayerMask layerMask;

    //audio
    public AudioSource jumpAsrc;

    //other
    Data data;

    /// <summary>
    /// Fixed world x the body is pulled back toward every frame in Update; Start sets it to -4.5.
    /// </summary>
    float playerPos;
    /// <summary>
    /// Jump counter: 0 on the ground, 1 after the first jump, 2 after the second, 3 once a third
    /// press has tried to open the wings. It is clamped at 3, and only landing or Reset sets it
    /// back to 0.
    /// </summary>
    int jumpState;
    Vector3 wingsOffsetPos;
    /// <summary>
    /// Ass position copied each Update so other code can read the character's location without a
    /// reference to this component.
    /// </summary>
    static public Vector3 position;
    /// <summary>
    /// isGrounded and isInAir (below) are kept opposite and change only on a transition, so landing
    /// and fall are each raised for a single frame.
    /// </summary>
    bool isGrounded = false;
    bool isGroundedOld = false;
    bool isInAir = false;
    bool isInAirOld = false;
    bool takeOff = false;
    /// <summary>
    /// True while the wings are open; it makes ground and wall hits be ignored and allows the
    /// hold-to-fly lift.
    /// </summary>
    bool flyFlag;
    /// <summary>
    /// Time.time when the wings last opened; the flight lift fades over the first second after it.
    /// </summary>
    float flyTimer;

    /// <summary>
    /// Per-limb snapshot refreshed in Update and read by SwitchOnRegdoll to place and push the
    /// ragdoll parts.
    /// </summary>
    public BodyInfo bodyInfo;

    Animator animator;
    Animator animatorWings;

    public void Start()
    {
        playerPos = -4.5f;
        jumpState = 0;
        wingsOffsetPos = spine.transform.position - wings.transform.position;
        // Requires a scene object named MainController carrying a Data component; it supplies the
        // ragdoll and blood prefabs.
        data = (Data)GameObject.Find("MainController").GetComponent(typeof(Data));
        animator = (Animator)GetComponent ("Animator");
        animatorWings = (Animator)wings.GetComponent ("Animator");
    }

    public void Update()
    {
        // The snapshot is taken first, so a ragdoll spawned later in this Update starts from this
        // frame's pose. The neck is not recorded; it only positions the wings.
        bodyInfo.ass.Set(ass.transform);
        bodyInfo.spine.Set(spine.transform);
        bodyInfo.head.Set(head.transform);
        bodyInfo.shoulderL.Set(shoulderL.transform);
        bodyInfo.shoulderR.Set(shoulderR.transform);
        bodyInfo.forearmL.Set(forearmL.transform);
        bodyInfo.forearmR.Set(forearmR.transform);
        bodyInfo.thighL.Set(thighL.transform);
        bodyInfo.thighR.Set(thighR.transform);
        bodyInfo.legL.Set(legL.transform);
        bodyInfo.legR.Set(legR.transform);
        bodyInfo.footL.Set(footL.transform);
        bodyInfo.footR.Set(footR.transform);

        position = ass.transform.position;

        // Wings ride on the neck and are turned 90 degrees past its z angle, e.g. a neck at 10
        // gives wings at 100.
        wings.transform.position = neck.transform.position;
        var v = wings.transform.eulerAngles;
        v.z = neck.transform.eulerAngles.z + 90;
        wings.transform.eulerAngles = v;

        // The ground ray points down 0.8 from 1.12 right of the root, the side ray points right
        // 0.3 from (1, -0.2), and the head ray points right 0.4 from the head. The Debug.DrawRay
        // calls below draw the same rays in the editor.
        var groundRayLength = 0.8f;
        var sideWallRayLength = 0.3f;
        var headWallRayLength = 0.4f;
        RaycastHit2D groundRay = Physics2D.Raycast (transform.position + new Vector3 (1.12f, 0, 0), -Vector2.up, groundRayLength, layerMask);
        RaycastHit2D sideWallRay = Physics2D.Raycast (transform.position + new Vector3 (1f, -0.2f, 0), Vector2.right, sideWallRayLength, layerMask);
        RaycastHit2D headRay = Physics2D.Raycast (head.transform.position + new Vector3 (0, 0, 0), Vector2.right, headWallRayLength, layerMask);
        
        // landing and fall mark state changes, jumpDn a press this frame, jumpUp a held button,
        // spread a release.
        bool landing = false;
        bool fall = false;
        bool jumpUp = false;
        bool jumpDn = false;
        bool spread = false;
        
        // Once Globals.gameOver is set, Update stops after the snapshot and the wing placement.
        if (!Globals.gameOver)
        {
            // Input is read only in the game state; in other states the physics, landing and
            // wing-fold steps below still run.
            if (Globals.gameState == State.game)
            {
                if (Input.GetKeyDown (KeyCode.UpArrow) ||
                   Input.GetKeyDown (KeyCode.Space) ||
                   Input.GetMouseButtonDown (0))
                {
                    jumpDn = true;
                }
                // GetKey is also true on the press frame, so a press sets both jumpDn and jumpUp;
                // this lets the flight lift start on the same frame the wings open.
                if (Input.GetKey (KeyCode.UpArrow) ||
                         Input.GetKey (KeyCode.Space) ||
                         Input.GetMouseButton (0))
                {
                    jumpUp = true;
                }
                
                if (Input.GetKeyUp (KeyCode.UpArrow) ||
                    Input.GetKeyUp (KeyCode.Space) ||
                    Input.GetMouseButtonUp (0))
                {
                    spread = true;
                }
            }
            
            // While flying (state 3 with wings open), both the ground snap and the crash check are
            // skipped, so hits neither land nor kill the character.
            bool muteFall = false;
            if (jumpState == 3)
            {
                if (flyFlag)
                    muteFall = true;
            }
            
            if (groundRay.collider != null && !muteFall)
            {
                // Snapping only while moving down or still lets a rising jump pass the ground ray
                // without being pulled back. The root is placed 0.6 above the hit point, e.g. a
                // hit at y = -2 gives y = -1.4.
                if (rigidbody2D.velocity.y <= 0)
                {
                    var groundVel = rigidbody2D.velocity;
                    groundVel.y = 0;
                    rigidbody2D.velocity = groundVel;
                    var groundPos = rigidbody2D.position;
                    groundPos.y = groundRay.point.y + 0.6f;
                    rigidbody2D.position = groundPos;
                    
                    if (!isGrounded)
                    {
                        isGrounded = true;
                        isInAir = false;
                        landing = true;
                    }
                }
            }
            else
            {
                // This branch is also reached when the ray hits during flight, so a flying
                // character counts as airborne.
                takeOff = false;
                if (!isInAir)
                {
                    isInAir = true;
                    isGrounded = false;
                    fall = true;
                }
            }
                
            // Either ray hitting outside flight kills the player. The impact sound plays on a
            // separate object, so Kill's audio.Stop and the hiding of this body do not cut it off.
            if (sideWallRay.collider != null || headRay.collider != null)
            {
                if (!muteFall)
                {
                    StartCoroutine (PlaySoundOnce (Globals.data.stoneImpact, 0.7f));
                    Kill ();
                }
            }
            
            Debug.DrawRay (transform.position + new Vector3 (1.12f, 0, 0), -Vector3.up * groundRayLength, Color.green);
            Debug.DrawRay (transform.position + new Vector3 (1f, -0.2f, 0), Vector3.right * sideWallRayLength, Color.red);
            Debug.DrawRay (head.transform.position + new Vector3 (0, 0, 0), Vector3.right * headWallRayLength, Color.red);
            
            // These bools are cleared every frame and set again below, so each one lasts only
            // while its condition holds.
            animator.SetBool("landing", false);
            animator.SetBool("fall", false);
            animator.SetBool("jump", false);
            
            // Landing resets jumpState to 0, which re-enables the two ground-style jumps.
            if (landing)
            {
                animator.SetInteger("jumpState", 0);
                animator.SetBool ("landing", true);
                PlayFootSound ();
                if (rigidbody2D.velocity.y <= 0)
                    jumpState = 0;
            }
            // Leaving the ground stops any footstep still playing on this object's audio source.
            if (fall)
                audio.Stop ();

            if (isGrounded && jumpState == 0)
            {
                animator.SetBool ("landing", true);
            }
            
            if (isInAir)
            {
                if (jumpState == 0)
                {
                    animator.SetBool ("fall", true);
                }
            }
            // Presses in states 0 and 1 cancel vertical speed before the 6000 upward force, so
            // both jumps get the same boost whatever the fall speed; a press in state 2 or 3 tries
            // to open the wings instead. Four presses go from 0 to 1 to 2 to 3 and then stay at 3.
            if (jumpDn)
            {
                takeOff = true;
                
                if (jumpState == 0)
                {
                    var jumpVel = rigidbody2D.velocity;
                    jumpVel.y = 0;
                    rigidbody2D.velocity = jumpVel;
                    rigidbody2D.AddForce (new Vector3 (0, 6000, 0));
                    PlayJumpSound (); 
                }
                if (jumpState == 1)
                {
                    var jumpVel = rigidbody2D.velocity;
                    jumpVel.y = 0;
                    rigidbody2D.velocity = jumpVel;
                    rigidbody2D.AddForce (new Vector3 (0, 6000, 0));
                    PlayJumpSound ();
                }

                if (jumpState == 2 || jumpState == 3)
                {
                    // Opening needs more than fillThreshold charge. Below it, the press still
                    // advances jumpState and plays the jump animation, but flyFlag stays false, so
                    // no lift follows.
                    if (Globals.wingsBar.fill > Globals.wingsBar.fillThreshold)
                    {
                        animator.SetBool ("hidewings", false);
                        animatorWings.SetBool("hidewings", false);
                        animator.SetBool ("fly", true);
                        animatorWings.SetBool("fly", true);
                        Globals.playerWings.isSpread = true;
                        flyFlag = true;
                        flyTimer = Time.time;
                    }
                }
                animator.SetBool("jump", true);
                
                StartCoroutine (Globals.water.JumpMuting ());
                jumpState += 1;
                if (jumpState > 3)
                    jumpState = 3;
                animator.SetInteger ("jumpState", jumpState);
            }

            // An emptied wings bar acts like a release and folds the wings this frame.
            if (Globals.wingsBar.isEmptyOnce)
                spread = true;
            
            // Lift drops gravity to 1 and sets vertical speed from 8 down to 4 over the first
            // second after opening, e.g. 6 at 0.5 s; Lerp clamps, so it stays 4 after that. Above
            // y = 20 no speed is set. Fill drains by 0.3 per second held. A release or a pause
            // restores gravity 3; otherwise gravity keeps its last value.
            if (jumpUp && Globals.wingsBar.fill > 0 && flyFlag)
            {
                if (jumpState == 3)
                {
                    rigidbody2D.gravityScale = 1;
                    if (transform.position.y < 20)
                    {
                        var flyVel = rigidbody2D.velocity;
                        flyVel.y = Mathf.Lerp (8f, 4f, (Time.time - flyTimer) * 1f);
                        rigidbody2D.velocity = flyVel;
                    }
                    Globals.wingsBar.fill -= 0.3f  * Time.deltaTime;
                }
            }
            else if (spread || Globals.gameState == State.paused)
                rigidbody2D.gravityScale = 3;
            
            // Folding clears flyFlag but leaves jumpState at 3, so another press before landing
            // reopens the wings if the bar is above threshold.
            if (spread || Globals.gameState == State.paused)
            {
                if (jumpState == 3)
                {
                    animator.SetBool ("hidewings", true);
                    animatorWings.SetBool("hidewings", true);
                    animator.SetBool ("fly", false);
                    animatorWings.SetBool("fly", false);
                    Globals.playerWings.isSpread = false;
                    flyFlag = false;
                }
            }
            
            // Horizontal speed equals the distance to playerPos, e.g. at x = -4 it is -0.5,
            // pulling the body back to its column after any push.
            var runVel = rigidbody2D.velocity;
            runVel.x = playerPos - transform.position.x;
            rigidbody2D.velocity = runVel;
            // R forces a ragdoll and game over directly; unlike Kill, it neither stops this
            // object's audio nor returns the ragdoll.
            if (Input.GetKeyDown (KeyCode.R))
            {
                SwitchOnRegdoll (bodyInfo);
                StartCoroutine (Globals.controller.GameOver());
            }
        }
    }

    /// <summary>
    /// The footstep plays on this object's own audio source at volume 0.2, with pitch varied
    /// between 0.9 and 1.1. It needs the game or start-animation state, ground contact and no game
    /// over.
    /// </summary>
    public void PlayFootSound()
    {
        if (Globals.gameState == State.game || Globals.gameState == State.startAnim)
        {
            if (isGrounded)
            {
                if (!Globals.gameOver)
                {
                    audio.volume = 0.2f;
                    audio.pitch = Random.Range (0.9f, 1.1f);
                    audio.clip = Globals.data.footstepGrassRun;
                    audio.Play ();
                }
            }
        }
    }
    
    /// <summary>
    /// Uses the separate jumpAsrc, so a jump does not cut off a footstep; it plays only during the
    /// game state and before game over.
    /// </summary>
    public void PlayJumpSound()
    {
        if (Globals.gameState == State.game && !Globals.gameOver)
        {
            jumpAsrc.audio.volume = 0.6f;
            jumpAsrc.audio.pitch = Random.Range (0.9f, 1.1f);
            jumpAsrc.audio.clip = Globals.data.jump;
            jumpAsrc.audio.Play ();
        }
    }
    
    public void StopFootSound(){
        audio.Stop();
    }
    
    /// <summary>
    /// Coroutine. Играет звук как 3-D. после окончания удаляет объект. 
    /// </summary>
    public IEnumerator PlaySoundOnce(AudioClip clip, float vol)
    {
        // The temporary object keeps the player's position at the time of the call, not any later
        // moves; completion is checked once per frame.
        GameObject go = new GameObject();
        go.transform.position = transform.position;
        AudioSource goASrc = (AudioSource)go.AddComponent (typeof(AudioSource));
        go.name = "PlayerSound";
        goASrc.volume = vol;
        goASrc.clip = clip;
        goASrc.loop = false;
        goASrc.Play ();
        while (goASrc.isPlaying)
            yield return null;
        Destroy (go);
        yield break;
    }
    /// <summary>
    /// Устанавливет скорость Мира.
    /// </summary>
    /// <param name="speed">Новая скорость</param>
    public void SetGlobalSpeed(float speed)
    {
        // SwitchOnRegdoll reads this global to give the ragdoll forward momentum.
        Globals.globalSpeed = speed;
    }

    /// <summary>
    /// Сброс анимации игрока на "стойку"
    /// </summary>
    public void Reset ()
    {
        // Physics, animator, wings and jump state go back to grounded defaults; isGrounded and
        // isInAir are left as they are, so the next ground check decides landing.
        rigidbody2D.gravityScale = 3;
        animator.SetInteger("jumpState", 0);
        animator.SetBool ("fall", false);
        animator.SetBool ("landing", false);
        animator.SetBool ("fly", false);
        animator.SetBool ("hidewings", false);
        animator.SetBool ("jump", false);
        animatorWings.SetBool ("fly", false);
        animatorWings.SetBool ("hidewings", true);
        Globals.playerWings.isSpread = false;
        jumpState = 0;
        flyFlag = false;
        takeOff = false;
    }


    public Ragdoll Kill()
    {
        // Each Kill method does nothing and returns null once the game is over, so callers must
        // allow a null result.
        Ragdoll ragdoll = null;
        if (!Globals.gameOver)
        {
            ragdoll = SwitchOnRegdoll (bodyInfo);
            StartCoroutine (Globals.controller.GameOver ());
            audio.Stop ();                
        }
        return ragdoll;
    }

    public Ragdoll KillFromStone()
    {
        Ragdoll ragdoll = null;
        if (!Globals.gameOver)
        {
            // Same steps as Kill, with the audio stopped before the game-over coroutine starts.
            ragdoll = SwitchOnRegdoll (bodyInfo);
            audio.Stop ();
            StartCoroutine (Globals.controller.GameOver ());
        }
        return ragdoll;
    }

    public Ragdoll KillFromThorns()
    {
        Ragdoll ragdoll = null;
        GameObject blood = null;

        if (!Globals.gameOver)
        {
            // The splash is spawned at the spine before the swap, then attached to the ragdoll
            // spine at local zero so it follows the falling body.
            blood = (GameObject)Object.Instantiate (data.bloodSplash, spine.transform.position, Quaternion.identity);
            ragdoll = SwitchOnRegdoll (bodyInfo);
            
            blood.transform.parent = ragdoll.spine.transform;
            blood.transform.localPosition = Vector3.zero;
            audio.Stop ();
            StartCoroutine (Globals.controller.GameOver ());
        }    
        return ragdoll;
    }

    public Ragdoll KillFromSaw()
    {
        Ragdoll ragdoll = null;
        GameObject blood = null;

        if (!Globals.gameOver)
        {
            // Blood is placed the same way as in KillFromThorns.
            blood = (GameObject)Object.Instantiate (data.bloodSplash, spine.transform.position, Quaternion.identity);
            ragdoll = SwitchOnRegdoll (bodyInfo);
            
            blood.transform.parent = ragdoll.spine.transform;
            blood.transform.localPosition = Vector3.zero;

            ((ragdoll.shoulderR.GetComponent (typeof (HingeJoint2D))) as HingeJoint2D).enabled = false;
            ((ragdoll.shoulderL.GetComponent (typeof (HingeJoint2D))) as HingeJoint2D).enabled = false;
            ((ragdoll.thighR.GetComponent (typeof (HingeJoint2D))) as HingeJoint2D).enabled = false;
            ((ragdoll.thighL.GetComponent (typeof (HingeJoint2D))) as HingeJoint2D).enabled = false;
            ((ragdoll.head.GetComponent (typeof (HingeJoint2D))) as HingeJoint2D).enabled = false;

            // The hinges on both shoulders, both thighs and the head are turned off above, so
            // those parts come loose. The four limbs then get a push of (-400, 600), back and up,
            // while the head keeps only the swap momentum.
            var force = new Vector2 (-400, 600);
            ragdoll.shoulderR.rigidbody2D.AddForce (force);
            ragdoll.shoulderL.rigidbody2D.AddForce (force);
            ragdoll.thighR.rigidbody2D.AddForce (force);
            ragdoll.thighL.rigidbody2D.AddForce (force);

            audio.Stop ();
            StartCoroutine (Globals.controller.GameOver ());
        }    
        return ragdoll;
    }

    public Ragdoll SwitchOnRegdoll(BodyInfo bodyInfo)
    {
        // The ragdoll prefab from Data is spawned at the root and published in Globals.ragdoll.
        // Each of the 13 recorded parts is moved to its snapshot position and given a force equal
        // to the snapshot deltaPosition times drive plus (globalSpeed * 35, current vertical speed
        // * 35), and a torque of deltaRotation times drive. For example, speed 5 and vertical
        // speed -2 add (175, -70) to every part.
        var go = (GameObject)Object.Instantiate (data.ragdoll, transform.position, Quaternion.identity);
        var c = (Ragdoll)go.GetComponent (typeof (Ragdoll));
        Globals.ragdoll = c;
        var drive = 1f;
        c.ass.transform.position = bodyInfo.ass.position;
        c.ass.rigidbody2D.AddForce (bodyInfo.ass.deltaPosition * drive + (Vector3)new Vector2(Globals.globalSpeed * 35, rigidbody2D.velocity.y * 35));
        c.ass.rigidbody2D.AddTorque (bodyInfo.ass.deltaRotation * drive);
        c.spine.transform.position = bodyInfo.spine.position;
        c.spine.rigidbody2D.AddForce (bodyInfo.spine.deltaPosition * drive + (Vector3)new Vector2(Globals.globalSpeed * 35, rigidbody2D.velocity.y * 35));
        c.spine.rigidbody2D.AddTorque (bodyInfo.spine.deltaRotation * drive);
        c.head.transform.position = bodyInfo.head.position;
        c.head.rigidbody2D.AddForce (bodyInfo.head.deltaPosition * drive + (Vector3)new Vector2(Globals.globalSpeed * 35, rigidbody2D.velocity.y * 35));
        c.head.rigidbody2D.AddTorque (bodyInfo.head.deltaRotation * drive);
        c.shoulderL.transform.position = bodyInfo.shoulderL.position;
        c.shoulderL.rigidbody2D.AddForce (bodyInfo.shoulderL.deltaPosition * drive + (Vector3)new Vector2(Globals.globalSpeed * 35, rigidbody2D.velocity.y * 35));
        c.shoulderL.rigidbody2D.AddTorque (bodyInfo.shoulderL.deltaRotation * drive);
        c.shoulderR.transform.position = bodyInfo.shoulderR.position;
        c.shoulderR.rigidbody2D.AddForce (bodyInfo.shoulderR.deltaPosition * drive + (Vector3)new Vector2(Globals.globalSpeed * 35, rigidbody2D.velocity.y * 35));
        c.shoulderR.rigidbody2D.AddTorque (bodyInfo.shoulderR.deltaRotation * drive);
        c.forearmL.transform.position = bodyInfo.forearmL.position;
        c.forearmL.rigidbody2D.AddForce (bodyInfo.forearmL.deltaPosition * drive + (Vector3)new Vector2(Globals.globalSpeed * 35, rigidbody2D.velocity.y * 35));
        c.forearmL.rigidbody2D.AddTorque (bodyInfo.forearmL.deltaRotation * drive);
        c.forearmR.transform.position = bodyInfo.forearmR.position;
        c.forearmR.rigidbody2D.AddForce (bodyInfo.forearmR.deltaPosition * drive + (Vector3)new Vector2(Globals.globalSpeed * 35, rigidbody2D.velocity.y * 35));
        c.forearmR.rigidbody2D.AddTorque (bodyInfo.forearmR.deltaRotation * drive);
        c.thighL.transform.position = bodyInfo.thighL.position;
        c.thighL.rigidbody2D.AddForce (bodyInfo.thighL.deltaPosition * drive + (Vector3)new Vector2(Globals.globalSpeed * 35, rigidbody2D.velocity.y * 35));
        c.thighL.rigidbody2D.AddTorque (bodyInfo.thighL.deltaRotation * drive);
        c.thighR.transform.position = bodyInfo.thighR.position;
        c.thighR.rigidbody2D.AddForce (bodyInfo.thighR.deltaPosition * drive + (Vector3)new Vector2(Globals.globalSpeed * 35, rigidbody2D.velocity.y * 35));
        c.thighR.rigidbody2D.AddTorque (bodyInfo.thighR.deltaRotation * drive);
        c.legL.transform.position = bodyInfo.legL.position;
        c.legL.rigidbody2D.AddForce (bodyInfo.legL.deltaPosition * drive + (Vector3)new Vector2(Globals.globalSpeed * 35, rigidbody2D.velocity.y * 35));
        c.legL.rigidbody2D.AddTorque (bodyInfo.legL.deltaRotation * drive);
        c.legR.transform.position = bodyInfo.legR.position;
        c.legR.rigidbody2D.AddForce (bodyInfo.legR.deltaPosition * drive + (Vector3)new Vector2(Globals.globalSpeed * 35, rigidbody2D.velocity.y * 35));
        c.legR.rigidbody2D.AddTorque (bodyInfo.legR.deltaRotation * drive);
        c.footL.transform.position = bodyInfo.footL.position;
        c.footL.rigidbody2D.AddForce (bodyInfo.footL.deltaPosition * drive + (Vector3)new Vector2(Globals.globalSpeed * 35, rigidbody2D.velocity.y * 35));
        c.footL.rigidbody2D.AddTorque (bodyInfo.footL.deltaRotation * drive);
        c.footR.transform.position = bodyInfo.footR.position;
        c.footR.rigidbody2D.AddForce (bodyInfo.footR.deltaPosition * drive + (Vector3)new Vector2(Globals.globalSpeed * 35, rigidbody2D.velocity.y * 35));
        c.footR.rigidbody2D.AddTorque (bodyInfo.footR.deltaRotation * drive);
        ((UpdateCamera)Camera.main.GetComponent (typeof (UpdateCamera))).player = c.ass.gameObject;
        // The camera now follows the ragdoll. The original is moved to y = 1000 and made
        // kinematic, so it is out of view and no longer driven by forces or gravity; its velocity
        // was read above, before this freeze.
        var hiddenPos = transform.position;
        hiddenPos.y = 1000;
        transform.position = hiddenPos;
        rigidbody2D.isKinematic = true;
        return c;
    }
}
