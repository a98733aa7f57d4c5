/*
 * Parent declares a virtual Walk, and Child overrides it, calling the base version first. Child's
 * Start fetches itself typed as Parent, so it prints "Child", "parent walk", "Child walk" through
 * dynamic dispatch.
 */
using UnityEngine;


public class Parent  : MonoBehaviour {
	
	public virtual void Walk()
	{
	
		print("parent walk");	
	}
	
}

public class Child : Parent{

	// Use this for initialization
	void Start () {
	
		Parent a = gameObject.GetComponent<Child>();
		print(a.GetType().Name);
		a.Walk();
		
	}
	
	
	public override void Walk()
	{
		base.Walk();
		print("Child walk");	
	}
		
	
}
