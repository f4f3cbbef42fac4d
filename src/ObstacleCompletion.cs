/*
 * Tracks one obstacle made of child trigger colliders that are hit one after another: each hit
 * hides the current child and shows the next, and after EntryPoints hits the obstacle pays 50
 * cash, plays confetti and resets its count. Outside Agility mode every hit first resets the other
 * obstacles to their first child. In Agility mode, completing the obstacle arms NextObstacles and
 * notifies the AgilityTimer that Start looks up.
 */
using UnityEngine;

public class ObstacleCompletion : MonoBehaviour {

	// Use this for initialization
	
	public ObstacleCompletion[] OtherObstacles;
	public GameObject[] MyChildColliders;
	public ObstacleCompletion NextObstacles;
	public int TriggerCounter;
	public int EntryPoints;
	public GameObject Confetti;
	public AgilityTimer AGT;
	
	// For ZigZag only
	int ZigZagCounter;
	void Start () {
		if(Utilities.Mode=="Agility"){
		AGT = GameObject.Find("AgiltiyTimer").GetComponent<AgilityTimer>();
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ChildGotHit(GameObject CH){
	
	if(Utilities.Mode!="Agility")
	{
		foreach(ObstacleCompletion OT in OtherObstacles){
		OT.TriggerCounter = 0;
		OT.ActivateFirstChild();
		}
	}
	
	CH.SetActive(false);
	TriggerCounter++;
	
	
		// With EntryPoints of 3, hits 1 and 2 activate MyChildColliders[1] and [2], and the third
		// hit completes the obstacle.
		if(TriggerCounter>=EntryPoints)
		{
		
		
		if(Utilities.Mode=="Agility" && NextObstacles){
		NextObstacles.TriggerCounter = 0;
		NextObstacles.ActivateFirstChild();
		}
		Utilities.ADD_CashINAccount(50);
		
		if(Application.loadedLevelName == "Training"){
		GameObject.Find("GameManager").GetComponent<GameManager>().CoinAnimate();
		}
		
		TriggerCounter =0;
		Confetti.SetActive(true);
		Confetti.GetComponent<ParticleSystem>().Play();
		if(Utilities.Mode=="Agility"){
		AGT.CrossedObj();
		}
		}
		else{
		
		// TriggerCounter was already incremented, so it indexes the next child, and
		// MyChildColliders needs at least EntryPoints entries.
		MyChildColliders[TriggerCounter].SetActive(true);
		}
	}
	
	
	public void ActivateFirstChild(){
	if(MyChildColliders.Length>0)
	MyChildColliders[0].SetActive(true);
	}
	
	
	/// <summary>
	/// Same flow as ChildGotHit, but counted with the separate ZigZagCounter, which other
	/// obstacles never reset. There is also no coin animation.
	/// </summary>
	public void ZigZag_ExitHit(GameObject CH){
	
	if(Utilities.Mode!="Agility"){
		foreach(ObstacleCompletion OT in OtherObstacles){
		OT.TriggerCounter = 0;
		OT.ActivateFirstChild();
		}
	}
	CH.SetActive(false);
	ZigZagCounter++;
	
	
		if(ZigZagCounter>=EntryPoints)
		{
		
		if(Utilities.Mode=="Agility" && NextObstacles){
		NextObstacles.TriggerCounter = 0;
		NextObstacles.ActivateFirstChild();
		}
		Utilities.ADD_CashINAccount(50);
		ZigZagCounter =0;
		Confetti.SetActive(true);
		Confetti.GetComponent<ParticleSystem>().Play();
		if(Utilities.Mode=="Agility"){
		AGT.CrossedObj();
		}
		}
		else{
		
		MyChildColliders[ZigZagCounter].SetActive(true);
		}
	}
}
