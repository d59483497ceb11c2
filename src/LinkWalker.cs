/*
 * Drives the player character: each frame it remaps the two input axes by the direction field,
 * turns them into world movement, applies gravity and moves the CharacterController, while trigger
 * callbacks handle damage, stair teleports, scene changes and pickups. Game-wide state such as
 * level, life and the justGot flags lives on a Master component reached by late-bound property and
 * method calls. The attack, stairs, item and triforce fields act as locks: while any is set,
 * Update skips movement, and the code that set it clears it after a timed wait. The enemy flag and
 * enemyTime form a short invulnerability window shared by OnTriggerEnter, OnTriggerStay and
 * Update.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public class LinkWalker : MonoBehaviour
{
    /// <summary>
    /// Holds the Master component found in Start; typed as object, so every read, write and call on
    /// it goes through the helpers below by string name, and a misspelled name only fails at
    /// runtime.
    /// </summary>
    public object master;

    public float speed = 6f;
    public float gravity = 20f;
    /// <summary>
    /// Last up-down input after remapping for the current direction; in direction 0 it is written
    /// every frame, in the others only while the matching axis is non-zero.
    /// </summary>
    public float upDown;
    public float leftRight;

    public bool attack = false;
    /// <summary>
    /// Cooldown in seconds; a slash sets nextAttack to Time.time plus this, and both clearing the
    /// attack lock and accepting the next slash key off nextAttack.
    /// </summary>
    public float attackRate = 0.5f;
    public float nextAttack;
    public float attackTime;

    /// <summary>
    /// Invulnerability flag: set on a hit, and cleared by Update once enemyTimer seconds have
    /// passed since enemyTime. Example: a hit at 10.0 s with enemyTimer 0.5 blocks further damage
    /// until Update runs after 10.5 s.
    /// </summary>
    public bool enemy = false;
    public float enemyTime;
    public float enemyTimer = 0.5f;

    /// <summary>
    /// 0 when free, 1 while entering through an entrance, 2 while leaving through an exit; any
    /// non-zero value stops movement and blocks the stair and dungeon triggers that test for 0.
    /// </summary>
    public int stairs = 0;
    /// <summary>
    /// Total length of a stair transition; exits split it into 0.1 s before the teleport and the
    /// rest after it.
    /// </summary>
    public float stairsTime = 1f;

    /// <summary>
    /// Lock held for itemTime seconds while an Item pickup plays out; it freezes movement and makes
    /// further Item triggers ignored.
    /// </summary>
    public bool item = false;
    public float itemTime = 2f;

    /// <summary>
    /// Copied from Master's sword property in Start and set after an Item pickup; a slash requires
    /// it.
    /// </summary>
    public bool swordOn;
    public bool triforce = false;
    /// <summary>
    /// Seconds between a Triforce pickup and the scene change.
    /// </summary>
    public float triforceTime = 3;

    /// <summary>
    /// Rebuilt from zero every frame in Update, so no velocity carries over between frames.
    /// </summary>
    private Vector3 moveDirection = Vector3.zero;

    //Variable to check if the player is touching the ground
    private bool grounded = false;

    /// <summary>
    /// Distance passed straight to controller.Move on a hit, so the push happens in one step and is
    /// not scaled by Time.deltaTime.
    /// </summary>
    public float knockBack = 6;

    //add in the links for the sounds
    public AudioClip swordSound;
    public AudioClip stairsSound;
    public AudioClip hurtSound;
    public AudioClip deathSound;
    public AudioClip itemSound;
    public AudioClip triforceSound;
    public AudioClip heartSound;

    /// <summary>
    /// Guards the one-shot sounds so a routine plays its clip once; each routine resets it when it
    /// finishes.
    /// </summary>
    public bool played = false;

    /// <summary>
    /// Prefab spawned at a fixed spot before a scene trigger loads its scene.
    /// </summary>
    public GameObject fadeOut;
    public float fadeTime = 2f;
    /// <summary>
    /// Prefab spawned at a Triforce pickup.
    /// </summary>
    public GameObject panOut;
    
    /// <summary>
    /// Selects how the axes map to local X and Z: 0 uses them as is, 1 and 3 swap them with
    /// opposite signs, 2 negates both; any value other than 0, 1 or 2 takes the last branch.
    /// </summary>
    public int direction = 0;

    private object GetMaster(string property)
    {
        // Late-bound read of a named property on master; the result is boxed, so callers convert
        // it.
        return UnityRuntimeServices.GetProperty(master, property);
    }

    private void SetMaster(string property, object value)
    {
        RuntimeServices.SetProperty(master, property, value);
    }

    private void CallMaster(string method)
    {
        // Invokes a parameterless method on master by name.
        UnityRuntimeServices.Invoke(master, method, new object[0], typeof(MonoBehaviour));
    }

    private bool MasterIs(string property, object value)
    {
        // Uses the runtime's equality operator, so a boxed value such as level can be compared
        // against an int literal without unboxing.
        return RuntimeServices.EqualityOperator(GetMaster(property), value);
    }

    private bool MasterFlag(string property)
    {
        // Converts the boxed property to bool through the runtime's conversion rather than a
        // strict unbox.
        return RuntimeServices.ToBool(GetMaster(property));
    }

    // Use this for initialization
    public virtual void Start()
    {
        // Needs a GameObject tagged Master carrying a component named Master; if none is found
        // FindWithTag returns null and the GetComponent call throws.
        master = GameObject.FindWithTag("Master").GetComponent("Master");
        // Levels 2 and 9 raise speed to 50; every other level keeps the inspector value (default
        // 6).
        if (MasterIs("level", 2) || MasterIs("level", 9))
        {
         	speed = 50;   
        }
		// UnboxBoolean expects the sword property to hold a boxed bool, unlike MasterFlag's looser
		// conversion.
		swordOn = RuntimeServices.UnboxBoolean(GetMaster("sword"));
    }
    public virtual void Update()
    {
        // Movement runs only with no lock set, so during attacks, stairs, item and triforce
        // pickups the character neither moves nor falls.
        if (!attack && stairs == 0 && !item && !triforce)
        {
            // Reset movement
            moveDirection = Vector3.zero;
            if (direction == 0)
            {
                if (Input.GetAxis("Horizontal") != 0)
                {
                    moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, 0);
                }
                // The vertical assignment comes second, so when both axes are held the vertical
                // one wins and input is never diagonal; the other branches follow the same order.
                if (Input.GetAxis("Vertical") != 0)
                {
                    moveDirection = new Vector3(0, 0, Input.GetAxis("Vertical"));
                }
                leftRight = Input.GetAxis("Horizontal");
                upDown = Input.GetAxis("Vertical");
            }
            else if(direction == 1)
            {
                if (Input.GetAxis("Horizontal") != 0)
                {
                    moveDirection = new Vector3(0, 0, -Input.GetAxis("Horizontal"));
                    upDown = (-Input.GetAxis("Horizontal"));
                }
                if (Input.GetAxis("Vertical") != 0)
                {
                    moveDirection = new Vector3(Input.GetAxis("Vertical"), 0, 0);
                    leftRight = Input.GetAxis("Vertical");
                }
            }
            else if (direction == 2)
            {
                if (Input.GetAxis("Horizontal") != 0)
                {
                    moveDirection = new Vector3(-Input.GetAxis("Horizontal"), 0, 0);
                    leftRight = (-Input.GetAxis("Horizontal"));
                }
                if (Input.GetAxis("Vertical") != 0)
                {
                    moveDirection = new Vector3(0, 0, -Input.GetAxis("Vertical"));
                    upDown = -Input.GetAxis("Vertical");
                }
            }
            else
            {
                if (Input.GetAxis("Horizontal") != 0)
                {
                    moveDirection = new Vector3(0, 0, Input.GetAxis("Horizontal"));
                    upDown = (Input.GetAxis("Horizontal"));
                }
                if (Input.GetAxis("Vertical") != 0)
                {
                    moveDirection = new Vector3(-Input.GetAxis("Vertical"), 0, 0);
                    leftRight = -Input.GetAxis("Vertical");
                }
            }
            // Converts from the character's local axes to world space, then scales by speed.
            // Example: Horizontal 1 with speed 6 gives 6 units per second along the character's
            // right.
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;

            // Apply gravity
            moveDirection.y -= gravity * Time.deltaTime;

            // Move the controller
            CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
            var flags = controller.Move(moveDirection * Time.deltaTime);
        }
        // A slash needs the Attack button, Time.time past nextAttack plus 0.025 s, and a sword.
        // Example: a slash at 5.0 s with attackRate 0.5 sets nextAttack to 5.5; the else branch
        // clears attack on the first frame after 5.5, and a new slash is accepted after 5.525.
        if (Input.GetButtonDown("Attack") && Time.time > nextAttack + (0.025f) && swordOn == true)
        {
            audio.PlayOneShot(swordSound);
            nextAttack = Time.time + attackRate;
            attack = true;
            Debug.Log(Time.time + " - Link slashed the sword!");
            CallMaster("slashPlus");
        }
        else if (Time.time > nextAttack)
        {
            attack = false;
        }
        // Comparing Time.time with the stored enemyTime keeps the window at enemyTimer seconds
        // whatever the frame rate.
        if (enemy && Time.time - enemyTime > enemyTimer)
        {
            enemy = false;
        }
    }

    //what to do when hitting trigger collider
    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        // Same damage path as OnTriggerStay; the knockback moves the character knockBack units
        // along the normalized vector pointing away from the enemy's position.
        if (other.gameObject.tag == "Enemy" && enemy == false)
        {
            Debug.Log(Time.time + " - Link was hit by a " + other.name + "!");
            CallMaster("lifeMinus");
            Debug.Log(Time.time + " - Link has " + GetMaster("life") + " heart pieces left.");
            audio.PlayOneShot(hurtSound);
            enemy = true;
            enemyTime = Time.time;
            CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
            Vector3 dir = (transform.position - other.transform.position).normalized;
            controller.Move(dir * knockBack);
        }
        //test if entering or exiting cave
        if (other.gameObject.tag == "Stairs")
        {
            // Only these named colliders start an entering sequence; other Stairs colliders fall
            // through to the exit and scene checks.
            if (other.name == "Entrance1" || other.name == "Entrance2" || other.name == "Entrance3" || other.name == "RoadEntrance1" || other.name == "RoadEntrance2" || other.name == "RoadEntrance3" || other.name == "RoadEntrance4")
            {
                // Entering is refused while a transition runs or while any justGot flag on Master
                // is set; the exit sequence clears those flags when it ends.
                if (stairs == 0 && MasterFlag("justGotTri1") == false && MasterFlag("justGotTri2") == false && MasterFlag("justGotTri3") == false && MasterFlag("justGotRoads") == false)
                {
                    stairs = 1;
                    // Music stops here and is restarted only at the end of an exit sequence.
                    GameObject.FindWithTag("MainCamera").audio.Stop();
                    if (played == false)
                    {
                        audio.PlayOneShot(stairsSound);
                        played = true;
                    }
                    // The teleport waits stairsTime seconds; stairs stays 1 meanwhile, so movement
                    // is frozen and repeated entrance triggers are ignored.
                    yield return new WaitForSeconds(stairsTime);
                    Debug.Log(Time.time + " - Link entered through " + other.name + ".");
                    if (other.name == "Entrance1")
                    {
                        // Each entrance name has its own fixed destination, set on
                        // transform.position directly rather than through the CharacterController.
                        transform.position = new Vector3(0, 5.05f, -170);
                    }
                    if (other.name == "Entrance2")
                    {
                        transform.position = new Vector3(-160, 5.05f, -170);
                    }
                    if (other.name == "Entrance3")
                    {
                        transform.position = new Vector3(160, 5.05f, -170);
                    }
                    if (other.name == "RoadEntrance4")
                    {
                        transform.position = new Vector3(1280, 5.05f, -20);
                    }
                    if (other.name == "RoadEntrance3")
                    {
                        transform.position = new Vector3(1120, 5.05f, -20);
                    }
                    if (other.name == "RoadEntrance2")
                    {
                        transform.position = new Vector3(960, 5.05f, -20);
                    }
                    if (other.name == "RoadEntrance1")
                    {
                        transform.position = new Vector3(800, 5.05f, -20);
                    }
                    played = false;
                    stairs = 0;
                }
            }
            // Since && binds tighter than ||, an exit sequence starts either when the collider is
            // a named exit and stairs is 0, or whenever any justGot flag on Master is true,
            // whatever this collider is called.
            if ((other.name == "Exit1" || other.name == "Exit2" || other.name == "Exit3" || other.name == "RoadExit1" || other.name == "RoadExit2" || other.name == "RoadExit3" || other.name == "RoadExit4") && stairs == 0 || MasterFlag("justGotTri1") == true || MasterFlag("justGotTri2") == true || MasterFlag("justGotTri3") == true || MasterFlag("justGotRoads") == true)
            {
                stairs = 2;
                Debug.Log(Time.time + " - Link exited through " + other.name + ".");
                if (played == false)
                {
                    audio.PlayOneShot(stairsSound);
                    played = true;
                }
                // Only 0.1 s passes before the teleport; stairsTime minus 0.1 s is waited after
                // it, so the exit lasts stairsTime in all. Example: stairsTime 1 gives 0.1 s
                // before and 0.9 s after.
                yield return new WaitForSeconds(0.1f);
                if (other.name == "Exit1")
                {
                    transform.position = new Vector3(-35, 5.05f, 35);
                }
                if (other.name == "Exit2")
                {
                    transform.position = new Vector3(-165, 5.05f, 165);
                }
                if (other.name == "Exit3")
                {
                    transform.position = new Vector3(195, 5.05f, 165);
                }
                if (other.name == "RoadExit1")
                {
                    transform.position = new Vector3(645, 5.05f, 5);
                }
                if (other.name == "RoadExit2")
                {
                    transform.position = new Vector3(505, 5.05f, 25);
                }
                if (other.name == "RoadExit3")
                {
                    transform.position = new Vector3(295, 5.05f, 25);
                }
                if (other.name == "RoadExit4")
                {
                    transform.position = new Vector3(125, 5.05f, 5);
                }
                yield return new WaitForSeconds(stairsTime - 0.1f);
                // Music restarts and every justGot flag is cleared only once the exit finishes;
                // stairs then returns to 0 to free movement.
                GameObject.FindWithTag("MainCamera").audio.Play();
                played = false;
                SetMaster("justGotTri1", false);
                SetMaster("justGotTri2", false);
                SetMaster("justGotTri3", false);
                SetMaster("justGotRoads", false);
                stairs = 0;
            }
            //new dungeons here
            if (other.name == "LostHills" || other.name == "Dungeon1-1" || other.name == "Dungeon1-2" || other.name == "LostWoods" || other.name == "Dungeon2-1" || other.name == "Dungeon2-2" || other.name == "LostRoads" || other.name == "Dungeon3-1" || other.name == "Dungeon3-2")
            {
                // stairs is not set in this branch, so it stays 0 and the character can still move
                // during the fade.
                if (stairs == 0)
                {
                    Debug.Log(Time.time + " - Link went down " + other.name + ".");
                    GameObject.FindWithTag("MainCamera").audio.Stop();
                    // Each scene trigger spawns fadeOut at a fixed spot, waits fadeTime seconds,
                    // sets Master's level and loads the scene of the same name.
                    if (other.name == "LostHills")
                    {
                        GameObject newFadeOut1 = (GameObject)Instantiate(fadeOut, new Vector3(-160, 20, -120), Quaternion.identity);
                        yield return new WaitForSeconds(fadeTime);
                        SetMaster("level", 3);
                        CallMaster("counterReset");
                        Application.LoadLevel("LostHills");
                    }
                    if (other.name == "Dungeon1-1")
                    {
                        GameObject newFadeOut2 = (GameObject)Instantiate(fadeOut, new Vector3(0, 10, 0), Quaternion.identity);
                        yield return new WaitForSeconds(fadeTime);
                        SetMaster("level", 4);
                        CallMaster("counterReset");
                        Application.LoadLevel("Dungeon1-1");
                    }
                    if (other.name == "Dungeon1-2")
                    {
                        GameObject newFadeOut3 = (GameObject)Instantiate(fadeOut, new Vector3(0, 100, 0), Quaternion.identity);
                        yield return new WaitForSeconds(fadeTime);
                        SetMaster("level", 5);
                        CallMaster("counterReset");
                        Application.LoadLevel("Dungeon1-2");
                    }
                    if (other.name == "LostWoods")
                    {
                        GameObject newFadeOut4 = (GameObject)Instantiate(fadeOut, new Vector3(160, 20, -120), Quaternion.identity);
                        yield return new WaitForSeconds(fadeTime);
                        SetMaster("level", 6);
                        CallMaster("counterReset");
                        Application.LoadLevel("LostWoods");
                    }
                    if (other.name == "Dungeon2-1")
                    {
                        GameObject newFadeOut5 = (GameObject)Instantiate(fadeOut, new Vector3(0, 10, 0), Quaternion.identity);
                        yield return new WaitForSeconds(fadeTime);
                        SetMaster("level", 7);
                        // From here on counterReset is not called; the LostRoads branch calls
                        // roadsEntered before setting level 9.
                        Application.LoadLevel("Dungeon2-1");
                    }
                    if (other.name == "Dungeon2-2")
                    {
                        GameObject newFadeOut6 = (GameObject)Instantiate(fadeOut, new Vector3(0, 10, 0), Quaternion.identity);
                        yield return new WaitForSeconds(fadeTime);
                        SetMaster("level", 8);
                        Application.LoadLevel("Dungeon2-2");
                    }
                    if (other.name == "LostRoads")
                    {
                        GameObject newFadeOut7 = (GameObject)Instantiate(fadeOut, new Vector3(0, 20, -120), Quaternion.identity);
                        yield return new WaitForSeconds(fadeTime);
                        CallMaster("roadsEntered");
                        SetMaster("level", 9);
                        Application.LoadLevel("LostRoads");
                    }
                    if (other.name == "Dungeon3-1")
                    {
                        GameObject newFadeOut8 = (GameObject)Instantiate(fadeOut, new Vector3(0, 10, 0), Quaternion.identity);
                        yield return new WaitForSeconds(fadeTime);
                        SetMaster("level", 10);
                        Application.LoadLevel("Dungeon3-1");
                    }
                    if (other.name == "Dungeon3-2")
                    {
                        GameObject newFadeOut9 = (GameObject)Instantiate(fadeOut, new Vector3(0, 10, 0), Quaternion.identity);
                        yield return new WaitForSeconds(fadeTime);
                        SetMaster("level", 11);
                        Application.LoadLevel("Dungeon3-2");
                    }
                }
            }
        }
        //pick up items
        if (other.gameObject.tag == "Item" && item == false)
        {
            // Any Item pickup grants the sword: the material color is set to all-zero RGBA at
            // once, and after itemTime seconds Master's swordGot runs, swordOn is set, the lock is
            // released and the object destroyed.
            item = true;
            Debug.Log(Time.time + " - Link picked up the " + other.name + "!");
            if (played == false)
            {
                audio.PlayOneShot(itemSound);
                played = true;
            }
            other.gameObject.renderer.material.color = new Color(0, 0, 0, 0);
            yield return new WaitForSeconds(itemTime);
            CallMaster("swordGot");
            swordOn = true;
            played = false;
            item = false;
            Destroy(other.gameObject);
        }
        //add life
        if (other.gameObject.tag == "Heart")
        {
            // Hearts apply at once with no lock, and played is reset right away, so the heart
            // sound plays on each pickup unless another routine still holds played.
            Debug.Log(Time.time + " - Link picked up the " + other.name + ".");
            CallMaster("lifePlus");
            if (played == false)
            {
                audio.PlayOneShot(heartSound);
                played = true;
            }
            played = false;
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "Triforce" && triforce == false)
        {
            // Music stops, the object's color is zeroed and panOut is spawned; triforce stays true
            // through the wait, freezing movement and ignoring further Triforce triggers.
            CallMaster("triforcePlus");
            triforce = true;
            Debug.Log(Time.time + " - Link picked up the " + other.name + "!!!");
            GameObject.FindWithTag("MainCamera").audio.Stop();
            string TriforceName = other.name;
            if (played == false)
            {
                audio.PlayOneShot(triforceSound);
                played = true;
            }
            other.gameObject.renderer.material.color = new Color(0, 0, 0, 0);
            GameObject newPanOut = (GameObject)Instantiate(panOut, new Vector3(0, -3.95f, 0), Quaternion.identity);
            yield return new WaitForSeconds(triforceTime);
            // triforceCount is checked after the matching triforceNGot call: 3 loads the credits
            // as level 12, anything else the overworld as level 2. A name other than these three
            // only clears the lock and destroys the object.
            if (TriforceName == "Triforce 1")
            {
                CallMaster("triforce1Got");
                if(MasterIs("triforceCount", 3))
                {
                    SetMaster("level", 12);
                    Application.LoadLevel("CreditsScreen");
                }
                else
                {
                    SetMaster("level", 2);
                    Application.LoadLevel("OverWorld");
                }
            }
            if (TriforceName == "Triforce 2")
            {
                CallMaster("triforce2Got");
                if (MasterIs("triforceCount", 3))
                {
                    SetMaster("level", 12);
                    Application.LoadLevel("CreditsScreen");
                }
                else
                {
                    SetMaster("level", 2);
                    Application.LoadLevel("OverWorld");
                }
            }
            if (TriforceName == "Triforce 3")
            {
                CallMaster("triforce3Got");
                if (MasterIs("triforceCount", 3))
                {
                    SetMaster("level", 12);
                    Application.LoadLevel("CreditsScreen");
                }
                else
                {
                    SetMaster("level", 2);
                    Application.LoadLevel("OverWorld");
                }
            }
            played = false;
            triforce = false;
            Destroy(other.gameObject);
        }
    }
    public virtual void OnTriggerExit(Collider other)
    {
    }
    //test constant enemy collision, and what to do when getting hurt
    public virtual void OnTriggerStay(Collider other)
    {
        // Runs every physics step while overlapping an enemy, but the enemy flag gates it, so
        // damage lands at most once per enemyTimer window.
        if (other.gameObject.tag == "Enemy" && enemy == false)
        {
            Debug.Log(Time.time + " - Link was hit by a " + other.name + "!");
            CallMaster("lifeMinus");
            Debug.Log(Time.time + " - Link has " + GetMaster("life") + " heart pieces left.");
            audio.PlayOneShot(hurtSound);
            enemy = true;
            enemyTime = Time.time;
            CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
            Vector3 dir = (transform.position - other.transform.position).normalized;
            controller.Move(dir * knockBack);
        }
    }
}
