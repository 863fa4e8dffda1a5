/*
 * Keeps a legacy particle emitter silent for a delay, then fades its emission rates to zero. Start
 * records the original minimum and maximum emission and turns emission off. Update counts
 * delayTime down, switches emission on once it reaches zero, and once delayTime plus delayPlusTime
 * is used up scales both rates by a factor falling from 1 to 0 over one second.
 */
using System;
using UnityEngine;

[Serializable]
public partial class rampDownParticle : MonoBehaviour
{
    public float delayTime, delayPlusTime;
    private float rampDownTime, origMinEmission, origMaxEmission;
    public rampDownParticle() => rampDownTime = 1;
    public virtual void Start()
    {
        origMinEmission = this.particleEmitter.minEmission;
        origMaxEmission = this.particleEmitter.maxEmission;
        this.particleEmitter.emit = false;
    }
    public virtual void Update()
    {
        // The countdown halts once the sum reaches zero, so delayTime settles near minus
        // delayPlusTime.
        if (delayTime + delayPlusTime > 0)
            delayTime -= Time.deltaTime;
        if (delayTime <= 0 && !this.particleEmitter.emit)
            this.particleEmitter.emit = true;
        // With delayTime 2 and delayPlusTime 1, emission starts at 2 seconds and fades from 3 to 4
        // seconds.
        if (delayTime + delayPlusTime <= 0) {
            this.particleEmitter.minEmission = origMinEmission * rampDownTime;
            this.particleEmitter.maxEmission = origMaxEmission * rampDownTime;
            // The rates are scaled before the factor drops, so the first fading frame keeps the
            // full rates; the clamp stops negative rates.
            rampDownTime -= Time.deltaTime;
            if (rampDownTime < 0)
                rampDownTime = 0;
        }
    }
}
