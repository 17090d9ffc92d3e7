/*
 * Steers the player ship with physics forces each step from keys or touches. Touches on the left
 * or right half of the screen count like the left or right keys. When the game isn't paused and
 * the player is alive, each pressed side adds a turn torque and a forward push and turns on that
 * side's thrust particles. Start caches the controller, Rigidbody and particle systems that
 * FixedUpdate uses.
 */
using UnityEngine;

[System.Serializable]
public class PlayerMovementScript : MonoBehaviour
{
    public float speed=150;
    public float rotationSpeed=300;
    GameControllerScript gameController;
    PlayerControllerScript PlayerController;
    Rigidbody rb;   

    public GameObject ParticleThrustL;
    public GameObject ParticleThrustR;
    ParticleSystem ParticleThrustSystemL;
    ParticleSystem ParticleThrustSystemR;

    

    public   virtual void  Start ()
    {
        gameController = GameObject.Find("GameController").GetComponent<GameControllerScript>();
        PlayerController = this.GetComponent<PlayerControllerScript>();
        rb = this.GetComponent<Rigidbody>();
        ParticleThrustSystemL=ParticleThrustL.GetComponent<ParticleSystem>();
        ParticleThrustSystemR=ParticleThrustR.GetComponent<ParticleSystem>();
    }
    public   virtual void  Update ()
    {
    }
    public   virtual void  FixedUpdate ()
    {

        bool touchLeft=false ;
        bool touchRight=false ;

        if (Input.touchCount > 0)
		{

			Touch[] myTouches = Input.touches;
            Debug.Log(myTouches);
			for(int i = 0; i < Input.touchCount; i++)
			{
                Debug.Log(i+"="+myTouches[i]);


				// Screen.width / 2 is integer division, so a 1081-wide screen splits at 540, and a
				// touch exactly on that x counts as neither side.
				if (myTouches[i].position.x < Screen.width / 2)
					touchLeft = true;
				
				if (myTouches[i].position.x > Screen.width / 2)
					touchRight = true;
			}
		}

        if (!GameControllerScript.isPaused && PlayerController.isAlive) {
            // Left and right each add their own torque and push, so holding both cancels the turn
            // and doubles the forward force.
            if ((Input.GetKey("left") || Input.GetKey ("a") || touchLeft) ) {
                rb. AddTorque (0, -rotationSpeed, 0);
                rb.AddRelativeForce (Vector3.forward * speed);
                //particles
                ParticleThrustSystemL.emissionRate=100;
            }else{
                // While paused or dead this whole block is skipped, so emission rates keep their
                // last values.
                ParticleThrustSystemL.emissionRate=0;
            }
            if (  (Input.GetKey("right") ||  Input.GetKey ("d")  || touchRight)) {
                rb. AddTorque (0, rotationSpeed, 0);
                rb.AddRelativeForce (Vector3.forward * speed);
                ParticleThrustSystemR.emissionRate=100;
            }else{
                ParticleThrustSystemR.emissionRate=0;
            }

        }

    }
}
