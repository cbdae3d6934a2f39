/*
 * Coin that spins about its x axis at vel degrees per second; on touching the player it spawns an
 * effect, adds 5 points and removes itself.
 */
using UnityEngine;

[System.Serializable]
public class Moeda : MonoBehaviour
{
	public int vel;
	
	public Transform efeito;
	
	public Moeda()
	{
		vel = 50;
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		transform.Rotate((vel * Time.deltaTime), 0, 0);
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			Instantiate(efeito, transform.position, transform.rotation);
			Pontos.pontos = (Pontos.pontos + 5);
			Destroy(gameObject);
		}
	}
	
	public virtual void Main()
	{
	}
}
