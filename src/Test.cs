/*
 * Scene that adds nothing beyond MScene's own setup.
 */
using UnityEngine;

public class Test : MScene
{
	protected override void InitGui ()
	{
		base.InitGui ();
		
	}
	
	void Update ()
    {
		
	}
	
}
