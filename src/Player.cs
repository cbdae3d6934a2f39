/*
 * Player runner driven by a CharacterController: it publishes its x and the start and death flags
 * as statics that the other scripts read, and raises its forward speed as points grow.
 */
using UnityEngine;

[System.Serializable]
public class Player : MonoBehaviour
{
	public Animator animator;
	
	[Header("Controle do personagem ! ")]
	public float speed;
	
	public float speedM;
	
	public float jumpSpeed;
	
	public float gravity;
	
	public static bool morreu;
	
	public static bool comecar;
	
	public static float posx;
	
	private Vector3 moveDirection;
	
	public Player()
	{
		speed = 6f;
		speedM = 6f;
		jumpSpeed = 8f;
		gravity = 20f;
		moveDirection = Vector3.zero;
	}
	
	static Player()
	{
		morreu = false;
		comecar = false;
	}
	
	/// <summary>
	/// Statics survive scene reloads, so points and both flags are reset here each time play
	/// starts.
	/// </summary>
	public virtual void Start()
	{
		Pontos.pontos = 0;
		animator = GetComponent<Animator>();
		comecar = false;
		morreu = false;
		animator.SetFloat("morreu", 0);
	}
	
	public virtual void Update()
	{
		// The ranges overlap at their ends and later checks win, so 250 points gives speedM 10,
		// not 8.
		if (((Pontos.pontos >= 50) && (Pontos.pontos <= 250)))
		{
			speedM = 8;
		}
		
		if (((Pontos.pontos >= 250) && (Pontos.pontos <= 650)))
		{
			speedM = 10;
		}
		
		if (((Pontos.pontos >= 650) && (Pontos.pontos <= 1050)))
		{
			speedM = 15;
		}
		
		if (((Pontos.pontos >= 1050) && (Pontos.pontos <= 2050)))
		{
			speedM = 18;
		}
		
		posx = transform.position.x;
		Debug.Log((string.Empty + moveDirection.x));
		CharacterController controller = GetComponent<CharacterController>();
		if (controller.isGrounded)
		{
			animator.SetFloat("pular", 0);
			// Horizontal motion is rebuilt from zero on each grounded frame, so x is nonzero only
			// after the run starts; in the air, frames keep the last velocity and only gravity
			// changes it.
			moveDirection = Vector3.zero;
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;
			if ((Input.GetButton("Jump") || (Input.touchCount > 0)))
			{
				moveDirection.y = jumpSpeed;
				animator.SetFloat("pular", 1);
			}
			
			if (comecar)
			{
				animator.SetFloat("correr", 1);
				// For example, speedM 10 gives an x velocity of 20 units per second.
				moveDirection.x = (speedM * 2);
			}
			
			if (morreu)
			{
				animator.SetFloat("morreu", 1);
			}
		}
		
		moveDirection.y -= (gravity * Time.deltaTime);
		controller.Move((moveDirection * Time.deltaTime));
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("morte"))
		{
			comecar = false;
			morreu = true;
		}
	}
	
	public virtual void Main()
	{
	}
}
