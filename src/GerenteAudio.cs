/*
 * Switches music by stage: an intro instance spawns the running audio when the run starts, and a
 * running instance spawns the death audio on death, each then destroying itself.
 */
using UnityEngine;

[System.Serializable]
public class GerenteAudio : MonoBehaviour
{
	
	public bool intro;
	public bool correr;
	public bool gameover;
	public Transform audioMorte;
	public Transform audiocorrer;
	
	
	public virtual void Update()
	{
		if (intro && Player.comecar)
		{
			Instantiate(audiocorrer);
			Destroy(gameObject);
		}
		
		if (correr && Player.morreu)
		{
			Instantiate(audioMorte);
			Destroy(gameObject);
		}
	}
	
	public virtual void Main()
	{
	}
}
