/*
 * Runner that animates and moves along its local z only after the start flag is set, with its
 * speed raised in steps as points grow.
 */
using UnityEngine;

[System.Serializable]
public class NPC : MonoBehaviour
{
	public Animator animator;
	
	public float distancia;
	
	public float vel;
	
	public NPC()
	{
		distancia = 20f;
		vel = 13f;
	}
	
	public virtual void Start()
	{
		animator = GetComponent<Animator>();
	}
	
	public virtual void Update()
	{
		if (Player.comecar)
		{
			animator.SetFloat("Correr", 1);
			// It moves only while its x is at most the player's x minus distancia: with the player
			// at 100 and distancia 20, it halts past 80.
			if (!(transform.position.x > (Player.posx - distancia)))
			{
				transform.Translate(0, 0, (vel * Time.deltaTime));
			}
		}
		else
		{
			animator.SetFloat("Correr", 0);
		}
		
		if (((Pontos.pontos >= 50) && (Pontos.pontos <= 250)))
		{
			vel = 17;
		}
		
		if (((Pontos.pontos >= 250) && (Pontos.pontos <= 650)))
		{
			vel = 17;
		}
		
		if (((Pontos.pontos >= 650) && (Pontos.pontos <= 1050)))
		{
			vel = 22;
		}
		
		if (((Pontos.pontos >= 1050) && (Pontos.pontos <= 2050)))
		{
			vel = 23;
		}
	}
	
	public virtual void Main()
	{
	}
}
