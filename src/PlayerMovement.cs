/*
 * Drives the player: reads movement input, moves the Rigidbody2D in FixedUpdate, and starts or
 * stops footsteps. Health and the story milestone are copied into the shared VectorValue so they
 * survive scene loads, and Start restores them along with the item flags. Milestones advance from
 * the saved item flags and the active scene. For each milestone the clock is moved forward to a
 * deadline window, and the Death scene loads when health is 10 or less or the deadline hour
 * arrives. Enemy triggers slow the player and show a warning dialogue.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class PlayerMovement : MonoBehaviour
{
    public Rigidbody2D rb;
    public Animator animator;
    Vector2 movement;


    float moveSpeed = 5f;

    int maxHealth = 100;
    int currentHealth;
    public healthbar1 healthBar;
    public ClockUI clock;
    public inventorynew inventory;
    private bool walking = false;
    public VectorValue position;
    /// <summary>
    /// Stays 0 until the saved flags show all three items, 1 until Matsalen is entered, and 2 until
    /// M21 is reached. At 3, arriving in Plan2 gives the win.
    /// </summary>
    private int milestone;
    /// <summary>
    /// When true, M and N step the milestone up or down, and GameOver does nothing.
    /// </summary>
    private bool debug = false;
    public Dialogues dialogues;
    public Text dialogueText;
    
    void Start()
    {
        milestone = position.milestone;
        
        // In M21 the spawn point is fixed, and the milestone picks which of Tomten and Lars is
        // active. Milestone 3 leaves both as they are placed in the scene.
        if (SceneManager.GetActiveScene().name == "M21") {
            this.transform.position = new Vector3(0, 4, 0);
            if (milestone == 0) {
                GameObject.Find("Tomten").SetActive(false);
                GameObject.Find("Lars").SetActive(false);
            }
            else if (milestone == 1) {
                GameObject.Find("Tomten").SetActive(false);
                GameObject.Find("Lars").SetActive(true);

            }
            else if (milestone == 2) {
                GameObject.Find("Tomten").SetActive(true);
                GameObject.Find("Lars").SetActive(false);
            }
            
        }
        else if (SceneManager.GetActiveScene().name == "Matsalen") {
            this.transform.position = new Vector3(-16.44f, 0.86f, 0);
        }
        else {
            // Any other scene uses the position saved by the door trigger that led here.
            transform.position = position.initialValue;
        }
        animator = gameObject.GetComponent<Animator>();
        // Health, like the item flags below, comes from the VectorValue asset, which keeps its
        // values across scene loads.
        currentHealth = position.health;

        if (healthBar != null)
        {
            healthBar.SetMaxHealth(maxHealth);
            healthBar.SetHealth(currentHealth);
        }
        if (inventory != null)
        {
            // Indices 0, 1 and 2 are pen, laptop and book, the same slots that the pickups and
            // hasObject use.
            if (position.pen) { inventory.Add(0); }
            if (position.laptop) { inventory.Add(1); }
            if (position.book) { inventory.Add(2); }
        }

    }
    

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape)) {
            Menu();
        }
        //Debug
        

        if(Input.GetKeyDown(KeyCode.M) && debug) {
            milestone++;
            position.milestone = milestone;
            Debug.Log("MILESTONE" + milestone);
        }

        if(Input.GetKeyDown(KeyCode.N) && debug) {
            milestone--;
            position.milestone = milestone;
            Debug.Log("MILESTONE" + milestone);
        }

        //Milestone 0
        if(position.pen && position.laptop && position.book && milestone == 0) {
            // The flags are written only by the door triggers, so picking an item up counts here
            // after the next scene change, not at once.
            milestone = 1;
            position.milestone = 1;
            Debug.Log("MILESTONE" + milestone);

        }

        //Milestone 1
        if (position.pen && position.laptop) {
            // Entering Matsalen at milestone 1, with pen and laptop saved, moves the milestone to
            // 2.
            if(SceneManager.GetActiveScene().name == "Matsalen" && milestone == 1) {
                milestone = 2;
                position.milestone = 2;
                Debug.Log("MILESTONE" + milestone);

            }

        }

        //Milestone 2
        if (milestone == 2) {
            // Reaching M21 at milestone 2 gives 3, and at 3 the first frame in Plan2 loads
            // Victory.
            if(SceneManager.GetActiveScene().name == "M21") {
                milestone = 3;
                position.milestone = 3;
                Debug.Log("MILESTONE" + milestone);

            }
            
        }

        //Winscreen
        if(milestone == 3) {
            if(SceneManager.GetActiveScene().name == "Plan2") {
                GameWin();
            }

        }


        // clock is set only in scenes that have a ClockUI; without one, no deadline or game-over
        // check runs.
        if (clock != null) {
            if(milestone == 0) {
                // getHour reaching 9 means the day value has passed 0.375, which is 09:00.
                if((currentHealth <= 10 || clock.getHour() == 9) && milestone == 0) {
                    Debug.Log("Gameover at milestone = " + milestone + " (should be 9)");
                    GameOver();
                }
            }

            //MILESTONE 1 lunch time
            if(milestone == 1) {
                // Jumps the clock to at least 0.4583889, which is 11:00. At ClockUI's 1800 real
                // seconds per day, that leaves 75 real seconds before getHour reaches 12.
                if(clock.day < 0.4583) {
                    Debug.Log("MILESTONE 1 Setting clock to 11-12 (LUNCHTIME)");
                    clock.day = 0.4583889f;
                }

                if((currentHealth <= 10 || clock.getHour() == 12) && milestone == 1) {
                    Debug.Log("Gameover at milestone = " + milestone + " (should be 12)");
                    GameOver();
                }
            }

            //MILESTONE 2 last lesson
            if(milestone == 2) {
                // Moves the clock to at least 0.5001082, which is 12:00. The game ends when
                // getHour reaches 13, one in-game hour later.
                if(clock.day < 0.5) {
                    Debug.Log("MILESTONE 2 Setting clock to 12");
                    clock.day = 0.5001082f;
                }

                if(currentHealth <= 10 || clock.getHour() == 13) {
                    if(milestone == 2) {
                    Debug.Log("Gameover at milestone = " + milestone + " (should be 13)");
                    GameOver();
                    }
                }
            }
        }
        
        // For keys, GetAxisRaw gives -1, 0 or 1 per axis, so a diagonal has length about 1.41 and
        // sets Speed to 2.
        movement.x = Input.GetAxisRaw("Horizontal");
        movement.y = Input.GetAxisRaw("Vertical"); 

        animator.SetFloat("Horizontal", movement.x);
        animator.SetFloat("Vertical", movement.y);
        animator.SetFloat("Speed", movement.sqrMagnitude);
        
        // walking makes Play run once when movement starts, instead of restarting the clip every
        // frame; Stop runs on every idle frame.
        if(movement.x != 0 || movement.y != 0) {
            if(!walking) {
                FindObjectOfType<AudioManager>().Play("Footsteps");
                walking = true;
            }
        }

        if(movement.x == 0 && movement.y == 0) {
            FindObjectOfType<AudioManager>().Stop("Footsteps");
            walking = false;
        }

    }

    void FixedUpdate()
    {
        // Each physics step moves by movement times moveSpeed, so a held key at speed 5 covers 5
        // units per second.
        rb.MovePosition(rb.position + movement * moveSpeed * Time.fixedDeltaTime);
        
    }

    /// <summary>
    /// Called by ClockUI on each hunger tick. Health has no lower bound here, and it is saved to
    /// the VectorValue so the next scene starts with it.
    /// </summary>
    public void TakeDamageNoSound(int damage) {

            currentHealth -= damage;
            position.health = currentHealth;
            healthBar.SetHealth(currentHealth);

    }
    public void GiveHealth(int Ghealth) {

        currentHealth += Ghealth;
        position.health = currentHealth;

        healthBar.SetHealth(currentHealth);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Pencil")
        {
            Destroy(collision.gameObject);
            inventory.Add(0);
        }
        if (collision.gameObject.tag == "Laptop"){
            Destroy(collision.gameObject);
            inventory.Add(1);
        
        }
        if (collision.gameObject.tag == "Book") {
            Destroy(collision.gameObject);
            inventory.Add(2);
        }
        
        if (collision.gameObject.tag == "Heal") {
            // Adding maxHealth minus currentHealth brings health to exactly 100.
            GiveHealth(maxHealth-currentHealth);
            Destroy(collision.gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Enemy")) {
            if (milestone == 0) {
                FindObjectOfType<DialogueManager>().StartDialogue(dialogues);
            }
            else if(milestone == 1) {
                // A sentence still typing is stopped first, and StartDialogue does not touch
                // dialogueText, so this line stays on screen until the next sentence is displayed.
                FindObjectOfType<DialogueManager>().StopAllCoroutines();
                dialogueText.text = "SPRING INTE I KORRIDOREN!! Gå till matsalen innan energin tar slut";
                FindObjectOfType<DialogueManager>().StartDialogue(dialogues);
            }
            else if(milestone == 2) {
                FindObjectOfType<DialogueManager>().StopAllCoroutines();
                dialogueText.text = "SPRING INTE I KORRIDOREN!! Gå till M21 innan 13.00 för din sista lektion";
                FindObjectOfType<DialogueManager>().StartDialogue(dialogues);
            }
            
            // Speed drops to 1, and 7 seconds after the latest contact SpeedReset restores 5 and
            // advances the dialogue.
            moveSpeed = 1;
            CancelInvoke("SpeedReset");
            Invoke("SpeedReset", 7);
        }
        
    }
    private void SpeedReset() {
        moveSpeed = 5;
        // Shows the next queued sentence, or closes the box if none is left.
        FindObjectOfType<DialogueManager>().DisplayNextSentance();
    }

    /// <summary>
    /// In debug mode nothing happens, so the player keeps playing past a loss.
    /// </summary>
    public void GameOver() {
        
        if (debug) {

        }
        else {
            SceneManager.LoadScene("Death");
        }
    }

    public void Menu() {
        SceneManager.LoadScene("Menu");
    }

    public void GameWin() {
        SceneManager.LoadScene("Victory");
    }
    /// <summary>
    /// At milestone 1 ClockUI deals a quarter of this value each tick, so 100 becomes 75, then 57
    /// with integer division.
    /// </summary>
    public int getHealth() {
        return currentHealth;
    }
    /// <summary>
    /// ClockUI chooses its hunger interval from this value: every 2 in-game minutes at milestone 1,
    /// otherwise every 3 minutes for 5 damage.
    /// </summary>
    public int getMilestone() {
        return milestone;
    }
}
