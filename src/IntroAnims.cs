/*
 * Drives a pet's scripted movement: in FixedUpdate it lerps toward the current waypoint while not
 * paused, and toward AdoptLocation while StoreTime is set. MoveToNext advances the waypoint,
 * tweens MyBall there and schedules LookRight, Run and Walk by Invoke, with Run ending the pause.
 * StoreOpen starts the store run, which FixedUpdate ends through Reached and ActCute, and
 * StoreClosed returns to waypoint 0. The other public methods snap the pet to set positions and
 * play an animation.
 */
using UnityEngine;


public class IntroAnims : MonoBehaviour
{
    public Transform[] MyWayPoints;
    public Vector3 AdoptLocation; 
    /// <summary>
    /// Position in MyWayPoints being chased. MoveToNext wraps it to 0 after the last point, and
    /// StoreClosed resets it to 0.
    /// </summary>
    private int index;
    public bool isTeen;
    public bool isAdult;
    /// <summary>
    /// MoveToNext and StoreOpen set this, and Run and StoreClosed clear it. While it is true,
    /// FixedUpdate skips the waypoint chase.
    /// </summary>
    private bool Paused;
    public GameObject MyBall;
    public bool StoreTime;
    public float ActCuteAngle;
    public Vector3 ShowingSpecsLocation;
    public Vector3 OutSideLoction;
    private float ChaseSpeed = 0.2f;
    /// <summary>
    /// Lerp factor per second for the store run. With a 0.02 s step, each step covers about 8% of
    /// the remaining distance.
    /// </summary>
    private float StoreRunSpeed = 4;

	void Start ()
    {
        // Only a pet for which Get_CurrentPet returns 0, and which is neither teen nor adult,
        // starts on the first waypoint. Its y is kept, so only the ground position changes.
        if (Utilities.Get_CurrentPet() == 0 && !isTeen && !isAdult)
        {
            transform.position = new Vector3(MyWayPoints[0].position.x,transform.position.y,MyWayPoints[0].position.z);
        }
		
	}
	
	
	void FixedUpdate ()
    {

      
        // The chase runs only while both x and z differ from the waypoint. The Lerp nears the
        // point but never changes index; only MoveToNext and StoreClosed do that.
        if (transform.position.x != MyWayPoints[index].position.x)
        {
            if (transform.position.z != MyWayPoints[index].position.z)
            {
                if (!Paused && Utilities.Get_CurrentPet() == 0 && !isTeen && !isAdult)
                {
                    // ChaseSpeed grows by 0.02 every physics step, so the Lerp factor climbs
                    // and the puppy accelerates; MoveToNext resets it to 0.2.
                    ChaseSpeed = ChaseSpeed + 0.02f;
                    this.transform.position = Vector3.Lerp(transform.position, new Vector3(MyWayPoints[index].position.x, transform.position.y, MyWayPoints[index].position.z), Time.deltaTime * ChaseSpeed);
                    Vector3 targetDir = (MyWayPoints[index].position - transform.position).normalized;
                    Quaternion rotation = Quaternion.LookRotation(targetDir);
                    // Turns toward the waypoint at a rate of 10 per second, much faster than the
                    // position Lerp at its starting ChaseSpeed.
                    transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 10);
                }
                  
            }
        }

        if(StoreTime)
        {
            if(transform.position.x != AdoptLocation.x)
            {
                 if(transform.position.z != AdoptLocation.z)
                 {
                     transform.position = Vector3.Lerp(transform.position, new Vector3(AdoptLocation.x,transform.position.y, AdoptLocation.z),Time.deltaTime * StoreRunSpeed);
                 }
            }
        }

        // StoreTime is cleared before ActCute so the store run ends after one arrival; ActCute
        // then snaps the pet exactly onto AdoptLocation.
        if(StoreTime && Reached())
        {
            StoreTime = false;
            ActCute();
        }

     
       
	}


    /// <summary>
    /// True when the pet is within 0.15 of AdoptLocation on both x and z; y is ignored. For DiffX
    /// -0.1 and DiffZ 0.2, x is true but z is false, so it returns false.
    /// </summary>
    private bool Reached()
    {
        bool x = false;
        bool z = false;

        float DiffX = AdoptLocation.x - transform.position.x;
        float DiffZ = AdoptLocation.z - transform.position.z;

        if (DiffX < 0)
        {
            if (DiffX > -0.15f)
                x = true;
        }
        else
        {
            if (DiffX < 0.15f)
                x = true;
        }
   


        if (DiffZ < 0)
        {
            if (DiffZ > -0.15f)
                z = true;
        }
        else
        {
            if (DiffZ < 0.15f)
                z = true;
        }

        return x && z;
    }


    public void MoveToNext()
    {
        // Making the body kinematic and setting Paused stop the chase while the new target is set
        // up; Run undoes both 0.8 s later.
        transform.GetComponent<Rigidbody>().isKinematic = true;
        ChaseSpeed = 0.2f;
        Paused = true;

        // Cancelling pending calls keeps a quick second call from playing the earlier timeline
        // over this one.
        CancelInvoke("LookRight");
        CancelInvoke("Run");
        CancelInvoke("Walk");

        GetComponent<Animation>().CrossFade("Eating");

        // With three waypoints, index 2 becomes 0.
        index = (index + 1) % MyWayPoints.Length;
        // Re-enables this waypoint's collider, since StoreOpen turns off every waypoint collider.
        MyWayPoints[index].GetComponent<Collider>().enabled = true;
        // MyBall moves to the new waypoint linearly over 2 s and keeps its own height.
        iTween.MoveTo(MyBall, iTween.Hash("position", new Vector3(MyWayPoints[index].position.x, MyBall.transform.position.y, MyWayPoints[index].position.z), "islocal", true, "easetype", iTween.EaseType.linear, "time", 2f));
        Invoke("LookRight", 0.5f);
        Invoke("Run", 0.8f);
        Invoke("Walk",1.5f);
    }

    void LookRight()
    {
        // Puppy2 at waypoint 2 and Puppy1 at waypoint 0 look left; every other case looks right.
        if(transform.name == "Puppy2" && index == 2)
        {
            GetComponent<Animation>().CrossFade("LookLeft");
            return;
        }

        if (transform.name == "Puppy1" && index == 0)
        {
            GetComponent<Animation>().CrossFade("LookLeft");
            return;
        }

        GetComponent<Animation>().CrossFade("LookRight");
    }

    void Run()
    {
        transform.GetComponent<Rigidbody>().isKinematic = false;
        Paused = false;
        GetComponent<Animation>().CrossFade("Run");
    }

    void Walk()
    {
        GetComponent<Animation>().CrossFade("Walk");
    }

    public void StoreOpen()
    {
        Paused = true;
        // Every waypoint collider is turned off; MoveToNext and StoreClosed enable them again one
        // at a time.
        foreach (Transform point in MyWayPoints)
        {
            point.transform.GetComponent<Collider>().enabled = false;
        }
        transform.LookAt(AdoptLocation);

        StoreTime = true;

        CancelInvoke("LookRight");
        CancelInvoke("Run");
        CancelInvoke("Walk");

        GetComponent<Animation>().CrossFade("Run");
    }

    public void StoreClosed()
    {
        Paused = false;
        StoreTime = false;
        // Only the first waypoint's collider comes back, matching the reset of index to 0.
        MyWayPoints[0].transform.GetComponent<Collider>().enabled = true;
        index = 0;
        GetComponent<Animation>().CrossFade("Run");
    }
    
    public void ActCute()
    {
        StoreTime = false;
        // A kinematic body is not moved by physics, so the pet stays on AdoptLocation.
        GetComponent<Rigidbody>().isKinematic = true;       
        transform.position = AdoptLocation;
        transform.eulerAngles = new Vector3(0,ActCuteAngle,0);
        GetComponent<Animation>().CrossFade("IdlePlayful");
    }

    public void GotAdopted()
    {
        transform.position = ShowingSpecsLocation;
        GetComponent<Animation>().CrossFade("IdleExcited");
    }

    public void MoveOut()
    {
        // Clears StoreTime only, which halts the store run without calling ActCute.
        StoreTime = false;
    }

    public void ShowForGrow()
    {

        // The pose is chosen by isAdult first, then isTeen, with the third pose as the fallback;
        // all three end in the Idle animation.
        if (isAdult)
        {
            transform.position = new Vector3(167.09f, 6.1f, 71.26f);
            transform.eulerAngles = new Vector3(0, -170, 0);
        }
        else if (isTeen)
        {
            transform.position = new Vector3(165.98f, 6.13f, 71.34f);
            transform.eulerAngles = new Vector3(0, -170, 0);
        }
        else
        {
            transform.position = new Vector3(164.95f, 5.992f, 72.1f);
            transform.eulerAngles = new Vector3(0, 170, 0);
        }

        GetComponent<Animation>().CrossFade("Idle");

    }

    public void MoveOutSideCamera()
    {
        transform.position = OutSideLoction;
    }

}
