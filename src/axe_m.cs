/*
 * Swings the object endlessly about its local z axis: CuttingFunction tweens to mfAngle over
 * mfSpeed seconds, DelayInLift waits 0.5 s, and LeftObstacle tweens back to 0 before calling
 * CuttingFunction again.
 */
using UnityEngine;
using System.Collections;

public class Axe_m : MonoBehaviour 
{
    public float mfSpeed;
    public float mfAngle;
    void Start()
    {
        CuttingFunction();
    }

    void CuttingFunction()
    {
     iTween.RotateTo(this.gameObject,iTween.Hash("z",mfAngle,"time",mfSpeed,"islocal",true,"easetype",iTween.EaseType.easeInQuint, "OnComplete","DelayInLift","OnCompleteTarget",this.gameObject));   
    }
    void DelayInLift()
    {
        StartCoroutine(LeftObstacle(0.5f));
    }

    IEnumerator LeftObstacle(float _delay)
    {
        yield return new WaitForSeconds(_delay);
         iTween.RotateTo(this.gameObject,iTween.Hash("z",0,"time",mfSpeed,"islocal",true,"easetype",iTween.EaseType.easeInOutSine, "OnComplete","CuttingFunction","OnCompleteTarget",this.gameObject));   
    }


}
