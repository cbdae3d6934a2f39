/*
 * Spawner trigger: when the player enters, it places the chosen segment at its own position and
 * destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class Geradorlevel : MonoBehaviour
{
	public Transform leve1;
	
	public Transform leve2;
	
	public Transform leve3;
	
	public Transform leve4;
	
	public Transform leve5;
	
	public Transform levelagerar;
	
	public static int level;
	
	public bool inicial;
	
	public Geradorlevel()
	{
	}
	
	static Geradorlevel()
	{
		level = 1;
	}
	
	/// <summary>
	/// The shared counter goes up before the choice is made, so from its start value of 1 the
	/// spawners pick leve2, then leve3, then 4 wraps to 1 and picks leve1, and the cycle repeats.
	/// </summary>
	public virtual void Start()
	{
		level++;
		// Every spawner except the initial one moves 234.8 units forward along x when it is
		// created.
		if ((inicial == false))
		{
			Vector3 position = transform.position;
			position.x = transform.position.x + 234.8f;
			transform.position = position;
		}
		
		if ((level == 1))
		{
			levelagerar = leve1;
		}
		
		if ((level == 2))
		{
			levelagerar = leve2;
		}
		
		if ((level == 3))
		{
			levelagerar = leve3;
		}
		
		if ((level == 4))
		{
			level = 1;
			levelagerar = leve1;
		}
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			Instantiate(levelagerar, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
	
	public virtual void Main()
	{
	}
}
