/*
 * Turns touches into a camera pitch and a jump velocity. A moving left-half touch whose ID matches
 * leftFingerID becomes a stick vector no longer than 1 and slides movePad sideways, while a moving
 * right-half touch matching rightFingerID sets the look delta. Touches in their Began phase are
 * skipped, so both IDs must already be set for input to count. After the loop, pitch is clamped
 * and smoothed, grounded state picks the jump velocity, and that velocity is added to
 * moveDirection.
 */
using System;

[Serializable]
public class TouchFPS : UnityEngine.MonoBehaviour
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
	/// Boxed finger IDs compared with object.Equals, so while null they match no touch.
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
	public float originalRotation;
	public UnityEngine.Vector3 moveDirection;
	public bool jump;
	public bool doubleJump;
	public float jumpSpeed;
	public UnityEngine.Vector3 velocityJ;
	public bool doubleJumpingEnabled;
	public bool jumpingEnabled;
	public TouchFPS() : base()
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
		// Parks pad and outline at (-1,-1), outside the 0-1 viewport range, so they are off
		// screen.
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
			if (UnityEngine.Input.touches[i].phase == UnityEngine.TouchPhase.Began)
			{
				continue;
			}
			else if (UnityEngine.Input.touches[i].phase == UnityEngine.TouchPhase.Moved)
			{
				float xPos;
				UnityEngine.Vector3 pos;
				if ((UnityEngine.Input.touches[i].position.x >= UnityEngine.Screen.width / 2))
				{
				}
				else
				{
					if (object.Equals(leftFingerID, UnityEngine.Input.touches[i].fingerId))
					{
						this.mDiff = UnityEngine.Input.touches[i].position - this.leftFingerCenter;
						// Drag length as a percent of moveStickDiff, e.g. 150 px with radius 100
						// gives 150, capped to 100 below, so leftFingerInput stays at length 1 or
						// less.
						float nowMDiff = this.mDiff.magnitude * 100 / this.moveStickDiff;
						if ((nowMDiff <= 100))
						{
						}
						else
						{
							nowMDiff = 100;
						}
						this.leftFingerInput = this.mDiff.normalized * nowMDiff / 100;
						// Pad x in viewport units is the centre plus the capped offset, e.g.
						// centre 200 px, full right drag, radius 100 on an 800 px screen gives
						// 0.25 + 0.125 = 0.375.
						xPos = this.leftFingerCenter.x / UnityEngine.Screen.width + this.mDiff.normalized.x * nowMDiff / 100 * this.moveStickDiff / UnityEngine.Screen.width;
						pos = this.movePad.transform.position;
						pos.x = xPos;
						this.movePad.transform.position = pos;
					}
				}
				if ((UnityEngine.Input.touches[i].position.x >= UnityEngine.Screen.width / 2))
				{
					if (object.Equals(this.rightFingerID, UnityEngine.Input.touches[i].fingerId))
					{
						this.rightFingerInput = UnityEngine.Input.touches[i].deltaPosition * UnityEngine.Time.smoothDeltaTime;
					}
				}
				else
				{
				}
			}
		}
		// Each frame adds 25 times the stored delta, e.g. 0.4 moves rotationY by 10 before the
		// -20..20 clamp.
		this.rotationX += this.rightFingerInput.x * 25;
		this.rotationY += this.rightFingerInput.y * 25;
		this.rotationY = UnityEngine.Mathf.Clamp(this.rotationY, this.minimumY, this.maximumY);
		// Only pitch is applied, slerping 10% toward the target each frame.
		this.cameraPivot.localRotation = UnityEngine.Quaternion.Slerp(this.cameraPivot.localRotation, UnityEngine.Quaternion.Euler(this.cameraPivot.localRotation.x - this.rotationY, 0, 0), 0.1f);
		if (this.character.isGrounded)
		{
			this.doubleJump = false;
			if (this.jump && this.jumpingEnabled)
			{
				// A jump keeps a third of the controller's velocity and sets y to jumpSpeed.
				this.velocityJ = this.character.velocity / 3;
				this.velocityJ.y = this.jumpSpeed;
			}
			else
			{
				this.velocityJ = new UnityEngine.Vector3(0, 0, 0);
			}
		}
		else
		{
			if (!this.doubleJump && this.jump && this.doubleJumpingEnabled)
			{
				this.velocityJ = this.character.velocity / 3;
				this.velocityJ.y = this.jumpSpeed;
				this.doubleJump = true;
			}
			// Gravity builds up in velocityJ only while airborne; grounded frames rebuild it.
			this.velocityJ.y += UnityEngine.Physics.gravity.y * UnityEngine.Time.smoothDeltaTime;
		}
		moveDirection += this.velocityJ;
		// Clearing jump makes each press act in one frame only.
		this.jump = false;
	}
	public virtual void  Main()
	{
	}
}
