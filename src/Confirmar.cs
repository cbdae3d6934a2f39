/*
 * Start button: pressing it sets the global start flag, plays the exit animation through
 * "PlayOut", and destroys its object after 0.5 seconds so the animation can show.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Confirmar : MonoBehaviour
{
	public Animator anim;
	
	public Confirmar()
	{
	}
	
	public virtual void Start()
	{
		anim = GetComponent<Animator>();
		anim.SetFloat("PlayOut", 0);
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnPointerDown()
	{
		Player.comecar = true;
		anim.SetFloat("PlayOut", 1);
		StartCoroutine(destruir());
	}
	
	public virtual IEnumerator destruir()
	{
		yield return new WaitForSeconds(0.5f);
		Destroy(gameObject);
	}
	
	public virtual void Main()
	{
	}
}
