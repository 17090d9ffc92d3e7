/*
 * Handles the player ship's shooting, death, exit effect and reset. Awake caches the
 * GameController script and the Rigidbody and records the ship's starting height. Start creates a
 * hidden explosion and a star field as children of the ship. Each physics step, when the game
 * isn't paused, reads fire and restart keys. PlayerDie, HideVFX and PlayerReset toggle isAlive and
 * the visuals, and PlayerReset also moves the ship to the controller's start marker.
 */
using UnityEngine;



[System.Serializable]
public class PlayerControllerScript : MonoBehaviour
{
    float nextFire;
    public GameObject fireFrom;
    GameControllerScript gameController;
    /// <summary>
    /// The minimum gap between shots is 0.4 seconds, so holding fire spawns at most 2.5 bullets per
    /// second.
    /// </summary>
    float bulletDelay = 0.4F;
    
    public Rigidbody rb;

    public float startYPos; //the y location of the playerShip

    Vector3 rotationInitial;

    GameObject PlayerExplosions;
    GameObject StarsParticles;
    public GameObject Vfx;

    /// <summary>
    /// PlayerMovementScript reads this to block steering; PlayerDie and HideVFX clear it and
    /// PlayerReset sets it again.
    /// </summary>
    public bool isAlive = true;

    public   virtual void  Awake ()
    {
        gameController = GameObject.Find("GameController").GetComponent<GameControllerScript>();
        rb = this.GetComponent<Rigidbody>();
        // PlayerReset reuses this height, so a reset keeps the ship on its original plane.
        startYPos=transform.position.y;

        
    }


    public   virtual void  Start ()
    {
        Debug.Log("creating a player explosion");
        // Created once and parented so it follows the ship, then hidden until PlayerDie shows it.
        PlayerExplosions=(GameObject)Instantiate (Resources.Load("PlayerExplosions", typeof(GameObject)), transform.position, transform.rotation);
        PlayerExplosions.transform.parent = this.transform;
        PlayerExplosions.SetActive(false);

        Debug.Log("just created player explosion");
        // Placed 43 below the ship and 64 back on z, and parented so it moves with the ship.
        StarsParticles=(GameObject)Instantiate (Resources.Load("StarsParticles", typeof(GameObject)), new Vector3(transform.position.x,transform.position.y-43,transform.position.z-64), Quaternion.Euler(new Vector3(270,transform.rotation.y,transform.rotation.z)) );


        StarsParticles.transform.parent = this.transform;


    }
    public   virtual void  Update ()
    {
    }
    public   virtual void  FixedUpdate ()
    {

        if (!GameControllerScript.isPaused) {
            if ((Input.GetKey ("space")) || (Input.GetKey (KeyCode.E))) {//shoot via E key
                // A shot at Time.time 10.0 sets nextFire to 10.4, blocking further shots until
                // after that.
                if (Time.time>nextFire){
                    nextFire=Time.time+bulletDelay;
                    // Bullets spawn at y 0 whatever fireFrom's height is, facing the ship's
                    // rotation.
                    Instantiate (Resources.Load("Bullet", typeof(GameObject)), new Vector3(fireFrom.transform.position.x, 0, fireFrom.transform.position.z), transform.rotation);
                }
                
            }
            
            // Restart works whenever the game isn't paused, alive or not.
            if ((Input.GetKey ("r"))) {//restart
                PlayerReset();
            }
        }
        
	}

    public  virtual void  PlayerDie ()
	{
               isAlive=false;
               PlayerExplosions.SetActive(true);
               Vfx.SetActive(false);
    }

    public  virtual void  HideVFX ()
	{

               Vfx.SetActive(false);
               isAlive=false;

         // The sparks appear at the ship's current position and are removed after one second.
         GameObject exitSparks=(GameObject)Instantiate (Resources.Load("ExitSparks", typeof(GameObject)), new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z), Quaternion.Euler(-90,0,0));
        Destroy (exitSparks, 1.0F);//remove it after a while
    }

     public  virtual void  PlayerReset ()
	{
        Debug.Log("Doing player reset");
       isAlive=true;
       this.gameObject.SetActive(true);
       Vfx.SetActive(true);
       // The explosion may not exist yet if a reset runs before Start, so it is checked first.
       if (PlayerExplosions) PlayerExplosions.SetActive(false);
        
       
       // Clearing both velocities stops leftover drift or spin from continuing after the move.
       rb.velocity=Vector3.zero;
       rb.angularVelocity=Vector3.zero;

        Debug.Log("moving player to start location");

        // x and z come from the start marker but y comes from startYPos.
        transform.position=new Vector3(gameController.StartLocationObj.transform.position.x, startYPos, gameController.StartLocationObj.transform.position.z);
		transform.rotation=gameController.StartLocationObj.transform.rotation;
		
       
     }
}
