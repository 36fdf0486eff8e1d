/*
 * Registers an NGUI click handler on the assigned button in Awake; each click prints "test"
 * through buttonFunc.
 */
using UnityEngine;

[System.Serializable]
public class test : MonoBehaviour 
{
	
	
	public  GameObject button;
	
	
	public void Awake()
	{
		
		UIEventListener.Get(button).onClick = delegate(GameObject go)
		{
			buttonFunc();
		};
	}
	public virtual void buttonFunc()
	{
		MonoBehaviour.print("test"); 
	}
	public new  void Main()
	{
	}
}
