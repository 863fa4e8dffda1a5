/*
 * Destroys its GameObject destroyTime seconds after Start, five seconds by default.
 */
using System;
using UnityEngine;

[Serializable]
public partial class destroyThisTimed : MonoBehaviour
{
    public float destroyTime;
    public destroyThisTimed() => destroyTime = 5;
    public virtual void Start() => Destroy(gameObject, destroyTime);
    public virtual void Update()
    {
    }
}
