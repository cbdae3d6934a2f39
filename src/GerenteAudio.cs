using UnityEngine;

[System.Serializable]
public class GerenteAudio : MonoBehaviour
{
	
	public bool intro;
	public bool correr;
	public bool gameover;
	public Transform audioMorte;
	/// <summary>
	/// An intro instance swaps itself for the running clip once the run starts; a correr instance
	/// swaps itself for the death clip.
	/// </summary>
	public Transform audiocorrer;
	
	
	public virtual void Update()
	{
		bool isTrue = true;
		if ((intro == isTrue) && (Player.comecar == isTrue))
		{
			Instantiate(audiocorrer);
			Destroy(gameObject);
		}
		
		if ((correr == isTrue) && (Player.morreu == isTrue))
		{
			Instantiate(audioMorte);
			Destroy(gameObject);
		}
	}
	
	public virtual void Main()
	{
	}
}
