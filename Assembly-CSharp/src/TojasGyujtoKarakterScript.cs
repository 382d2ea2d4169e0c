/*
 * Counts eggs caught by the character. Each collision raises the shared counter on s, updates its
 * label and moves the egg to (-100,-100,-100). Reaching the target ends the round as a win.
 */
using UnityEngine;

public class TojasGyujtoKarakterScript : MonoBehaviour {

	public TojasGyujtoScript s;
	public AudioSource tojastElkapHang;

		
	void Start () {
	
	}
		
	
		
		
	void OnCollisionEnter(Collision c)
	{
		
		
		s.elkapottTojas++;
		
		if(EtetosScript.vanHang)
		{
			tojastElkapHang.Play();
		}
		
		s.dbVagyNyertText.text=s.elkapottTojas+"/"+s.elkapandoTojasokSzama;
		Debug.Log(" ElKAPTA !!! "+s.elkapottTojas);
		c.gameObject.transform.position =new Vector3(-100,-100,-100);
		if(s.elkapottTojas==s.elkapandoTojasokSzama)
		{
			Debug.Log("NYERTEL!!! "+s.elkapottTojas);
				
			s.vege=true;
			s.nyert=true;
				
			s.vegeLett();
			
		}
	}
		
		
	// Update is called once per frame
	void Update () {
		
	
	}
}
