/*
 * Turns a player rig into a static display model. On Awake it strips sound, input, head and
 * throttle-effect scripts, stops animations and particle systems, brakes the bike and destroys the
 * Player component. Two seconds later RemoveAllPhysics removes the bike script, rotation scripts,
 * colliders, joints, constant forces and rigidbodies. The player GameObject is kept in a field
 * because the Player component is gone by then.
 */
using UnityEngine;

public class ChooseBikePrefabCleaner : MonoBehaviour {
	private GameObject playerObject;
	private void Awake()
	{
		// This needs a Player on this same GameObject, because player.bike and player.rider are
		// used without null checks.
		Player player = GetComponent<Player>();
		
		Destroy(GetComponentInChildren<BikeSoundManager>());
		Destroy(GetComponentInChildren<V2DInputController>());
		
		VehicleSound vh = player.bike.GetComponent<VehicleSound>();
		if (vh != null)
		{
			Destroy(vh); 
		}
		
		HeadController hc = player.GetComponentInChildren<HeadController>();
		if (hc != null)
		{
			Destroy(hc); 
		}
		
		
		EmmitonToThrottle[] et = player.GetComponentsInChildren<EmmitonToThrottle>(); // Destroying dynamic scripts
	    foreach (var m in et)
	    {
	        Destroy (m);
	    }
		
		TandemHeadCollider[] ht = player.rider.GetComponentsInChildren<TandemHeadCollider>(); // Destroying dynamic scripts
	    foreach (var m in ht)
	    {
	        Destroy (m);
	    }
		
		WheelSound[] st = player.GetComponentsInChildren<WheelSound>(); // Destroying dynamic scripts
	    foreach (var m in st)
	    {
	        Destroy (m);
	    }
		
		
	    Animation[] animations = player.GetComponentsInChildren<Animation>();
	    foreach (var m in animations)
	    {
	        m.Stop ();
	    }
		
		ParticleSystem[] particles = player.GetComponentsInChildren<ParticleSystem>(); 
	    foreach (var m in particles)
	    {
	        m.Stop ();
			m.gameObject.SetActive(false);
	    }

		// Braking happens while the Bike script still exists, since it is destroyed only in
		// RemoveAllPhysics.
		player.bike.StepOnBrake();
		
		playerObject = player.gameObject;
		// Invoke finds the method by its string name, so renaming RemoveAllPhysics stops this call
		// without a compile error.
		Invoke("RemoveAllPhysics", 2);
		
		Destroy (player);
		
	}
	
	private void RemoveAllPhysics()
	{
		// This searches from this component's GameObject, while the loops below search from the
		// stored player object.
		Destroy(GetComponentInChildren<Bike>());

        RotationC[] rotationScripts = playerObject.GetComponentsInChildren<RotationC>();
	    foreach (var m in rotationScripts)
	    {
	        Destroy (m);
	    }
	    
		Collider[] colliders = playerObject.GetComponentsInChildren<Collider>();
	    foreach (var m in colliders)
	    {
	        Destroy (m);
	    }
		
		Joint[] joints = playerObject.GetComponentsInChildren<Joint>();
	    foreach (var m in joints)
	    {
	        Destroy (m);
	    }
		
		ConstantForce[] forces = playerObject.GetComponentsInChildren<ConstantForce>();
	    foreach (var m in forces)
	    {
	        Destroy (m);
	    }
		
		Rigidbody[] rbs = playerObject.GetComponentsInChildren<Rigidbody>();
	    foreach (var m in rbs)
	    {
	        Destroy (m);
	    }
		
		
	}
	
}
