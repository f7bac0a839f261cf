/*
 * Spins a coin in place, drops it onto the ground below when align is ticked (the class also runs
 * in the editor), and on pickup adds 50 to the shared coin total. It hides the coin, plays the
 * effect and sound, and counts the on-screen total up to the new value.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Coin : MonoBehaviour
{
	public bool align;
	private bool upward;
	private Vector3 pos;
	private int miCurrentcoin,TargetCoin; 

	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.RotateAround (transform.position,Vector3.up,50*Time.deltaTime);

		RaycastHit hit;
		if(align)
		{
			// Snaps the coin one unit above whatever the downward ray hits. align is then cleared,
			// so this happens once per tick of the box.
			if(Physics.Raycast(transform.position,-Vector3.up,out hit))
			{
				transform.position=hit.point+new Vector3(0,1,0);	
			}
		}
		align=false;
		
		if(upward)
		{
		iTween.MoveTo (gameObject,pos,4f);
		 upward=false;
		}
	
	}

	void OnTriggerEnter ()
	{
		// The old and new totals bound the counting tween, for example 100 and 150, so the text
		// climbs from 100 to 150 over 0.25 seconds.
		miCurrentcoin = StaticVariables_m.CoinCount;
		StaticVariables_m.CoinCount += 50;
		TargetCoin = StaticVariables_m.CoinCount;


		GetComponent<Renderer>().enabled=false;
		if(gameObject.transform.childCount!=0)
			gameObject.transform.GetChild(0).GetComponent<Renderer>().enabled=false;

		Invoke("After",0.3f);
		// Disabling the collider keeps a second trigger from paying out again.
		GetComponent<Collider>().enabled=false;

		GameManager_m.Instance.CoinCollectionEffect (transform.position);
		SetvalIncrement();
		SoundManager.Instance.CoinCollect ();
	}

	void After()
	{
		GetComponent<Renderer>().enabled=false;
	}

	void SetvalIncrement()
	{
		iTween.ValueTo (gameObject,iTween.Hash ("From",miCurrentcoin,
		                                        "to",TargetCoin,
		                                        "time",0.25f,
		                                        "easetype",iTween.EaseType.linear,
		                                        "onupdate","Setval",
		                                        "onupdatetarget",gameObject));
	}
	void Setval(float Val)
	{
		GameManager_m.Instance.mtGemsText.text = Val.ToString ("0");
	}


}
