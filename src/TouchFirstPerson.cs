/*
 * Drives a CharacterController from touches: a virtual stick on the left half, look on the right
 * half, and a jump button. Began touches hit-test the jump button first, otherwise they claim the
 * right or left finger role, and a left touch centres the stick graphics. Moved touches turn the
 * left finger's offset into a stick vector and the right finger's delta into look input. Ended or
 * Canceled touches release their role. After the loop, yaw turns the body, pitch turns
 * cameraPivot, and stick, gravity and jump velocities are summed and passed to Move.
 */
using System;

[Serializable]
public class TouchFirstPerson : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform cameraPivot;
	public float speed;
	private UnityEngine.Transform thisTransform;
	private UnityEngine.CharacterController character;
	private UnityEngine.Vector3 cameraVelocity;
	private UnityEngine.Vector3 velocity;
	private bool canJump;
	public float movementOriginX;
	public float movementOriginY;
	/// <summary>
	/// Boxed finger IDs: Began assigns them, and Ended or Canceled sets them to -1 to release the
	/// role.
	/// </summary>
	public System.Object rightFingerID;
	public System.Object leftFingerID;
	public UnityEngine.Vector2 leftFingerCenter;
	public UnityEngine.Vector2 mDiff;
	/// <summary>
	/// Stick radius in pixels: a drag this far from leftFingerCenter gives full input.
	/// </summary>
	public int moveStickDiff;
	public UnityEngine.Vector2 leftFingerInput;
	public UnityEngine.Vector2 rightFingerInput;
	public UnityEngine.GUITexture moveOutline;
	public UnityEngine.GUITexture movePad;
	public UnityEngine.GUITexture jumpButton;
	public float rotationX;
	public float rotationY;
	public int minimumY;
	public int maximumY;
	/// <summary>
	/// Yaw at Start; rotationX is added to it, so turning is relative to the starting heading.
	/// </summary>
	public float originalRotation;
	public UnityEngine.Vector3 moveDirection;
	public bool jump;
	public bool doubleJump;
	public float jumpSpeed;
	/// <summary>
	/// Jump velocity carried across frames; gravity builds up in its y only while airborne.
	/// </summary>
	public UnityEngine.Vector3 velocityJ;
	public bool doubleJumpingEnabled;
	public bool jumpingEnabled;
	public TouchFirstPerson() : base()
	{
		this.speed = 4;
		this.canJump = true;
		this.moveStickDiff = 100;
		this.minimumY = -20;
		this.maximumY = 20;
		this.jumpSpeed = 25;
		this.doubleJumpingEnabled = true;
		this.jumpingEnabled = true;
	}
	public virtual void  Start()
	{
		this.thisTransform = ((UnityEngine.Transform)this.GetComponent(typeof(UnityEngine.Transform)));
		this.character = ((UnityEngine.CharacterController)this.GetComponent(typeof(UnityEngine.CharacterController)));
		this.originalRotation = this.transform.rotation.eulerAngles.y;
		// Parks pad and outline at (-1,-1), outside the 0-1 viewport range, until a left touch
		// places them.
		this.movePad.transform.position = new UnityEngine.Vector2(- 1, - 1);
		this.moveOutline.transform.position = new UnityEngine.Vector2(- 1, - 1);
		this.jump = false;
		this.doubleJump = false;
	}
	public virtual void  Update()
	{
		int i = 0;
		for (int x = UnityEngine.Input.touches.Length; i < x; i++)
		{
			float xPos;
			UnityEngine.Vector3 pos;
			float outlinePosX;
			UnityEngine.Vector3 outPos;
			float movePosX;
			UnityEngine.Vector3 movePos;
			if (UnityEngine.Input.touches[i].phase == UnityEngine.TouchPhase.Began)
			{
				// The jump button is tested first, so tapping it never claims either finger role.
				if (this.jumpButton.HitTest((UnityEngine.Vector3)UnityEngine.Input.touches[i].position))
				{
					this.jump = true;
				}
				else if ((UnityEngine.Input.touches[i].position.x >= UnityEngine.Screen.width / 2))
				{
					// A new touch replaces any earlier ID, so the latest finger on each half takes
					// the role.
					this.rightFingerID = UnityEngine.Input.touches[i].fingerId;
				}
				else
				{
					this.leftFingerID = UnityEngine.Input.touches[i].fingerId;
					this.leftFingerCenter = UnityEngine.Input.touches[i].position;
					// Outline and pad both start at the touch point in viewport units, e.g. x 200
					// on an 800 px screen gives 0.25.
					outlinePosX = UnityEngine.Input.touches[i].position.x / UnityEngine.Screen.width;
					pos = this.moveOutline.transform.position;
					pos.x = outlinePosX;
					this.moveOutline.transform.position = pos;
					float outlinePosY;
					outlinePosY = UnityEngine.Input.touches[i].position.y / UnityEngine.Screen.height;
					outPos = this.moveOutline.transform.position;
					outPos.y = outlinePosY;
					this.moveOutline.transform.position = outPos;
					movePosX = UnityEngine.Input.touches[i].position.x / UnityEngine.Screen.width;
					movePos = this.movePad.transform.position;
					movePos.x = movePosX;
					this.movePad.transform.position = movePos;
					float movePosY;
					movePosY = UnityEngine.Input.touches[i].position.y / UnityEngine.Screen.height;
					movePos = this.movePad.transform.position;
					movePos.y = movePosY;
					this.movePad.transform.position = movePos;
				}
			}
			else if (UnityEngine.Input.touches[i].phase == UnityEngine.TouchPhase.Moved)
			{
				// A left finger that drifts into the right half stops updating the stick but keeps
				// its last input.
				if ((UnityEngine.Input.touches[i].position.x >= UnityEngine.Screen.width / 2))
				{
				}
				else
				{
					if (object.Equals(leftFingerID, UnityEngine.Input.touches[i].fingerId))
					{
						this.mDiff = UnityEngine.Input.touches[i].position - this.leftFingerCenter;
						// Drag length as a percent of moveStickDiff, e.g. 150 px with radius 100
						// gives 150, capped to 100 below, so leftFingerInput never exceeds length
						// 1.
						float nowMDiff = this.mDiff.magnitude * 100 / this.moveStickDiff;
						if ((nowMDiff <= 100))
						{
						}
						else
						{
							nowMDiff = 100;
						}
						this.leftFingerInput = this.mDiff.normalized * nowMDiff / 100;
						// Pad position is the centre plus the capped offset on each axis, so it
						// stops at the stick radius, e.g. centre (200,300), full upward drag,
						// radius 100 on 800x600 gives (0.25, 0.667).
						xPos = this.leftFingerCenter.x / UnityEngine.Screen.width + this.mDiff.normalized.x * nowMDiff / 100 * this.moveStickDiff / UnityEngine.Screen.width;
						pos = this.movePad.transform.position;
						pos.x = xPos;
						this.movePad.transform.position = pos;
						float yPos;
						yPos = this.leftFingerCenter.y / ((float)UnityEngine.Screen.height) + this.mDiff.normalized.y * nowMDiff / 100 * ((float)this.moveStickDiff) / ((float)UnityEngine.Screen.height);
						pos = this.movePad.transform.position;
						pos.y = yPos;
						this.movePad.transform.position = pos;
					}
				}
				if ((UnityEngine.Input.touches[i].position.x >= UnityEngine.Screen.width / 2))
				{
					if (object.Equals(this.rightFingerID, UnityEngine.Input.touches[i].fingerId))
					{
						// Look delta scaled by smoothed frame time; it persists until the next
						// Moved event or release.
						this.rightFingerInput = UnityEngine.Input.touches[i].deltaPosition * UnityEngine.Time.smoothDeltaTime;
					}
				}
				else
				{
				}
			}
			else if (UnityEngine.Input.touches[i].phase == UnityEngine.TouchPhase.Ended || UnityEngine.Input.touches[i].phase == UnityEngine.TouchPhase.Canceled)
			{
				// Both checks run, so an ended touch clears whichever role holds its ID.
				if (object.Equals(UnityEngine.Input.touches[i].fingerId, this.leftFingerID))
				{
					// Release hides the stick and zeroes movement input.
					this.movePad.transform.position = new UnityEngine.Vector2(- 1, - 1);
					this.moveOutline.transform.position = new UnityEngine.Vector2(- 1, - 1);
					this.leftFingerID = -1;
					this.leftFingerInput = new UnityEngine.Vector2(0, 0);
				}
				if (object.Equals(UnityEngine.Input.touches[i].fingerId, this.rightFingerID))
				{
					this.rightFingerID = -1;
					this.rightFingerInput = new UnityEngine.Vector2(0, 0);
				}
			}
		}
		// Each frame adds 25 times the stored delta, e.g. 0.4 moves rotationY by 10 before the
		// -20..20 clamp.
		this.rotationX += this.rightFingerInput.x * 25;
		this.rotationY += this.rightFingerInput.y * 25;
		this.rotationY = UnityEngine.Mathf.Clamp(this.rotationY, this.minimumY, this.maximumY);
		// Yaw turns the whole body while pitch turns only cameraPivot, each slerping 10% toward
		// its target per frame.
		this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, UnityEngine.Quaternion.Euler(0, this.originalRotation + this.rotationX, 0), 0.1f);
		this.cameraPivot.localRotation = UnityEngine.Quaternion.Slerp(this.cameraPivot.localRotation, UnityEngine.Quaternion.Euler(this.cameraPivot.localRotation.x - this.rotationY, 0, 0), 0.1f);
		// Stick x maps to local right and stick y to local forward, then TransformDirection
		// converts them to world space.
		this.moveDirection = this.thisTransform.TransformDirection(new UnityEngine.Vector3(this.leftFingerInput.x, 0, this.leftFingerInput.y));
		this.moveDirection *= this.speed;
		// Full gravity is added every frame, grounded or not, on top of the gravity built up in
		// velocityJ.
		this.moveDirection += UnityEngine.Physics.gravity;
		if (this.character.isGrounded)
		{
			this.doubleJump = false;
			if (this.jump && this.jumpingEnabled)
			{
				// A jump keeps a third of the current velocity and sets y to jumpSpeed, e.g.
				// (6,0,0) gives (2,25,0).
				this.velocityJ = this.character.velocity / 3;
				this.velocityJ.y = this.jumpSpeed;
			}
			else
			{
				// Grounded frames without a jump clear any leftover air velocity.
				this.velocityJ = new UnityEngine.Vector3(0, 0, 0);
			}
		}
		else
		{
			// One extra jump is allowed in the air; landing resets doubleJump.
			if (!this.doubleJump && this.jump && this.doubleJumpingEnabled)
			{
				this.velocityJ = this.character.velocity / 3;
				this.velocityJ.y = this.jumpSpeed;
				this.doubleJump = true;
			}
			// With gravity y of -9.81 and a 0.02 s frame, y drops about 0.2 per airborne frame.
			this.velocityJ.y += UnityEngine.Physics.gravity.y * UnityEngine.Time.smoothDeltaTime;
		}
		moveDirection += this.velocityJ;
		// Move takes a displacement, so the summed velocity is scaled by smoothed frame time.
		this.character.Move(this.moveDirection * UnityEngine.Time.smoothDeltaTime);
		// Clearing jump makes each tap act in one frame only.
		this.jump = false;
	}
	public virtual void  Main()
	{
	}
}
