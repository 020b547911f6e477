/*
 * Gives each foot a short splash: each public method starts a coroutine that sets that foot's
 * emission to 200 per second for 0.1 seconds, about 20 particles, and then back to zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SplashParticleControl : MonoBehaviour {
    public ParticleSystem LeftFootParticle;
    public ParticleSystem RightFootParticle;

    public void leftFootSpray() {
        StartCoroutine("sprayLeftFoot");
    }

    public void rightFootSpray() {
        StartCoroutine("sprayRightFoot");
    }

    IEnumerator sprayRightFoot() {        
        // The emission module is a handle to the system, so setting its rate takes effect without
        // reassigning it.
        var em = RightFootParticle.emission;
        em.rateOverTime = 200;
        yield return new WaitForSeconds(0.1f);
        em.rateOverTime = 0;
    }

    IEnumerator sprayLeftFoot() {
        var em = LeftFootParticle.emission;
        em.rateOverTime = 200;      
        yield return new WaitForSeconds(0.1f);
        em.rateOverTime = 0;
    }
}
