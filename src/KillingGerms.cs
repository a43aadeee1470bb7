/*
 * RemoveBecteria destroys this game object 0.3 seconds later through Invoke.
 */
using UnityEngine;

public class KillingGerms : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	public void RemoveBecteria()
  {
      Invoke("ErasedThem",0.3f);
  }

  void ErasedThem()
  {
     Destroy(this.gameObject);
  }
}
