/*
 * Draws a line from origin to destination and fires its end like a hook. While the controller's
 * input is held and the target lies below the line end, Update rotates destinationStatic around
 * origin to aim at the target. On release, MoveArrow sends the end out with growing speed until it
 * leaves bounds or checkArrowCollision flags a hit, then eases it back to the aimed rest point. A
 * Spine wheel animation plays forward on the way out and mirrored on the way back.
 */
using System.Collections;
using UnityEngine;
using Spine;
using Spine.Unity;


public class Linedraw : MonoBehaviour {
	
	public static Linedraw instance;

	private LineRenderer lineRenderer;
	public Transform origin;
	public Transform destination;
	public Transform destinationStatic;

	public GameObject wheel;

	Vector3 p;
	Vector3 a;
	Vector3 p0;
	Vector3 p1;
	Vector3 dir;
	Vector3 diff;

	public float lineDrawSpeed = 6;
	float dist;
	float speedMove = 20;
	float angTar;
	float angEnd;

	bool linedraw = true;
	bool preActInput;
	bool curActInput;
	bool arrowMoveOn;
	bool collisionDetected;
	bool arrowMoveFwdOn;

	SkeletonAnimation skeletonAnimation;

	void Start () {
		instance = this;
		lineRenderer = GetComponent<LineRenderer>();
		lineRenderer.SetPosition(0, origin.position);
		lineRenderer.SetWidth(2, 2);
		dist = Vector3.Distance(origin.position, destination.position);

		lineRenderer.SetPosition(1, destination.position);

		skeletonAnimation = wheel.GetComponent<SkeletonAnimation>();
	}

	void Update () {
		linedraw = GameUICtrl.instance.lineDraw;

		// Keeping last frame's input makes the release edge detectable.
		preActInput = curActInput;
		curActInput = Controller.instance.activeInput;
		if (curActInput) {
			if (Controller.instance.target.y < destination.position.y) {
				lineRenderer.SetPosition (1, destination.position);
				p0 = origin.position;
				p1 = Controller.instance.target;
				p0.z = 0;
				p1.z = 0;
				// dir points from the target back to origin, so MoveArrow translates by -dir to
				// head toward the target.
				dir = (p0 - p1).normalized;
				dir.z = 0;

				//target
				angTar = Controller.instance.GetAngle (p0, p1);
				// Angles below zero get 360 added and others get 180 added; for example, -30
				// becomes 330 and 30 becomes 210.
				if (angTar < 0) {
					angTar = 360 + angTar;
				} else {
					angTar = 180 + angTar;
				}

				//static
				p1 = destinationStatic.position;
				p1.z = 0;
				angEnd = Controller.instance.GetAngle (p0, p1);
				if (angEnd < 0) {
					angEnd = 360 + angEnd;
				} else {
					angEnd = 180 + angEnd;
				}

				//update dest position
				float ang = angTar - angEnd;
				p = destinationStatic.position - origin.position;
				p = Quaternion.Euler (new Vector3 (0, 0, ang)) * p;
				destinationStatic.position = p + origin.position;
				destination.position = destinationStatic.position;
				p = destination.eulerAngles;
				p.z = angTar - 270;
			}
		}
		if (preActInput && !curActInput) {	//input done			
			StartMoveArrow (dir);
		}
	}

	void StartMoveArrow(Vector3 dir)
	{				
			StopCoroutine ("MoveArrow");
			StartCoroutine ("MoveArrow", dir);
	}

	/// <summary>
	/// True only during the outward leg; setting collisionDetected ends that leg on its next check.
	/// </summary>
	public bool checkArrowCollision()
	{
		if (arrowMoveFwdOn == true) {
			if (arrowMoveOn == true)
				collisionDetected = true;
			return true;
		}
		return false;
	}

	IEnumerator MoveArrow(Vector3 dir)
	{
		Vector3 src = destinationStatic.position;
		
		bool en = true;
		float speed = speedMove;

		arrowMoveOn = true;
		arrowMoveFwdOn = true;
		startWheelAnimFwd ();

		// Speed grows 15% per frame (20, 23, 26.45…). The leg stops at y < -150, |x| > 80, on a
		// hit, or when lineDraw goes false.
		while (en && linedraw) {
			destination.Translate (dir * (-speed) * Time.deltaTime);
			lineRenderer.SetPosition (1, destination.position);
			speed *= 1.15f;

			Vector3 p0 = destination.position;
			if (p0.y < -150 || p0.x > 80 || p0.x < -80 || collisionDetected == true) {
				collisionDetected = false;				
				en = false;
			}
			yield return 0;
		}
		arrowMoveFwdOn = false;

		startWheelAnimRev ();

		en = true;

		while (en) {
			// The return leg moves 5 × deltaTime of the remaining distance per frame and ends
			// within 1 unit in y.
			destination.position = Vector3.Lerp(destination.position, src, 5 * Time.deltaTime);
			lineRenderer.SetPosition (1, destination.position);

			Vector3 p0 = destination.position;
			Vector3 diff = p0 - src;
			if (Mathf.Abs (diff.y) < 1f) {
				en = false;
			}
			yield return 0;
		}
		arrowMoveOn = false;
	}

	public bool isArrowMoveOn()
	{
		return arrowMoveFwdOn;
	}

	void startWheelAnimFwd()
	{		
		string animationName = "animation";
		// flipX picks forward or mirrored playback of the same non-looping animation.
		if (skeletonAnimation.skeleton.flipX == true) {		//rev->fwd			 
			skeletonAnimation.skeleton.flipX = false;	
		}
		skeletonAnimation.state.SetAnimation (0, animationName, false);
	}

	void startWheelAnimRev()
	{		
		string animationName = "animation";
		if (skeletonAnimation.skeleton.flipX == false) {	//fwd->rev			 
			skeletonAnimation.skeleton.flipX = true;		
		}
		skeletonAnimation.state.SetAnimation (0, animationName, false);
	}

	void stopWheelAnim()
	{
		string animationName = "animation";		
		skeletonAnimation.state.SetAnimation (0, animationName, true);
	}

	public void reset()
	{		
		// Clearing both flags prevents a false release edge.
		curActInput = false;
		preActInput = false;
	}
}
