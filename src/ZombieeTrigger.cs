/*
 * Gives a zombie a random texture, then on trigger or Shoot spawns a particle effect under it and
 * hides it. It fires a bullet clone from near the bike toward the zombie's last position, plays a
 * shot sound and removes the bullet after two seconds.
 */
using UnityEngine;

public class ZombieeTrigger : MonoBehaviour {
	public GameObject _particle;
	public GameObject _bullet,_zombiee,ZombieeRenderer;
	public Texture[] _textures;

	private GameObject _bulletClone;

	void Start () {
		// The template bullet stays inactive, and only clones made in Shoot are shown.
		_bullet.SetActive(false);
		if(_zombiee.GetComponent<Renderer>()!=null)
		_zombiee.GetComponent<Renderer>().material.mainTexture=_textures[Random.Range(0,_textures.Length)];
		else
		{
			if(ZombieeRenderer.GetComponent<Renderer>())
			ZombieeRenderer.GetComponent<Renderer>().material.mainTexture=_textures[Random.Range(0,_textures.Length)];
		}
	}

	void OnTriggerEnter () {
		Shoot();
	 }

	public void Shoot ()
	{
		// The effect appears 1.5 units below the zombie's position.
		Instantiate(_particle,_zombiee.transform.position+new Vector3(0,-1.5f,0),Quaternion.identity);
		if(_zombiee.GetComponent<Renderer>()!=null)
		_zombiee.GetComponent<Renderer>().enabled=false;
		else
		{
			if(ZombieeRenderer.GetComponent<Renderer>())
				ZombieeRenderer.GetComponent<Renderer>().enabled=false;
		}
		_zombiee.SetActive(false);
		// _bulletClone holds only the newest clone, so this destroys that one.
		Invoke("DestroyBullet",2f);
		// The spawn point is the bike's position plus an offset of 2, 1.5 and 0.5 on x, y and z.
		_bulletClone=(GameObject) Instantiate(_bullet.gameObject,Bike_Manager_m.instance._myBikes.transform.position
                                                   +new Vector3(2f,1.5f,0.5f),Quaternion.identity);
		_bulletClone.SetActive(true);
		iTween.MoveTo (_bulletClone,iTween.Hash ("position",_zombiee.transform.position,"time",0.4f));
		// Disabling the collider keeps later entries from shooting again.
		GetComponent<Collider>().enabled=false;
		if(SoundController.instance)
		SoundController.instance.PlayClip (SoundController.instance.ShootSound);

	}

	void DestroyBullet()
	{
	Destroy (_bulletClone);
	}

}
