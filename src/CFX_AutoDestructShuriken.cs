using System.Collections;
using UnityEngine;

/// <summary>
/// Destroy the attached Particle System GameObject after all particles are dead. It is an equivalent of 'Kill On Stop' for the old Particle System.
/// </summary>
[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
    public bool OnlyDeactivate;

    private void OnEnable()
    {
        // Started by name from OnEnable, so each re-enable (including after OnlyDeactivate)
        // restarts the check, and disabling the object stops it.
        StartCoroutine("CheckIfAlive");
    }

    IEnumerator CheckIfAlive()
    {
        while (true)
        {
            // Polled every half second, so removal can lag the last particle by up to 0.5 s.
            // IsAlive(true) also counts child systems.
            yield return new WaitForSeconds(0.5f);
            if (!GetComponent<ParticleSystem>().IsAlive(true))
            {
                if (OnlyDeactivate)
                {
                    this.gameObject.SetActive(false);
                }
                else
                    GameObject.Destroy(gameObject);

                break;
            }
        }
    }
}
