/*
 * Destroys its object once the attached particle system is no longer alive.
 */
using UnityEngine;

public class ParticleSystemAutoDestroy : MonoBehaviour{
    
	private ParticleSystem ps;
	
    public void Start(){
        ps = (ParticleSystem) GetComponent(typeof(ParticleSystem));
    }
    
	public void Update(){
        if(ps && !ps.IsAlive())
            Destroy(gameObject);
    }
}
