/*
 * Sets up and runs one play session of a Unity level. At start it reads the current level from
 * GameDB, fills a per-prefab spawn table for that level, and spawns inactive item objects under a
 * parent object. Each fixed step it runs a small state machine. That machine can reintroduce
 * inactive items through a coroutine, advances the play timer, and checks whether play has ended
 * by loss or by clear. On every check it records mission status, stars, best time and the next
 * level's unlock in GameDB. Run counters fed through countCollisionFish supply the fish missions
 * of levels 7 to 12.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class GameWorld : MonoBehaviour {
	/// <summary>
	/// Set in Start rather than Awake, so it stays null for any script that reads it before this
	/// component's Start has run.
	/// </summary>
	public static GameWorld instance;
	public GameObject spawn_Prefab;
	/// <summary>
	/// Read in the same order as the PF slots: initItems and introItems use one index i for both
	/// NumPF[i] and items_Prefab[i], so reordering this list changes which count each prefab gets.
	/// NumPF has 15 slots, so initItems reads past its end if this list holds more than 15 prefabs.
	/// </summary>
	public List<GameObject> items_Prefab = new List<GameObject>();

	/// <summary>
	/// Slot numbers into NumPF, set per level by initLevelInstances. Only slots 0 to 9 are named,
	/// so a prefab at index 10 or above keeps a count of zero and is never spawned.
	/// </summary>
	class PF {
		public const int ltgreen_fish=0;
		public const int orange_fish=1;
		public const int blue_fish=2;
		public const int green_fish=3;
		public const int yellow_fish=4;
		public const int red_fish=5;
		public const int crab=6;
		public const int octopus=7;
		public const int poison_fish=8;
		public const int shark=9;

	};
	/// <summary>
	/// A group of spawned items. initItems appends one Hurdle for every item it creates and puts
	/// the items of one prefab into the Hurdle at that prefab's running position.
	/// </summary>
	[System.Serializable]
	public class Hurdle {
		public List<Item> itemObj=new List<Item>();
	}
	/// <summary>
	/// One pool of items: the object they are parented to, and their Hurdles in spawn order.
	/// </summary>
	[System.Serializable]
	public class QueueHurdles {
		public GameObject parentObj;
		public List<Hurdle> hurdle=new List<Hurdle>();
	}

	/// <summary>
	/// Allocated in Start with numQueueHurdles entries, before initItems fills it.
	/// </summary>
	QueueHurdles[] qHurdle; 
	int numQueueHurdles=1;
	/// <summary>
	/// Spawn point for the parent and every item; items wait here, inactive, until reintroduced.
	/// </summary>
	Vector3 posStart=new Vector3(80,0,0);

	/// <summary>
	/// Instance count per prefab index for the current level, filled by initLevelInstances before
	/// initItems reads it.
	/// </summary>
	int[] NumPF;
	/// <summary>
	/// Gates FixedUpdate, so nothing runs until Start has finished building the pools.
	/// </summary>
	bool loadingComplete=false;
	/// <summary>
	/// Read in the WAIT state; clearing it sends the state machine back to IDLE.
	/// </summary>
	public bool startMainSM=false;


	/// <summary>
	/// States of runMainSM. Within this class GAMEOVER has no transition out, and runTimer counts
	/// only in WAIT and INTRO.
	/// </summary>
	const int IDLE=0;
	const int WAIT=1;
	const int INTRO=2;
	const int GAMEOVER=3;
	const int STARTAGAIN=4;

	int MAIN_STATE=IDLE;
/// <summary>
/// Number of missions counted as met by the latest checkMissions call; it is reset to 0 at the
/// start of each call.
/// </summary>
public int retCnt;
	[HideInInspector]
	public bool startReIntro=false;
	/// <summary>
	/// Set by introItems after its pass; the INTRO state waits for it before returning to WAIT.
	/// </summary>
	bool reIntroDone=false;
	bool gameOver=false;
	bool levelCleared=false;
	/// <summary>
	/// Latest checkMissions result, refreshed on every checkGameOver call.
	/// </summary>
	int numCompleted=0;

	public int currlevel=1;
	/// <summary>
	/// Level read from GameDB in Start; it selects the spawn table, the mission rules and the slot
	/// used for star records.
	/// </summary>
	int curLevel=1;

	/// <summary>
	/// Length of the current unbroken run of catches of each fish type. The count*Fish methods keep
	/// these, and checkMissions compares them with mission targets.
	/// </summary>
	int greenFishCount=0,blueFishCount=0,yellowFishCount=0,orangeFishCount=0;

	/// <summary>
	/// Latest and previous caught type, shared by all four run counters.
	/// </summary>
	Item.TypeItem curType,preType;

	/// <summary>
	/// Mission 0 target score for the level, read once in Start; checkGameOver reads the same value
	/// again on every call.
	/// </summary>
	public int TargetScore=0;

	// Use this for initialization
	void Start () {
		// Order matters in Start. curLevel must be read before initLevelInstances fills NumPF, and
		// both NumPF and qHurdle must exist before initItems reads them. loadingComplete is set
		// last, so FixedUpdate stays idle until the pools are built.
		instance=this;
		// The array is larger than the ten named slots; slots that no level sets stay zero.
		int NUM_PREF=15;
		NumPF=new int[NUM_PREF];

		curLevel=GameDB.instance.getCurLevel();

		initLevelInstances(curLevel);

		qHurdle=new QueueHurdles[numQueueHurdles];
		for(int i=0;i<numQueueHurdles;i++)
		{
			qHurdle[i]=new QueueHurdles();
		}
		initItems();
		startMainSM=true;
		loadingComplete=true;

		TargetScore=GameDB.instance.getMissionTargetScore(curLevel,0);
print("2curr leve="+curLevel+" tar="+TargetScore);
	}

	void Update () {
	}

	/// <summary>
	/// For each pool this spawns a parent, then NumPF[i] copies of each prefab i, all inactive at
	/// posStart and parented to that pool. count_down advances only after a prefab that spawned at
	/// least one item, so prefabs with a zero count leave no gap. Example for level 1, where slots
	/// 2, 3 and 6 have a count of 1: the blue, green and crab prefabs become Hurdles 0, 1 and 2,
	/// each holding its item at index 0.
	/// </summary>
	void initItems()
	{
		int count_down=0;
		for(int ii=0;ii<numQueueHurdles;ii++)
		{
			count_down=0;
			// intantiate parent queue and assign it to hurdle parent
			GameObject parentObj=(GameObject)Instantiate(spawn_Prefab, posStart, Quaternion.identity);
			parentObj.name="ParentObj["+ii+"]";
			qHurdle[ii].parentObj=parentObj;
			for(int i=0;i<items_Prefab.Count;i++)
			{
				int cnt=NumPF[i];
				for(int j=0;j<cnt;j++)
				{
					GameObject obj=(GameObject)Instantiate(items_Prefab [i], posStart, Quaternion.identity);
					obj.name="Item["+ii+"]["+count_down+"]["+j+"]";
					Item item=obj.GetComponent<Item>();
					item.itemID=i;
					// The item is detached, placed and then parented. Unity's parent setter keeps
					// world position, so the item stays at posStart under the parent.
					item.transform.parent=null;
					item.transform.position=posStart;
					item.itemActive=false;
					// A Hurdle is appended for each item, while the item itself goes into
					// hurdle[count_down]. With counts of at most 1, as in every level table below,
					// the two line up one to one.
					qHurdle[ii].hurdle.Add(new Hurdle());
					qHurdle[ii].hurdle[count_down].itemObj.Add (item);
					qHurdle[ii].hurdle[count_down].itemObj[j].transform.parent=qHurdle[ii].parentObj.transform;
				}
				if(cnt!=0)
					count_down=count_down+1;
			}
		}

	}

	/// <summary>
	/// Sets NumPF slots 0 to 9 to 0 or 1 for levels 1 to 12, and the shark slot is 0 in every
	/// level. Any other level leaves all counts at zero, so initItems spawns no items. Example for
	/// level 5: the light green, green, yellow, red, crab and poison fish slots get one instance
	/// each.
	/// </summary>
	void initLevelInstances(int curlevel)
	{
		switch(curlevel)
		{
		case 1:
			NumPF[PF.ltgreen_fish]=0;
			NumPF[PF.orange_fish]=0;
			NumPF[PF.blue_fish]=1;
			NumPF[PF.green_fish]=1;
			NumPF[PF.yellow_fish]=0;
			NumPF[PF.red_fish]=0;
			NumPF[PF.crab]=1;
			NumPF[PF.octopus]=0;
			NumPF[PF.poison_fish]=0;
			NumPF[PF.shark]=0;
		
			break;
		case 2:
			NumPF[PF.ltgreen_fish]=0;
			NumPF[PF.orange_fish]=0;
			NumPF[PF.blue_fish]=1;
			NumPF[PF.green_fish]=1;

			NumPF[PF.yellow_fish]=0;
			NumPF[PF.red_fish]=1;
			NumPF[PF.crab]=1;
			NumPF[PF.octopus]=0;
			NumPF[PF.poison_fish]=0;
			NumPF[PF.shark]=0;
			break;
		case 3:

			NumPF[PF.ltgreen_fish]=0;
			NumPF[PF.orange_fish]=1;
			NumPF[PF.blue_fish]=1;
			NumPF[PF.green_fish]=1;

			NumPF[PF.yellow_fish]=0;
			NumPF[PF.red_fish]=1;
			NumPF[PF.crab]=1;
			NumPF[PF.octopus]=0;
			NumPF[PF.poison_fish]=0;
			NumPF[PF.shark]=0;
			break;
		case 4:
			NumPF[PF.ltgreen_fish]=0;
			NumPF[PF.orange_fish]=0;
			NumPF[PF.blue_fish]=1;
			NumPF[PF.green_fish]=1;

			NumPF[PF.yellow_fish]=1;
			NumPF[PF.red_fish]=1;
			NumPF[PF.crab]=1;
			NumPF[PF.octopus]=0;
			NumPF[PF.poison_fish]=0;
			NumPF[PF.shark]=0;
			break;
		case 5:
			NumPF[PF.ltgreen_fish]=1;
			NumPF[PF.orange_fish]=0;
			NumPF[PF.blue_fish]=0;
			NumPF[PF.green_fish]=1;

			NumPF[PF.yellow_fish]=1;
			NumPF[PF.red_fish]=1;
			NumPF[PF.crab]=1;
			NumPF[PF.octopus]=0;
			NumPF[PF.poison_fish]=1;
			NumPF[PF.shark]=0;
			break;
		case 6:
			NumPF[PF.ltgreen_fish]=1;
			NumPF[PF.orange_fish]=1;
			NumPF[PF.blue_fish]=1;
			NumPF[PF.green_fish]=0;

			NumPF[PF.yellow_fish]=1;
			NumPF[PF.red_fish]=1;
			NumPF[PF.crab]=1;
			NumPF[PF.octopus]=0;
			NumPF[PF.poison_fish]=1;
			NumPF[PF.shark]=0;
			break;
		case 7:
			NumPF[PF.ltgreen_fish]=0;
			NumPF[PF.orange_fish]=1;
			NumPF[PF.blue_fish]=1;
			NumPF[PF.green_fish]=1;

			NumPF[PF.yellow_fish]=1;
			NumPF[PF.red_fish]=1;
			NumPF[PF.crab]=0;
			NumPF[PF.octopus]=1;
			NumPF[PF.poison_fish]=1;
			NumPF[PF.shark]=0;
			break;
		case 8:
			NumPF[PF.ltgreen_fish]=1;
			NumPF[PF.orange_fish]=1;
			NumPF[PF.blue_fish]=0;
			NumPF[PF.green_fish]=1;
			NumPF[PF.yellow_fish]=1;

			NumPF[PF.red_fish]=0;
			NumPF[PF.crab]=1;
			NumPF[PF.octopus]=1;
			NumPF[PF.poison_fish]=1;
			NumPF[PF.shark]=0;
			break;
		case 9:
			NumPF[PF.ltgreen_fish]=1;
			NumPF[PF.orange_fish]=1;
			NumPF[PF.blue_fish]=1;
			NumPF[PF.green_fish]=1;
			NumPF[PF.yellow_fish]=0;

			NumPF[PF.red_fish]=1;
			NumPF[PF.crab]=1;
			NumPF[PF.octopus]=1;
			NumPF[PF.poison_fish]=0;
			NumPF[PF.shark]=0;
			break;
		case 10:
			NumPF[PF.ltgreen_fish]=1;
			NumPF[PF.orange_fish]=1;
			NumPF[PF.blue_fish]=1;
			NumPF[PF.green_fish]=0;
			NumPF[PF.yellow_fish]=1;

			NumPF[PF.red_fish]=1;
			NumPF[PF.crab]=1;
			NumPF[PF.octopus]=1;
			NumPF[PF.poison_fish]=0;
			NumPF[PF.shark]=0;
			break;
		case 11:
			NumPF[PF.ltgreen_fish]=1;
			NumPF[PF.orange_fish]=1;
			NumPF[PF.blue_fish]=1;
			NumPF[PF.green_fish]=0;
			NumPF[PF.yellow_fish]=1;

			NumPF[PF.red_fish]=0;
			NumPF[PF.crab]=1;
			NumPF[PF.octopus]=1;
			NumPF[PF.poison_fish]=1;
			NumPF[PF.shark]=0;
			break;
		case 12:
			NumPF[PF.ltgreen_fish]=1;
			NumPF[PF.orange_fish]=1;
			NumPF[PF.blue_fish]=1;
			NumPF[PF.green_fish]=1;

			NumPF[PF.yellow_fish]=1;
			NumPF[PF.red_fish]=1;
			NumPF[PF.crab]=1;
			NumPF[PF.octopus]=1;
			NumPF[PF.poison_fish]=1;
			NumPF[PF.shark]=0;
			break;
		}
	}

	/// <summary>
	/// The state machine runs before the timer, so a step that moves WAIT to GAMEOVER adds no time
	/// for that step.
	/// </summary>
	void FixedUpdate () {
		if(loadingComplete)
		{
			runMainSM();
			runTimer();
		}

	}

	/// <summary>
	/// IDLE moves to WAIT once startMainSM is set. WAIT handles reintroduction requests and asks
	/// checkGameOver on every step whether play has ended. INTRO waits for introItems to finish,
	/// and GAMEOVER and STARTAGAIN do nothing.
	/// </summary>
	void runMainSM()
	{
		switch(MAIN_STATE)
		{
		case IDLE:
			if(startMainSM)
			{
				MAIN_STATE=WAIT;
			}
			break;
		case WAIT:
			if(!startMainSM)
			{
				MAIN_STATE=IDLE;
			}
			else
			{
				if(startReIntro)
				{
					startReIntro=false;
					reIntroDone=false;
					// StopCoroutine by name stops an introItems that was also started by name, so
					// a new request restarts the pass instead of running two passes at once.
					StopCoroutine("introItems");
					StartCoroutine("introItems");
					MAIN_STATE=INTRO;
				}
			}
			// This runs on every WAIT step, even when the branch above has just moved to INTRO or
			// IDLE, so an ending overrides that move in the same step.
			if(checkGameOver())
			{
				// checkGameOver sets at most one of these two flags per call, and a loss is tested
				// first.
				if(gameOver)
				{
					GameUICtrl.instance.showGameOver();
				}
				else if(levelCleared)
				{
					GameUICtrl.instance.showLevelCleared(curLevel);
				}
				MAIN_STATE=GAMEOVER;
			}
			break;
		case INTRO:
			if(reIntroDone)
			{
				MAIN_STATE=WAIT;
			}
			else
			{
				MAIN_STATE=INTRO;
			}
			break;
		case GAMEOVER:
			break;
		case STARTAGAIN:
			break;
		}
	}

	/// <summary>
	/// Returns true when lives are at or below zero, which is a loss, or when the score has reached
	/// the mission 0 target, which is a clear. The life test comes first, so a step that reaches
	/// the target with no lives left counts as a loss. On a clear it unlocks the next level and
	/// stores the run's time as best time when the stored time is 0 or the new time is lower; for
	/// example, a stored 95 and a run of 80 stores 80. checkMissions runs whatever the result.
	/// </summary>
	bool checkGameOver()
	{
		bool retval=false;
		int score=GameDB.instance.getMissionTargetScore(curLevel,0);
		int oldTimeDur=0;
		if(GameAttribute.instance.getLife()<=0)
		{
			print ("Game over");
			retval=true;
			gameOver=true;
		}
		else if(GameAttribute.instance.getScore()>=score)
		{
			GameDB.instance.setLevel(curLevel+1,"true");
			oldTimeDur=GameDB.instance.getBestTime(curLevel);
			// A stored best time of 0 is taken to mean there is no record yet.
			if(oldTimeDur ==0)
			{
				GameDB.instance.setBestTime(curLevel,(int)(GameAttribute.instance.getTimeDur()));
			}
			else
			{
				if(GameAttribute.instance.getTimeDur()<oldTimeDur)
					GameDB.instance.setBestTime(curLevel,(int)(GameAttribute.instance.getTimeDur()));
			}
			retval=true;
			levelCleared=true;
		}
		// Because this runs on each check, mission status and stars are written to GameDB on every
		// WAIT step, not only when play ends.
		numCompleted=checkMissions();
		return retval;
	}

	/// <summary>
	/// Evaluates the current level's missions, saves newly met ones in GameDB as the string "true",
	/// and sets starsWon and the stored star count. A mission already stored as "true" from an
	/// earlier play counts as met without being tested again. Levels 1 to 6 have one score mission,
	/// levels 7 to 9 add a fish-run mission limited to a timeDur of 30, and levels 10 to 12 have
	/// three missions with no time limit. Levels outside 1 to 12 return 0 and change nothing.
	/// </summary>
	int checkMissions()
	{
		int numcompleted=0;
		int score=0;
		bool mission0=false,mission1=false,mission2=false;
		retCnt=0;
		switch(curLevel)
		{
		case 1:
			if( GameDB.instance.getMissionSts(curLevel,0)== "true")
			{
				mission0=true;
			}
			else
			{
				score=GameDB.instance.getMissionTargetScore(curLevel,0);
				if( GameAttribute.instance.getScore()>=score)
				{
					GameDB.instance.setMissionSts(curLevel,0,"true");
					mission0=true;
					print ("mission0 cleared");
				}
			}
			// Stars come from timeDur bands. Below 60 gives 3 with at least 3 lives, or 2
			// otherwise; below 75 gives 2; below 100 gives 1. At 100 or more no star is set or
			// stored, though the mission still counts. Example: a timeDur of 70 gives 2 stars.
			if(mission0)
			{
				if(GameAttribute.instance.timeDur<60)
				{
					if(GameUICtrl.instance.numLifes>=3)
					{
						GameUICtrl.instance.starsWon=3;
						// A higher stored star count is never lowered.
						if(GameDB.instance.getStars(1)<3)
						{
							GameDB.instance.setStars(1,3);
						}
					}
					else
					{
						GameUICtrl.instance.starsWon=2;
						if(GameDB.instance.getStars(1)<2)
						{
							GameDB.instance.setStars(1,2);
						}
					}
				}
				else if(GameAttribute.instance.timeDur<75)
				{
					GameUICtrl.instance.starsWon=2;
					if(GameDB.instance.getStars(1)<2)
					{
						GameDB.instance.setStars(1,2);
					}
				}
				else if(GameAttribute.instance.timeDur<100)
				{
					GameUICtrl.instance.starsWon=1;
					if(GameDB.instance.getStars(1)<1)
					{
						GameDB.instance.setStars(1,1);
					}
				}
				// Levels 1 to 6 report a count only when mission 0 is met; otherwise
				// setNumMissionsCleared is not called and retCnt stays 0.
				numcompleted=1;
				retCnt=numcompleted;
				GameAttribute.instance.setNumMissionsCleared(numcompleted);
			}
			break;
		case 2:
			if(GameDB.instance.getMissionSts(curLevel,0)== "true")
			{
				mission0=true;
			}
			else
			{
				score=GameDB.instance.getMissionTargetScore(curLevel,0);
				if( GameAttribute.instance.getScore()>=score)
				{
					GameDB.instance.setMissionSts(curLevel,0,"true");
					mission0=true;
					print ("mission0 cleared");
				}
			}
			// Same pattern as level 1, with bands of 80, 100 and 300; levels 3 to 6 repeat it with
			// their own bands.
			if(mission0)
			{
				if(GameAttribute.instance.timeDur<80)
				{
					if(GameUICtrl.instance.numLifes>=3)
					{
						GameUICtrl.instance.starsWon=3;
						if(GameDB.instance.getStars(2)<3)
						{
							GameDB.instance.setStars(2,3);
						}
					}
					else
					{
						GameUICtrl.instance.starsWon=2;
						if(GameDB.instance.getStars(2)<2)
						{
							GameDB.instance.setStars(2,2);
						}
					}
				}
				else if(GameAttribute.instance.timeDur<100)
				{
					GameUICtrl.instance.starsWon=2;
					if(GameDB.instance.getStars(2)<2)
					{
						GameDB.instance.setStars(2,2);
					}
				}
				else if(GameAttribute.instance.timeDur<300)
				{
					GameUICtrl.instance.starsWon=1;
					if(GameDB.instance.getStars(2)<1)
					{
						GameDB.instance.setStars(2,1);
					}
				}
				numcompleted=1;
				retCnt=numcompleted;
				GameAttribute.instance.setNumMissionsCleared(numcompleted);
			}
			break;
		case 3:
			if(GameDB.instance.getMissionSts(curLevel,0)== "true")
			{
				mission0=true;
			}
			else
			{
				score=GameDB.instance.getMissionTargetScore(curLevel,0);
				if( GameAttribute.instance.getScore()>=score)
				{
					GameDB.instance.setMissionSts(curLevel,0,"true");
					mission0=true;
					print ("mission0 cleared");
				}
			}
			if(mission0)
			{
				if(GameAttribute.instance.timeDur<90)
				{
					if(GameUICtrl.instance.numLifes>=3)
					{
						GameUICtrl.instance.starsWon=3;
						if(GameDB.instance.getStars(3)<3)
						{
							GameDB.instance.setStars(3,3);
						}
					}
					else
					{
						GameUICtrl.instance.starsWon=2;
						if(GameDB.instance.getStars(3)<2)
						{
							GameDB.instance.setStars(3,2);
						}
					}
				}
				else if(GameAttribute.instance.timeDur<110)
				{
					GameUICtrl.instance.starsWon=2;
					if(GameDB.instance.getStars(3)<2)
					{
						GameDB.instance.setStars(3,2);
					}
				}
				else if(GameAttribute.instance.timeDur<300)
				{
					GameUICtrl.instance.starsWon=1;
					if(GameDB.instance.getStars(3)<1)
					{
						GameDB.instance.setStars(3,1);
					}
				}
				numcompleted=1;
				retCnt=numcompleted;
				GameAttribute.instance.setNumMissionsCleared(numcompleted);
			}
			break;
		case 4:
			if(GameDB.instance.getMissionSts(curLevel,0)== "true")
			{
				mission0=true;
			}
			else
			{
				score=GameDB.instance.getMissionTargetScore(curLevel,0);
				if( GameAttribute.instance.getScore()>=score)
				{
					GameDB.instance.setMissionSts(curLevel,0,"true");
					mission0=true;
					print ("mission0 cleared");
				}
			}
			if(mission0)
			{
				if(GameAttribute.instance.timeDur<100)
				{
					if(GameUICtrl.instance.numLifes>=3)
					{
						GameUICtrl.instance.starsWon=3;
						if(GameDB.instance.getStars(4)<3)
						{
							GameDB.instance.setStars(4,3);
						}
					}
					else
					{
						GameUICtrl.instance.starsWon=2;
						if(GameDB.instance.getStars(4)<2)
						{
							GameDB.instance.setStars(4,2);
						}
					}
				}
				else if(GameAttribute.instance.timeDur<120)
				{
					GameUICtrl.instance.starsWon=2;
					if(GameDB.instance.getStars(4)<2)
					{
						GameDB.instance.setStars(4,2);
					}
				}
				else if(GameAttribute.instance.timeDur<320)
				{
					GameUICtrl.instance.starsWon=1;
					if(GameDB.instance.getStars(4)<1)
					{
						GameDB.instance.setStars(4,1);
					}
				}
				numcompleted=1;
				retCnt=numcompleted;
				GameAttribute.instance.setNumMissionsCleared(numcompleted);
			}
			break;

		case 5:
			if(GameDB.instance.getMissionSts(curLevel,0)== "true")
			{
				mission0=true;
			}
			else
			{
				score=GameDB.instance.getMissionTargetScore(curLevel,0);
				if( GameAttribute.instance.getScore()>=score)
				{
					GameDB.instance.setMissionSts(curLevel,0,"true");
					mission0=true;
					print ("mission0 cleared");
				}
			}
			if(mission0)
			{
				if(GameAttribute.instance.timeDur<120)
				{
					if(GameUICtrl.instance.numLifes>=3)
					{
						GameUICtrl.instance.starsWon=3;
						if(GameDB.instance.getStars(5)<3)
						{
							GameDB.instance.setStars(5,3);
						}
					}
					else
					{
						GameUICtrl.instance.starsWon=2;
						if(GameDB.instance.getStars(5)<2)
						{
							GameDB.instance.setStars(5,2);
						}
					}
				}
				else if(GameAttribute.instance.timeDur<160)
				{
					GameUICtrl.instance.starsWon=2;
					if(GameDB.instance.getStars(5)<2)
					{
						GameDB.instance.setStars(5,2);
					}
				}
				else if(GameAttribute.instance.timeDur<350)
				{
					GameUICtrl.instance.starsWon=1;
					if(GameDB.instance.getStars(5)<1)
					{
						GameDB.instance.setStars(5,1);
					}
				}
				numcompleted=1;
				retCnt=numcompleted;
				GameAttribute.instance.setNumMissionsCleared(numcompleted);
			}
			break;
		case 6:
			if(GameDB.instance.getMissionSts(curLevel,0)== "true")
			{
				mission0=true;
			}
			else
			{
				score=GameDB.instance.getMissionTargetScore(curLevel,0);
				if( GameAttribute.instance.getScore()>=score)
				{
					GameDB.instance.setMissionSts(curLevel,0,"true");
					mission0=true;
					print ("mission0 cleared");
				}
			}
			if(mission0)
			{
				if(GameAttribute.instance.timeDur<150)
				{
					if(GameUICtrl.instance.numLifes>=3)
					{
						GameUICtrl.instance.starsWon=3;
						if(GameDB.instance.getStars(6)<3)
						{
							GameDB.instance.setStars(6,3);
						}
					}
					else
					{
						GameUICtrl.instance.starsWon=2;
						if(GameDB.instance.getStars(6)<2)
						{
							GameDB.instance.setStars(6,2);
						}
					}
				}
				else if(GameAttribute.instance.timeDur<200)
				{
					GameUICtrl.instance.starsWon=2;
					if(GameDB.instance.getStars(6)<2)
					{
						GameDB.instance.setStars(6,2);
					}
				}
				else if(GameAttribute.instance.timeDur<400)
				{
					GameUICtrl.instance.starsWon=1;
					if(GameDB.instance.getStars(6)<1)
					{
						GameDB.instance.setStars(6,1);
					}
				}
				numcompleted=1;
				retCnt=numcompleted;
				GameAttribute.instance.setNumMissionsCleared(numcompleted);
			}
			break;
		case 7:
			if(GameDB.instance.getMissionSts(curLevel,0)== "true")
			{
				mission0=true;
			}
			else
			{
				score=GameDB.instance.getMissionTargetScore(curLevel,0);
				if( GameAttribute.instance.getScore()>=score)
				{
					GameDB.instance.setMissionSts(curLevel,0,"true");
					mission0=true;
					print ("mission0 cleared");
				}
			}

			if(GameDB.instance.getMissionSts(curLevel,1)== "true")
			{
				mission1=true;
			}
			else
			{
				score=GameDB.instance.getMissionTargetScore(curLevel,1);
				// Mission 1 needs the current green-fish run to reach its target while timeDur is
				// at most 30. Since this runs on every WAIT step, a run that reaches the target
				// even briefly within that time is stored as met.
				if(greenFishCount>= score && GameAttribute.instance.timeDur<=30)
				{
					GameDB.instance.setMissionSts(curLevel,1,"true");
					mission1=true;
					print ("mission1 cleared");
				}
			}
			if(mission0)
			{
				retCnt++;
			}
			if(mission1)
			{
				retCnt++;
			}
			// Stars follow the number of met missions. Both met gives 3 with at least 2 lives, or
			// 2 otherwise. One met gives 2 with at least 2 lives, or 1 otherwise. None leaves
			// stars untouched. Example: both missions met with 1 life left gives 2 stars.
			if(retCnt==2)
			{
				if(GameUICtrl.instance.numLifes>=2)
				{
					GameUICtrl.instance.starsWon=3;
					print ("2nd time entering to star sets(1if)");
					if(GameDB.instance.getStars(7)<3)
					{
						GameDB.instance.setStars(7,3);
					}
				}
				else
				{
					GameUICtrl.instance.starsWon=2;
					print ("2nd time entering to star sets(1else)");
					if(GameDB.instance.getStars(7)<2)
					{
						GameDB.instance.setStars(7,2);
					}
				}
			}
			if(retCnt==1)
			{
				if(GameUICtrl.instance.numLifes>=2)
				{
					
					GameUICtrl.instance.starsWon=2;
					print ("2nd time entering to star sets(2)");
					if(GameDB.instance.getStars(7)<2)
					{
						GameDB.instance.setStars(7,2);
					}
				}
				else
				{
					GameUICtrl.instance.starsWon=1;
					if(GameDB.instance.getStars(7)<1)
					{
						GameDB.instance.setStars(7,1);
					}
				}
			}
				// Unlike levels 1 to 6, levels 7 to 12 report the count even when it is 0.
				GameAttribute.instance.setNumMissionsCleared(retCnt);
			print ("retCntof level7"+retCnt);
			break;
		case 8:
			if(GameDB.instance.getMissionSts(curLevel,0)== "true")
			{
				mission0=true;
			}
			else
			{
				score=GameDB.instance.getMissionTargetScore(curLevel,0);
				if( GameAttribute.instance.getScore()>=score)
				{
					GameDB.instance.setMissionSts(curLevel,0,"true");
					mission0=true;
					print ("mission0 cleared");
				}
			}
			if(GameDB.instance.getMissionSts(curLevel,1)== "true")
			{
				mission1=true;
			}
			else
			{
				score=GameDB.instance.getMissionTargetScore(curLevel,1);
				// Level 7's rule applied to the yellow run, which countYellowFish builds from
				// GoldFish catches.
				if(yellowFishCount>= score && GameAttribute.instance.timeDur<=30)
				{
					GameDB.instance.setMissionSts(curLevel,1,"true");
					mission1=true;
					print ("mission1 cleared");
				}
			}
			if(mission0)
			{
				retCnt++;
			}
			if(mission1)
			{
				retCnt++;
			}

			if(retCnt==2)
			{
				if(GameUICtrl.instance.numLifes>=2)
				{
					GameUICtrl.instance.starsWon=3;
					if(GameDB.instance.getStars(8)<3)
					{
						GameDB.instance.setStars(8,3);
					}
				}
				else
				{
					GameUICtrl.instance.starsWon=2;
					if(GameDB.instance.getStars(8)<2)
					{
						GameDB.instance.setStars(8,2);
					}
				}
			}
			if(retCnt==1)
			{
				if(GameUICtrl.instance.numLifes>=2)
				{
					GameUICtrl.instance.starsWon=2;
					if(GameDB.instance.getStars(8)<2)
					{
						GameDB.instance.setStars(8,2);
					}
				}
				else
				{
					GameUICtrl.instance.starsWon=1;
					if(GameDB.instance.getStars(8)<1)
					{
						GameDB.instance.setStars(8,1);
					}
				}
			}
			GameAttribute.instance.setNumMissionsCleared(retCnt);
			print ("retCntof level8"+retCnt);
			break;
		case 9:
			if(GameDB.instance.getMissionSts(curLevel,0)== "true")
			{
				mission0=true;
			}
			else
			{
				score=GameDB.instance.getMissionTargetScore(curLevel,0);
				if( GameAttribute.instance.getScore()>=score)
				{
					GameDB.instance.setMissionSts(curLevel,0,"true");
					mission0=true;
					print ("mission0 cleared");
				}
			}
			if(GameDB.instance.getMissionSts(curLevel,1)== "true")
			{
				mission1=true;
			}
			else
			{
				score=GameDB.instance.getMissionTargetScore(curLevel,1);
				// Level 7's rule applied to the blue-fish run.
				if(blueFishCount>= score && GameAttribute.instance.timeDur<=30)
				{
					GameDB.instance.setMissionSts(curLevel,1,"true");
					mission1=true;
					print ("mission1 cleared");
				}
			}
			if(mission0)
			{
				retCnt++;
			}
			if(mission1)
			{
				retCnt++;
			}

			if(retCnt==2)
			{
				if(GameUICtrl.instance.numLifes>=2)
				{
					GameUICtrl.instance.starsWon=3;
					if(GameDB.instance.getStars(9)<3)
					{
						GameDB.instance.setStars(9,3);
					}
				}
				else
				{
					GameUICtrl.instance.starsWon=2;
					if(GameDB.instance.getStars(9)<2)
					{
						GameDB.instance.setStars(9,2);
					}
				}
			}
			if(retCnt==1)
			{
				if(GameUICtrl.instance.numLifes>=2)
				{
					GameUICtrl.instance.starsWon=2;
					if(GameDB.instance.getStars(9)<2)
					{
						GameDB.instance.setStars(9,2);
					}
				}
				else if(retCnt==1)
				{
					GameUICtrl.instance.starsWon=1;
					if(GameDB.instance.getStars(9)<1)
					{
						GameDB.instance.setStars(9,1);
					}
				}
			}
			GameAttribute.instance.setNumMissionsCleared(retCnt);
			break;
			case 10:
			if(GameDB.instance.getMissionSts(curLevel,0)== "true")
			{
				mission0=true;
			}
			else
			{
				score=GameDB.instance.getMissionTargetScore(curLevel,0);
				if( GameAttribute.instance.getScore()>=score)
				{
					GameDB.instance.setMissionSts(curLevel,0,"true");
					mission0=true;
					print ("mission0 cleared");
				}
			}
			if(GameDB.instance.getMissionSts(curLevel,1)== "true")
			{
				mission1=true;
			}
			else
			{
				score=GameDB.instance.getMissionTargetScore(curLevel,1);
				// From level 10 on, the fish missions have no time limit.
				if(blueFishCount>= score)
				{
					GameDB.instance.setMissionSts(curLevel,1,"true");
					mission1=true;
					print ("mission1 cleared");
				}
			}
			if(GameDB.instance.getMissionSts(curLevel,2)== "true")
			{
				mission2=true;
			}
			else
			{
				score=GameDB.instance.getMissionTargetScore(curLevel,2);
				if(greenFishCount>= score)
				{
					GameDB.instance.setMissionSts(curLevel,2,"true");
					mission2=true;
					print ("mission2 cleared");
				}
			}
			if(mission0)
			{
				retCnt++;
			}
			if(mission1)
			{
				retCnt++;
			}
			if(mission2)
			{
				retCnt++;
			}
			// One met mission stores 1 star directly, without comparing it with the stored count.
			// Two met store 2 if that is higher. All three give 3 with at least 2 lives, or 2
			// otherwise.
			if(retCnt==1)
			{
				GameUICtrl.instance.starsWon=1;
				GameDB.instance.setStars(10,1);
			}
			else if(retCnt==2)
			{
				GameUICtrl.instance.starsWon=2;
				if(GameDB.instance.getStars(10)<2)
				{
					GameDB.instance.setStars(10,2);
				}
			}
			else if(retCnt==3)
			{
				if(GameUICtrl.instance.numLifes>=2)
				{
					GameUICtrl.instance.starsWon=3;
					if(GameDB.instance.getStars(10)<3)
					{
						GameDB.instance.setStars(10,3);
					}
				}
				else
				{
					GameUICtrl.instance.starsWon=2;
					if(GameDB.instance.getStars(10)<2)
					{
						GameDB.instance.setStars(10,2);
					}
				}
			}
			GameAttribute.instance.setNumMissionsCleared(retCnt);
			break;
			case 11:
			if(GameDB.instance.getMissionSts(curLevel,0)== "true")
			{
				mission0=true;
			}
			else
			{
				score=GameDB.instance.getMissionTargetScore(curLevel,0);
				if( GameAttribute.instance.getScore()>=score)
				{
					GameDB.instance.setMissionSts(curLevel,0,"true");
					mission0=true;
					print ("mission0 cleared");
				}
			}
			if(GameDB.instance.getMissionSts(curLevel,1)== "true")
			{
				mission1=true;
			}
			else
			{
				score=GameDB.instance.getMissionTargetScore(curLevel,1);
				// Level 11 uses the yellow and blue runs for missions 1 and 2; level 12 uses the
				// green and orange runs.
				if(yellowFishCount>= score)
				{
					GameDB.instance.setMissionSts(curLevel,1,"true");
					mission1=true;
					print ("mission1 cleared");
				}
			}
			if(GameDB.instance.getMissionSts(curLevel,2)== "true")
			{
				mission2=true;
			}
			else
			{
				score=GameDB.instance.getMissionTargetScore(curLevel,2);
				if(blueFishCount>= score)
				{
					GameDB.instance.setMissionSts(curLevel,2,"true");
					mission2=true;
					print ("mission2 cleared");
				}
			}
			if(mission0)
			{
				retCnt++;
			}
			if(mission1)
			{
				retCnt++;
			}
			if(mission2)
			{
				retCnt++;
			}
			if(retCnt==1)
			{
				GameUICtrl.instance.starsWon=1;
				GameDB.instance.setStars(11,1);
			}
			else if(retCnt==2)
			{
				GameUICtrl.instance.starsWon=2;
				if(GameDB.instance.getStars(11)<2)
				{
					GameDB.instance.setStars(11,2);
				}
			}
			else if(retCnt==3)
			{
				if(GameUICtrl.instance.numLifes>=2)
				{
					GameUICtrl.instance.starsWon=3;
					if(GameDB.instance.getStars(11)<3)
					{
						GameDB.instance.setStars(11,3);
					}
				}
				else
				{
					GameUICtrl.instance.starsWon=2;
					if(GameDB.instance.getStars(11)<2)
					{
						GameDB.instance.setStars(11,2);
					}
				}
			}
			GameAttribute.instance.setNumMissionsCleared(retCnt);
			break;
			case 12:
			if(GameDB.instance.getMissionSts(curLevel,0)== "true")
			{
				mission0=true;
			}
			else
			{
				score=GameDB.instance.getMissionTargetScore(curLevel,0);
				if( GameAttribute.instance.getScore()>=score)
				{
					GameDB.instance.setMissionSts(curLevel,0,"true");
					mission0=true;
					print ("mission0 cleared");
				}
			}
			if(GameDB.instance.getMissionSts(curLevel,1)== "true")
			{
				mission1=true;
			}
			else
			{
				score=GameDB.instance.getMissionTargetScore(curLevel,1);
				if(greenFishCount>= score)
				{
					GameDB.instance.setMissionSts(curLevel,1,"true");
					mission1=true;
					print ("mission1 cleared");
				}
			}
			if(GameDB.instance.getMissionSts(curLevel,2)== "true")
			{
				mission2=true;
			}
			else
			{
				score=GameDB.instance.getMissionTargetScore(curLevel,2);
				if(orangeFishCount>= score)
				{
					GameDB.instance.setMissionSts(curLevel,2,"true");
					mission2=true;
					print ("mission2 cleared");
				}
			}
			if(mission0)
			{
				retCnt++;
			}
			if(mission1)
			{
				retCnt++;
			}
			if(mission2)
			{
				retCnt++;
			}
			if(retCnt==1)
			{
				GameUICtrl.instance.starsWon=1;
				GameDB.instance.setStars(12,1);
			}
			else if(retCnt==2)
			{
				GameUICtrl.instance.starsWon=2;
				if(GameDB.instance.getStars(12)<2)
				{
					GameDB.instance.setStars(12,2);
				}
			}
			else if(retCnt==3)
			{
				if(GameUICtrl.instance.numLifes>=2)
				{
					GameUICtrl.instance.starsWon=3;
					if(GameDB.instance.getStars(12)<3)
					{
						GameDB.instance.setStars(12,3);
					}
				}
				else
				{
					GameUICtrl.instance.starsWon=2;
					if(GameDB.instance.getStars(12)<2)
					{
						GameDB.instance.setStars(12,2);
					}
				}
			}
			GameAttribute.instance.setNumMissionsCleared(retCnt);
			break;

		}
		return retCnt;
	}

	/// <summary>
	/// Passes 1 to addTimeDur on each fixed step spent in WAIT or INTRO while the game is not
	/// paused. The star bands and best times read that time, and IDLE and GAMEOVER leave it frozen.
	/// </summary>
	void runTimer()
	{
		if(GameAttribute.instance.getPause())
		{
			return;
		}
		if(MAIN_STATE==WAIT || MAIN_STATE==INTRO)
		{
			GameAttribute.instance.addTimeDur(1);
		}
	}

	/// <summary>
	/// Walks the pools in the same order as initItems, so hurdle[count_down].itemObj[j] reaches the
	/// item initItems stored there. It calls reIntroduce on each item whose itemActive is false,
	/// then waits one frame before setting reIntroDone. The INTRO state returns to WAIT on the
	/// first fixed step after that.
	/// </summary>
	IEnumerator introItems()
	{
		
		int count_down=0;
		for(int ii=0;ii<numQueueHurdles;ii++)
		{
			count_down=0;
			for(int i=0;i<items_Prefab.Count;i++)
			{
				int cnt=NumPF[i];
				for(int j=0;j<cnt;j++)
				{
					if(!(qHurdle[ii].hurdle[count_down].itemObj[j].itemActive))
					{
						qHurdle[ii].hurdle[count_down].itemObj[j].reIntroduce();
					}
				}
				if(cnt!=0)
					count_down=count_down+1;

			}
		}
		// yield return 0 resumes the coroutine on the next frame.
		yield return 0;
		reIntroDone=true;

	}

	/// <summary>
	/// Sends each catch to the run counters that the current level's missions read: green on 7,
	/// yellow on 8, blue on 9, blue and green on 10, blue and yellow on 11, and orange and green on
	/// 12. On other levels nothing is counted, and curType and preType are not updated.
	/// </summary>
	public void countCollisionFish(Item.TypeItem type)
	{
		// The two counters on a two-counter level run one after the other on the same catch; curType
		// is put back between them, so the second sees the same previous catch as the first.
		if(curLevel==10)
		{
			countBlueFish(type);
			curType=preType;
			countGreenFish(type);
		}
		if(curLevel==11)
		{
			countBlueFish(type);
			curType=preType;
			countYellowFish(type);
		}
		if(curLevel==12)
		{
			countOrangeFish(type);
			curType=preType;
			countGreenFish(type);
		}
		if(curLevel==7)
		{
			countGreenFish(type);
		}
		if(curLevel==8)
		{
			countYellowFish(type);
		}
		if(curLevel==9)
		{
			countBlueFish(type);
		}
			
	}
	/// <summary>
	/// Adds one for each green catch. A catch of another type resets the run to 0 when the run is
	/// at least 1 and this catch's type differs from the previous catch. Example: green, green,
	/// crab gives 1, 2, then 0, and a green after that starts again at 1.
	/// </summary>
	public void countGreenFish(Item.TypeItem type)
	{
		// preType and curType are shared by all four counters; each call moves them on by one catch.
		preType=curType;
		curType=type;
		if(curType==Item.TypeItem.GreenFish)
		{
			greenFishCount=greenFishCount+1;
		}
		else if(greenFishCount>=1 && curType!=preType)
		{
			greenFishCount=0;
		}
	}
	/// <summary>
	/// Same rule as countGreenFish, applied to BlueFish catches.
	/// </summary>
	public void countBlueFish(Item.TypeItem type)
	{
		preType=curType;
		curType=type;
		if(curType==Item.TypeItem.BlueFish)
		{
			blueFishCount=blueFishCount+1;
		}
		else if(blueFishCount>=1 && curType!=preType)
		{
			blueFishCount=0;
		}
	}
	/// <summary>
	/// Same rule as countGreenFish; yellowFishCount counts catches of Item.TypeItem.GoldFish.
	/// </summary>
	public void countYellowFish(Item.TypeItem type)
	{
		preType=curType;
		curType=type;
		if(curType==Item.TypeItem.GoldFish)
		{
			yellowFishCount=yellowFishCount+1;
		}
		else if(yellowFishCount>=1 && curType!=preType)
		{
			yellowFishCount=0;
		}
	}
	/// <summary>
	/// Same rule as countGreenFish, applied to OrangeFish catches.
	/// </summary>
	public void countOrangeFish(Item.TypeItem type)
	{
		preType=curType;
		curType=type;
		if(curType==Item.TypeItem.OrangeFish)
		{
			orangeFishCount=orangeFishCount+1;
		}
		else if(orangeFishCount>=1 && curType!=preType)
		{
			orangeFishCount=0;
		}
	}
}
