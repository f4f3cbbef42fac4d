/*
 * Places an item, sends the pet named Puppy1 to food or house items, and removes them with an
 * effect after their time runs out.
 */
using UnityEngine;


public class Items : MonoBehaviour 
{
	public Vector3 MyPos;
	float LifeTime;
	
	public PuppyInteractions PI;
	public GameObject MyDieExpo;
	// Use this for initialization
	void Start () 
	{
		PI=GameObject.Find("Puppy1").GetComponent<PuppyInteractions>();
		transform.position=MyPos;

		if(gameObject.tag=="Food" || gameObject.tag=="House")
		{
			PI.GoToItem_Food(transform.position);
			
		}
	}
	
	void FixedUpdate () 
	{
		LifeTime+=Time.deltaTime;
		
		// Food lasts the eating time plus 2.5 s, so an eating time of 5 gives 7.5 s; house items
		// use the sleeping time.
		if(gameObject.tag=="Food" && LifeTime>=Utilities.EatingTime+2.5f)
		{
			Instantiate(MyDieExpo,transform.position,Quaternion.identity);
			
			Destroy(gameObject);
		}
		if(gameObject.tag=="House" && LifeTime>=Utilities.SleepingTime+2.5f)
		{
			Instantiate(MyDieExpo,transform.position,Quaternion.identity);
			
			Destroy(gameObject);
		}
	}
}
