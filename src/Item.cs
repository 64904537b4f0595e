/*
 * Moves one sea creature across the screen and, when asked, reels it up to be scored. Update runs
 * a state machine (Idle, Move, Wait, Intro) that drives the item sideways until its x passes Lref
 * or Rref, may pause it, then turns it around at a new height. Start and reIntroduce pick a random
 * side, height and speed. StartMoveItem halts the state machine and runs MoveItem, which eases the
 * item through the controller's three stop points, hides it, applies setScore and sets
 * GameWorld.instance.startReIntro. Hero items are skipped by Update.
 */
using UnityEngine;
using System.Collections;

public class Item : MonoBehaviour {

	public enum TypeItem {
		Null = 0,

		BlueFish,        		
		GreenFish,        		
		GoldFish,
		Crab,
		RedFish,
		Octopus,
		Shark,      
		PoisionFish,
		OrangeFish,
		LtGreenFish,

		Hero,
	};

	private enum State
	{		
		Idle,
		Move,
		Wait,
		Intro,		           
		Collide,
	};

	/// <summary>
	/// Every Item assigns itself here in Start, so it holds whichever Item started last.
	/// </summary>
	public static Item instance;

	[HideInInspector] public int itemID;
	[HideInInspector] public bool itemActive;
	public TypeItem typeItem = TypeItem.Null;

	public float speedMove = 20.0f;
	public Vector3 src;

	public int life = 3;

	private Vector3 p1;
	private Vector3 ang;
	bool moveOn = false;
	bool stopMove = false;
	bool waitOn = false;
	int waitTime = 0;

	/// <summary>
	/// The x bounds past which a moving item counts as off screen and leaves the Move state.
	/// </summary>
	float Lref = -100.0f;
	float Rref = 100.0f;
	/// <summary>
	/// dir 2 means moving right; reIntroduce and Intro toggle between the two values.
	/// </summary>
	int dir = 1;		//Left

	bool runSM = true;

	private State state = State.Idle;		

	private Vector3 speedVec;

	float timeCnt;

	void Start () {
		instance = this;
		runSM = true;
		state = State.Idle;			
		speedMove = genRandSpeed ();
		reIntroduce ();
	}

	void Update () {
		// Hero items never move on their own.
		if (typeItem == TypeItem.Hero)
			return;
	
		switch( state ){
		case State.Idle:
			// Crab, Octopus and RedFish start on a diagonal so they can zigzag; the others go
			// straight left.
			if (runSM) {
					state = State.Move;
					if (typeItem == TypeItem.Crab) {
						speedVec = new Vector3(-1,-1,0);
					} else if (typeItem == TypeItem.Octopus) {
						speedVec = new Vector3(-1,-1,0);
					} else if (typeItem == TypeItem.RedFish) {
						speedVec = new Vector3(-1,-1,0);
					} else {
						speedVec = Vector3.left;
					}
					timeCnt = 0;
			}
			break;
		case State.Move:
			// Translate works in local space, so after a 180 degree y turn the same speedVec
			// carries the item toward +x.
			transform.Translate (speedVec * speedMove * Time.deltaTime);
			p1 = transform.position;

			if (typeItem == TypeItem.Crab) {
				// The vertical sign flips every 0.65 s or when y leaves -90..0; for example, at y
				// = 2 while heading up it turns to -1.
				timeCnt += Time.smoothDeltaTime;
				if (timeCnt > 0.65f || p1.y > 0 || p1.y < -90) {
					timeCnt = 0;
					if(speedVec.y < 0)
						speedVec.y = 1;
					else
						speedVec.y = -1;
				}
			}else if (typeItem == TypeItem.Octopus) {
				timeCnt += Time.smoothDeltaTime;
				if (timeCnt > 0.65f || p1.y > 0 || p1.y < -90) {
					timeCnt = 0;
					if(speedVec.y < 0)
						speedVec.y = 1;
					else
						speedVec.y = -1;
				}
			}else if (typeItem == TypeItem.RedFish) {
				timeCnt += Time.smoothDeltaTime;
				if (timeCnt > 0.65f || p1.y > 0 || p1.y < -90) {
					timeCnt = 0;
					if(speedVec.y < 0)
						speedVec.y = 1;
					else
						speedVec.y = -1;
				}
			}
				
			// Once runSM is cleared by StartMoveItem the item drops to Idle and stays there until
			// startSM runs.
			if( !runSM ){
				state = State.Idle;
			} else if( dir == 1 && p1.x < Lref ){
					
				if (checkWait ()) {
					state = State.Wait;
				} else {
					state = State.Intro;
				}
			} else if( dir == 2 && p1.x > Rref ){

				if (checkWait ()) {
					state = State.Wait;
				} else {
					state = State.Intro;
				}	
			}
		
			break;
		case State.Wait:
				// Stays in Wait until the wait coroutine clears waitOn.
				if (!waitOn)
					state = State.Intro;
					break;

		case State.Intro:
			// p1 still holds the last Move position, so the item keeps its x, gets a new y, turns
			// 180 degrees and heads back.
			if( dir == 1 && p1.x < Lref ){
				dir = 2;
				p1.y = genRandY ();
				ang = transform.eulerAngles;
				ang.y += 180;
				transform.eulerAngles = ang;
				transform.position = p1;
			} else if( dir == 2 && p1.x > Rref ){
				dir = 1;
				p1.y = genRandY ();
				ang = transform.eulerAngles;
				ang.y += 180;
				transform.eulerAngles = ang;
				transform.position = p1;
			}
			state = State.Move;
			break;	
		}
	}

	void startSM(){
		runSM = true;
	}

	void stopSM(){
		runSM = false;
	}

	/// <summary>
	/// Sharks wait 5 s, crabs 2 s and red fish 1 s; other types leave waitTime at its initial 0 and
	/// go straight to Intro.
	/// </summary>
	bool checkWait(){

		bool ck = false;
	
		if (typeItem == TypeItem.Shark)
			waitTime = 5;
		else if( typeItem == TypeItem.Crab)
			waitTime = 2;
		else if( typeItem == TypeItem.RedFish)
			waitTime = 1;

		if (waitTime != 0) {
			// Stopping by name first keeps only one wait running.
			StopCoroutine ("wait");
			StartCoroutine ("wait", waitTime);
			ck = true;
		} else {
			ck = false;
		}

		return ck;
	}

	IEnumerator wait(float dur) 
	{				
		waitOn = true;
		yield return new WaitForSeconds(dur);
		waitOn = false;
	}		


	/// <summary>
	/// New heights fall in -90 to -5.
	/// </summary>
	float genRandY()
	{
		float f1 = -90.0f;	//top 3rd stop
		float f2 = -5;	//top 1st stop
		return Random.Range (f1, f2);
	}

	/// <summary>
	/// Spawn x sits just inside the bounds: -90 to -80 on the left, 80 to 90 on the right.
	/// </summary>
	float genRandXL()
	{
		float f1 = -90.0f;
		float f2 = -80.0f;
		return Random.Range (f1, f2);
	}

	float genRandXR()
	{
		float f1 = 80;
		float f2 = 90.0f;
		return Random.Range (f1, f2);
	}
		
	/// <summary>
	/// Speeds are 50 to 70, or 70 to 90 for GoldFish and LtGreenFish.
	/// </summary>
	float genRandSpeed()
	{
		float f1 = 50;
		float f2 = 70.0f;
		
		if (typeItem == TypeItem.GoldFish || typeItem == TypeItem.LtGreenFish) {
			f1 = 70;
			f2 = 90.0f;
		}
		return Random.Range (f1, f2);
	}	

	/// <summary>
	/// Random.Range(0, 2) gives 0 or 1; a 0 reverses dir and turns the item 180 degrees, and a 1
	/// keeps its heading. A right-bound item is placed on the left side and a left-bound item on
	/// the right side.
	/// </summary>
	public void reIntroduce(){		
		startSM ();		
		p1 = this.transform.position;
		if (dir == 1) {
			int r = UnityEngine.Random.Range (0, 2);
			if (r == 0) {
				dir = 2;
				speedMove = genRandSpeed ();
				p1.x = genRandXL ();
				p1.y = genRandY ();
				ang = transform.eulerAngles;
				ang.y += 180;
			} else {
				dir = 1;
				speedMove = genRandSpeed ();
				p1.x = genRandXR ();
				p1.y = genRandY ();
				ang = transform.eulerAngles; 
			}
			transform.eulerAngles = ang;
			transform.position = p1;
		} else if (dir == 2) {
			int r = UnityEngine.Random.Range (0, 2);
			if (r == 0) {
				dir = 1;
				speedMove = genRandSpeed ();
				p1.x = genRandXR ();
				p1.y = genRandY ();
				ang = transform.eulerAngles; 
				ang.y += 180;
			} else {
				dir = 2;
				speedMove = genRandSpeed ();
				p1.x = genRandXL ();
				p1.y = genRandY ();
				ang = transform.eulerAngles;
			}
			transform.eulerAngles = ang;
			transform.position = p1;
		}

		itemActive = true;
		this.gameObject.SetActive (true);
		// Clearing moveOn lets StartMoveItem run again.
		moveOn = false;
	}

	public void StartMoveItem()
	{				
		// Ignored while a reel is already in progress.
		if (moveOn == false) {
			stopSM ();
			StopCoroutine ("MoveItem");
			StartCoroutine ("MoveItem");		
		}
	}

	public void StopMoveItem()
	{				
		if(moveOn == true)
			stopMove = true;
	}

	/// <summary>
	/// Each leg moves 8 × deltaTime of the remaining distance per frame, about 13% at 60 fps. A leg
	/// ends when y is within 1 unit of its stop; x is not checked. Each stop's position is read
	/// once, when its leg starts.
	/// </summary>
	IEnumerator MoveItem()
	{		
		src = Controller.instance.fish1stStop.transform.position;		
		bool en = true;

		moveOn = true;		
		while (en) {
			transform.position = Vector3.Lerp (transform.position, src, 8f * Time.deltaTime);

			Vector3 p0 = transform.position;
			Vector3 diff = p0 - src;
			if (Mathf.Abs (diff.y) < 1f) {
				en = false;
			}
			yield return 0;
		}

		en = true;
		src = Controller.instance.fish2ndStop.transform.position;
		while (en) {
			transform.position = Vector3.Lerp (transform.position, src, 8f * Time.deltaTime);

			Vector3 p0 = transform.position;
			Vector3 diff = p0 - src;
			if (Mathf.Abs (diff.y) < 1f) {
				en = false;
			}
			yield return 0;
		}

		en = true;
		src = Controller.instance.fish3rdStop.transform.position;
		while (en) {
			transform.position = Vector3.Lerp (transform.position, src, 8f * Time.deltaTime);

			Vector3 p0 = transform.position;
			Vector3 diff = p0 - src;
			if (Mathf.Abs (diff.y) < 1f) {
				en = false;
			}
			yield return 0;
		}

		itemActive = false;
		this.gameObject.SetActive (false);
		moveOn = false;
		setScore ();
		GameWorld.instance.startReIntro = true;
	}

	/// <summary>
	/// Good fish add points. Crab, Octopus, Shark and PoisionFish subtract points and take one
	/// life. RedFish only subtracts points. Null and Hero add 0 and show no animation, but the life
	/// display is still refreshed.
	/// </summary>
	void setScore(){

		int score = 0;
		switch (typeItem) {
		case Item.TypeItem.BlueFish:
			score = 10;
			Controller.instance.startPlus10Anim ();
			break;

		case Item.TypeItem.GreenFish:
			score = 20;
			Controller.instance.startPlus20Anim ();
			break;

		case Item.TypeItem.LtGreenFish:
			score = 25;
			Controller.instance.startPlus25Anim ();
			break;

		case Item.TypeItem.OrangeFish:
			score = 15;
			Controller.instance.startPlus15Anim ();
			break;

		case Item.TypeItem.GoldFish:
			score = 30;
			Controller.instance.startPlus30Anim ();
			break;

		case Item.TypeItem.Crab:
			score = -20;
			Controller.instance.startMinus20Anim ();
			GameAttribute.instance.decLife (1);
			break;

		case Item.TypeItem.RedFish:
			score = -30;
			Controller.instance.startMinus30Anim ();
			break;

		case Item.TypeItem.Octopus:
			score = -20;
			Controller.instance.startMinus20Anim ();
			GameAttribute.instance.decLife (1);
			break;

		case Item.TypeItem.Shark:
			score = -50;
			Controller.instance.startMinus50Anim ();
			GameAttribute.instance.decLife (1);
			break;

		case Item.TypeItem.PoisionFish:
			score = -40;
			Controller.instance.startMinus40Anim ();
			GameAttribute.instance.decLife (1);
			break;
		}

		GameAttribute.instance.addScore (score);
		GameUICtrl.instance.setLife (GameAttribute.instance.getLife ());
	}

	/// <summary>
	/// Draws x from -50 to 50.
	/// </summary>
	public float genRandX1()
	{
		float f1 = -50.0f;
		float f2 = 50.0f;
		return Random.Range (f1, f2);
	}

	public float genRandY1()
	{
		float f1 = -90.0f;	//top 3rd stop
		float f2 = 0;	//top 1st stop
		return Random.Range (f1, f2);
	}

	/// <summary>
	/// Draws a value between the two random bounds.
	/// </summary>
	public float genRandZ()
	{
		return Random.Range (genRandX1(), genRandY1());
	}
} // class Item
