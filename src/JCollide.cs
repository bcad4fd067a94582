/*
 * Spawns a particle burst at each contact point involving handleMe. Its strength grows with the
 * square of impact speed.
 */
using UnityEngine;

public class JCollide : MonoBehaviour {
	
	public GameObject prefab;
    public Collider handleMe; // handle only this
	void OnCollisionEnter(Collision c) {
        int cnt = c.contacts.Length;
        foreach (UnityEngine.ContactPoint cp in c.contacts)
        {
            float f = c.relativeVelocity.magnitude;
            if ((cp.thisCollider == handleMe) || (cp.otherCollider == handleMe))
            {
                GameObject o = (GameObject)Instantiate(prefab, cp.point, Quaternion.identity);
                ParticleEmitter pe = o.particleEmitter;
                // Emission is split across all contacts: speed 2 with 2 contacts gives 2*2*10/2 =
                // 20 particles.
                pe.minEmission = f * f * 10f / cnt;
                pe.maxEmission = f * f * 10f / cnt;
                pe.emit = true;
                // Emitter velocity scale also shrinks as the contact count grows.
                pe.emitterVelocityScale = 0.01f * f / cnt;
            }
        }
    }
}
